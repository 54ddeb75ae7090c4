using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using MultiViewTree;

internal sealed class EntryEditorForm : ButtonDialogBase
{
    private FileFilter FormObject;

    private IContainer components;
    private TextBox reference_text_box;
    private Label reference_label;
    private TextBox path_txt;
    private Label path_label;
    private CheckBox path_override_check_box;

    public EntryEditorForm()
    {
        InitializeComponent();
        localize();

        SetHelpFile(Program.GetHelpFilePath());
        SetHelpKeyword(ResourceStrings.GetString(102191888));
        SetOwner(Program.GetMainForm());
    }

    private void localize()
    {
        this.Text = CursorResources.EntryEditorTitle;
        path_label.Text = CursorResources.NameLabel;
        reference_label.Text = CursorResources.ValuesLabel;
        this.path_override_check_box.Text = CursorResources.ExcludeLabel;
    }
    #region Windows Form Designer generated code

    /// <summary>
    /// Free the resources that are used.
    /// </summary>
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
        this.reference_text_box = new System.Windows.Forms.TextBox();
        this.reference_label = new System.Windows.Forms.Label();
        this.path_txt = new System.Windows.Forms.TextBox();
        this.path_label = new System.Windows.Forms.Label();
        this.path_override_check_box = new System.Windows.Forms.CheckBox();
        this.SuspendLayout();
        // 
        // cancelButton
        // 
        this.cancelButton.Location = new System.Drawing.Point(323, 41);
        this.cancelButton.TabIndex = 6;
        // 
        // okButton
        // 
        this.okButton.TabIndex = 5;
        // 
        // reference_text_box
        // 
        this.reference_text_box.AcceptsReturn = true;
        this.reference_text_box.Location = new System.Drawing.Point(10, 80);
        this.reference_text_box.Multiline = true;
        this.reference_text_box.Name = "reference_text_box";
        this.reference_text_box.Size = new System.Drawing.Size(300, 160);
        this.reference_text_box.TabIndex = 3;
        // 
        // reference_label
        // 
        this.reference_label.AutoSize = true;
        this.reference_label.Location = new System.Drawing.Point(10, 60);
        this.reference_label.Name = "reference_label";
        this.reference_label.Size = new System.Drawing.Size(68, 13);
        this.reference_label.TabIndex = 2;
        this.reference_label.Text = "Reference";
        // 
        // path_txt
        // 
        this.path_txt.Location = new System.Drawing.Point(10, 30);
        this.path_txt.MaxLength = 100;
        this.path_txt.Name = "path_txt";
        this.path_txt.Size = new System.Drawing.Size(300, 20);
        this.path_txt.TabIndex = 1;
        // 
        // path_label
        // 
        this.path_label.AutoSize = true;
        this.path_label.Location = new System.Drawing.Point(10, 10);
        this.path_label.Name = "path_label";
        this.path_label.Size = new System.Drawing.Size(45, 13);
        this.path_label.TabIndex = 0;
        this.path_label.Text = "Path";
        // 
        // path_override_check_box
        // 
        this.path_override_check_box.AutoSize = true;
        this.path_override_check_box.Location = new System.Drawing.Point(10, 250);
        this.path_override_check_box.Name = "path_override_check_box";
        this.path_override_check_box.Size = new System.Drawing.Size(232, 17);
        this.path_override_check_box.TabIndex = 4;
        this.path_override_check_box.Text = "Override the current Path with the selected Reference";
        this.path_override_check_box.UseVisualStyleBackColor = true;
        // 
        // EntryEditorForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(410, 275);
        this.Controls.Add(this.path_override_check_box);
        this.Controls.Add(this.path_txt);
        this.Controls.Add(this.path_label);
        this.Controls.Add(this.reference_text_box);
        this.Controls.Add(this.reference_label);
        this.Name = "ModifyForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "ModifyForm";
        this.Controls.SetChildIndex(this.okButton, 0);
        this.Controls.SetChildIndex(this.cancelButton, 0);
        this.Controls.SetChildIndex(this.reference_label, 0);
        this.Controls.SetChildIndex(this.reference_text_box, 0);
        this.Controls.SetChildIndex(this.path_label, 0);
        this.Controls.SetChildIndex(this.path_txt, 0);
        this.Controls.SetChildIndex(this.path_override_check_box, 0);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    /// <summary>
    /// Placement is done before the base handler runs, so the form appears beside its owner.
    /// </summary>
    protected override void OnHandleCreated(EventArgs e)
    {
        UiHelper.PositionRelativeTo(this, Owner);
        base.OnHandleCreated(e);
    }
    protected override void OnLoad(EventArgs e)
    {
        ActiveControl = path_txt;
        base.OnLoad(e);
    }
    protected override void OnAfterLoad()
    {
        // FormObject must be set through SetItem before the form loads; a null item fails here.
        path_txt.Text = FormObject.Name;
        reference_text_box.Text = FormObject.JoinValues(null);
        path_override_check_box.Checked = FormObject.ShowsHiddenAndSystem();
    }
    protected override bool ValidateInputs()
    {
        if (!UiHelper.ValidateNotEmpty(path_txt, CursorResources.NameValidationText, true))
        {
            return false;
        }
        FilterEntryCollection entries = Program.GetFilterEntries();
        // The lookup uses the trimmed name, the same form OnAccepted stores, so names differing
        // only by edge spaces count as duplicates.
        FileFilter existing = entries.FindByName(path_txt.Text.Trim());
        // A match on the edited filter itself is allowed, so saving an unchanged name does not
        // count as a duplicate.
        if (existing != null && !Object.ReferenceEquals(existing, FormObject))
        {
            UiHelper.FocusAndSelectTab(path_txt);
            MessageHelper.ShowWarning(CursorResources.DuplicateNameText);
            // Clearing DialogResult keeps the dialog open after a rejected OK so the user can
            // correct the field.
            DialogResult = DialogResult.None;
            return false;
        }
        if (!are_values_valid(reference_text_box.Text))
        {
            UiHelper.FocusAndSelectTab(reference_text_box);
            MessageHelper.ShowWarning(String.Format(CursorResources.InvalidValueFormat, CursorResources.ValuesText));
            DialogResult = DialogResult.None;
            return false;
        }
        return true;
    }
    private bool are_values_valid(String values)
    {
        bool result = true;
        values = values.Trim();
        // Each part between separators must pass the file-name check and must not contain the
        // second resource string; one failing part rejects the whole text. Trimming first keeps
        // edge whitespace out of the first and last parts.
        String[] parts = values.Split(new String[] { ResourceStrings.GetString(102191923) }, StringSplitOptions.None);
        foreach (String part in parts)
        {
            if (!FileSystemHelper.IsValidFileName(part))
            {
                result = false;
                break;
            }
            if (part.Contains(ResourceStrings.GetString(102193039)))
            {
                result = false;
                break;
            }
        }
        return result;
    }
    /// <summary>
    /// Runs only after ValidateInputs has passed, so name and values are written back to the same
    /// FileFilter instance the caller passed in.
    /// </summary>
    protected override void OnAccepted()
    {
        FormObject.Name = path_txt.Text.Trim();
        FormObject.ParseValues(reference_text_box.Text.Trim(), null);
        FormObject.SetShowsHiddenAndSystem(path_override_check_box.Checked);
    }
    public FileFilter GetItem()
    {
        return FormObject;
    }
    public void SetItem(FileFilter item)
    {
        FormObject = item;
    }
    /// <summary>
    /// Returns the dialog result only; edits are applied directly to item when the user accepts.
    /// </summary>
    public static DialogResult ShowEditor(FileFilter item, IWin32Window owner)
    {
        EntryEditorForm entryEditorForm = new EntryEditorForm();
        entryEditorForm.SetItem(item);
        DialogResult result = entryEditorForm.ShowDialog(owner);
        entryEditorForm.Dispose();
        return result;
    }
}
