using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MultiViewTree;
using Xunit;

// Moving in the tree, Go To, special folders, hover tips, the status bar, per-folder view memory,
// live updates and drive changes, through the main window as Program.Initialize builds it.
public class NavigationTests : IDisposable
{
	readonly string root = Path.Combine(Path.GetTempPath(), "nav-" + Guid.NewGuid().ToString("N"));
	readonly MainForm form;
	readonly FileBrowserView browser;

	public NavigationTests()
	{
		foreach (string dir in new[] { "a/b/c", "a/b2", "a/b3" })
			Directory.CreateDirectory(Path.Combine(root, dir));
		File.WriteAllText(Path.Combine(root, "a/f1.txt"), "one");
		TestWindows.Initialize();
		form = Program.GetMainForm();
		form.Show();
		Application.DoEvents();
		browser = form.FileBrowser;
	}

	public void Dispose()
	{
		if (!form.IsDisposed)
		{
			TestWindows.StopMonitor(browser);
			form.Close();
			Application.DoEvents();
		}
		Directory.Delete(root, true);
	}

	string P(string relative)
	{
		return Path.Combine(root, relative);
	}

	T Field<T>(object owner, string name)
	{
		Type type = owner.GetType();
		while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
			type = type.BaseType;
		return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	void Call(string handler, params object[] args)
	{
		if (args.Length == 0)
			args = new object[] { null, EventArgs.Empty };
		typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
	}

	string Selected()
	{
		return (browser.GetSelectedItem().GetTag() as PathNode).GetFullPath().TrimEnd(Path.DirectorySeparatorChar);
	}

	void WaitFor(Func<bool> done)
	{
		for (int i = 0; i < 100 && !done(); i++)
		{
			Application.DoEvents();
			Thread.Sleep(50);
		}
	}

	[Fact]
	public void GoMenuMovesInTheTreeAndKeepsItsItemsCurrent()
	{
		browser.SelectPath(P("a/b"), null);
		Assert.False(Field<ToolStripMenuItem>(form, "previousSiblingMenuItem").Enabled);
		Assert.True(Field<ToolStripMenuItem>(form, "upMenuItem").Enabled);

		Call("NextSiblingMenuItem_Click");
		Assert.Equal(P("a/b2"), Selected());
		Assert.True(Field<ToolStripMenuItem>(form, "previousSiblingMenuItem").Enabled);
		Call("NextSiblingMenuItem_Click");
		Assert.Equal(P("a/b3"), Selected());
		Assert.False(Field<ToolStripMenuItem>(form, "nextSiblingMenuItem").Enabled);

		Call("UpMenuItem_Click");
		Assert.Equal(P("a"), Selected());
		Call("NextMenuItem_Click");
		Assert.Equal(P("a/b"), Selected());
		Call("PreviousMenuItem_Click");
		Assert.Equal(P("a"), Selected());
	}

	// The accepted path heads the recent paths in the settings and is offered again next time;
	// going to a file shows its folder's files and selects it.
	[Fact]
	public void GoToSelectsTheFileAndKeepsTheRecentPath()
	{
		string file = P("a/f1.txt");
		using (PathPickerForm picker = new PathPickerForm())
		{
			picker.SetPath(file);
			picker.Show();
			Field<Button>(picker, "okButton").PerformClick();
			Assert.Equal(file, picker.GetPath());
		}
		Assert.Equal(file, Program.GetSettings().GetGoToDialogSettings().RecentPaths[0].Value);
		using (PathPickerForm picker = new PathPickerForm())
		{
			picker.Show();
			Assert.Equal(file, Field<ComboBox>(picker, "path_combo_box").Items[0]);
		}

		browser.SelectPath(P("a"), "f1.txt"); // as Navigate does, without its warnings' message boxes

		Assert.IsType<LeafItem>(browser.GetSelectedItem());
		Assert.Equal(file, Selected());
		Assert.Equal(file, Field<ToolStripStatusLabel>(form, "messageStatusLabel").Text);
	}

	[Fact]
	public void FoldersMenuGoesToTheTempFolder()
	{
		Call("GoMenuItem_DropDownOpening");
		ToolStripItem temp = Field<ToolStripMenuItem>(form, "foldersMenuItem").DropDownItems
			.Cast<ToolStripItem>().Last(item => Path.GetTempPath().Equals(item.Tag));

		temp.PerformClick();

		Assert.Equal(Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar), Selected());
	}

	// The tip lists the file's name, folder, size, type and date, and shows without taking the
	// focus from the window, which keeps it up while the pointer stays over the tree.
	[Fact]
	public void HoverTipDescribesTheFileAndLeavesTheFocus()
	{
		browser.SelectPath(P("a"), "f1.txt");
		browser.Focus();
		FileEntry file = browser.GetSelectedItem().GetTag() as FileEntry;

		browser.ShowItemTips(file);
		TipPopupForm tip = Field<TipPopupForm>(browser, "tipPopup");
		List<ListEntry> lines = tip.GetTips();
		Assert.Equal(5, lines.Count);
		Assert.Equal("f1.txt", lines[0].GetValue());
		Assert.Equal(P("a"), lines[1].GetValue().TrimEnd(Path.DirectorySeparatorChar));
		Assert.Equal(DisplayFormatter.FormatSize(3), lines[2].GetValue());
		Assert.Equal(File.GetLastWriteTime(P("a/f1.txt")).ToString(), lines[4].GetValue());

		UiHelper.ShowWithoutActivating(tip);
		Assert.True(tip.Visible);
		Assert.True(form.ContainsFocus);
		browser.HideItemTips();
	}

