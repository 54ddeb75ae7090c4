using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Creates a shortcut to filePath in one of three places: the item's own folder, inside the item
/// itself, or the desktop.
/// </summary>
sealed class RenameDialog : ButtonDialogBase
{
	private System.ComponentModel.IContainer components;
	private TextBox txtValue;
	private Label label1;
	private GroupBox grpFolder;
	private RadioButton rdoWindowsDirectory;
	private RadioButton rdoDestDirectory;
	private Label label2;
	private RadioButton rdoWinTemplate;
	private string filePath;

	public RenameDialog()
	{
		InitializeComponent();
		LocalizationUI();

		SetHelpFile(Program.GetHelpFilePath());

		SetHelpKeyword(ResourceStrings.GetString(102194871));

		SetOwner(Program.GetMainForm());
	}

	public string GetFilePath()
	{
		return filePath;
	}

	public void SetFilePath(string value)
	{
		filePath = value;
	}

	private void LocalizationUI()
	{
		this.Text = CursorResources.ShortcutTitleText();

		label1.Text = CursorResources.ShortcutNameText();

		grpFolder.Text = CursorResources.ShortcutLocationText();
		rdoDestDirectory.Text = CursorResources.SameFolderText();
		rdoWindowsDirectory.Text = CursorResources.InsideFolderText();
		rdoWinTemplate.Text = CursorResources.DesktopText();
	}

	protected override void OnAfterLoad()
	{
		string value = string.Empty;

		// A drive root has no parent folder, so that option is disabled and the desktop is
		// preselected. The default name is built from the first character of the path.
		if (FileSystemHelper.IsDriveRoot(filePath))
		{
			value = StringHelper.Left(filePath, 1);

			rdoDestDirectory.Enabled = false;
			rdoWinTemplate.Checked = true;
		}
		else
		{
			value = Path.GetFileName(filePath);

			// A file cannot hold a shortcut inside it, so the "inside" option is disabled for
			// files.
			if (File.Exists(filePath))
				rdoWindowsDirectory.Enabled = false;

			rdoDestDirectory.Checked = true;
		}

		txtValue.Text = value + ResourceStrings.GetString(102194772) + CursorResources.ShortcutSuffixText();
	}

	protected override void OnAccepted()
	{
		ShortcutFile info = new ShortcutFile();

		// The working directory is set only for files, to the folder that contains them.
		if (File.Exists(filePath) == true)
			info.SetWorkingDirectory(Path.GetDirectoryName(filePath));

		string folder;

		if (rdoWinTemplate.Checked)
			folder = FileTransfer.GetFolderPath(FileTransfer.FolderKind.Desktop);
		else if (rdoDestDirectory.Checked)
			folder = Path.GetDirectoryName(filePath);
		else
			folder = filePath;

		info.SetTargetPath(filePath);
		// The link name is the text box value with the fixed suffix from label2 appended.
		info.SetLinkPath(Path.Combine(folder, txtValue.Text + ResourceStrings.GetString(102194782)));

		try
		{
			info.Save();
		}
		catch (Exception x)
		{
			MessageHelper.ShowWarning(String.Format(CursorResources.WriteErrorFormat(), info.GetLinkPath(), x.Message));
		}
	}

	protected override bool ValidateInputs()
	{
		if (UiHelper.ValidateNotEmpty(txtValue, CursorResources.NameText(), true) == false) return false;

		// The name must contain only characters that are valid in a file name, because it becomes
		// part of the link path.
		if (UiHelper.ValidateNoInvalidChars(txtValue, CursorResources.NameText(), Path.GetInvalidFileNameChars(), null, null) == false) return false;

		return true;
	}

	/// <summary>
	/// Disposes the dialog once it closes and returns the result.
	/// </summary>
	public static DialogResult ShowRenameDialog(string path)
	{
		RenameDialog dialog = new RenameDialog();

		dialog.SetFilePath(path);

		DialogResult result = dialog.ShowDialog();
		dialog.Dispose();

		return result;
	}

	#region Windows Form Designer generated code

