/*
 * Starts the WinForms application. It attaches exception handlers, then stops with a warning if
 * the Windows version check fails outside Mono or if the single-instance guard refuses. Initialize
 * then creates the data folders, registers formatters, loads settings and filter entries, and
 * builds the main and overview windows before the message loop runs. Exit saves open documents and
 * closes the tool window; when asked, it also saves filters, settings and caches. The remaining
 * static members hand out these shared instances, build paths under the per-user data folder or
 * the executable's folder, and open help and bundled files.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

static class Program
{
	//----------
	private static MainForm mainForm;	// Main form instance
	/// <summary>
	/// Created at the end of Initialize, after the main form, and checked for null in Exit before
	/// use.
	/// </summary>
	private static FloatingToolWindow overviewWindow;
	private static FilterEntryCollection filterEntries;
	/// <summary>
	/// Keyed by each formatter's ID and filled once by RegisterFormatters; GetFormatters hands out
	/// this same dictionary.
	/// </summary>
	private static Dictionary<string, IItemFormatter> formatters;
	private static AppSettingsFile settingsFile;
	//----------
	// Main ednrypoint to the applicaion
	[STAThread]
	static void Main()
	{
		//
		AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
		// Both handlers are attached before any other step, so failures in the checks and in
		// Initialize reach ErrorDialog.
		Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(OnThreadException);
		//
		// The Windows version gate cannot pass under Mono, where the host is not Windows.
		if (!Helpers.IsMono() && !NativeMethods.IsNtVersionAtLeast()) {
			MessageHelper.ShowWarning(ResourceStrings.GetString(102194049));
			return;
		}			
		//
		if (!SingleInstanceGuard.EnsureSingleInstance(ResourceStrings.GetString(102192689), false)) {
			MessageHelper.ShowWarning(ResourceStrings.GetString(102194108));
			return;
		}
		//
		Application.EnableVisualStyles();
		// Must run before any window is created, which is why it comes before Initialize and the
		// info dialog.
		Application.SetCompatibleTextRenderingDefault(false);
		//
		Initialize();
		//
		InfoDialog.ShowInfoDialog(false);
		//
		Application.Run(mainForm);
	}
	//----------
	public static void Initialize()
	{
		//
		CreateDataDirectories();
		//
		RegisterFormatters();
		//
		filterEntries = new FilterEntryCollection();
		//
		if (LoadSettings()) {
			// LoadSettings returns true only when a config file already existed, so saved filters
			// are read only then; otherwise it recreates the config and the defaults below are
			// used.
			filterEntries.LoadFromConfiguration();
		} else {
			filterEntries.LoadDefaults();
		}
		//
		mainForm = new MainForm();
		//
		overviewWindow = new FloatingToolWindow();
	} // ()
	//----------
	private static void CreateDataDirectories()
	{
		//
		if (!Directory.Exists(GetUserDataPath())) Directory.CreateDirectory(GetUserDataPath());
		//
		if (!Directory.Exists(GetDocumentsPath())) Directory.CreateDirectory(GetDocumentsPath());
	} // void
	//----------
	public static void Exit(bool saveState)
	{
		//
		DocumentStore.CloseAll();
		// Mono gives an owned window no FormOwnerClosing when the main window closes, so the Close
		// below only hides the tool window: its place is saved here, as its OnClosed does on Windows.
		if (overviewWindow != null && overviewWindow.IsHandleCreated && Helpers.IsMono()) overviewWindow.SaveSettings();
		//
		if (overviewWindow != null) overviewWindow.Close();
		//
		if (saveState) {
			//
			filterEntries.SaveToConfiguration();
			//
			SaveSettings();
			//
			DocumentStore.CloseAll();
			//
			CacheStore.FlushAll();
		}
		//
		Application.Exit();
	}
	//----------
	private static bool LoadSettings()
	{
		//
		settingsFile = new AppSettingsFile();
		//
		if (settingsFile.ConfigFileExists()) {
			settingsFile.OpenConfiguration();
			//
			return true;
		} else {
			settingsFile.RecreateConfiguration();
			//
			return false;
		}
	}
	//----------
	private static void SaveSettings()
	{
		// A failed save is shown as a warning and not rethrown, so Exit still reaches
		// Application.Exit.
		try
		{
			//
			settingsFile.SaveConfiguration();
		}
		catch (Exception e)
		{
			MessageHelper.ShowWarning(CursorResources.SaveSettingsError() + ResourceStrings.GetString(102191923) + e.Message);
		}
	} // void
	//----------
	public static void ShowHelp()
	{
		// Uses mainForm as the help owner, which is null until Initialize has run.
		Help.ShowHelp(mainForm, GetHelpFilePath());
	}
	//----------
	public static void ShowHelpTopic(string topic)
	{
		Help.ShowHelp(mainForm, GetHelpFilePath(), HelpNavigator.Topic, topic);
	}
	//----------
	public static void ShowAbout()
	{
		// The about dialog is always shown with isUnicodeEnabled false.
		AboutDialog.ShowAboutDialog(Application.ProductName, ResourceStrings.GetString(102194037), false, CursorResources.AppIcon());
	} // void
	//----------
	public static DialogResult PromptTextDocumentName(ref string name)
	{
		//
		return InputDialog.ShowInputDialog(
		CursorResources.SaveNamePrompt(),
		CursorResources.NameDialogTitle(), CursorResources.NameDialogHint(), 256, false, Path.GetInvalidFileNameChars(), -1, -1, GetHelpFilePath(), ResourceStrings.GetString(102193942), mainForm, ref name);
	}
	//----------
	public static DialogResult PromptTemplateFileName(ref string name)
	{
		//
		string baseName = Path.GetFileNameWithoutExtension(name);
		// Selection start 0 and length baseName.Length preselect the name without its extension;
		// for "report.txt" that selects the first 6 characters, "report".
		return InputDialog.ShowInputDialog(
		CursorResources.OpenNamePrompt(),
		CursorResources.NameDialogTitle(), CursorResources.NameDialogHint(), 256, false, Path.GetInvalidFileNameChars(), 0, baseName.Length, GetHelpFilePath(), ResourceStrings.GetString(102193967), mainForm, ref name);
	}
	//----------
	public static DialogResult PromptNewName(ref string filename, bool selectName)
	{
		// Both stay -1 when selectName is false, the same pair PromptTextDocumentName passes.
		int selectionStart = -1;
		int selectionLength = -1;
		if (selectName) {
			string baseName = Path.GetFileNameWithoutExtension(filename);
			selectionStart = 0;
			// With filename "notes.md" and selectName true, this is 5, so "notes" is selected and
			// ".md" is not.
			selectionLength = baseName.Length;
		}
		return InputDialog.ShowInputDialog(
		CursorResources.FileNamePrompt(),
		CursorResources.FileDialogTitle(), CursorResources.FileDialogHint(), 256, false, Path.GetInvalidFileNameChars(), selectionStart, selectionLength, GetHelpFilePath(), ResourceStrings.GetString(102193978), mainForm, ref filename);
	}
	//----------
	public static DialogResult PromptNumber(ref float value, float minimum, float maximum)
	{
		// The value is passed by ref, so the caller's float changes only through the dialog,
		// within minimum and maximum.
		return ValueInputDialog.ShowValueDialog(ref value, minimum, maximum, GetHelpFilePath(), ResourceStrings.GetString(102193366), mainForm);
	} // DialogResult
	//----------
	private static void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
	{
		//
		if (ErrorDialog.Show(e.Exception) == DialogResult.Abort) {
			// With false, filters and settings are not saved, but open documents are still saved
			// through DocumentStore.CloseAll.
			Exit(false);
			// Mono's Application.Exit ends only the innermost message loop, so after an error in a
			// dialog the main loop went on with no window, and the browser's timer with it.
			if (Helpers.IsMono()) Environment.Exit(1);
		}
	}
	//----------
	private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
	{
		//
		ErrorDialog.Show(e.ExceptionObject as Exception);
	}
	//----------
	private static void RegisterFormatters()
	{
		//
		formatters = new Dictionary<string, IItemFormatter>();
		//
		Register(new NameThenExtensionSorter());

		// Dictionary.Add throws on a duplicate key, so each formatter's key must be distinct.
		Register(new TypeSorter());

		Register(new SizeSorter());

		Register(new DateSorter());

		Register(new DateColumnSorter());

		Register(new TimeColumnSorter());

		Register(new AttributesColumnSorter());

		Register(new ShortNameColumnSorter());
	}
	//----------
	private static void Register(IItemFormatter formatter)
	{
		// The ID chosen by each formatter becomes the key that GetFormatters callers look it up
		// by.
		formatters.Add(formatter.ID, formatter);
	}
	//----------
	public static MainForm GetMainForm()
	{
		// Returns null if called before Initialize has built the form.
		return mainForm;
	}
	//----------
	public static FloatingToolWindow GetOverviewWindow()
	{
		return overviewWindow;
	}
	//----------
	public static AppSettingsFile GetSettings()
	{
		return settingsFile;
	}
	//----------
	public static Dictionary<string, IItemFormatter> GetFormatters()
	{
		return formatters;
	}
	//----------
	public static string GetUserDataPath()
	{
		// The documents and backup folders sit below this per-user folder.
		return Application.LocalUserAppDataPath;
	}
	//----------
	public static string GetAppDirectory()
	{
		return Path.GetDirectoryName(Application.ExecutablePath);
	}
	//----------
	public static string GetDocumentsPath()
	{
		// CreateDataDirectories creates this folder at startup if it is missing, so DocumentStore
		// can open files in it.
		return Path.Combine(GetUserDataPath(), ResourceStrings.GetString(102193225));
	}
	//----------
	public static string GetBackupPath()
	{
		// Unlike the documents folder, this one is not created by CreateDataDirectories.
		return Path.Combine(GetUserDataPath(), ResourceStrings.GetString(102193255));
	}
	//----------
	public static FilterEntryCollection GetFilterEntries()
	{
		return filterEntries;
	}
	//----------
	public static string GetHelpFilePath()
	{
		// Built from the startup folder; every prompt dialog and both help methods pass this path.
		return Path.Combine(Application.StartupPath, ResourceStrings.GetString(102193270));
	}
	//----------
	public static void OpenAppFile(string name)
	{
		// A fixed suffix from the resource table is appended, so callers pass only the base name,
		// as OpenManual does.
		name += ResourceStrings.GetString(102193181);
		Helpers.StartProcess(Path.Combine(GetAppDirectory(), name),
					null, false, 0);
	}
	//----------
	public static void OpenManual()
	{
		OpenAppFile(ResourceStrings.GetString(102193190));
	}

	/// <summary>
	/// Goes through OpenAppFile, so it shares its folder and suffix handling.
	/// </summary>
	public static void OpenChangelog()
	{
		OpenAppFile(ResourceStrings.GetString(102193206));
	}

	/// <summary>
	/// Like OpenManual and OpenChangelog, it differs only in the base name it passes.
	/// </summary>
	public static void OpenLicenseFile()
	{
		OpenAppFile(ResourceStrings.GetString(102193614));
	}
} // Program