	[Fact]
	public void StatusBarShowsTheFolderTheFilterAndTheClickedPixel()
	{
		browser.SetFilter(new FileFilter("Plain text files only", null));
		browser.SelectPath(P("a/b"), null);
		Assert.Equal(P("a/b"), Field<ToolStripStatusLabel>(form, "messageStatusLabel").Text);
		ToolStripStatusLabel filter = Field<ToolStripStatusLabel>(form, "filterStatusLabel");
		Assert.StartsWith("Plain text files only", filter.Text);
		Assert.Equal(ToolStripItemPlacement.Main, filter.Placement);

		Field<PictureViewer>(form, "pictureViewer").SetImage(new Bitmap(10, 8));
		ToolStripStatusLabel position = Field<ToolStripStatusLabel>(form, "positionStatusLabel");
		Call("PictureViewer_ImageMouseMove", null, new MouseEventArgs(MouseButtons.Left, 1, 3, 4, 0));
		Assert.Equal("3" + ResourceStrings.GetString(102193104) + "4", position.Text);
		Call("PictureViewer_ImageMouseMove", null, new MouseEventArgs(MouseButtons.Left, 1, 30, 4, 0));
		Assert.Equal(string.Empty, position.Text);
	}

	// The folder's mode, shown files and expansion go to the volume's store file in the documents
	// folder on close, and the next main window restores them and watches the folder again.
	[Fact]
	public void FolderViewIsRestoredAfterARestart()
	{
		string folder = P("a");
		DateTime start = DateTime.Now.AddSeconds(-2);
		browser.SelectPath(P("a/b"), null);
		browser.SelectPath(folder, "f1.txt");
		browser.SelectPath(folder, null);
		browser.SetViewMode(FolderViewMode.Details);
		TestWindows.StopMonitor(browser);
		form.Close();
		Application.DoEvents();
		Assert.Contains(Directory.GetFiles(Program.GetDocumentsPath()), f => File.GetLastWriteTime(f) >= start);

		TestWindows.Initialize();
		MainForm again = Program.GetMainForm();
		again.Show();
		Application.DoEvents();
		FileBrowserView restored = again.FileBrowser;
		try
		{
			Assert.Equal(FolderViewMode.Details, restored.FindNode(folder).GetViewMode());
			Assert.True(restored.FindNode(folder).GetExpanded());
			Assert.NotNull(restored.FindFile(folder, "f1.txt"));
			Assert.True(Field<Dictionary<string, FolderWatcher>>(Field<ItemMonitor>(restored, "monitor"), "watchers").ContainsKey(folder.ToLower()));
		}
		finally
		{
			TestWindows.StopMonitor(restored);
			again.Close();
			Application.DoEvents();
		}
	}

	[Fact]
	public void FilesMadeRenamedAndDeletedOnDiskShowInTheFolder()
	{
		string folder = P("a");
		browser.SelectPath(P("a/b"), null); // a is expanded
		browser.SelectPath(folder, "f1.txt"); // and shows its files

		File.WriteAllText(P("a/new.txt"), "x");
		Directory.CreateDirectory(P("a/newdir"));
		WaitFor(() => browser.FindFile(folder, "new.txt") != null && browser.FindNode(P("a/newdir")) != null);
		Assert.NotNull(browser.FindFile(folder, "new.txt"));
		Assert.NotNull(browser.FindNode(P("a/newdir")));

		File.Move(P("a/new.txt"), P("a/renamed.txt"));
		File.Delete(P("a/f1.txt"));
		WaitFor(() => browser.FindFile(folder, "renamed.txt") != null && browser.FindFile(folder, "f1.txt") == null);
		Assert.NotNull(browser.FindFile(folder, "renamed.txt"));
		Assert.Null(browser.FindFile(folder, "new.txt"));
		Assert.Null(browser.FindFile(folder, "f1.txt"));
	}

	// Reading a watched file is no change: the browser's own reads would otherwise report it again.
	[Fact]
	public void WatcherQueuesCreatedFilesUnderTheFolderButNotReads()
	{
		FolderWatcher watcher = new FolderWatcher();
		Assert.True(watcher.StartWatching(P("a")));
		Thread.Sleep(500); // the watcher starts on its own thread
		File.ReadAllText(P("a/f1.txt"));
		Thread.Sleep(1500);
		Assert.False(watcher.HasPending());

		File.WriteAllText(P("a/g.txt"), "x");
		WaitFor(() => watcher.HasPending());
		watcher.Stop();

		Assert.Contains(watcher.TakePending(), entry => entry.GetFullPath() == P("a/g.txt"));
	}

	// A watcher that cannot start (here the folder is gone; under Mono also when the user's last
	// inotify instance goes as it starts) leaves the folder unwatched, and the program goes on.
	[Fact]
	public void WatcherThatCannotStartLeavesTheFolderUnwatched()
	{
		FolderWatcher watcher = new FolderWatcher();
		Assert.True(watcher.StartWatching(P("gone")));
		watcher.Stop();
		Assert.False(watcher.HasPending());
	}

	// Drive arrival and removal reach the tree through these two calls (no shell notices here).
	[Fact]
	public void RemovedDriveLeavesTheTreeAndComesBack()
	{
		string drive = Path.GetPathRoot(root);
		Assert.True(browser.RemoveDrive(drive));
		Assert.Null(browser.FindNode(drive));

		Assert.True(browser.AddDrive(drive, false));
		Assert.NotNull(browser.FindNode(drive));
	}
}
