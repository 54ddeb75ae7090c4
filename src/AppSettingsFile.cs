/// <summary>
/// Keeps per-user application settings in one configuration file made of named sections.
/// OnConfigurationCreated adds one section object per window or dialog, each under a name read from
/// ResourceStrings. Each getter looks up the same name and casts the result to the type that was
/// registered under it. The resource id in a getter must match the one used at registration, or the
/// getter returns another section or fails its cast.
/// </summary>
internal sealed class AppSettingsFile : ConfigFileBase
{
    public AppSettingsFile()
    {
    }

    /// <summary>
    /// The file name from resource 102200270 is joined onto the folder from
    /// Program.GetUserDataPath, so the settings live beside the other user data.
    /// </summary>
    public override string GetDefaultFilePath()
    {
    	return System.IO.Path.Combine(Program.GetUserDataPath(), ResourceStrings.GetString(102200270));
    }

    public override void OnConfigurationCreated()
    {
    	// A getter can find only the sections added here, so each new getter needs a matching
    	// entry.
    	this.configuration.Sections.Add(ResourceStrings.GetString(102200310), new MultiViewTree.Configuration.MainWindowSettingsSection());
    	this.configuration.Sections.Add(ResourceStrings.GetString(102200201), new MultiViewTree.Configuration.FloatingWindowSettingsSection());
    	// This is the same section type as the one above but under a second name, so the two
    	// floating windows keep separate settings.
    	this.configuration.Sections.Add(ResourceStrings.GetString(102200236), new MultiViewTree.Configuration.FloatingWindowSettingsSection());
    	this.configuration.Sections.Add(ResourceStrings.GetString(102200141), new MultiViewTree.Configuration.BrowserSettingsSection());
    	this.configuration.Sections.Add(ResourceStrings.GetString(102200155), new MultiViewTree.Configuration.ViewerSettingsSection());
    	this.configuration.Sections.Add(ResourceStrings.GetString(102200182), new MultiViewTree.Configuration.GoToDialogSettingsSection());
    	this.configuration.Sections.Add(ResourceStrings.GetString(102200073), new MultiViewTree.Configuration.FilterSettingsSection());
    }

    public MultiViewTree.Configuration.MainWindowSettingsSection GetMainWindowSettings()
    {
    	return (MultiViewTree.Configuration.MainWindowSettingsSection)this.configuration.GetSection(ResourceStrings.GetString(102200310));
    }

    public MultiViewTree.Configuration.FloatingWindowSettingsSection GetFloatingWindowSettings()
    {
    	return (MultiViewTree.Configuration.FloatingWindowSettingsSection)this.configuration.GetSection(ResourceStrings.GetString(102200201));
    }

    public MultiViewTree.Configuration.FloatingWindowSettingsSection GetSecondaryFloatingWindowSettings()
    {
    	// This uses the second floating-window name, matching the registration that sits under the
    	// first one.
    	return (MultiViewTree.Configuration.FloatingWindowSettingsSection)this.configuration.GetSection(ResourceStrings.GetString(102200236));
    }

    public MultiViewTree.Configuration.BrowserSettingsSection GetBrowserSettings()
    {
    	return (MultiViewTree.Configuration.BrowserSettingsSection)this.configuration.GetSection(ResourceStrings.GetString(102200141));
    }

    public MultiViewTree.Configuration.ViewerSettingsSection GetViewerSettings()
    {
    	return (MultiViewTree.Configuration.ViewerSettingsSection)this.configuration.GetSection(ResourceStrings.GetString(102200155));
    }

    public MultiViewTree.Configuration.GoToDialogSettingsSection GetGoToDialogSettings()
    {
    	return (MultiViewTree.Configuration.GoToDialogSettingsSection)this.configuration.GetSection(ResourceStrings.GetString(102200182));
    }

    public MultiViewTree.Configuration.FilterSettingsSection GetFilterSettings()
    {
    	// Resource 102200073 is also the name the filter section is registered under.
    	return (MultiViewTree.Configuration.FilterSettingsSection)this.configuration.GetSection(ResourceStrings.GetString(102200073));
    }
}
