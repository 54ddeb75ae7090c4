using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// File operations as the menus run them (FileActions on the folder view, MainForm's handlers,
// FileTransfer, FileClipboard, ShortcutFile) and the image paths behind thumbnails and the store
// (ImageLoader, BinaryCodec).
public class FileOperationTests : IDisposable
{
	readonly string root = Path.Combine(Path.GetTempPath(), "fo-" + Guid.NewGuid().ToString("N"));
	readonly string searchPath = Environment.GetEnvironmentVariable("PATH");
	readonly List<IDisposable> windows = new List<IDisposable>();
	readonly List<FileBrowserView> views = new List<FileBrowserView>();

	public FileOperationTests()
	{
		Directory.CreateDirectory(root);
	}

	public void Dispose()
	{
		foreach (FileBrowserView view in views)
			TestWindows.StopMonitor(view);
		foreach (IDisposable window in windows)
			window.Dispose();
		Environment.SetEnvironmentVariable("PATH", searchPath);
		Directory.Delete(root, true);
	}

	// The folder view as MainForm sets it up (InitializeView, its filter, then the drives), in a window
	// of its own.
	FileBrowserView ShowView()
	{
		TestWindows.Initialize();
		Form window = new Form();
		windows.Add(window);
		FileBrowserView view = new FileBrowserView();
		view.Dock = DockStyle.Fill;
		window.Controls.Add(view);
		view.InitializeView();
		views.Add(view);
		view.SetFilter(Program.GetFilterEntries().FindByName(Program.GetSettings().GetBrowserSettings().FilterName));
		window.Show();
		view.RefreshNode(null);
		return view;
	}

	// The main window with its handle (its browser initialized) and drives, not shown.
	MainForm MainWindow()
	{
		TestWindows.Initialize();
		MainForm form = Program.GetMainForm();
		windows.Add(form);
		Assert.NotEqual(IntPtr.Zero, form.Handle);
		views.Add(form.FileBrowser);
		form.FileBrowser.RefreshNode(null);
		return form;
	}

