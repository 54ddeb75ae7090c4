/// <summary>
/// Modal dialog that wraps a ListPickerControl with the OK and Cancel buttons of ButtonDialogBase,
/// passing items, display member, selection and sort direction straight through to the control.
/// ShowEditor loads these into a new dialog, shows it, copies the selection and direction back only
/// on OK, and then disposes the dialog.
/// </summary>
sealed class ListPickerDialog : ButtonDialogBase
{
    System.ComponentModel.IContainer components;
    ListPickerControl listPicker;

    public ListPickerDialog()
    {
        InitializeComponent();
        // Runs after InitializeComponent, so the caption from the resources replaces the Text that
        // the designer code set.
        InitializeCaption();
    }
    void InitializeCaption()
    {
        Text = CursorResources.GetCaption();
    }
    protected override void OnLoad(System.EventArgs e)
    {
        base.OnLoad(e);
        // Sets focus to the list when the dialog opens, so keyboard input goes there first.
        ActiveControl = listPicker;
    }
    public void SetDisplayMember(string value)
    {
        listPicker.SetDisplayMember(value);
    }
    public void SetEditorItems(System.Collections.IEnumerable dataSource)
    {
        listPicker.SetItems(dataSource);
    }
    public object GetEditorValue()
    {
        return listPicker.GetSelectedItem();
    }
    public void SetEditorValue(object selectedItem)
    {
        listPicker.SetSelectedItem(selectedItem);
    }
    public bool GetAscending()
    {
        return listPicker.IsAscending();
    }
    public void SetAscending(bool ascending)
    {
        listPicker.SetAscending(ascending);
    }
    /// <summary>
    /// selectedItem and ascending are written back only when the user confirms with OK; on any
    /// other result they keep their input values.
    /// </summary>
    public static System.Windows.Forms.DialogResult ShowEditor(
        System.Collections.IEnumerable dataSource, string displayMember,
        ref object selectedItem, ref bool ascending,
        string helpFile, string helpKeyword, System.Windows.Forms.Form owner)
    {
        ListPickerDialog dialog = new ListPickerDialog();
        dialog.SetEditorItems(dataSource);
        dialog.SetDisplayMember(displayMember);
        dialog.SetEditorValue(selectedItem);
        dialog.SetAscending(ascending);
        dialog.SetHelpFile(helpFile);
        dialog.SetHelpKeyword(helpKeyword);
        dialog.SetOwner(owner);
        System.Windows.Forms.DialogResult result = dialog.ShowDialog();
        if (result == System.Windows.Forms.DialogResult.OK)
        {
            selectedItem = dialog.GetEditorValue();
            ascending = dialog.GetAscending();
        }
        // Disposed here because ShowDialog does not dispose a modal form on close.
        dialog.Dispose();
        return result;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
                components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Declared new, so it hides the base class's method of the same name. The constructor here
    /// calls this one, which moves the inherited OK and Cancel buttons beside the list and adds the
    /// list.
    /// </summary>
    new void InitializeComponent()
    {
        listPicker = new ListPickerControl();
        SuspendLayout();
        cancelButton.Location = new System.Drawing.Point(222, 39);
        cancelButton.TabIndex = 2;
        okButton.Location = new System.Drawing.Point(222, 10);
        okButton.TabIndex = 1;
        listPicker.SetAscending(true);
        listPicker.Location = new System.Drawing.Point(10, 10);
        listPicker.Name = ResourceStrings.GetString(102191406);
        listPicker.SetSelectedItem(null);
        listPicker.Size = new System.Drawing.Size(203, 261);
        listPicker.TabIndex = 0;
        AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(308, 277);
        Controls.Add(listPicker);
        Name = ResourceStrings.GetString(102191420);
        Text = ResourceStrings.GetString(102191420);
        Controls.SetChildIndex(cancelButton, 0);
        Controls.SetChildIndex(okButton, 0);
        Controls.SetChildIndex(listPicker, 0);
        ResumeLayout(false);
    }
}
