using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// The picture viewer (PictureViewer on ZoomPanel), its overview window, thumbnails and the export
// dialog, through the main window as Program.Initialize builds it. The browser passes no file to
// the viewer here (ImageLoader.IsImageFile's list is hidden), so pictures go in by path.
public class ViewerTests : IDisposable
{
	readonly string root = Path.Combine(Path.GetTempPath(), "vw-" + Guid.NewGuid().ToString("N"));
	MainForm form;

	public ViewerTests()
	{
		Directory.CreateDirectory(root);
	}

	public void Dispose()
	{
		if (form != null && !form.IsDisposed)
		{
			TestWindows.StopMonitor(form.FileBrowser);
			form.Close();
			Application.DoEvents();
		}
		Directory.Delete(root, true);
	}

	// A picture whose top left quarter is blue and the rest red.
	string MakePicture(string name, int width, int height, ImageFormat format)
	{
		string path = Path.Combine(root, name);
		using (Bitmap b = new Bitmap(width, height))
		{
			using (Graphics g = Graphics.FromImage(b))
			{
				g.Clear(Color.Red);
				g.FillRectangle(Brushes.Blue, 0, 0, width / 2, height / 2);
			}
			b.Save(path, format);
		}
		return path;
	}

	PictureViewer OpenViewer()
	{
		TestWindows.Initialize();
		form = Program.GetMainForm();
		form.Show();
		Application.DoEvents();
		form.ShowViewer = true;
		form.PictureViewer.SetSizeMode(ZoomType.ActualSize);
		Application.DoEvents();
		return form.PictureViewer;
	}

	// Loads as the browser's focus does, then lets the viewer's posted format change run.
	void Preview(string path)
	{
		Assert.True((bool)Call(form, "LoadPreview", path));
		Wait(() => false, 3);
	}

