/*
 * Starts the real main form, drives it through its public members and, by reflection, through
 * private fields and handlers, then asserts on layout and settings. Modal dialogs are answered by
 * a UI timer that must be armed before the blocking show call, because that call does not return
 * until the dialog closes. Start and Exit come in pairs: Start(true) deletes the saved settings
 * file so defaults apply, while Start(false) reads whatever the previous Exit left behind. The
 * restart tests depend on that order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Window, options and settings jobs as Program, MainForm, FolderViewOptionsForm and AppSettingsFile
// join them: start-up, single instance, exit and save, error dialog, options, view menu, full
// screen, help.
public class WindowTests
{
	/// <summary>
	/// Reads a private instance field by its exact name. GetField returns null for a wrong name, so
	/// a misspelt field shows up as a NullReferenceException rather than a clear failure.
	/// </summary>
	static T Get<T>(object owner, string field)
	{
		return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	/// <summary>
	/// Invokes a private instance handler directly. Any exception thrown inside it arrives wrapped
	/// in a TargetInvocationException.
	/// </summary>
	static void Call(object owner, string method, params object[] args)
	{
		owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
	}

	// Runs act on the first visible open form that matches once a modal loop shows it; gives up
	// after 10 s.
	static void WhenShown(Func<Form, bool> match, Action<Form> act)
	{
		// A Windows Forms timer ticks on the UI thread through the message loop, so it keeps
		// firing inside the modal loop of a dialog that is blocking the test.
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		int ticks = 0;
		timer.Interval = 50;
		timer.Tick += delegate {
			foreach (Form form in Application.OpenForms)
				if (form.Visible && match(form)) { timer.Stop(); act(form); return; }
			if (++ticks > 200) timer.Stop();
		};
		timer.Start();
	}

	static void WhenShown<T>(Action<T> act) where T : Form
	{
		WhenShown(form => form is T, form => act((T)form));
	}

	static MainForm Start(bool fresh)
	{
		// Removing the settings file makes the next start use defaults. File.Delete does not throw
		// when the file is already gone.
		if (fresh) File.Delete(Path.Combine(Program.GetUserDataPath(), ResourceStrings.GetString(102200270)));
		TestWindows.Initialize();
		MainForm form = Program.GetMainForm();
		form.Show();
		// Lets pending layout and paint messages run so that sizes and positions are settled
		// before any assertion.
		Application.DoEvents();
		return form;
	}

	static void Exit(MainForm form)
	{
		TestWindows.StopMonitor(form.FileBrowser);
		form.Close();
		Application.DoEvents();
	}

	[Fact]
	public void StartWithoutSettingsFileShowsDefaults()
	{
		MainForm form = Start(true);
		try
		{
			Assert.Equal(new Size(1024, 768), form.Size);
			Assert.True(form.ShowToolbars && form.ShowStatusBar && !form.ShowViewer && !form.IsFullScreen());
			Assert.NotEmpty(Program.GetFilterEntries());
			Assert.NotNull(form.FileBrowser.FindNode(Path.GetPathRoot(Path.GetTempPath())));
		}
		finally { Exit(form); }
	}

	[Fact]
	public void SecondInstanceIsRefusedWhileTheFirstHoldsTheGuard()
	{
		// A fresh name on every run keeps a guard left over from another run or test from being
		// found.
		string name = "guard-" + Guid.NewGuid().ToString("N");
		bool first = false, second = true;
		ManualResetEvent held = new ManualResetEvent(false), done = new ManualResetEvent(false);
		// The owner thread stays alive until done is set, so its guard is still held while the
		// other thread asks. Waiting on held makes sure the first call finishes before the second
		// one starts.
		Thread owner = new Thread(delegate() { first = SingleInstanceGuard.EnsureSingleInstance(name, false); held.Set(); done.WaitOne(); });
		owner.Start();
		held.WaitOne();
		Thread other = new Thread(delegate() { second = SingleInstanceGuard.EnsureSingleInstance(name, false); });
		other.Start();
		other.Join();
		done.Set();
		owner.Join();
		Assert.True(first);
		Assert.False(second);
	}

	[Fact]
	public void ExitSavesTheLayoutAndTheNextStartRestoresIt()
	{
		MainForm form = Start(true);
		form.Bounds = new Rectangle(30, 40, 800, 600);
		form.ShowToolbars = false;
		form.ShowStatusBar = false;
		form.ShowViewer = true;
		form.Appearance = AppearanceMode.System;
		Get<SplitContainer>(form, "splitContainer").SplitterDistance = 300;
		string path = Path.GetTempPath();
		// Armed before ShowPathDialog blocks. Confirming the temp path should make it the first
		// recent path, which is checked after the restart.
		WhenShown<PathPickerForm>(dialog => Get<Button>(dialog, "okButton").PerformClick());
		Assert.Equal(DialogResult.OK, PathPickerForm.ShowPathDialog(ref path));
		Exit(form);

		form = Start(false);
		try
		{
			Assert.Equal(new Rectangle(30, 40, 800, 600), form.Bounds);
			Assert.True(!form.ShowToolbars && !form.ShowStatusBar && form.ShowViewer);
			Assert.Equal(AppearanceMode.System, form.Appearance);
			Assert.Equal(300, Get<SplitContainer>(form, "splitContainer").SplitterDistance);
			Assert.Equal(path, Program.GetSettings().GetGoToDialogSettings().RecentPaths[0].Value);
		}
		finally { Exit(form); }
	}

	[Fact]
	public void ErrorDialogAnswersRetryAndAbort()
	{
		Exception error = new InvalidOperationException("broken");
		// Retry is expected to come back as DialogResult.Ignore, while Abort comes back as Abort.
		WhenShown<ErrorDialog>(dialog => Get<Button>(dialog, "btnRetry").PerformClick());
		Assert.Equal(DialogResult.Ignore, ErrorDialog.Show(error));
		WhenShown<ErrorDialog>(dialog => Get<Button>(dialog, "btnAbort").PerformClick());
		Assert.Equal(DialogResult.Abort, ErrorDialog.Show(error));
	}

	[Fact]
	public void OptionsApplyAtOnceAndAreKept()
	{
		MainForm form = Start(true);
		try
		{
			bool beside = false;
			WhenShown<FolderViewOptionsForm>(dialog => {
				// Measured while the dialog is shown, when its layout is final.
				beside = Get<Panel>(dialog, "pnlImages").Left > Get<ListBox>(dialog, "lstSelection").Right;
				Get<NumericUpDown>(dialog, "nudImageSizeFolders").Value = 48;
				Get<CheckBox>(dialog, "chkShowObjectTips").Checked = false;
				Get<CheckBox>(dialog, "chkCenterImage").Checked = false;
				Get<RadioButton>(dialog, "rbtnHorizontalItemCountFixed").Checked = true;
				// Arms a second watcher for any other form that appears while the options dialog
				// is still open, closes that form and then the dialog, so the test cannot hang on
				// it.
				WhenShown(other => dialog.Visible && other != dialog && other != form, warning => { warning.Close(); dialog.Close(); });
				Get<Button>(dialog, "okButton").PerformClick();
			});
			Assert.Equal(DialogResult.OK, FolderViewOptionsForm.ShowSettingsDialog());
			// The pages sit beside the page list after Mono scaled the list to its font.
			Assert.True(beside);

			// The settings object, the file browser and the viewer must all show the new values
			// once the dialog returns.
			Assert.Equal(48, Program.GetSettings().GetBrowserSettings().ListImageSize);
			Assert.Equal(48, form.FileBrowser.GetListImageSize());
			Assert.False(form.FileBrowser.ShowObjectTips());
			Assert.Equal(ItemCountMode.Custom, form.FileBrowser.GetItemCountMode());
			Assert.False(form.PictureViewer.GetCenterContent());
		}
		finally { Exit(form); }
	}

	[Fact]
	public void OptionsRefuseAZoomThatIsNoPercentage()
	{
		MainForm form = Start(true);
		try
		{
			bool warned = false;
			float? loaded = null;
			WhenShown<FolderViewOptionsForm>(dialog => {
				PercentComboBox zoom = Get<PercentComboBox>(dialog, "cbxInitialZoomFactor");
				// Read before the text changes. With a fresh start the loaded zoom is expected to
				// be 1.
				loaded = zoom.GetPercentValue();
				zoom.SetText("abc");
				WhenShown(other => dialog.Visible && other != dialog && other != form, warning => {
					warned = true;
					warning.Close();
					// After the warning closes the options dialog is still open, so it is closed
					// here and the call returns Cancel.
					WhenShown<FolderViewOptionsForm>(d => d.Close());
				});
				Get<Button>(dialog, "okButton").PerformClick();
			});
			Assert.Equal(DialogResult.Cancel, FolderViewOptionsForm.ShowSettingsDialog());
			Assert.Equal(1F, loaded);
			Assert.True(warned);
		}
		finally { Exit(form); }
	}

	[Fact]
	public void FolderStoresStayInTheDocumentsFolder()
	{
		TestWindows.Initialize();
		DocumentStore.CloseAll();
		string pattern = "*" + ResourceStrings.GetString(102193638);
		// Old store files are cleared first, so the NotEmpty check below proves that this write
		// created one.
		foreach (string file in Directory.GetFiles(Program.GetDocumentsPath(), pattern)) File.Delete(file);
		string folder = Path.GetTempPath();
		string name = DisplayFormatter.GetDriveKey(folder);
		FolderSettings bundle = new FolderSettings();
		bundle.SortColumn(ResourceStrings.GetString(102193138));
		DocumentStore.WriteEntry(name, folder, bundle);
		// Closing the stores is what is expected to write the entry out to disk.
		DocumentStore.CloseAll();
		Assert.NotEmpty(Directory.GetFiles(Program.GetDocumentsPath(), pattern));
		// A key without a directory separator can serve as a plain file name inside the documents
		// folder.
		Assert.DoesNotContain(Path.DirectorySeparatorChar.ToString(), name);
		TestWindows.StopMonitor(Program.GetMainForm().FileBrowser);
		Program.GetMainForm().Dispose();
	}

	[Fact]
	public void ToolbarsStatusBarAndSplitterFollowTheViewMenu()
	{
		MainForm form = Start(true);
		try
		{
			SplitContainer split = Get<SplitContainer>(form, "splitContainer");
			ToolStrip toolbar = Get<ToolStrip>(form, "mainToolStrip");
			// Both rectangles are put into the form's client coordinates so their edges can be
			// compared.
			Rectangle tree = form.RectangleToClient(split.RectangleToScreen(split.ClientRectangle));
			Rectangle bar = form.RectangleToClient(toolbar.RectangleToScreen(toolbar.ClientRectangle));
			Assert.True(toolbar.Visible && bar.Height > 20 && bar.Bottom <= tree.Top && bar.Top >= form.MainMenuStrip.Bottom);

			// Calls the menu handler as a click would, which hides the toolbar and should let the
			// split container move up.
			Call(form, "ToolbarsMenuItem_Click", form, EventArgs.Empty);
			Application.DoEvents();
			Assert.False(toolbar.Visible);
			Assert.True(form.RectangleToClient(split.RectangleToScreen(split.ClientRectangle)).Top < tree.Top);

			int height = split.Height;
			form.ShowStatusBar = false;
			Application.DoEvents();
			Assert.True(split.Height > height);

			form.ShowViewer = true;
			split.SplitterDistance = 100;
			Call(form, "SplitContainer_DoubleClick", split, EventArgs.Empty);
			// A double-click puts the splitter at half the width using integer division, for
			// example a width of 801 gives 400.
			Assert.Equal(split.Width / 2, split.SplitterDistance);
		}
		finally { Exit(form); }
	}

	[Fact]
	public void FullScreenCoversTheScreenFindsTheFormAtTheTopEdgeAndComesBack()
	{
		MainForm form = Start(true);
		try
		{
			Rectangle bounds = form.Bounds;
			form.SetFullScreen(true);
			Application.DoEvents();
			Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
			Assert.Equal(Screen.PrimaryScreen.Bounds, form.Bounds);
			Assert.False(form.MainMenuStrip.Visible);
			// A point near the top edge should find the full-screen form itself.
			Assert.Equal(form.Handle, FullScreenForm.GetWindowAtPoint(new Point(100, 1)));

			form.SetFullScreen(false);
			Application.DoEvents();
			Assert.Equal(bounds, form.Bounds);
			Assert.True(form.MainMenuStrip.Visible);

			// Leaving full screen on at exit checks that the mode is restored and that the saved
			// bounds are still the windowed ones.
			form.SetFullScreen(true);
			Exit(form);
			form = Start(false);
			Assert.True(form.IsFullScreen());
			Assert.Equal(bounds, form.GetSavedBounds());
		}
		finally { Exit(form); }
	}

	[Fact]
	public void HelpFilesThatAreMissingAndTheAboutBoxDoNotFail()
	{
		MainForm form = Start(true);
		try
		{
			// Missing help files must not throw.
			Program.OpenManual();
			Program.OpenChangelog();
			Program.OpenLicenseFile();
			bool shown = false;
			Exception error = null;
			// Records exceptions raised on the UI thread while the about box is shown, so any such
			// exception fails the test instead of going unnoticed.
			ThreadExceptionEventHandler record = (sender, e) => error = e.Exception;
			Application.ThreadException += record;
			WhenShown<AboutDialog>(dialog => { shown = true; dialog.Close(); });
			Program.ShowAbout();
			Application.ThreadException -= record;
			Assert.Null(error);
			Assert.True(shown);
		}
		finally { Exit(form); }
	}
}
