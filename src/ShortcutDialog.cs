/*
 * Asks for a shortcut name and a location, then saves a shortcut file that points at the path set
 * before showing. OnAfterLoad proposes a name and disables the locations that do not fit the path.
 * ValidateInputs refuses a blank name or one containing characters not allowed in file names.
 * OnAccepted builds the link path from the chosen folder and the name, saves it, and shows a
 * warning if saving throws.
 */
using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Creates a shortcut to filePath in one of three places: the item's own folder, inside the item
/// itself, or the desktop.
/// </summary>
sealed class ShortcutDialog : ButtonDialogBase
{
	private System.ComponentModel.IContainer components;
	private TextBox txtName;
	private Label lblName;
	private GroupBox grpFolder;
	private RadioButton rdoInsideFolder;
	private RadioButton rdoSameFolder;
	private Label lblSuffix;
	private RadioButton rdoDesktop;
	private string filePath;

	public ShortcutDialog()
	{
		InitializeComponent();
		LocalizationUI();

		// The help file, keyword and owner are fixed here rather than passed in, so every instance
		// opens over the main form with the same help topic.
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

		lblName.Text = CursorResources.ShortcutNameText();

		grpFolder.Text = CursorResources.ShortcutLocationText();
		rdoSameFolder.Text = CursorResources.SameFolderText();
		rdoInsideFolder.Text = CursorResources.InsideFolderText();
		rdoDesktop.Text = CursorResources.DesktopText();
	}

	protected override void OnAfterLoad()
	{
		string name = string.Empty;

		// A drive root has no parent folder, so that option is disabled and the desktop is
		// preselected. The default name is built from the first character of the path.
		if (FileSystemHelper.IsDriveRoot(filePath))
		{
			// For D:\ the proposed name starts from D alone, because Path.GetFileName of a root
			// returns an empty string.
			name = StringHelper.Left(filePath, 1);

			rdoSameFolder.Enabled = false;
			rdoDesktop.Checked = true;
		}
		else
		{
			// For C:\Docs\report.txt this gives report.txt, and the shortcut text is then appended
			// after it.
			name = Path.GetFileName(filePath);

			// A file cannot hold a shortcut inside it, so the "inside" option is disabled for
			// files.
			if (File.Exists(filePath))
				rdoInsideFolder.Enabled = false;

			rdoSameFolder.Checked = true;
		}

		txtName.Text = name + ResourceStrings.GetString(102194772) + CursorResources.ShortcutSuffixText();
	}

	protected override void OnAccepted()
	{
		ShortcutFile shortcut = new ShortcutFile();

		// The working directory is set only for files, to the folder that contains them.
		if (File.Exists(filePath))
			shortcut.SetWorkingDirectory(Path.GetDirectoryName(filePath));

		string folder;

		// The three options map to three folders: the desktop, the parent of filePath, or filePath
		// itself. The last is used only when neither of the first two is checked.
		if (rdoDesktop.Checked)
			folder = FileTransfer.GetFolderPath(FileTransfer.FolderKind.Desktop);
		else if (rdoSameFolder.Checked)
			folder = Path.GetDirectoryName(filePath);
		else
			folder = filePath;

		shortcut.SetTargetPath(filePath);
		// The link name is the text box value with the fixed suffix from lblSuffix appended.
		shortcut.SetLinkPath(Path.Combine(folder, txtName.Text + ResourceStrings.GetString(102194782)));

		try
		{
			shortcut.Save();
		}
		catch (Exception x)
		{
			// The exception is caught and shown, not rethrown, so a failed save does not escape
			// OnAccepted; the warning names the link path that could not be written.
			MessageHelper.ShowWarning(String.Format(CursorResources.WriteErrorFormat(), shortcut.GetLinkPath(), x.Message));
		}
	}

	protected override bool ValidateInputs()
	{
		// The empty check runs first, so the character check only ever sees a non-empty name.
		if (UiHelper.ValidateNotEmpty(txtName, CursorResources.NameText(), true) == false) return false;

		// The name must contain only characters that are valid in a file name, because it becomes
		// part of the link path.
		if (UiHelper.ValidateNoInvalidChars(txtName, CursorResources.NameText(), Path.GetInvalidFileNameChars(), null, null) == false) return false;

		return true;
	}

	/// <summary>
	/// Disposes the dialog once it closes and returns the result.
	/// </summary>
	public static DialogResult ShowShortcutDialog(string path)
	{
		ShortcutDialog dialog = new ShortcutDialog();

		dialog.SetFilePath(path);

		DialogResult result = dialog.ShowDialog();
		dialog.Dispose();

		return result;
	}

	#region Windows Form Designer generated code

