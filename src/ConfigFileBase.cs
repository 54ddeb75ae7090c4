/*
 * Wraps a configuration file at a chosen path, falling back to GetDefaultFilePath, which returns
 * null unless a subclass overrides it. Either OpenConfiguration, which requires the file to exist,
 * or RecreateConfiguration, which deletes the old file and starts empty, must run before any
 * section method or SaveConfiguration, since those all use the loaded configuration object.
 * RecreateConfiguration then calls OnConfigurationCreated so a subclass can add its sections.
 */
using System;
using System.Configuration;
using System.IO;

internal class ConfigFileBase
{
	protected string configFilePath;

	protected Configuration configuration;
	public ConfigFileBase()
	{
		this.configFilePath = this.GetDefaultFilePath();
	}

	public ConfigFileBase(string filePath)
	{
		this.configFilePath = filePath;
	}

	public void OpenConfiguration()
	{
		ExeConfigurationFileMap exeConfigurationFileMap = new ExeConfigurationFileMap();
		exeConfigurationFileMap.ExeConfigFilename = this.configFilePath;
		this.configuration = ConfigurationManager.OpenMappedExeConfiguration(exeConfigurationFileMap, ConfigurationUserLevel.None);
		// Opening a mapped file succeeds even when the file is absent, so HasFile is the check
		// that it really exists.
		if (!this.configuration.HasFile)
		{
			throw new Exception(ResourceStrings.GetString(102199838));
		}
	}

	public void RecreateConfiguration()
	{
		if (File.Exists(this.configFilePath))
		{
			File.Delete(this.configFilePath);
		}
		ExeConfigurationFileMap exeConfigurationFileMap = new ExeConfigurationFileMap();
		exeConfigurationFileMap.ExeConfigFilename = this.configFilePath;
		// The fresh configuration exists only in memory until SaveConfiguration writes it.
		this.configuration = ConfigurationManager.OpenMappedExeConfiguration(exeConfigurationFileMap, ConfigurationUserLevel.None);
		this.OnConfigurationCreated();
	}

	public virtual void OnConfigurationCreated()
	{
	}

	public virtual bool IsConfigValid()
	{
		return true;
	}

	public void SaveConfiguration()
	{
		this.configuration.Save();
	}

	public virtual string GetDefaultFilePath()
	{
		return null;
	}

	public string GetConfigFilePath()
	{
		return this.configFilePath;
	}

	public void SetConfigFilePath(string filePath)
	{
		// A null or empty path restores the default, e.g. SetConfigFilePath("") reverts to
		// GetDefaultFilePath().
		if (!string.IsNullOrEmpty(filePath))
		{
			this.configFilePath = filePath;
		}
		else
		{
			this.configFilePath = this.GetDefaultFilePath();
		}
	}

	public bool HasSection(string sectionName)
	{
		bool result = false;
		foreach (string key in this.configuration.Sections.Keys)
		{
			// Keys are compared with ==, so the match is exact and case-sensitive.
			if (key == sectionName)
			{
				result = true;
                break;
			}
		}
		return result;
	}

	public bool IsSectionOfType(string sectionName, Type type)
	{
		bool result;
		// Any exception, such as from a missing section or an unopened configuration, gives false;
		// a section of a derived type also gives false.
		try
		{
			result = (this.configuration.Sections[sectionName].GetType() == type);
		}
		catch
		{
			result = false;
		}
		return result;
	}

	public ConfigurationSection GetSection(string sectionName)
	{
		return this.configuration.Sections[sectionName];
    }

	public void AddSection(string sectionName, ConfigurationSection section)
	{
		this.configuration.Sections.Add(sectionName, section);
	}

	public bool ConfigFileExists()
	{
		// Checks the disk directly, so it works before any configuration is opened.
		return File.Exists(this.GetConfigFilePath());
	}
}
