/*
 * A modal dialog picks a path by typing, choosing from up to ten recent paths kept in the
 * settings, or browsing for a file or folder. ShowPathDialog seeds the form through SetPath and
 * copies the chosen path back to the caller only on OK. OnAfterLoad fills the combo box from the
 * settings and shows the seeded path. OnAccepted moves the accepted path to the top of the list,
 * drops a case-insensitive duplicate or the oldest entry, and rewrites the settings list in that
 * order. It also saves the dialog width, which the constructor restores next time.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MultiViewTree;

internal sealed class PathPickerForm : ButtonDialogBase
{
    private IContainer components;
    private Button browse_file_button;
    private Label path_label;
    private ComboBox path_combo_box;
    private Button browse_folder_button;
    private ToolTip tool_tip;
    private ImageList image_list;
    /// <summary>
    /// Holds the seeded path until OnAccepted replaces it with the trimmed text; GetPath returns
    /// it.
    /// </summary>
    private string path;

    public PathPickerForm()
    {
        InitializeComponent();
        localize();

        // Equal minimum and maximum heights of 100 let the user resize only the width, between 500
        // and the primary screen's working width.
        MinimumSize = new Size(500, 100);
        MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width, 100);
        Width = Program.GetSettings().GetGoToDialogSettings().Width;

        SetHelpFile(Program.GetHelpFilePath());
        SetHelpKeyword(ResourceStrings.GetString(102191604));
        SetOwner(Program.GetMainForm());
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PathPickerForm));
        this.browse_file_button = new System.Windows.Forms.Button();
        this.path_label = new System.Windows.Forms.Label();
        this.path_combo_box = new System.Windows.Forms.ComboBox();
        this.browse_folder_button = new System.Windows.Forms.Button();
        this.tool_tip = new System.Windows.Forms.ToolTip(this.components);
        this.image_list = new System.Windows.Forms.ImageList(this.components);
        this.SuspendLayout();
        // 
        // cancelButton
        // 
        this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cancelButton.Location = new System.Drawing.Point(407, 40);
        this.cancelButton.TabIndex = 5;
        // 
        // okButton
        // 
        this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.okButton.Location = new System.Drawing.Point(407, 12);
        this.okButton.TabIndex = 4;
        // 
        // browse_file_button
        // 
        this.browse_file_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.browse_file_button.ImageIndex = 1;
        this.browse_file_button.ImageList = this.image_list;
        this.browse_file_button.Location = new System.Drawing.Point(370, 30);
        this.browse_file_button.Name = "browse_button";
        this.browse_file_button.Size = new System.Drawing.Size(25, 25);
        this.browse_file_button.TabIndex = 3;
        this.browse_file_button.UseVisualStyleBackColor = true;
        this.browse_file_button.Click += new System.EventHandler(this.browse_file_button_Click);
        // 
        // path_label
        // 
        this.path_label.AutoSize = true;
        this.path_label.Location = new System.Drawing.Point(12, 12);
        this.path_label.Name = "path_label";
        this.path_label.Size = new System.Drawing.Size(39, 13);
        this.path_label.TabIndex = 0;
        this.path_label.Text = "Path";
        // 
        // path_combo_box
        // 
        this.path_combo_box.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.path_combo_box.FormattingEnabled = true;
        this.path_combo_box.Location = new System.Drawing.Point(12, 32);
        this.path_combo_box.MaxDropDownItems = 10;
        this.path_combo_box.Name = "path_combo_box";
        this.path_combo_box.Size = new System.Drawing.Size(320, 21);
        this.path_combo_box.TabIndex = 1;
        // 
        // browse_folder_button
        // 
        this.browse_folder_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.browse_folder_button.ImageIndex = 0;
        this.browse_folder_button.ImageList = this.image_list;
        this.browse_folder_button.Location = new System.Drawing.Point(338, 30);
        this.browse_folder_button.Name = "clear_button";
        this.browse_folder_button.Size = new System.Drawing.Size(25, 25);
        this.browse_folder_button.TabIndex = 2;
        this.browse_folder_button.UseVisualStyleBackColor = true;
        this.browse_folder_button.Click += new System.EventHandler(this.browse_folder_button_Click);
        // 
        // image_list
        // 
        this.image_list.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image_list.ImageStream")));
        this.image_list.TransparentColor = System.Drawing.Color.Magenta;
        this.image_list.Images.SetKeyName(0, "Erase");
        this.image_list.Images.SetKeyName(1, "BrowseFolder");
        // 
        // PathPickerForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(492, 73);
        this.Controls.Add(this.browse_folder_button);
        this.Controls.Add(this.path_combo_box);
        this.Controls.Add(this.path_label);
        this.Controls.Add(this.browse_file_button);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
        this.Name = "RecentPathForm";
        this.ShowIcon = false;
        this.Text = "Recent Path";
        this.Controls.SetChildIndex(this.okButton, 0);
        this.Controls.SetChildIndex(this.cancelButton, 0);
        this.Controls.SetChildIndex(this.browse_file_button, 0);
        this.Controls.SetChildIndex(this.path_label, 0);
        this.Controls.SetChildIndex(this.path_combo_box, 0);
        this.Controls.SetChildIndex(this.browse_folder_button, 0);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    private void localize()
    {
        this.Text = CursorResources.PathPickerTitle;
        path_label.Text = CursorResources.PathLabel;
        tool_tip.SetToolTip(this.browse_folder_button, CursorResources.BrowseFolderToolTip);
        tool_tip.SetToolTip(this.browse_file_button, CursorResources.BrowseFileToolTip);
    }
    protected override void OnAfterLoad()
    {
        foreach (MultiViewTree.StringElement item in Program.GetSettings().GetGoToDialogSettings().RecentPaths)
        {
            // Only the first ten stored paths are loaded, which matches the cap that OnAccepted
            // enforces.
            if (path_combo_box.Items.Count < 10)
            {
                path_combo_box.Items.Add(item.Value);
            }
        }
        // The seeded path is shown in the edit field even when it is not one of the recent items.
        path_combo_box.Text = path;
    }
    protected override bool ValidateInputs()
    {
        if (!UiHelper.ValidateNotEmpty(path_combo_box, CursorResources.PathValidationText, true))
        {
            return false;
        }
        if (!UiHelper.ValidateNoInvalidChars(path_combo_box, CursorResources.PathValidationText, Path.GetInvalidPathChars(), null, null))
        {
            return false;
        }
        return true;
    }
    protected override void OnAccepted()
    {
        path = path_combo_box.Text.Trim();
        // Finds the first existing item equal to the accepted path, ignoring case.
        Object item = path_combo_box.Items.Cast<Object>().Where(delegate(Object test) { return match(test); }).FirstOrDefault();
        if (item != null)
        {
            // Removing a match before inserting keeps the count unchanged. For example, with ten
            // items and a match at index 3, it goes to index 0 and the list stays at ten.
            path_combo_box.Items.Remove(item);
        }
        else if (path_combo_box.Items.Count >= 10)
        {
            // With no match and a full list, the last and oldest entry is dropped, so ten items
            // plus the new one is still ten.
            path_combo_box.Items.RemoveAt(path_combo_box.Items.Count - 1);
        }
        path_combo_box.Items.Insert(0, path);
        // The settings list is rebuilt from the combo box order, most recent first. Every item is
        // a string, because only strings are added.
        Program.GetSettings().GetGoToDialogSettings().RecentPaths.Clear();
        foreach (String add_item in path_combo_box.Items)
        {
            Program.GetSettings().GetGoToDialogSettings().RecentPaths.Add(new StringElement(add_item));
        }
        Program.GetSettings().GetGoToDialogSettings().Width = this.Width;
    }
    private void browse_file_button_Click(object sender, EventArgs e)
    {
        String title = CursorResources.BrowseFileTitle;
        String filter = CursorResources.BrowseFileFilter;
        bool check_directory = false;
        bool check_for_write = false;
        // Browsing starts from the current text. A null or empty result, as when the browser
        // returns nothing, leaves the text unchanged.
        String result = FileSystemHelper.BrowseForFile(title, filter, check_directory, check_for_write, path_combo_box.Text);
        if (!String.IsNullOrEmpty(result))
        {
            path_combo_box.Text = result;
        }
    }
    /// <summary>
    /// Browses for a folder, where browse_file_button_Click browses for a file.
    /// </summary>
    private void browse_folder_button_Click(object sender, EventArgs e)
    {
        String title = CursorResources.BrowseFolderTitle;
        bool create_folder = false;
        // Uses the same rule as the file browser: only a non-empty result replaces the text.
        String result = FileSystemHelper.BrowseForFolder(title, create_folder, path_combo_box.Text);
        if (!String.IsNullOrEmpty(result))
        {
            path_combo_box.Text = result;
        }
    }
    public String GetPath()
    {
        return path;
    }
    public void SetPath(String value)
    {
        path = value;
    }
    public static DialogResult ShowPathDialog(ref String path)
    {
        PathPickerForm pathPickerForm = new PathPickerForm();
        pathPickerForm.SetPath(path);
        DialogResult result = pathPickerForm.ShowDialog();
        if (result.Equals(DialogResult.OK))
        {
            // On any result other than OK, the caller's path is left as it was.
            path = pathPickerForm.GetPath();
        }
        pathPickerForm.Dispose();
        return result;
    }
    /// <summary>
    /// Compares against path, so it is only meaningful after OnAccepted has set the trimmed
    /// text.
    /// </summary>
    private bool match(Object test)
    {
        // The third argument makes the comparison ignore case, so "C:\Data" matches "c:\data".
        return (String.Compare(test.ToString(), path, true) == 0);
    }
}