	private void InitializeComponent()
	{
		this.txtName = new System.Windows.Forms.TextBox();
		this.lblName = new System.Windows.Forms.Label();
		this.grpFolder = new System.Windows.Forms.GroupBox();
		this.rdoDesktop = new System.Windows.Forms.RadioButton();
		this.rdoSameFolder = new System.Windows.Forms.RadioButton();
		this.rdoInsideFolder = new System.Windows.Forms.RadioButton();
		this.lblSuffix = new System.Windows.Forms.Label();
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
		// txtName
		// 
		this.txtName.Location = new System.Drawing.Point(10, 30);
		this.txtName.MaxLength = 256;
		this.txtName.Name = ResourceStrings.GetString(102191330);
		this.txtName.Size = new System.Drawing.Size(270, 20);
		this.txtName.TabIndex = 1;
		// 
		// lblName
		// 
		this.lblName.AutoSize = true;
		this.lblName.Location = new System.Drawing.Point(10, 10);
		this.lblName.Name = ResourceStrings.GetString(102191344);
		this.lblName.Size = new System.Drawing.Size(45, 13);
		this.lblName.TabIndex = 0;
		this.lblName.Text = ResourceStrings.GetString(102191344);
		// 
		// grpFolder
		// 
		this.grpFolder.Controls.Add(this.rdoDesktop);
		this.grpFolder.Controls.Add(this.rdoSameFolder);
		this.grpFolder.Controls.Add(this.rdoInsideFolder);
		this.grpFolder.Location = new System.Drawing.Point(10, 60);
		this.grpFolder.Name = ResourceStrings.GetString(102194787);
		this.grpFolder.Size = new System.Drawing.Size(298, 98);
		this.grpFolder.TabIndex = 3;
		this.grpFolder.TabStop = false;
		this.grpFolder.Text = ResourceStrings.GetString(102194787);
		// 
		// rdoDesktop
		// 
		this.rdoDesktop.AutoSize = true;
		this.rdoDesktop.Location = new System.Drawing.Point(20, 66);
		this.rdoDesktop.Name = ResourceStrings.GetString(102194813);
		this.rdoDesktop.Size = new System.Drawing.Size(74, 17);
		this.rdoDesktop.TabIndex = 2;
		this.rdoDesktop.TabStop = true;
		this.rdoDesktop.Text = ResourceStrings.GetString(102194813);
		this.rdoDesktop.UseVisualStyleBackColor = true;
		// 
		// rdoSameFolder
		// 
		this.rdoSameFolder.AutoSize = true;
		this.rdoSameFolder.Location = new System.Drawing.Point(20, 19);
		this.rdoSameFolder.Name = ResourceStrings.GetString(102194701);
		this.rdoSameFolder.Size = new System.Drawing.Size(94, 17);
		this.rdoSameFolder.TabIndex = 0;
		this.rdoSameFolder.TabStop = true;
		this.rdoSameFolder.Text = ResourceStrings.GetString(102194701);
		this.rdoSameFolder.UseVisualStyleBackColor = true;
		// 
		// rdoInsideFolder
		// 
		this.rdoInsideFolder.AutoSize = true;
		this.rdoInsideFolder.Location = new System.Drawing.Point(20, 43);
		this.rdoInsideFolder.Name = ResourceStrings.GetString(102194712);
		this.rdoInsideFolder.Size = new System.Drawing.Size(105, 17);
		this.rdoInsideFolder.TabIndex = 1;
		this.rdoInsideFolder.TabStop = true;
		this.rdoInsideFolder.Text = ResourceStrings.GetString(102194712);
		this.rdoInsideFolder.UseVisualStyleBackColor = true;
		// 
		// lblSuffix
		// 
		this.lblSuffix.AutoSize = true;
		this.lblSuffix.Location = new System.Drawing.Point(284, 34);
		this.lblSuffix.Name = ResourceStrings.GetString(102194737);
		this.lblSuffix.Size = new System.Drawing.Size(24, 13);
		this.lblSuffix.TabIndex = 2;
		this.lblSuffix.Text = ResourceStrings.GetString(102194782);
		// 
		// ShortcutDialog
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(411, 170);
		this.Controls.Add(this.lblSuffix);
		this.Controls.Add(this.grpFolder);
		this.Controls.Add(this.txtName);
		this.Controls.Add(this.lblName);
		this.Name = ResourceStrings.GetString(102195138);
		this.Text = ResourceStrings.GetString(102195175);
		this.Controls.SetChildIndex(this.okButton, 0);
		this.Controls.SetChildIndex(this.cancelButton, 0);
		this.Controls.SetChildIndex(this.lblName, 0);
		this.Controls.SetChildIndex(this.txtName, 0);
		this.Controls.SetChildIndex(this.grpFolder, 0);
		this.Controls.SetChildIndex(this.lblSuffix, 0);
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