	static void Call(object target, string handler)
	{
		target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { target, EventArgs.Empty });
	}

	static T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
	}

	// Answers the next modal window (the newest one open) from a timer inside its message loop.
	void Answer(Action<Form> answer)
	{
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		windows.Add(timer);
		timer.Interval = 50;
		timer.Tick += delegate
		{
			Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
			if (modal == null) return;
			timer.Stop();
			answer(modal);
		};
		timer.Start();
	}

	static IEnumerable<Control> All(Control parent)
	{
		return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
	}

	static void Enter(Form dialog, string text)
	{
		All(dialog).OfType<TextBox>().First().Text = text;
		dialog.AcceptButton.PerformClick();
	}

	// A desktop default program (xdg-open first in the PATH) that writes down what it opens.
	string FakeOpener()
	{
		string bin = Directory.CreateDirectory(Path.Combine(root, "bin")).FullName;
		string opener = Path.Combine(bin, "xdg-open");
		File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" >> '" + opener + ".log'\n");
		Process.Start("chmod", "+x " + opener).WaitForExit();
		Environment.SetEnvironmentVariable("PATH", bin + ":" + searchPath);
		return opener + ".log";
	}

	static string[] Opened(string log, int count)
	{
		for (int wait = 0; wait < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < count); wait++)
			Thread.Sleep(50);
		return File.ReadAllLines(log).OrderBy(line => line).ToArray();
	}

	string MakeFile(string relative, string text)
	{
		string path = Path.Combine(root, relative);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, text);
		return path;
	}

	[Fact]
	public void CopyTakesFilesAndFolderTreesAndRenamesOnCollision()
	{
		string file = MakeFile("a.txt", "one");
		MakeFile(Path.Combine("dir", "sub", "b.txt"), "two");
		string target = Directory.CreateDirectory(Path.Combine(root, "to")).FullName;
		string[] sources = { file, Path.Combine(root, "dir") };

		FileTransfer.Copy(null, sources, target, false);
		FileTransfer.Copy(null, sources, target, true);

		Assert.Equal("one", File.ReadAllText(Path.Combine(target, "a.txt")));
		Assert.Equal("one", File.ReadAllText(Path.Combine(target, "a (2).txt")));
		Assert.Equal("two", File.ReadAllText(Path.Combine(target, "dir", "sub", "b.txt")));
		Assert.Equal("two", File.ReadAllText(Path.Combine(target, "dir (2)", "sub", "b.txt")));
		Assert.True(File.Exists(file));
	}

	// Mono's clipboard hands back the closed marker stream that CopyFiles stored.
	[Fact]
	public void PastedCopyFromTheClipboardLandsInTheFolder()
	{
		string file = MakeFile("a.txt", "one");
		string target = Directory.CreateDirectory(Path.Combine(root, "to")).FullName;

		FileClipboard.CopyFiles(new[] { file });
		Assert.True(FileClipboard.CanPaste());
		FileClipboard.PasteFiles(target, null);
		FileClipboard.PasteFiles(target, null); // a copy is pasted again under a free name

		Assert.True(File.Exists(file));
		Assert.Equal("one", File.ReadAllText(Path.Combine(target, "a.txt")));
		Assert.Equal("one", File.ReadAllText(Path.Combine(target, "a (2).txt")));
	}

	[Fact]
	public void ShortcutHasTheLinkHeaderAndARelativeTarget()
	{
		string target = MakeFile("t.txt", "abc");
		string link = Path.Combine(root, "t.lnk");
		ShortcutFile shortcut = new ShortcutFile();
		shortcut.SetTargetPath(target);
		shortcut.SetWorkingDirectory(root);
		shortcut.SetLinkPath(link);
		shortcut.Save();

		byte[] data = File.ReadAllBytes(link);
		Assert.Equal(0x4C, BitConverter.ToInt32(data, 0));
		byte[] clsid = new byte[16];
		Array.Copy(data, 4, clsid, 0, 16);
		Assert.Equal(new Guid("00021401-0000-0000-C000-000000000046"), new Guid(clsid));
		Assert.Equal(0x08 | 0x10 | 0x80, BitConverter.ToInt32(data, 20)); // relative path, working dir, unicode
		Assert.Equal(3, BitConverter.ToInt32(data, 52)); // target size
		string relative = "." + Path.DirectorySeparatorChar + "t.txt";
		Assert.Equal(relative.Length, BitConverter.ToUInt16(data, 76));
		Assert.Equal(relative, System.Text.Encoding.Unicode.GetString(data, 78, relative.Length * 2));
	}

	[Fact]
	public void ThumbnailKeepsAspectAndFitsTheSquare()
	{
		string path = Path.Combine(root, "p.png");
		using (Bitmap b = new Bitmap(200, 100))
			b.Save(path, ImageFormat.Png);

		using (Image thumb = ImageLoader.LoadThumbnail("k", path, DateTime.Now, 50))
			Assert.Equal(new Size(50, 25), thumb.Size);

		using (Bitmap small = new Bitmap(20, 40))
			Assert.Same(small, GdiNative.CreateThumbnail(small, 50, true));
		Assert.Null(ImageLoader.LoadThumbnail("k", MakeFile("bad.png", "not an image"), DateTime.Now, 50));
	}

	[Fact]
	public void CachedThumbnailSurvivesTheStoreCodec()
	{
		CacheItem item = new CacheItem();
		item.SetTimestamp(new DateTime(2020, 1, 2, 3, 4, 5));
		item.SetThumbnail(new Bitmap(3, 2));
		item.GetThumbnail().SetPixel(2, 1, Color.FromArgb(255, 10, 20, 30));
		byte[] data = item.Serialize();

		CacheItem read = new CacheItem();
		read.SetData(data);
		Assert.Equal(item.GetTimestamp(), read.GetTimestamp());
		Assert.Equal(new Size(3, 2), read.GetThumbnail().Size);
		Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), read.GetThumbnail().GetPixel(2, 1).ToArgb());

		data[11] = 0x7F; // a bitmap length beyond the buffer
		Assert.Throws<InvalidDataException>(() => read.SetData(data));
	}

	// 27: Open (Enter, double-click) on a document starts the desktop's default program.
	[Fact]
	public void OpenHandsTheFileToTheDefaultProgram()
	{
		string log = FakeOpener();
		string doc = MakeFile("doc", "x");
		FileBrowserView view = ShowView();
		Assert.True(view.SelectPath(root, "doc"));

		FileActions.StartItemProcess(view);

		Assert.Equal(new[] { doc }, Opened(log, 1));
	}

	[Fact]
	public void OpenWithoutADefaultProgramDoesNothing()
	{
		Environment.SetEnvironmentVariable("PATH", Directory.CreateDirectory(Path.Combine(root, "empty")).FullName);
		MakeFile("doc", "x");
		FileBrowserView view = ShowView();
		view.SelectPath(root, "doc");

		Assert.Null(Record.Exception(() => FileActions.StartItemProcess(view)));
		Assert.Null(Record.Exception(() => FileActions.OpenSelection(view)));
	}

	// 28: several selected items are each opened.
	[Fact]
	public void OpenSelectionOpensEverySelectedItem()
	{
		string log = FakeOpener();
		string doc = MakeFile("doc", "x");
		FileBrowserView view = ShowView();
		Assert.NotEqual(IntPtr.Zero, Program.GetMainForm().Handle);
		view.SelectPath(root, "doc");
		view.SetItemSelection(view.FindNode(root), true, false, false);

		FileActions.OpenSelection(view);

		Assert.Equal(new[] { root, doc }, Opened(log, 2));
	}

	// 29: with no program registered the Open With item has no submenu, and clicking it is harmless.
	[Fact]
	public void OpenWithWithoutProgramsIsAPlainItem()
	{
		MakeFile("doc", "x");
		MainForm form = MainWindow();
		form.FileBrowser.SelectPath(root, "doc");

		Call(form, "FileMenuItem_DropDownOpening");

		ToolStripMenuItem openWith = Field<ToolStripMenuItem>(form, "openWithMenuItem");
		Assert.True(openWith.Enabled);
		Assert.False(openWith.HasDropDownItems);
		Call(form, "OpenWithMenuItem_Click");
	}

	// 29: with two programs listed for the file's type (in Mono's registry, under the key names the
	// code reads), a pick from File > Open With starts it with the file and closes the File menu.
	[Fact]
	public void OpenWithStartsThePickedProgramAndClosesTheFileMenu()
	{
		string type = ".t" + Guid.NewGuid().ToString("N").Substring(0, 8), log = Path.Combine(root, "opened.log");
		string[] programs = { "a" + type, "b" + type };
		try
		{
			using (RegistryKey ids = Registry.ClassesRoot.CreateSubKey(type + "\\" + ResourceStrings.GetString(102202350)))
				foreach (string id in programs)
				{
					string program = Path.Combine(root, id);
					File.WriteAllText(program, "#!/bin/sh\necho \"$1\" >> '" + log + "'\n");
					Process.Start("chmod", "+x " + program).WaitForExit();
					ids.SetValue(id, "");
					using (RegistryKey command = Registry.ClassesRoot.CreateSubKey(id + "\\" + ResourceStrings.GetString(102202158) + "\\" + ResourceStrings.GetString(102202162)))
						command.SetValue("", program + " " + ResourceStrings.GetString(102201459));
				}
			string doc = MakeFile("doc" + type, "x");
			MainForm form = MainWindow();
			form.Show();
			form.FileBrowser.SelectPath(root, "doc" + type);
			ToolStripMenuItem file = Field<ToolStripMenuItem>(form, "fileMenuItem"), openWith = Field<ToolStripMenuItem>(form, "openWithMenuItem");
			file.ShowDropDown();
			openWith.ShowDropDown();
			Application.DoEvents();

			openWith.DropDownItems.Cast<ToolStripItem>().First(item => item.Text.StartsWith(Path.Combine(root, programs[1]))).PerformClick();
			Application.DoEvents();

			Assert.EndsWith(doc, Opened(log, 1)[0]); // after the hidden separator's placeholder
			Assert.False(file.DropDown.Visible);
		}
		finally
		{
			foreach (string key in programs.Concat(new[] { type }))
				Registry.ClassesRoot.DeleteSubKeyTree(key, false);
		}
	}

	// 30: the New menu's two entries: a file after the name prompt, and a folder.
	[Fact]
	public void NewFileAndFolderAreMadeInTheSelectedFolder()
	{
		FileBrowserView view = ShowView();
		view.SelectPath(root, null);

		Answer(dialog => Enter(dialog, "made"));
		Assert.True(FileActions.CreateTextDocument(view));
		FileActions.CreateFolder(view);

		Assert.True(File.Exists(Path.Combine(root, "made")));
		Assert.Single(Directory.GetDirectories(root));
	}

	// 30: New ▸ from the File menu (its dropdown shared with the context menu's item): a click on
	// an entry closes the File menu.
	[Fact]
	public void NewEntryClickClosesTheFileMenu()
	{
		MainForm form = MainWindow();
		form.Show();
		form.FileBrowser.SelectPath(root, null);
		ToolStripMenuItem file = Field<ToolStripMenuItem>(form, "fileMenuItem"), shell = Field<ToolStripMenuItem>(form, "shellMenuItem");
		file.ShowDropDown();
		shell.ShowDropDown();
		Application.DoEvents();

		shell.DropDownItems[1].PerformClick();
		Application.DoEvents();

		Assert.Single(Directory.GetDirectories(root));
		Assert.False(file.DropDown.Visible);
	}

	// 31: Send To lists the SendTo folder's entries; a folder (drive) target gets a copy.
	[Fact]
	public void SendToListsTheSendToFolderAndCopiesToAFolder()
	{
		string name = Path.GetFileName(root);
		string entry = Path.Combine(FileTransfer.GetFolderPath(FileTransfer.FolderKind.SendTo), name);
		File.WriteAllText(entry, "");
		try
		{
			string doc = MakeFile("doc", "x");
			string target = Directory.CreateDirectory(Path.Combine(root, "to")).FullName;
			MainForm form = MainWindow();
			form.FileBrowser.SelectPath(root, "doc");

			Call(form, "FileMenuItem_DropDownOpening");
			Assert.Contains(Field<ToolStripMenuItem>(form, "sendToMenuItem").DropDownItems.Cast<ToolStripItem>(), item => item.Text == name);

			FileActions.SendItemsTo(form.FileBrowser, target);
			Assert.Equal("x", File.ReadAllText(Path.Combine(target, "doc")));
		}
		finally
		{
			File.Delete(entry);
		}
	}

	// 32: only a CD drive is ejected; another drive is left alone.
	[Fact]
	public void EjectIsOnlyForCdDrives()
	{
		FileBrowserView view = ShowView();
		view.SetItemSelection(view.FindNode(Path.GetPathRoot(root)), true, true, true);

		Assert.False(FileActions.IsCdDrive(view));
		FileActions.EjectDrive(view);
	}

	// 33: Create shortcut: the link goes where the dialog says, here inside the selected folder.
	[Fact]
	public void ShortcutDialogPutsTheLinkInsideTheFolder()
	{
		string folder = Directory.CreateDirectory(Path.Combine(root, "dir")).FullName;
		FileBrowserView view = ShowView();
		view.SelectPath(folder, null);

		Answer(dialog =>
		{
			All(dialog).OfType<RadioButton>().Single(r => r.Text == CursorResources.InsideFolderText()).Checked = true;
			Enter(dialog, "link");
		});
		FileActions.CreateShortcut(view);

		Assert.Equal(0x4C, File.ReadAllBytes(Path.Combine(folder, "link" + ResourceStrings.GetString(102194782)))[0]);
	}

	// 34: Rename refuses an invalid name with a warning, keeps the dialog open, then renames.
	[Fact]
	public void RenameRefusesAnInvalidNameThenRenames()
	{
		string doc = MakeFile("doc", "x");
		FileBrowserView view = ShowView();
		view.SelectPath(root, "doc");

		Answer(dialog =>
		{
			Answer(warning =>
			{
				Answer(again => Enter(again, "new"));
				warning.Close();
			});
			Enter(dialog, "a" + Path.DirectorySeparatorChar + "b");
		});
		Assert.True(FileActions.RenameItem(view));

		Assert.False(File.Exists(doc));
		Assert.Equal("x", File.ReadAllText(Path.Combine(root, "new")));
	}

	// 34: Rename opens with the file's name selected up to its extension.
	[Fact]
	public void RenamePreselectsTheNameWithoutItsExtension()
	{
		MakeFile("report.txt", "x");
		FileBrowserView view = ShowView();
		view.SelectPath(root, "report.txt");

		string selected = null;
		Answer(dialog =>
		{
			TextBox box = All(dialog).OfType<TextBox>().First();
			selected = box.Text.Substring(box.SelectionStart, box.SelectionLength);
			dialog.Close();
		});
		Assert.False(FileActions.RenameItem(view));

		Assert.Equal("report", selected);
	}

	// 35: Shift+Del deletes the selected file and folder for good.
	[Fact]
	public void DeleteRemovesTheSelectedFileAndFolder()
	{
		string doc = MakeFile("doc", "x");
		string folder = Path.GetDirectoryName(MakeFile(Path.Combine("dir", "in"), "y"));
		FileBrowserView view = ShowView();
		view.SelectPath(folder, null);
		view.SelectPath(root, "doc");
		view.SetItemSelection(view.FindNode(folder), true, false, false);

		FileActions.DeleteItems(view, false);

		Assert.False(File.Exists(doc));
		Assert.False(Directory.Exists(folder));
	}

	// 36: Cut enables Paste at once; Paste moves the file into the selected folder.
	[Fact]
	public void CutThenPasteMovesTheFileIntoTheSelectedFolder()
	{
		string doc = MakeFile("doc", "x");
		string folder = Directory.CreateDirectory(Path.Combine(root, "dir")).FullName;
		Clipboard.Clear();
		MainForm form = MainWindow();
		form.FileBrowser.SelectPath(root, "doc");
		Assert.False(Field<ToolStripMenuItem>(form, "pasteMenuItem").Enabled);

		Call(form, "CutMenuItem_Click");
		Assert.True(Field<ToolStripMenuItem>(form, "pasteMenuItem").Enabled);
		form.FileBrowser.SelectPath(folder, null);
		Call(form, "PasteMenuItem_Click");

		Assert.False(File.Exists(doc));
		Assert.Equal("x", File.ReadAllText(Path.Combine(folder, "doc")));
	}

	// 37: Copy To and Move To never offer a drive to copy or move: no folder picker opens.
	[Fact]
	public void CopyToAndMoveToRefuseADrive()
	{
		bool picker = false;
		FileBrowserView view = ShowView();
		view.SetItemSelection(view.FindNode(Path.GetPathRoot(root)), true, true, true);

		Answer(dialog => { picker = true; dialog.Close(); });
		FileActions.CopyItemsTo(view);
		FileActions.MoveItemsTo(view);

		Assert.False(picker);

		// A folder selected after the drive, and focused, is copied: the picker opens at the drive.
		view.SelectPath(root, null);
		view.SetItemSelection(view.FindNode(Path.GetPathRoot(root)), true, true, true);
		view.SetItemSelection(view.FindNode(root), true, true, false);
		Answer(dialog => { picker = true; dialog.Close(); });
		FileActions.CopyItemsTo(view);
		Assert.True(picker);
	}

	// 38: a drop on a folder copies with Ctrl and moves without.
	[Fact]
	public void DropOnAFolderCopiesWithCtrlAndMovesWithout()
	{
		string copied = MakeFile(Path.Combine("from", "c"), "1");
		string moved = MakeFile(Path.Combine("from", "m"), "2");
		string folder = Directory.CreateDirectory(Path.Combine(root, "dir")).FullName;
		FileBrowserView view = ShowView();
		view.SelectPath(folder, null);
		view.Refresh();
		Rectangle bounds = view.FindNode(folder).GetItemBounds();
		Point point = view.PointToScreen(new Point(bounds.X + bounds.Width / 2 - view.GetViewportX(), bounds.Y + bounds.Height / 2 - view.GetViewportY()));

		foreach (string file in new[] { copied, moved })
		{
			DataObject data = new DataObject(DataFormats.FileDrop, new[] { file });
			DragEventArgs over = new DragEventArgs(data, file == copied ? 8 : 0, point.X, point.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None);
			typeof(Control).GetMethod("OnDragOver", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { over });
			DragEventArgs drop = new DragEventArgs(data, over.KeyState, point.X, point.Y, over.AllowedEffect, over.Effect);
			typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { drop });
		}

		Assert.True(File.Exists(copied));
		Assert.False(File.Exists(moved));
		Assert.Equal(new[] { "c", "m" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n).ToArray());
	}
}
