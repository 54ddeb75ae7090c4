/*
 * One named filter entry in configuration: a name, an extensions string and a hidden-and-system
 * flag, all required attributes.
 */
using System.Configuration;

namespace MultiViewTree.Configuration
{
	internal class FilterElement : ConfigurationElement
	{
		/// <summary>
		/// The configuration system uses the parameterless constructor to create the element while
		/// reading the file. The other constructor builds an entry in code by setting all three
		/// values.
		/// </summary>
		public FilterElement()
		{
		}

		public FilterElement(string name, string extensions, bool showHiddenAndSystemFilesAndFolders)
		{
			this.Name = name;
			this.Extensions = extensions;
			this.ShowHiddenAndSystemFilesAndFolders = showHiddenAndSystemFilesAndFolders;
		}

		[ConfigurationProperty("Name", IsRequired = true)]
		public string Name
		{
			get
			{
				return (string)this["Name"];
			}
			set
			{
				this["Name"] = value;
			}
		}

		[ConfigurationProperty("Extensions", IsRequired = true)]
		public string Extensions
		{
			get
			{
				return (string)this["Extensions"];
			}
			set
			{
				this["Extensions"] = value;
			}
		}

		[ConfigurationProperty("ShowHiddenAndSystemFilesAndFolders", IsRequired = true)]
		public bool ShowHiddenAndSystemFilesAndFolders
		{
			get
			{
				return (bool)this["ShowHiddenAndSystemFilesAndFolders"];
			}
			set
			{
				this["ShowHiddenAndSystemFilesAndFolders"] = value;
			}
		}
	}
}
