/*
 * Tests the folder view's file filters, the filter list and the filter dialogs. FilterTests work
 * on files in a fresh temporary folder and, for the settings round trip, swap Program's static
 * settings file by reflection and restore it afterwards. FilterDialogTests open the real modal
 * dialogs and drive them from two WinForms timers. They read private fields by name to fill boxes
 * and press buttons, then compare the message box texts they met against the expected resource
 * texts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MultiViewTree.Configuration;
using Xunit;

// The folder view's file filters (FileFilter.IsIncluded) and their list (FilterEntryCollection),
// kept in the settings file.
public class FilterTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own folder under the temp
	/// path, and Dispose deletes it with everything in it.
	/// </summary>
	readonly string root = Path.Combine(Path.GetTempPath(), "ff-" + Guid.NewGuid().ToString("N"));

	public FilterTests()
	{
		Directory.CreateDirectory(root);
	}

	public void Dispose()
	{
		Directory.Delete(root, true);
	}

	string MakeFile(string name)
	{
		string path = Path.Combine(root, name);
		File.WriteAllText(path, "x");
		return path;
	}

	[Fact]
	public void FilterWithValuesDropsOtherExtensionsButNotFolders()
	{
		// With the values JPG, a.txt is excluded and a file with no extension is excluded. The
		// folder root is included even though it has no extension, and a filter with null values
		// lets b.txt through.
		FileFilter filter = new FileFilter("f", new[] { "JPG" });
		Assert.False(FileFilter.IsIncluded(MakeFile("a.txt"), filter, null));
		Assert.False(FileFilter.IsIncluded(MakeFile("noext"), filter, false));
		Assert.True(FileFilter.IsIncluded(root, filter, null));
		Assert.True(FileFilter.IsIncluded(MakeFile("b.txt"), new FileFilter("all", null), null));
	}

	[Fact]
	public void HiddenItemsShowOnlyWhenTheFilterShowsHiddenAndSystem()
	{
		string hidden = MakeFile(".hidden");
		string hiddenDir = Directory.CreateDirectory(Path.Combine(root, ".dir")).FullName;
		// The later asserts rely on the platform reporting a dot-prefixed name as hidden, so this
		// check stops the test early where that does not hold.
		Assert.Equal(FileAttributes.Hidden, File.GetAttributes(hidden) & FileAttributes.Hidden);

		FileFilter filter = new FileFilter("f", null);
		Assert.False(FileFilter.IsIncluded(hidden, filter, null));
		Assert.False(FileFilter.IsIncluded(hiddenDir, filter, null));
		Assert.True(FileFilter.IsIncluded(MakeFile("shown"), filter, null));

		filter.SetShowsHiddenAndSystem(true);
		Assert.True(FileFilter.IsIncluded(hidden, filter, null));
		Assert.True(FileFilter.IsIncluded(hiddenDir, filter, true));
		// No filter (a saved name that is gone) shows all files, as the label says.
		Assert.True(FileFilter.IsIncluded(hidden, null, null));
	}

	[Fact]
	public void FirstDefaultFilterIsTheDefaultSelectedFilter()
	{
		FilterEntryCollection filters = new FilterEntryCollection();
		filters.LoadDefaults();
		string defaultName = new BrowserSettingsSection().FilterName;
		// The name is upper-cased before the lookup, so this holds only if FindByName ignores case
		// and returns the stored instance itself.
		Assert.Same(filters.GetItem(0), filters.FindByName(defaultName.ToUpper()));
		Assert.Null(filters.GetItem(0).GetExtensions());
		Assert.True(filters.GetItem(0).ShowsHiddenAndSystem());
		Assert.False(filters.GetItem(1).ShowsHiddenAndSystem());
	}

	[Fact]
	public void FiltersSurviveTheSettingsFile()
	{
		// settingsFile is a private static field of Program. The test puts its own file there, and
		// the finally block restores the previous value so that later tests see the original.
		FieldInfo field = typeof(Program).GetField("settingsFile", BindingFlags.NonPublic | BindingFlags.Static);
		object before = field.GetValue(null);
		string path = Path.Combine(root, "settings.config");
		try
		{
			AppSettingsFile file = new AppSettingsFile();
			file.SetConfigFilePath(path);
			file.RecreateConfiguration();
			field.SetValue(null, file);

			FilterEntryCollection filters = new FilterEntryCollection();
			filters.Add(new FileFilter("Pictures", new[] { "jpg", "PNG" }));
			FileFilter everything = new FileFilter("Everything", null);
			everything.SetShowsHiddenAndSystem(true);
			filters.Add(everything);
			filters.SaveToConfiguration();
			filters.SaveToConfiguration(); // replaces, does not append
			file.SaveConfiguration();

			AppSettingsFile reopened = new AppSettingsFile();
			reopened.SetConfigFilePath(path);
			reopened.OpenConfiguration();
			field.SetValue(null, reopened);
			FilterEntryCollection loaded = new FilterEntryCollection();
			loaded.LoadFromConfiguration();

			Assert.Equal(2, loaded.Count);
			Assert.Equal("Pictures", loaded.GetItem(0).Name);
			// Extensions come back in the case they were saved in, jpg and PNG, and the two
			// filters keep their order.
			Assert.Equal(new[] { "jpg", "PNG" }, loaded.GetItem(0).GetExtensions());
			Assert.False(loaded.GetItem(0).ShowsHiddenAndSystem());
			Assert.Equal("Everything", loaded.GetItem(1).Name);
			Assert.Null(loaded.GetItem(1).GetExtensions());
			Assert.True(loaded.GetItem(1).ShowsHiddenAndSystem());
		}
		finally
		{
			field.SetValue(null, before);
		}
	}
}

// The filter dialogs as the main window opens them, with the default filters.
public class FilterDialogTests
{
	static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	/// <summary>
	/// BeginInvoke queues the click, so it runs after the timer tick returns; a click that opens a
	/// nested modal dialog then does not block the tick handler.
	/// </summary>
	static void Click(Form dialog, string button)
	{
		Button b = Field<Button>(dialog, button);
		dialog.BeginInvoke((Action)b.PerformClick);
	}

	// Runs show (which opens the program's modal dialogs) while two timers drive it: one runs the
	// steps, one per tick, on the topmost dialog and closes it when they are done; the other
	// answers each message box with the button the last step named (else closes it) and returns
	// the texts of the boxes it met.
	static List<string> Drive(Action show, params Func<Form, string>[] steps)
	{
		List<string> messages = new List<string>();
		string answer = null;
		int step = 0;
		// The closer polls four times as often as the driver, so a message box raised by one step
		// gets several chances to be answered before the next step runs.
		Timer closer = new Timer { Interval = 50 }, driver = new Timer { Interval = 200 };
		closer.Tick += delegate
		{
			Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().Assembly == typeof(Form).Assembly);
			if (box == null) return;
			// msgbox_text is read by name from the box's private fields; where no such field
			// exists, the null-conditional operator yields null, and null is recorded as the text.
			messages.Add(box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string);
			Button button = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer);
			if (button != null) button.PerformClick(); else box.Close();
		};
		driver.Tick += delegate
		{
			Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
			// Forms from the WinForms assembly are message boxes left to the closer, so the driver
			// skips them and waits for its next tick.
			if (dialog == null || dialog.GetType().Assembly == typeof(Form).Assembly) return;
			// Each step returns the caption of the button the closer should press on the next box.
			// Once every step has run, the driver closes each dialog it still finds.
			if (step < steps.Length) answer = steps[step++](dialog); else dialog.Close();
		};
		closer.Start();
		driver.Start();
		// The timers are disposed even if show throws, so they cannot act on windows from later
		// tests.
		try { show(); } finally { closer.Dispose(); driver.Dispose(); }
		return messages;
	}

	// The settings file is shared with other runs, so the filters are set back to the defaults.
	static MainForm Initialize()
	{
		TestWindows.Initialize();
		Program.GetFilterEntries().Clear();
		Program.GetFilterEntries().LoadDefaults();
		return Program.GetMainForm();
	}

	[Fact]
	public void TreeFilterPicksByNameAndTheChoiceReloadsTheTreeAndNamesTheLabel()
	{
		MainForm form = Initialize();
		// The tree is reloaded without the folder states other runs left in the shared settings,
		// and the window is disposed, not closed, so these settings are not saved.
		Program.GetSettings().GetBrowserSettings().RememberFolderSettingsForLocalDisks = false;
		form.Show();
		FileFilter before = Program.GetFilterEntries().GetItem(0);
		FileFilter chosen = Program.GetFilterEntries().GetItem(1);
		form.FileBrowser.SetFilter(before);
		string shown = null;

		// EditFilter is private, so it is invoked by reflection. The single step records the
		// preselected item, picks the second default filter and presses OK.
		Drive(() => typeof(MainForm).GetMethod("EditFilter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null),
			d =>
			{
				ListBox list = Field<ListBox>(d, "filterList");
				shown = list.GetItemText(list.SelectedItem);
				list.SelectedItem = chosen;
				Click(d, "okButton");
				return null;
			});

		Assert.Equal(before.Name, shown);
		Assert.Same(chosen, form.FileBrowser.GetFilter());
		ToolStripStatusLabel label = Field<ToolStripStatusLabel>(form, "filterStatusLabel");
		Assert.StartsWith(chosen.Name, label.Text);
		Assert.Equal(ToolStripItemPlacement.Main, label.Placement);
		Assert.True(label.DoubleClickEnabled);
		TestWindows.StopMonitor(form.FileBrowser);
		form.Dispose();
	}

	[Fact]
	public void NewRefusesEmptyDuplicateAndBadValuesThenAddsAndDeleteAsksFirst()
	{
		Initialize();
		FilterEntryCollection filters = Program.GetFilterEntries();
		string existing = filters.GetItem(0).Name;
		List<string> dialogs = new List<string>();
		Func<string, string, Func<Form, string>> ok = (name, values) => d =>
		{
			dialogs.Add(d.GetType().Name);
			Field<TextBox>(d, "name_text_box").Text = name;
			Field<TextBox>(d, "values_text_box").Text = values;
			Click(d, "okButton");
			return null;
		};
		Func<string, Func<Form, string>> delete = answer => d =>
		{
			dialogs.Add(Field<ListBox>(d, "filterList").GetItemText(Field<ListBox>(d, "filterList").SelectedItem));
			Click(d, "deleteButton");
			return answer;
		};
		FileFilter picked = null;
		bool okInside = false;

		// The picker records whether OK fits inside its client area and opens New. The editor then
		// refuses a blank name, a lower-cased existing name and the value jp/g, staying open each
		// time for the next step, and accepts " Pics " as Pics. Delete is answered No and then
		// Yes, and the last step checks that Pics is gone.
		List<string> messages = Drive(() => ItemPickerDialog.ShowEditor(ref picked),
			d => { okInside = Field<Button>(d, "okButton").Right <= d.ClientSize.Width; Click(d, "newButton"); return null; },
			ok(" ", "jpg"), ok(existing.ToLower(), "jpg"), ok("Pics", "jp/g"), ok(" Pics ", "jpg"),
			delete("No"), delete("Yes"),
			d => { dialogs.Add(filters.FindByName("Pics") == null ? "gone" : "kept"); return null; });

		Assert.Equal(new[] { "EntryEditorForm", "EntryEditorForm", "EntryEditorForm", "EntryEditorForm", "Pics", "Pics", "gone" }, dialogs);
		// Under Mono the OK button that ButtonDialogBase places was scaled twice, past the right edge.
		Assert.True(okInside);
		// Both deletes ask the same question, so it is expected twice, even though only the second
		// answer removes the filter.
		string question = string.Format(CursorResources.FilterScopeDeleteConfirmation, "Pics");
		Assert.Equal(new[] {
			string.Format(CursorResources.bho(), CursorResources.NameValidationText),
			CursorResources.DuplicateNameText,
			string.Format(CursorResources.InvalidValueFormat, CursorResources.ValuesText),
			question, question }, messages);
		TestWindows.StopMonitor(Program.GetMainForm().FileBrowser);
		Program.GetMainForm().Dispose();
	}
}