	private void InitializeComponent()
	{
		this.txtValue = new System.Windows.Forms.TextBox();
		this.label1 = new System.Windows.Forms.Label();
		this.grpFolder = new System.Windows.Forms.GroupBox();
		this.rdoWinTemplate = new System.Windows.Forms.RadioButton();
		this.rdoDestDirectory = new System.Windows.Forms.RadioButton();
		this.rdoWindowsDirectory = new System.Windows.Forms.RadioButton();
		this.label2 = new System.Windows.Forms.Label();
		this.grpFolder.SuspendLayout();
		this.SuspendLayout();
		// 
		// cancelButton
		// 
		this.cancelButton.Location = new System.Drawing.Point(324, 39);
		this.cancelButton.TabIndex = 5;
		// 
		// okButton
		// 
		this.okButton.Location = new System.Drawing.Point(324, 11);
		this.okButton.TabIndex = 4;
		// 
		// txtValue
		// 
		this.txtValue.Location = new System.Drawing.Point(10, 30);
		this.txtValue.MaxLength = 256;
		this.txtValue.Name = ResourceStrings.GetString(102191330);
		this.txtValue.Size = new System.Drawing.Size(270, 20);
		this.txtValue.TabIndex = 1;
		// 
		// label1
		// 
		this.label1.AutoSize = true;
		this.label1.Location = new System.Drawing.Point(10, 10);
		this.label1.Name = ResourceStrings.GetString(102191344);
		this.label1.Size = new System.Drawing.Size(45, 13);
		this.label1.TabIndex = 0;
		this.label1.Text = ResourceStrings.GetString(102191344);
		// 
		// grpFolder
		// 
		this.grpFolder.Controls.Add(this.rdoWinTemplate);
		this.grpFolder.Controls.Add(this.rdoDestDirectory);
		this.grpFolder.Controls.Add(this.rdoWindowsDirectory);
		this.grpFolder.Location = new System.Drawing.Point(10, 60);
		this.grpFolder.Name = ResourceStrings.GetString(102194787);
		this.grpFolder.Size = new System.Drawing.Size(298, 98);
		this.grpFolder.TabIndex = 3;
		this.grpFolder.TabStop = false;
		this.grpFolder.Text = ResourceStrings.GetString(102194787);
		// 
		// rdoWinTemplate
		// 
		this.rdoWinTemplate.AutoSize = true;
		this.rdoWinTemplate.Location = new System.Drawing.Point(20, 66);
		this.rdoWinTemplate.Name = ResourceStrings.GetString(102194813);
		this.rdoWinTemplate.Size = new System.Drawing.Size(74, 17);
		this.rdoWinTemplate.TabIndex = 2;
		this.rdoWinTemplate.TabStop = true;
		this.rdoWinTemplate.Text = ResourceStrings.GetString(102194813);
		this.rdoWinTemplate.UseVisualStyleBackColor = true;
		// 
		// rdoDestDirectory
		// 
		this.rdoDestDirectory.AutoSize = true;
		this.rdoDestDirectory.Location = new System.Drawing.Point(20, 19);
		this.rdoDestDirectory.Name = ResourceStrings.GetString(102194701);
		this.rdoDestDirectory.Size = new System.Drawing.Size(94, 17);
		this.rdoDestDirectory.TabIndex = 0;
		this.rdoDestDirectory.TabStop = true;
		this.rdoDestDirectory.Text = ResourceStrings.GetString(102194701);
		this.rdoDestDirectory.UseVisualStyleBackColor = true;
		// 
		// rdoWindowsDirectory
		// 
		this.rdoWindowsDirectory.AutoSize = true;
		this.rdoWindowsDirectory.Location = new System.Drawing.Point(20, 43);
		this.rdoWindowsDirectory.Name = ResourceStrings.GetString(102194712);
		this.rdoWindowsDirectory.Size = new System.Drawing.Size(105, 17);
		this.rdoWindowsDirectory.TabIndex = 1;
		this.rdoWindowsDirectory.TabStop = true;
		this.rdoWindowsDirectory.Text = ResourceStrings.GetString(102194712);
		this.rdoWindowsDirectory.UseVisualStyleBackColor = true;
		// 
		// label2
		// 
		this.label2.AutoSize = true;
		this.label2.Location = new System.Drawing.Point(284, 34);
		this.label2.Name = ResourceStrings.GetString(102194737);
		this.label2.Size = new System.Drawing.Size(24, 13);
		this.label2.TabIndex = 2;
		this.label2.Text = ResourceStrings.GetString(102194782);
		// 
		// RenameDialog
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(411, 170);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.grpFolder);
		this.Controls.Add(this.txtValue);
		this.Controls.Add(this.label1);
		this.Name = ResourceStrings.GetString(102195138);
		this.Text = ResourceStrings.GetString(102195175);
		this.Controls.SetChildIndex(this.okButton, 0);
		this.Controls.SetChildIndex(this.cancelButton, 0);
		this.Controls.SetChildIndex(this.label1, 0);
		this.Controls.SetChildIndex(this.txtValue, 0);
		this.Controls.SetChildIndex(this.grpFolder, 0);
		this.Controls.SetChildIndex(this.label2, 0);
		this.grpFolder.ResumeLayout(false);
		this.grpFolder.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	#endregion

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		base.Dispose(disposing);
	}
}
