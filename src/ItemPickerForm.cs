/*
 * Lets the user choose which columns a tree item's header panel shows, in what order, and how wide
 * each is. ShowPicker builds the form and calls BindData, which puts the panel's current columns
 * in the selected list, the remaining formatters in the available list, and seeds the widths
 * dictionary keyed by formatter ID. The button and list handlers move formatters between the two
 * lists and store width edits in that dictionary, and each calls UpdateButtons to re-apply the
 * enabling rules. The entry at position 0 of the selected list cannot be removed or moved.
 * OnAccepted clears the header panel and rebuilds it from the selected list and the stored widths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// User can select which columns will be shown
/// </summary>
internal sealed class ItemPickerForm : ButtonDialogBase
{
    #region Variables declaration

    /// <summary>
    /// Tree item whose columns are edited
    /// </summary>
    private TreeItem treeItem;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label availableLabel;
    private System.Windows.Forms.Label widthLabel;
    private System.Windows.Forms.NumericUpDown widthUpDown;
    private System.Windows.Forms.Button moveUpButton;
    private System.Windows.Forms.Button moveDownButton;
    private System.Windows.Forms.ListBox availableListBox;
    private System.Windows.Forms.ListBox selectedListBox;
    private System.Windows.Forms.Button addButton;
    private System.Windows.Forms.Button removeButton;
    private System.Windows.Forms.Button defaultButton;
    private System.Windows.Forms.Label selectedLabel;
    private System.Windows.Forms.ToolTip toolTip;

    /// <summary>
    /// Holds the widths of all columns by key when editing
    /// </summary>
    private Dictionary<string, int> widths = new Dictionary<string, int>();

    #endregion

    #region Methods declaration

    /// <summary>
    /// Build and initialize components
    /// </summary>
    public ItemPickerForm()
    {
        // InitializeComponent must run first, because SetCaptions and the help and owner setup use
        // the controls it creates.
        InitializeComponent();
        SetCaptions();
        SetHelpFile(Program.GetHelpFilePath());
        SetHelpKeyword(ResourceStrings.GetString(102202075));
        SetOwner(Program.GetMainForm());
    }

    #endregion

    #region Events

    /// <summary>
    /// Set captions
    /// </summary>
    private void SetCaptions()
    {
        // Replaces the designer texts set in InitializeComponent.
        this.Text = CursorResources.GetPickerTitle();
        availableLabel.Text = CursorResources.GetAvailableCaption();
        selectedLabel.Text = CursorResources.GetSelectedCaption();
        widthLabel.Text = CursorResources.GetWidthCaption();
        defaultButton.Text = CursorResources.GetDefaultCaption();
        moveUpButton.Text = CursorResources.GetMoveUpCaption();
        moveDownButton.Text = CursorResources.GetMoveDownCaption();
        toolTip.SetToolTip(addButton, CursorResources.GetAddTooltip());
        toolTip.SetToolTip(removeButton, CursorResources.GetRemoveTooltip());
    }

    /// <summary>
    /// Stores the width of the selected column when it changes
    /// </summary>
    private void WidthUpDown_ValueChanged(object sender, EventArgs e)
    {
        if (selectedListBox.SelectedItem != null)
        {
            // With several items selected, SelectedItem is the first of them, but UpdateButtons
            // keeps the box disabled then.
            widths[(selectedListBox.SelectedItem as IItemFormatter).ID] = (int)widthUpDown.Value;
        }
    }

    /// <summary>
    /// When the selection of the available list changes
    /// </summary>
    private void AvailableListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateButtons();
    }

    /// <summary>
    /// Updates buttons and width, on change of the selected column
    /// </summary>
    private void SelectedListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // UpdateButtons runs first because it decides whether the width box is enabled, and the
        // width is loaded only for a single selection.
        this.UpdateButtons();
        if (widthUpDown.Enabled)
        {
            // Relies on BindData having put a width in the dictionary for every formatter; setting
            // Value also raises ValueChanged, which writes the same width back.
            widthUpDown.Value = widths[(selectedListBox.SelectedItem as IItemFormatter).ID];
            // Restores the shown number, since UpdateButtons blanks the text while the box is
            // disabled.
            widthUpDown.Text = widthUpDown.Value.ToString();
        }
    }

    /// <summary>
    /// Adds the available items on double click
    /// </summary>
    private void AvailableListBox_DoubleClick(object sender, EventArgs e)
    {
        // Checking the button's state makes the double click obey the same rules as the button.
        if (addButton.Enabled)
        {
            this.AddButton_Click(availableListBox, new EventArgs());
        }
    }

    /// <summary>
    /// Removes the selected items on double click
    /// </summary>
    private void SelectedListBox_DoubleClick(object sender, EventArgs e)
    {
        if (removeButton.Enabled)
        {
            this.RemoveButton_Click(selectedListBox, new EventArgs());
        }
    }

    /// <summary>
    /// Moves the available items into the selected listbox
    /// </summary>
    private void AddButton_Click(object sender, EventArgs e)
    {
        // Computed before anything moves, while the available selection still marks where the user
        // was; GetNextSelection needs at least one selected item, which the enabled button
        // guarantees.
        object nextItem = this.GetNextSelection(availableListBox);

        // Cleared so that only the newly added items end up selected.
        selectedListBox.SelectedItems.Clear();
        // Walks backwards because removing an item shrinks the SelectedItems collection being
        // read; each item goes in before the ones added after it, so their order is kept.
        int end = selectedListBox.Items.Count;
        for (int index = availableListBox.SelectedItems.Count - 1; index >= 0; index--)
        {
            object item = availableListBox.SelectedItems[index];

            selectedListBox.Items.Insert(end, item);
            availableListBox.Items.Remove(item);
            selectedListBox.SelectedItems.Add(item);
        }

        // Updates the Position
        availableListBox.SelectedItem = nextItem;
        this.UpdateButtons();
    }

    /// <summary>
    /// Moves the selected items back into the available listbox
    /// </summary>
    private void RemoveButton_Click(object sender, EventArgs e)
    {
        object nextItem = this.GetNextSelection(selectedListBox);
        // Copied because removing items from the list also empties SelectedItems, and the removed
        // items are reselected below.
        ArrayList removedItems = new ArrayList(selectedListBox.SelectedItems);

        for (int index = selectedListBox.SelectedItems.Count - 1; index >= 0; index--)
        {
            selectedListBox.Items.Remove(selectedListBox.SelectedItems[index]);
        }

        // The available list is rebuilt from all formatters so it keeps their order instead of
        // appending removed items at the end.
        availableListBox.Items.Clear();
        // For example, removing the third formatter puts it back third among the available items,
        // not last.
        foreach (IItemFormatter formatter in Program.GetFormatters().Values)
        {
            // Fill list only with items that are not selected
            if (selectedListBox.Items.IndexOf(formatter) == -1)
            {
                availableListBox.Items.Add(formatter);
            }
        }

        // nextItem was taken from outside the removed range, so it is still in the list.
        selectedListBox.SelectedItem = nextItem;
        foreach (object item in removedItems)
        {
            availableListBox.SelectedItems.Add(item);
        }

        // Updates the buttons
        this.UpdateButtons();
    }

    /// <summary>
    /// Moves item up into listbox
    /// </summary>
    private void MoveUpButton_Click(object sender, EventArgs e)
    {
        // Updates the values
        object item = selectedListBox.SelectedItem;
        // UpdateButtons enables this only for a single item at index 2 or later, so newIndex is at
        // least 1 and nothing moves into slot 0. Example: index 3 is removed and reinserted at 2.
        int newIndex = selectedListBox.SelectedIndex - 1;

        // Moves the item to its new position
        selectedListBox.Items.Remove(item);
        selectedListBox.Items.Insert(newIndex, item);

        // Keeps the item selected
        selectedListBox.SelectedItem = item;

        // Updates the buttons
        this.UpdateButtons();
    }

    /// <summary>
    /// Moves item down into listbox
    /// </summary>
    private void MoveDownButton_Click(object sender, EventArgs e)
    {
        // Updates the values
        object item = selectedListBox.SelectedItem;
        // Enabled only for a single item between index 1 and the second to last. Example: with 4
        // items, index 1 is removed, leaving 3, and reinserted at 2, after its former neighbour.
        int newIndex = selectedListBox.SelectedIndex + 1;

        // Moves the item to its new position
        selectedListBox.Items.Remove(item);
        selectedListBox.Items.Insert(newIndex, item);

        // Keeps the item selected
        selectedListBox.SelectedItem = item;

        // Updates the buttons
        this.UpdateButtons();
    }

    /// <summary>
    /// Default Click, Resets form to default values
    /// </summary>
    private void DefaultButton_Click(object sender, EventArgs e)
    {
        this.selectedListBox.Items.Clear();
        // The default layout is a fixed set of four formatters looked up by key.
        this.selectedListBox.Items.Add(Program.GetFormatters()["Name"]);
        this.selectedListBox.Items.Add(Program.GetFormatters()["Size"]);
        this.selectedListBox.Items.Add(Program.GetFormatters()["Type"]);
        this.selectedListBox.Items.Add(Program.GetFormatters()["LastWriteTime"]);

        this.availableListBox.Items.Clear();
        foreach (IItemFormatter formatter in Program.GetFormatters().Values)
        {
            // Fill list only with items that are not selected
            if (this.selectedListBox.Items.IndexOf(formatter) == -1)
            {
                this.availableListBox.Items.Add(formatter);
            }
            // Every formatter's width is reset to its default, including the ones still selected.
            this.widths[formatter.ID] = formatter.Width;
        }

        this.UpdateButtons();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Applies the selected columns to the tree item
    /// </summary>
    protected override void OnAccepted()
    {
        List<string> keys = new List<string>();
        // Keys are collected in list order, which becomes the column order.
        foreach (IItemFormatter formatter in this.selectedListBox.Items)
        {
            keys.Add(formatter.ID);
        }

        this.ApplyChanges(this.treeItem, keys);
    }

    /// <summary>
    /// Bind changes
    /// </summary>
    private void ApplyChanges(TreeItem item, List<string> keys)
    {
        // The panel is cleared first, so columns absent from the list disappear and the rest are
        // re-added in the new order.
        item.GetHeaderPanel().Clear();
        foreach (string key in keys)
        {
            IItemFormatter formatter = Program.GetFormatters()[key];

            // Every key comes from a selected formatter, and BindData gave every formatter a
            // width, so the lookup finds a value.
            item.GetHeaderPanel().
                AddColumn(new ColumnHeader(formatter.DisplayName, key, widths[formatter.ID], formatter.Alignment, true));
        }
    }

    /// <summary>
    /// Change the statuses/button
    /// </summary>
    private void UpdateButtons()
    {
        bool singleSelection = selectedListBox.SelectedItems.Count == 1;
        int selectedIndex = selectedListBox.SelectedIndex;

        widthUpDown.Enabled = singleSelection;
        // Index 1 cannot move up, so the entry at index 0 stays first. Example: with 4 items, a
        // single selection at index 1 gives up disabled and down enabled, since 1 < 3.
        moveUpButton.Enabled = singleSelection && selectedIndex > 1;
        moveDownButton.Enabled = singleSelection && selectedIndex > 0 && selectedIndex < selectedListBox.Items.Count - 1;
        addButton.Enabled = availableListBox.SelectedItems.Count > 0;
        // The entry at index 0 is removable neither alone nor as part of a multiple selection.
        removeButton.Enabled = selectedListBox.SelectedItems.Count > 0 && !selectedListBox.SelectedIndices.Contains(0);

        if (!widthUpDown.Enabled)
        {
            // Leaves no stale width showing while no single column is selected.
            widthUpDown.Text = string.Empty;
        }
    }

    /// <summary>
    /// Try next item after the selected items, if there is none get the
    /// item before the start of the selected indices
    /// </summary>
    /// <param name="listBox">The list box whose selection is moved.</param>
    /// <returns>The item to select next, or null.</returns>
    private object GetNextSelection(ListBox listBox)
    {
        object nextItem = null;
        // SelectedIndices is ascending, so this is the slot just after the last selected item; the
        // caller must ensure something is selected.
        int index = listBox.SelectedIndices[listBox.SelectedIndices.Count - 1] + 1;

        if (index <= listBox.Items.Count - 1)
        {
            nextItem = listBox.Items[index];
        }
        else
        {
            // Example: with 5 items and 3 and 4 selected, index 5 is past the end, so item 2 is
            // chosen; with all 5 selected the result is null.
            index = listBox.SelectedIndices[0] - 1;
            if (index >= 0)
            {
                nextItem = listBox.Items[index];
            }
        }

        return nextItem;
    }

    /// <summary>
    /// Loads the columns of the tree item into the lists
    /// </summary>
    public void BindData(TreeItem item)
    {
        this.treeItem = item;

        this.selectedListBox.DisplayMember = ResourceStrings.GetString(102200100);
        // Columns enter the selected list in their current panel order, with their current widths.
        foreach (ColumnHeader header in treeItem.GetHeaderPanel())
        {
            selectedListBox.Items.Add(Program.GetFormatters()[header.GetTag().ToString()]);
            // Dictionary.Add throws on a repeated key, so two columns with the same tag, or a
            // second BindData call on the same form, fail here.
            widths.Add(header.GetTag().ToString(), header.GetWidth());
        }

        this.availableListBox.DisplayMember = ResourceStrings.GetString(102200100);
        foreach (IItemFormatter formatter in Program.GetFormatters().Values)
        {
            // Fill list only with items that are not selected
            if (this.selectedListBox.Items.IndexOf(formatter) == -1)
            {
                // Formatters not shown as columns get their default widths, so every formatter has
                // an entry for the width box and ApplyChanges.
                this.availableListBox.Items.Add(formatter);
                this.widths.Add(formatter.ID, formatter.Width);
            }
        }

        // Nothing is selected yet, so this leaves the move, remove, add and width controls
        // disabled.
        this.UpdateButtons();
    }

    /// <summary>
    /// Shows the picker for the columns of the tree item
    /// </summary>
    public static DialogResult ShowPicker(TreeItem item)
    {
        ItemPickerForm form = new ItemPickerForm();
        // Data must be bound before the modal loop starts, because the handlers read treeItem and
        // widths.
        form.BindData(item);

        DialogResult result = form.ShowDialog();
        // A form shown with ShowDialog is hidden, not disposed, on close, so it is disposed here
        // once the result has been read.
        form.Dispose();
        return result;
    }

    /// <summary>
    /// Disposes the form
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            // components owns the tooltip created in InitializeComponent.
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion

    #region Initialize Components

    /// <summary>
    /// Component Constructor
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.availableLabel = new System.Windows.Forms.Label();
        this.widthLabel = new System.Windows.Forms.Label();
        this.widthUpDown = new System.Windows.Forms.NumericUpDown();
        this.moveUpButton = new System.Windows.Forms.Button();
        this.moveDownButton = new System.Windows.Forms.Button();
        this.availableListBox = new System.Windows.Forms.ListBox();
        this.selectedListBox = new System.Windows.Forms.ListBox();
        this.addButton = new System.Windows.Forms.Button();
        this.removeButton = new System.Windows.Forms.Button();
        this.defaultButton = new System.Windows.Forms.Button();
        this.selectedLabel = new System.Windows.Forms.Label();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.widthUpDown)).BeginInit();
        this.SuspendLayout();
        // 
        // cancelButton
        // 
        this.cancelButton.Location = new System.Drawing.Point(476, 39);
        this.cancelButton.TabIndex = 9;
        // 
        // okButton
        // 
        this.okButton.Location = new System.Drawing.Point(476, 10);
        this.okButton.TabIndex = 8;
        // 
        // availableLabel
        // 
        this.availableLabel.AutoSize = true;
        this.availableLabel.Location = new System.Drawing.Point(10, 10);
        this.availableLabel.Name = ResourceStrings.GetString(102202099);
        this.availableLabel.Size = new System.Drawing.Size(100, 13);
        this.availableLabel.TabIndex = 0;
        this.availableLabel.Text = ResourceStrings.GetString(102202099);
        // 
        // widthLabel
        // 
        this.widthLabel.Location = new System.Drawing.Point(7, 245);
        this.widthLabel.Name = ResourceStrings.GetString(102202005);
        this.widthLabel.Size = new System.Drawing.Size(361, 13);
        this.widthLabel.TabIndex = 6;
        this.widthLabel.Text = ResourceStrings.GetString(102202005);
        this.widthLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // widthUpDown
        // 
        this.widthUpDown.Location = new System.Drawing.Point(374, 242);
        this.widthUpDown.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.widthUpDown.Minimum = new decimal(new int[] {
        10,
        0,
        0,
        0});
        this.widthUpDown.Name = ResourceStrings.GetString(102202024);
        this.widthUpDown.Size = new System.Drawing.Size(90, 20);
        this.widthUpDown.TabIndex = 7;
        this.widthUpDown.Value = new decimal(new int[] {
        10,
        0,
        0,
        0});
        this.widthUpDown.ValueChanged += new System.EventHandler(this.WidthUpDown_ValueChanged);
        // 
        // moveUpButton
        // 
        this.moveUpButton.Location = new System.Drawing.Point(476, 115);
        this.moveUpButton.Name = ResourceStrings.GetString(102201935);
        this.moveUpButton.Size = new System.Drawing.Size(75, 23);
        this.moveUpButton.TabIndex = 11;
        this.moveUpButton.Text = ResourceStrings.GetString(102201935);
        this.moveUpButton.UseVisualStyleBackColor = true;
        this.moveUpButton.Click += new System.EventHandler(this.MoveUpButton_Click);
        // 
        // moveDownButton
        // 
        this.moveDownButton.Location = new System.Drawing.Point(476, 144);
        this.moveDownButton.Name = ResourceStrings.GetString(102201951);
        this.moveDownButton.Size = new System.Drawing.Size(75, 23);
        this.moveDownButton.TabIndex = 12;
        this.moveDownButton.Text = ResourceStrings.GetString(102201951);
        this.moveDownButton.UseVisualStyleBackColor = true;
        this.moveDownButton.Click += new System.EventHandler(this.MoveDownButton_Click);
        // 
        // availableListBox
        // 
        this.availableListBox.FormattingEnabled = true;
        this.availableListBox.Location = new System.Drawing.Point(10, 30);
        this.availableListBox.Name = ResourceStrings.GetString(102201961);
        this.availableListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
        this.availableListBox.Size = new System.Drawing.Size(200, 199);
        this.availableListBox.TabIndex = 1;
        this.availableListBox.SelectedIndexChanged += new System.EventHandler(this.AvailableListBox_SelectedIndexChanged);
        this.availableListBox.DoubleClick += new System.EventHandler(this.AvailableListBox_DoubleClick);
        // 
        // selectedListBox
        // 
        this.selectedListBox.FormattingEnabled = true;
        this.selectedListBox.Location = new System.Drawing.Point(264, 30);
        this.selectedListBox.Name = ResourceStrings.GetString(102201859);
        this.selectedListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
        this.selectedListBox.Size = new System.Drawing.Size(200, 199);
        this.selectedListBox.TabIndex = 5;
        this.selectedListBox.SelectedIndexChanged += new System.EventHandler(this.SelectedListBox_SelectedIndexChanged);
        this.selectedListBox.DoubleClick += new System.EventHandler(this.SelectedListBox_DoubleClick);
        // 
        // addButton
        // 
        this.addButton.Location = new System.Drawing.Point(222, 101);
        this.addButton.Name = ResourceStrings.GetString(102194839);
        this.addButton.Size = new System.Drawing.Size(31, 23);
        this.addButton.TabIndex = 2;
        this.addButton.Text = ResourceStrings.GetString(102201882);
        this.addButton.UseVisualStyleBackColor = true;
        this.addButton.Click += new System.EventHandler(this.AddButton_Click);
        // 
        // removeButton
        // 
        this.removeButton.Location = new System.Drawing.Point(222, 130);
        this.removeButton.Name = ResourceStrings.GetString(102197196);
        this.removeButton.Size = new System.Drawing.Size(31, 23);
        this.removeButton.TabIndex = 3;
        this.removeButton.Text = ResourceStrings.GetString(102201890);
        this.removeButton.UseVisualStyleBackColor = true;
        this.removeButton.Click += new System.EventHandler(this.RemoveButton_Click);
        // 
        // defaultButton
        // 
        this.defaultButton.Location = new System.Drawing.Point(476, 77);
        this.defaultButton.Name = ResourceStrings.GetString(102201898);
        this.defaultButton.Size = new System.Drawing.Size(75, 23);
        this.defaultButton.TabIndex = 10;
        this.defaultButton.Text = ResourceStrings.GetString(102201898);
        this.defaultButton.UseVisualStyleBackColor = true;
        this.defaultButton.Click += new System.EventHandler(this.DefaultButton_Click);
        // 
        // selectedLabel
        // 
        this.selectedLabel.AutoSize = true;
        this.selectedLabel.Location = new System.Drawing.Point(264, 10);
        this.selectedLabel.Name = ResourceStrings.GetString(102201915);
        this.selectedLabel.Size = new System.Drawing.Size(99, 13);
        this.selectedLabel.TabIndex = 4;
        this.selectedLabel.Text = ResourceStrings.GetString(102201915);
        // 
        // ItemPickerForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(563, 274);
        this.Controls.Add(this.selectedLabel);
        this.Controls.Add(this.defaultButton);
        this.Controls.Add(this.removeButton);
        this.Controls.Add(this.addButton);
        this.Controls.Add(this.selectedListBox);
        this.Controls.Add(this.availableListBox);
        this.Controls.Add(this.moveDownButton);
        this.Controls.Add(this.moveUpButton);
        this.Controls.Add(this.widthUpDown);
        this.Controls.Add(this.widthLabel);
        this.Controls.Add(this.availableLabel);
        this.Name = ResourceStrings.GetString(102202322);
        this.Text = ResourceStrings.GetString(102202322);
        this.Controls.SetChildIndex(this.cancelButton, 0);
        this.Controls.SetChildIndex(this.okButton, 0);
        this.Controls.SetChildIndex(this.availableLabel, 0);
        this.Controls.SetChildIndex(this.widthLabel, 0);
        this.Controls.SetChildIndex(this.widthUpDown, 0);
        this.Controls.SetChildIndex(this.moveUpButton, 0);
        this.Controls.SetChildIndex(this.moveDownButton, 0);
        this.Controls.SetChildIndex(this.availableListBox, 0);
        this.Controls.SetChildIndex(this.selectedListBox, 0);
        this.Controls.SetChildIndex(this.addButton, 0);
        this.Controls.SetChildIndex(this.removeButton, 0);
        this.Controls.SetChildIndex(this.defaultButton, 0);
        this.Controls.SetChildIndex(this.selectedLabel, 0);
        ((System.ComponentModel.ISupportInitialize)(this.widthUpDown)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
}
