sealed class InputDialog2 : ButtonDialogBase
{
    System.ComponentModel.IContainer components;
    ListPickerControl listPicker;

    public InputDialog2()
    {
        InitializeComponent();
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
    public void SetEditorText(string value)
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
    public bool GetEditorFlag()
    {
        return listPicker.IsPrimaryChecked();
    }
    public void SetEditorFlag(bool checkBoxVisible)
    {
        listPicker.SetPrimaryChecked(checkBoxVisible);
    }
    /// <summary>
    /// selectedItem and ischecked are written back only when the user confirms with OK; on any
    /// other result they keep their input values.
    /// </summary>
    public static System.Windows.Forms.DialogResult ShowEditor(
        System.Collections.IEnumerable dataSource, string label,
        ref object selectedItem, ref bool ischecked,
        string helpFile, string helpKeyword, System.Windows.Forms.Form owner)
    {
        InputDialog2 askListDialog = new InputDialog2();
        askListDialog.SetEditorItems(dataSource);
        askListDialog.SetEditorText(label);
        askListDialog.SetEditorValue(selectedItem);
        askListDialog.SetEditorFlag(ischecked);
        askListDialog.SetHelpFile(helpFile);
        askListDialog.SetHelpKeyword(helpKeyword);
        askListDialog.SetOwner(owner);
        System.Windows.Forms.DialogResult dr = askListDialog.ShowDialog();
        if (dr == System.Windows.Forms.DialogResult.OK)
        {
            selectedItem = askListDialog.GetEditorValue();
            ischecked = askListDialog.GetEditorFlag();
        }
        // Disposed here because ShowDialog does not dispose a modal form on close.
        askListDialog.Dispose();
        return dr;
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

    new void InitializeComponent()
    {
        listPicker = new ListPickerControl();
        SuspendLayout();
        cancelButton.Location = new System.Drawing.Point(222, 39);
        cancelButton.TabIndex = 2;
        okButton.Location = new System.Drawing.Point(222, 10);
        okButton.TabIndex = 1;
        listPicker.SetPrimaryChecked(true);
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