	static object Call(object target, string name, params object[] args)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
				if (m.Name == name && m.GetParameters().Length == args.Length)
					return m.Invoke(target, args);
		throw new MissingMethodException(name);
	}

	void Menu(string handler)
	{
		Call(form, handler, null, EventArgs.Empty);
	}

	static T Field<T>(object target, string name)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (f != null) return (T)f.GetValue(target);
		}
		throw new MissingFieldException(name);
	}

	static void Wait(Func<bool> done, int rounds = 100)
	{
		for (int i = 0; i < rounds && !done(); i++)
		{
			Application.DoEvents();
			Thread.Sleep(30);
		}
	}

	// Which quarters are blue, as "top left, top right / bottom left, bottom right".
	static string Quarters(Image image)
	{
		Bitmap b = (Bitmap)image;
		Func<int, int, string> at = (x, y) => b.GetPixel(x * b.Width / 4, y * b.Height / 4).B > 128 ? "B" : "r";
		return at(1, 1) + at(3, 1) + "/" + at(1, 3) + at(3, 3);
	}

	[Fact]
	public void ViewerShowsThePictureAndItsSizeInTheStatusBar()
	{
		PictureViewer viewer = OpenViewer();
		Assert.False(Field<SplitContainer>(form, "splitContainer").Panel2Collapsed);
		Assert.True(Field<ToolStripMenuItem>(form, "imageMenuItem").Visible);

		Preview(MakePicture("a.jpg", 300, 200, ImageFormat.Jpeg));

		Assert.Equal(new Size(300, 200), viewer.GetImage().Size);
		ToolStripStatusLabel size = Field<ToolStripStatusLabel>(form, "imageSizeStatusLabel");
		Assert.Equal("300" + ResourceStrings.GetString(102193129) + "200", size.Text);
		Assert.Equal(ToolStripItemPlacement.Main, size.Placement);
		Assert.True(Field<ToolStripMenuItem>(form, "rotateLeftMenuItem").Enabled);
		// Drawn centred in the pane at actual size.
		Rectangle view = viewer.GetViewport();
		using (Bitmap shot = new Bitmap(view.Width, view.Height))
		{
			using (Graphics g = Graphics.FromImage(shot))
				Call(viewer, "OnDrawCanvas", g);
			Assert.Equal(new Point(-(view.Width - 300) / 2, -(view.Height - 200) / 2), view.Location);
			Color blue = shot.GetPixel(-view.X + 70, -view.Y + 50), red = shot.GetPixel(-view.X + 220, -view.Y + 150);
			Assert.True(blue.B > 200 && blue.R < 60 && red.R > 200 && red.B < 60);
		}

		form.ShowViewer = false;
		Assert.Null(viewer.GetImage());
		Assert.False(Field<ToolStripMenuItem>(form, "imageMenuItem").Visible);
	}

	[Fact]
	public void ZoomCommandsTheComboBoxAndPlusMinusSetTheZoom()
	{
		PictureViewer viewer = OpenViewer();
		Preview(MakePicture("a.png", 800, 600, ImageFormat.Png));
		Size client = viewer.ClientSize;

		Menu("ZoomToFitMenuItem_Click");
		Assert.Equal(Math.Min(client.Width / 800f, client.Height / 600f), viewer.GetZoomFactor(), 3);
		Menu("FitToWidthMenuItem_Click");
		Assert.Equal(client.Width / 800f, viewer.GetZoomFactor(), 3);
		Menu("FitToHeightMenuItem_Click"); // the horizontal scroll bar takes its height
		Assert.Equal((client.Height - SystemInformation.HorizontalScrollBarHeight) / 600f, viewer.GetZoomFactor(), 3);
		Menu("ActualSizeMenuItem_Click");
		Assert.Equal(new Size(800, 600), viewer.GetContentSize());

		ZoomComboBox combo = Field<ZoomComboBox>(form, "zoomComboBox");
		Assert.Equal("100" + ResourceStrings.GetString(102194169), combo.GetText());
		combo.SetText("50");
		combo.ApplyZoomFromText();
		Assert.Equal(new Size(400, 300), viewer.GetContentSize());
		Call(viewer, "OnKeyNavigate", Keys.Add, false, false, false);
		Assert.Equal(1f, viewer.GetZoomFactor());
		Assert.Equal("100" + ResourceStrings.GetString(102194169), combo.GetText());
		Call(viewer, "OnKeyNavigate", Keys.OemMinus, false, false, false);
		Assert.Equal(0.5f, viewer.GetZoomFactor());
		viewer.SetZoom(100f); // held to the designer's 16
		Assert.Equal(16f, viewer.GetZoomFactor());
	}

	// Pan scrolls by the drag, the rubber band (drawn in XOR over the capturing canvas) zooms to
	// its rectangle and a click zooms in one step; mode 3 zooms out; the same mode again is off.
	[Fact]
	public void DragModesPanZoomToTheRubberBandAndZoomOut()
	{
		PictureViewer viewer = OpenViewer();
		Preview(MakePicture("a.png", 800, 600, ImageFormat.Png));
		Control canvas = (Control)Call(viewer, "GetCanvas");

		Menu("DragMode1MenuItem_Click");
		Call(viewer, "OnCanvasMouseDownAt", MouseButtons.Left, 100, 100);
		Call(viewer, "OnCanvasMouseMoveAt", MouseButtons.Left, 60, 95);
		Call(viewer, "OnCanvasMouseUpAt", MouseButtons.Left, 60, 95);
		Assert.Equal(new Point(40, 5), viewer.GetViewport().Location);

		Menu("DragMode2MenuItem_Click");
		Assert.True(Field<ToolStripMenuItem>(form, "dragMode2MenuItem").Checked);
		canvas.Capture = true;
		Call(viewer, "OnCanvasMouseDownAt", MouseButtons.Left, 10, 10);
		Call(viewer, "OnCanvasMouseMoveAt", MouseButtons.Left, 60, 40);
		Call(viewer, "OnCanvasMouseMoveAt", MouseButtons.Left, 110, 60);
		Call(viewer, "OnCanvasMouseUpAt", MouseButtons.Left, 110, 60);
		canvas.Capture = false;
		float scale = Math.Min(viewer.GetViewport().Width / 100f, viewer.GetViewport().Height / 50f);
		Assert.Equal(scale, viewer.GetZoomFactor(), 3);
		Assert.Equal(new Point((int)(50 * scale), (int)(15 * scale)), viewer.GetViewport().Location);
		Call(viewer, "OnCanvasMouseDownAt", MouseButtons.Left, 10, 10);
		Call(viewer, "OnCanvasMouseUpAt", MouseButtons.Left, 10, 10);
		Assert.Equal(scale * 2, viewer.GetZoomFactor(), 3);

		Menu("DragMode3MenuItem_Click");
		Call(viewer, "OnCanvasMouseDownAt", MouseButtons.Left, 10, 10);
		Call(viewer, "OnCanvasMouseUpAt", MouseButtons.Left, 10, 10);
		Assert.Equal(scale, viewer.GetZoomFactor(), 3);
		Menu("DragMode3MenuItem_Click");
		Assert.Equal(0, viewer.GetDragMode());

		// A click on a picture smaller than the view, centred in it, keeps the point under the
		// pointer where it was once the picture outgrows the view.
		Size view = viewer.GetViewport().Size;
		Preview(MakePicture("b.png", view.Width * 2 / 3, view.Height * 2 / 3, ImageFormat.Png));
		viewer.SetZoom(1f);
		Menu("DragMode2MenuItem_Click");
		int x = view.Width / 2 + 40, y = view.Height / 2 + 30;
		PointF point = new PointF(x + viewer.GetViewportX(), y + viewer.GetViewportY());
		Assert.True(point.X < x);
		Call(viewer, "OnCanvasMouseDownAt", MouseButtons.Left, x, y);
		Call(viewer, "OnCanvasMouseUpAt", MouseButtons.Left, x, y);
		Assert.Equal(2f, viewer.GetZoomFactor());
		Assert.InRange((x + viewer.GetViewportX()) / 2f - point.X, -1, 1);
		Assert.InRange((y + viewer.GetViewportY()) / 2f - point.Y, -1, 1);
	}

	// Image > Zoom... asks through ValueInputDialog; a value beyond the viewer's limits is refused
	// with a warning and not applied, a value inside them is.
	[Fact]
	public void ZoomDialogRefusesAValueOutOfRange()
	{
		PictureViewer viewer = OpenViewer();
		Preview(MakePicture("a.png", 80, 60, ImageFormat.Png));
		string typed = "5000";
		int warnings = 0;
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		timer.Interval = 100;
		timer.Tick += delegate
		{
			ValueInputDialog dialog = null;
			foreach (Form open in Application.OpenForms)
			{
				if (open is ValueInputDialog)
					dialog = (ValueInputDialog)open;
				else if (open != form && !(open is FloatingToolWindow) && open.Visible)
				{
					warnings++; // the warning box
					open.Close();
					return;
				}
			}
			if (dialog != null && dialog.Visible)
			{
				Field<PercentComboBox>(dialog, "zoomComboBox").SetText(typed);
				// Clicked after this tick, so the timer also ticks while the warning is up.
				dialog.BeginInvoke((MethodInvoker)Field<Button>(dialog, warnings == 0 ? "okButton" : "cancelButton").PerformClick);
			}
		};
		timer.Start();
		Menu("ZoomMenuItem_Click");
		Assert.Equal(1, warnings);
		Assert.Equal(1f, viewer.GetZoomFactor());

		typed = "200";
		warnings = 0;
		Menu("ZoomMenuItem_Click");
		timer.Stop();
		Assert.Equal(0, warnings);
		Assert.Equal(2f, viewer.GetZoomFactor());
	}

	// The picture is turned and mirrored in memory only, after being drawn (which Mono's
	// libgdiplus otherwise turns wrongly); the file stays as it was.
	[Fact]
	public void RotateAndFlipTurnThePictureInMemory()
	{
		PictureViewer viewer = OpenViewer();
		string path = MakePicture("a.png", 80, 60, ImageFormat.Png);
		byte[] before = File.ReadAllBytes(path);
		Preview(path);
		Func<string, string> run = handler =>
		{
			viewer.Refresh();
			Application.DoEvents();
			Menu(handler);
			return Quarters(viewer.GetImage());
		};

		Assert.Equal("rr/Br", run("RotateLeftMenuItem_Click"));
		Assert.Equal(new Size(60, 80), viewer.GetContentSize());
		Assert.Equal("rr/rB", run("FlipHorizontalMenuItem_Click"));
		Assert.Equal("rB/rr", run("FlipVerticalMenuItem_Click"));
		Assert.Equal("rr/rB", run("RotateRightMenuItem_Click"));
		Assert.Equal(new Size(80, 60), viewer.GetContentSize());
		Assert.Equal(before, File.ReadAllBytes(path));
	}

	// Image > Overview shows the picture scaled with the visible part marked; dragging in it moves
	// the view; closing it unchecks the menu item; its place is kept in the settings file.
	[Fact]
	public void OverviewMovesTheViewAndKeepsItsPlace()
	{
		TestWindows.Initialize();
		File.Delete(Program.GetSettings().GetDefaultFilePath()); // no place saved yet
		PictureViewer viewer = OpenViewer();
		Preview(MakePicture("a.png", 1600, 1200, ImageFormat.Png));
		Call(form, "UpdateControls", true);
		Call(form, "UpdateControls", false);
		Assert.True(Field<ToolStripMenuItem>(form, "overviewMenuItem").Enabled);

		form.ShowOverview = false;
		Menu("OverviewMenuItem_Click");
		FloatingToolWindow window = Program.GetOverviewWindow();
		Assert.True(window.Visible);
		Assert.Equal(new Point(Screen.PrimaryScreen.Bounds.Width - window.Width, 10), window.Location);
		Assert.Same(viewer, window.GetViewer());
		PictureOverview overview = Field<PictureOverview>(window, "overview");
		Image preview = Field<Image>(overview, "previewImage");
		float scale = Field<float>(overview, "scale");
		Assert.Equal(1600f / preview.Width, scale, 2);

		Control canvas = Field<Control>(overview, "canvas");
		Call(overview, "OnCanvasMouseDown", canvas, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
		Call(overview, "OnCanvasMouseMove", canvas, new MouseEventArgs(MouseButtons.Left, 0, 30, 25, 0));
		Assert.Equal(new Point((int)(20 * scale), (int)(15 * scale)), viewer.GetViewport().Location);

		// A resized overview makes a new preview and releases the old one.
		overview.Width += 10;
		Assert.NotSame(preview, Field<Image>(overview, "previewImage"));
		Assert.Throws<ArgumentException>(() => preview.Width);

		window.Close(); // the user's close only hides it
		Assert.False(window.Visible);
		Assert.False(form.ShowOverview);
		Assert.False(Field<ToolStripMenuItem>(form, "overviewMenuItem").Checked);

		Menu("OverviewMenuItem_Click");
		window.Location = new Point(123, 321);
		TestWindows.StopMonitor(form.FileBrowser);
		form.Close(); // saves the place as the program exits
		Application.DoEvents();
		OpenViewer();
		Assert.True(Program.GetOverviewWindow().Visible);
		Assert.Equal(new Point(123, 321), Program.GetOverviewWindow().Location);
	}

	// Shown files get their thumbnails from a background pass, drawn at the list's item size.
	[Fact]
	public void ThumbnailsOfShownFilesLoadInTheBackground()
	{
		MakePicture("a.png", 400, 300, ImageFormat.Png);
		MakePicture("b.bmp", 30, 60, ImageFormat.Bmp);
		OpenViewer();
		FileBrowserView browser = form.FileBrowser;
		browser.SetShowThumbnailsInListMode(true);
		browser.SetShowThumbnailsInDetailsMode(true);
		Menu("UncheckAllMenuItem_Click"); // within the cap of folders showing files
		Application.DoEvents();
		Assert.True(browser.SelectPath(root, "a.png"));
		LeafItem a = browser.FindFile(root, "a.png"), b = browser.FindFile(root, "b.bmp");
		browser.Refresh(); // a paint starts the pass
		Wait(() => a.GetImage() != null && b.GetImage() != null);

		int size = a.GetParentNode().GetViewMode() == FolderViewMode.List ? browser.GetListImageSize() : browser.GetDetailsImageSize();
		Assert.Equal(new Size(size, size * 3 / 4), a.GetImage().Size);
		Assert.Equal(new Size(30, 60), b.GetImage().Size);
	}

	// Tree > Uncheck All while a thumbnail pass runs: the pass ends before the file lists go, so it
	// never draws a file that has left the tree.
	[Fact]
	public void BulkCommandsWaitForTheThumbnailPass()
	{
		for (int i = 0; i < 12; i++)
			MakePicture("p" + i + ".jpg", 1600, 1200, ImageFormat.Jpeg);
		OpenViewer();
		FileBrowserView browser = form.FileBrowser;
		browser.SetShowThumbnailsInListMode(true);
		browser.SetShowThumbnailsInDetailsMode(true);
		Menu("UncheckAllMenuItem_Click");
		Application.DoEvents();
		Assert.True(browser.SelectPath(root, "p0.jpg"));
		browser.Refresh(); // a paint starts the pass
		Func<Thread> pass = () => Field<Thread>(browser, "imageThread");
		Wait(() => pass() != null && pass().IsAlive, 20);
		Assert.True(pass().IsAlive);

		bool passRunning = true;
		browser.AddRefreshStarted(delegate { passRunning = pass() != null && pass().IsAlive; });
		Menu("UncheckAllMenuItem_Click");
		Application.DoEvents();

		Assert.False(passRunning);
	}

	// Tools > Export with a picture: its preview, then Apply saves it as a bitmap in the data
	// folder and sets the style and the wallpaper (registry and SystemParametersInfo, stand-ins
	// here); Clear clears it. Without a picture only Clear is offered.
	[Fact]
	public void ExportSavesThePictureAndSetsTheWallpaperStyle()
	{
		OpenViewer();
		using (ExportDialog dialog = new ExportDialog())
		{
			dialog.SetSourcePath(MakePicture("a.jpg", 300, 200, ImageFormat.Jpeg));
			dialog.Show();
			Application.DoEvents();
			Assert.Equal(new Size(100, 67), Field<PictureBox>(dialog, "previewPictureBox").Image.Size);
			Field<RadioButton>(dialog, "tileRadioButton").Checked = true;
			Field<Button>(dialog, "applyButton").PerformClick();
			Field<Button>(dialog, "clearButton").PerformClick();
		}

		string saved = Path.Combine(Program.GetUserDataPath(), ResourceStrings.GetString(102197174));
		using (Image image = Image.FromFile(saved))
		{
			Assert.Equal(ImageFormat.Bmp, image.RawFormat);
			Assert.Equal(new Size(300, 200), image.Size);
		}
		using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ResourceStrings.GetString(102193746)))
		{
			Assert.Equal(ResourceStrings.GetString(102193850), key.GetValue(ResourceStrings.GetString(102193782)));
			Assert.Equal(ResourceStrings.GetString(102193738), key.GetValue(ResourceStrings.GetString(102193666)));
		}

		using (ExportDialog dialog = new ExportDialog())
		{
			dialog.Show();
			Application.DoEvents();
			Assert.False(Field<Button>(dialog, "applyButton").Enabled);
			Assert.False(Field<PictureBox>(dialog, "previewPictureBox").Visible);
		}
	}
}
