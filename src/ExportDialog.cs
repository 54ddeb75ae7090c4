/*
 * Shows a preview of the image at the source path and lets the user make it the desktop wallpaper
 * in center, tile or stretch style, or clear the wallpaper. Show builds the dialog, sets the path,
 * runs it modally and disposes it; OnLoad reads the path, loads the image and builds the
 * thumbnail. Applying saves a copy of the loaded image under the user data folder and hands that
 * file to WallpaperHelper. When no image is loaded, the preview is hidden and the controls move
 * left into a narrower dialog.
 */
using System;
using MultiViewTree;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

internal sealed class ExportDialog : HelpForm
{
	private System.ComponentModel.IContainer components;

	private GroupBox styleGroupBox;

	private RadioButton stretchRadioButton;

	private RadioButton tileRadioButton;

	private RadioButton centerRadioButton;

	private Button clearButton;

	private Button applyButton;

	private Button closeButton;

	private PictureBox previewPictureBox;

	private Image image;

	private string sourcePath;

	public ExportDialog()
	{
		InitializeComponent();
		UiHelper.ConfigureDialog(this, closeButton, closeButton);
		ApplyTexts();
		SetHelpFile(Program.GetHelpFilePath());
		SetHelpKeyword(ResourceStrings.GetString(102197143));
		SetOwner(Program.GetMainForm());
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		// The loaded picture and its thumbnail, which may be the same image, go with the dialog.
		if (disposing && image != null)
		{
			if (previewPictureBox.Image != image) previewPictureBox.Image.Dispose();
			image.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		styleGroupBox = new GroupBox();
		stretchRadioButton = new RadioButton();
		tileRadioButton = new RadioButton();
		centerRadioButton = new RadioButton();
		clearButton = new Button();
		applyButton = new Button();
		closeButton = new Button();
		previewPictureBox = new PictureBox();
		styleGroupBox.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)previewPictureBox).BeginInit();
		SuspendLayout();
		styleGroupBox.Controls.Add(stretchRadioButton);
		styleGroupBox.Controls.Add(tileRadioButton);
		styleGroupBox.Controls.Add(centerRadioButton);
		styleGroupBox.Location = new Point(120, 10);
		styleGroupBox.Name = ResourceStrings.GetString(102196750);
		styleGroupBox.Size = new Size(150, 100);
		styleGroupBox.TabIndex = 0;
		styleGroupBox.TabStop = false;
		styleGroupBox.Text = ResourceStrings.GetString(102196750);
		stretchRadioButton.Location = new Point(16, 70);
		stretchRadioButton.Name = ResourceStrings.GetString(102196760);
		stretchRadioButton.Size = new Size(86, 18);
		stretchRadioButton.TabIndex = 2;
		stretchRadioButton.Text = ResourceStrings.GetString(102196760);
		tileRadioButton.Location = new Point(16, 46);
		tileRadioButton.Name = ResourceStrings.GetString(102196776);
		tileRadioButton.Size = new Size(86, 18);
		tileRadioButton.TabIndex = 1;
		tileRadioButton.Text = ResourceStrings.GetString(102196776);
		centerRadioButton.Checked = true;
		centerRadioButton.Location = new Point(16, 22);
		centerRadioButton.Name = ResourceStrings.GetString(102196799);
		centerRadioButton.Size = new Size(86, 18);
		centerRadioButton.TabIndex = 0;
		centerRadioButton.TabStop = true;
		centerRadioButton.Text = ResourceStrings.GetString(102196799);
		clearButton.Location = new Point(282, 42);
		clearButton.Name = ResourceStrings.GetString(102197196);
		clearButton.Size = new Size(74, 24);
		clearButton.TabIndex = 2;
		clearButton.Text = ResourceStrings.GetString(102197196);
		clearButton.Click += new EventHandler(OnClearClick);
		applyButton.Location = new Point(282, 12);
		applyButton.Name = ResourceStrings.GetString(102197212);
		applyButton.Size = new Size(74, 24);
		applyButton.TabIndex = 1;
		applyButton.Text = ResourceStrings.GetString(102197212);
		applyButton.Click += new EventHandler(OnApplyClick);
		closeButton.DialogResult = DialogResult.OK;
		closeButton.Location = new Point(282, 86);
		closeButton.Name = ResourceStrings.GetString(102191989);
		closeButton.Size = new Size(74, 24);
		closeButton.TabIndex = 3;
		closeButton.Text = ResourceStrings.GetString(102191989);
		previewPictureBox.Location = new Point(10, 10);
		previewPictureBox.Name = ResourceStrings.GetString(102197219);
		previewPictureBox.Size = new Size(100, 100);
		previewPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
		previewPictureBox.TabIndex = 4;
		previewPictureBox.TabStop = false;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(367, 122);
		Controls.Add(previewPictureBox);
		Controls.Add(styleGroupBox);
		Controls.Add(clearButton);
		Controls.Add(applyButton);
		Controls.Add(closeButton);
		Name = ResourceStrings.GetString(102197232);
		Text = ResourceStrings.GetString(102197232);
		styleGroupBox.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)previewPictureBox).EndInit();
		ResumeLayout(false);
	}

	public string GetSourcePath()
	{
		return sourcePath;
	}

	public void SetSourcePath(string path)
	{
		sourcePath = path;
	}

	private void ApplyTexts()
	{
		Text = Messages.GetDialogTitle();
		styleGroupBox.Text = Messages.GetStyleText();
		centerRadioButton.Text = Messages.GetCenterText();
		tileRadioButton.Text = Messages.GetTileText();
		stretchRadioButton.Text = Messages.GetStretchText();
		applyButton.Text = Messages.GetApplyText();
		clearButton.Text = Messages.GetClearText();
		closeButton.Text = Messages.GetCloseText();
	}

	protected override void OnLoad(System.EventArgs e)
	{
		base.OnLoad(e);
		Cursor = Cursors.WaitCursor;
		image = ImageLoader.LoadImage(GetSourcePath());
		previewPictureBox.Image = GdiNative.CreateThumbnail(image, 100, true);
		Cursor = Cursors.Default;
		// Apply and the style choice are only usable with a loaded image.
		applyButton.Enabled = image != null;
		styleGroupBox.Enabled = applyButton.Enabled;
		if (image == null)
		{
			previewPictureBox.Visible = false;
			styleGroupBox.Left = 10;
			applyButton.Left = 172;
			clearButton.Left = 172;
			closeButton.Left = 172;
			Width = 265;
		}
	}

	private void OnApplyClick(object sender, System.EventArgs e)
	{
		// The wallpaper is a saved copy under the user data folder, not the source file, so it
		// does not depend on the source staying in place.
		string path = Path.Combine(Program.GetUserDataPath(), ResourceStrings.GetString(102197174));
		Cursor = Cursors.WaitCursor;
		GdiNative.SaveImage(image, path, Color.White);
		// Center is the default; the three buttons share one group box, so at most one of Tile or
		// Stretch is checked.
		WallpaperStyle style = WallpaperStyle.Center;
		if (tileRadioButton.Checked)
		{
			style = WallpaperStyle.Tile;
		}
		if (stretchRadioButton.Checked)
		{
			style = WallpaperStyle.Stretch;
		}
		WallpaperHelper.SetWallpaper(path, style);
		Cursor = Cursors.Default;
	}

	private void OnClearClick(object sender, System.EventArgs e)
	{
		Cursor = Cursors.WaitCursor;
		WallpaperHelper.ClearWallpaper();
		Cursor = Cursors.Default;
	}

	public static void Show(string path)
	{
		// The path must be set before ShowDialog, since OnLoad reads it; a modal dialog is not
		// disposed on close, hence the explicit Dispose.
		ExportDialog dialog = new ExportDialog();
		dialog.SetSourcePath(path);
		dialog.ShowDialog();
		dialog.Dispose();
	}
}
