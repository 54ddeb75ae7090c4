/*
 * A modal dialog edits one FileFilter: its name, its list of extension values, and whether it
 * shows hidden and system items. ShowEditor creates the form, hands it the filter through SetItem,
 * shows it modally and disposes it. OnAfterLoad copies the filter into the controls. On OK,
 * ValidateInputs checks that the name is non-empty and unique among the program's filter entries,
 * and that each value is usable. OnAccepted then writes the trimmed text back into the filter that
 * GetItem returns.
 */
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
    /// <summary>
    /// The filter under edit, set by SetItem; OnAfterLoad reads it and OnAccepted writes into it.
    /// </summary>
    private FileFilter filter;

    private IContainer components;
    private TextBox values_text_box;
    private Label values_label;
    private TextBox name_text_box;
    private Label name_label;
    private CheckBox hidden_and_system_check_box;

    public EntryEditorForm()
    {
        InitializeComponent();
        // Runs after InitializeComponent because it needs the controls to exist; it replaces the
        // designer's placeholder texts with resource strings.
        localize();

        SetHelpFile(Program.GetHelpFilePath());
        SetHelpKeyword(ResourceStrings.GetString(102191888));
        SetOwner(Program.GetMainForm());
    }

    private void localize()
    {
        this.Text = CursorResources.EntryEditorTitle;
        name_label.Text = CursorResources.NameLabel;
        values_label.Text = CursorResources.ValuesLabel;
        this.hidden_and_system_check_box.Text = CursorResources.ExcludeLabel;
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
        this.values_text_box = new System.Windows.Forms.TextBox();
        this.values_label = new System.Windows.Forms.Label();
        this.name_text_box = new System.Windows.Forms.TextBox();
        this.name_label = new System.Windows.Forms.Label();
        this.hidden_and_system_check_box = new System.Windows.Forms.CheckBox();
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
        // values_text_box
        // 
        this.values_text_box.AcceptsReturn = true;
        this.values_text_box.Location = new System.Drawing.Point(10, 80);
        this.values_text_box.Multiline = true;
        this.values_text_box.Name = "reference_text_box";
        this.values_text_box.Size = new System.Drawing.Size(300, 160);
        this.values_text_box.TabIndex = 3;
        // 
        // values_label
        // 
        this.values_label.AutoSize = true;
        this.values_label.Location = new System.Drawing.Point(10, 60);
        this.values_label.Name = "reference_label";
        this.values_label.Size = new System.Drawing.Size(68, 13);
        this.values_label.TabIndex = 2;
        this.values_label.Text = "Reference";
        // 
        // name_text_box
        // 
        this.name_text_box.Location = new System.Drawing.Point(10, 30);
        this.name_text_box.MaxLength = 100;
        this.name_text_box.Name = "path_txt";
        this.name_text_box.Size = new System.Drawing.Size(300, 20);
        this.name_text_box.TabIndex = 1;
        // 
        // name_label
        // 
        this.name_label.AutoSize = true;
        this.name_label.Location = new System.Drawing.Point(10, 10);
        this.name_label.Name = "path_label";
        this.name_label.Size = new System.Drawing.Size(45, 13);
        this.name_label.TabIndex = 0;
        this.name_label.Text = "Path";
        // 
        // hidden_and_system_check_box
        // 
        this.hidden_and_system_check_box.AutoSize = true;
        this.hidden_and_system_check_box.Location = new System.Drawing.Point(10, 250);
        this.hidden_and_system_check_box.Name = "path_override_check_box";
        this.hidden_and_system_check_box.Size = new System.Drawing.Size(232, 17);
        this.hidden_and_system_check_box.TabIndex = 4;
        this.hidden_and_system_check_box.Text = "Override the current Path with the selected Reference";
        this.hidden_and_system_check_box.UseVisualStyleBackColor = true;
        // 
        // EntryEditorForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(410, 275);
        this.Controls.Add(this.hidden_and_system_check_box);
        this.Controls.Add(this.name_text_box);
        this.Controls.Add(this.name_label);
        this.Controls.Add(this.values_text_box);
        this.Controls.Add(this.values_label);
        this.Name = "ModifyForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "ModifyForm";
        this.Controls.SetChildIndex(this.okButton, 0);
        this.Controls.SetChildIndex(this.cancelButton, 0);
        this.Controls.SetChildIndex(this.values_label, 0);
        this.Controls.SetChildIndex(this.values_text_box, 0);
        this.Controls.SetChildIndex(this.name_label, 0);
        this.Controls.SetChildIndex(this.name_text_box, 0);
        this.Controls.SetChildIndex(this.hidden_and_system_check_box, 0);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    protected override void OnHandleCreated(EventArgs e)
    {
        UiHelper.PositionRelativeTo(this, Owner);
        base.OnHandleCreated(e);
    }
    protected override void OnLoad(EventArgs e)
    {
        ActiveControl = name_text_box;
        base.OnLoad(e);
    }
    protected override void OnAfterLoad()
    {
        // The filter must be set through SetItem before the form loads; a null item fails here.
        name_text_box.Text = filter.Name;
        // The extensions appear as one joined string, and OnAccepted reads that same text back
        // through ParseExtensions.
        values_text_box.Text = filter.JoinExtensions(null);
        hidden_and_system_check_box.Checked = filter.ShowsHiddenAndSystem();
    }
    protected override bool ValidateInputs()
    {
        if (!UiHelper.ValidateNotEmpty(name_text_box, CursorResources.NameValidationText, true))
        {
            return false;
        }
        FilterEntryCollection entries = Program.GetFilterEntries();
        // The lookup uses the trimmed name, the same form that OnAccepted stores.
        FileFilter existing = entries.FindByName(name_text_box.Text.Trim());
        // A match is rejected only if it is some other filter, so keeping the current name of the
        // filter being edited passes.
        if (existing != null && !Object.ReferenceEquals(existing, filter))
        {
            UiHelper.FocusAndSelectTab(name_text_box);
            MessageHelper.ShowWarning(CursorResources.DuplicateNameText);
            // Clearing DialogResult keeps the modal dialog open so the user can correct the name.
            DialogResult = DialogResult.None;
            return false;
        }
        if (!are_values_valid(values_text_box.Text))
        {
            UiHelper.FocusAndSelectTab(values_text_box);
            MessageHelper.ShowWarning(String.Format(CursorResources.InvalidValueFormat, CursorResources.ValuesText));
            DialogResult = DialogResult.None;
            return false;
        }
        return true;
    }
    /// <summary>
    /// Splits the trimmed text on a resource separator and keeps empty pieces. Any piece that fails
    /// IsValidFileName, or that contains a second resource string, makes the whole text invalid.
    /// With three pieces and a bad second one, the loop stops after the second and returns false.
    /// </summary>
    private bool are_values_valid(String values)
    {
        bool result = true;
        values = values.Trim();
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
    protected override void OnAccepted()
    {
        filter.Name = name_text_box.Text.Trim();
        // The text is trimmed here as in validation, so what is stored matches what was checked.
        filter.ParseExtensions(values_text_box.Text.Trim(), null);
        filter.SetShowsHiddenAndSystem(hidden_and_system_check_box.Checked);
    }
    public FileFilter GetItem()
    {
        return filter;
    }
    public void SetItem(FileFilter item)
    {
        filter = item;
    }
    public static DialogResult ShowEditor(FileFilter item, IWin32Window owner)
    {
        EntryEditorForm entryEditorForm = new EntryEditorForm();
        entryEditorForm.SetItem(item);
        DialogResult result = entryEditorForm.ShowDialog(owner);
        // A form shown with ShowDialog is not disposed when it closes, so it is disposed here once
        // the result is read.
        entryEditorForm.Dispose();
        return result;
    }
}
