using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Dialog for selecting a filter and maintaining the list of filters.
/// </summary>
internal sealed class ItemPickerDialog : ButtonDialogBase
{
	IContainer components;
	Label nameLabel;
	ListBox filterList;
	Button editButton;
	Button deleteButton;
	Button newButton;

	FileFilter filter;

	/// <summary>
	/// Constructs a new instance of this class.
	/// </summary>
	public ItemPickerDialog()
	{
		InitializeComponent();

		this.InitializeStrings();
		SetHelpFile(Program.GetHelpFilePath());
		// The numeric ID is passed to the resource lookup as is.
		SetHelpKeyword(ResourceStrings.GetString(102194895));
		SetOwner(Program.GetMainForm());
	}

	// Initializes the displayed strings using the string resources.
	void InitializeStrings()
	{
		Text = CursorResources.FilterDialogTitle;
		nameLabel.Text = CursorResources.FilterDialogNameHeader;
		newButton.Text = CursorResources.FilterDialogNew;
		editButton.Text = CursorResources.FilterDialogEdit;
		deleteButton.Text = CursorResources.FilterDialogDelete;
		okButton.Text = CursorResources.GenericOKCaption;
		cancelButton.Text = CursorResources.GenericCancelCaption;
	}

	// Updates the enabled/disabled states.
	void UpdateState()
	{
		// Delete works on the current selection, whereas Edit follows the OK button's enabled
		// state, which is set by the base class.
		deleteButton.Enabled = filterList.SelectedItem != null;
		editButton.Enabled = okButton.Enabled;
	}

	// Invoked when the filter list is initialized.
	// Populates the list control.
	void InitializeFilterList()
	{
		// The list shows each item's Name property; since the list is sorted, the order follows
		// that text.
		filterList.DisplayMember = "Name";

		filterList.Items.Clear();
		// The list holds the same filter objects as Program.GetFilterEntries, so edits made in place
		// also change the stored filters.
		foreach (FileFilter item in Program.GetFilterEntries())
			filterList.Items.Add(item);
	}

	// Invoked when the selected filter changes.
	// Updates the state accordingly.
	void OnFilterSelected(object sender, EventArgs e)
	{
		UpdateState();
	}

	// Invoked when a key is pressed while the filter list has the focus.
	// Deletes the filter on 'delete', otherwise no operation is performed.
	void OnKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Delete)
			OnDelete(filterList, new EventArgs());
	}

	// Invoked when the "New" button is clicked.
	// Displays a dialog allowing the user to edit the new filter.
	void OnNew(object sender, EventArgs e)
	{
		FileFilter item = new FileFilter();
		if (EntryEditorForm.ShowEditor(item, this) == DialogResult.OK)
		{
			// The filter is stored only after the editor returns OK; a cancelled new filter is
			// dropped.
			Program.GetFilterEntries().Add(item);
			filterList.Items.Add(item);
			filterList.SelectedItem = item;
		}
	}

	// Invoked when the "Edit" button is clicked.
	// Displays a dialog allowing the user to edit the selected filter.
	void OnEdit(object sender, EventArgs e)
	{
		if (filterList.SelectedItem == null)
			return;

		FileFilter filter = (FileFilter)filterList.SelectedItem;

		// Re-adds the edited filter so that the sorted list places it by its new name.
		if (EntryEditorForm.ShowEditor(filter, this) == DialogResult.OK)
		{
			// The handler is detached while the item is removed and added again, so the brief loss
			// of selection does not change the button states.
			filterList.SelectedIndexChanged -= OnFilterSelected;
			filterList.Items.Remove(filter);
			filterList.Items.Add(filter);
			filterList.SelectedItem = filter;
			filterList.SelectedIndexChanged += OnFilterSelected;
		}
	}

	// Invoked when the "Delete" button is clicked.
	// Verifies the deletion and deletes the filter in the stored filters
	// and in the list, selecting the adjacent item afterwards.
	void OnDelete(object sender, EventArgs e)
	{
		if (filterList.SelectedItem == null)
			return;

		FileFilter filter = (FileFilter)filterList.SelectedItem;
		string question = String.Format(CursorResources.FilterScopeDeleteConfirmation, filter.Name);
		// Declining the confirmation leaves both the stored filters and the list unchanged.
		if (!MessageHelper.Confirm(question, Application.ProductName))
			return;

		Program.GetFilterEntries().Remove(filter);
		// The next item is selected before removal, or the previous one if the deleted item was
		// last. When it was the only item, the index becomes -1 and nothing is selected.
		if (filterList.SelectedIndex < filterList.Items.Count - 1)
			filterList.SelectedIndex++;
		else
			filterList.SelectedIndex--;
		// The item is removed after the selection moves, so the moved selection is not cleared.
		filterList.Items.Remove(filter);
	}

	// See the base class.
	protected override void OnAccepted()
	{
		// An empty selection on OK passes null back to the caller.
		if (filterList.SelectedItem == null)
			filter = null;
		else
			filter = (FileFilter)filterList.SelectedItem;
	}

	// See the base class.
	protected override void OnAfterLoad()
	{
		InitializeFilterList();
		// The list is filled before preselecting; a filter that is not in the list leaves no
		// selection.
		filterList.SelectedItem = filter;
	}

	/// <summary>
	/// Gets the filter selected in the dialog.
	/// </summary>
	/// <returns>The selected filter.</returns>
	public FileFilter GetSelectedItem()
	{
		return filter;
	}

	/// <summary>
	/// Initializes the dialog with a filter to be pre-selected.
	/// </summary>
	/// <param name="filter">The filter to pre-select.</param>
	public void SetSelectedItem(FileFilter filter)
	{
		this.filter = filter;
	}

	/// <summary>
	/// Invokes the filter dialog.
	/// </summary>
	/// <param name="filter">A reference to a filter to use for initialization.
	/// If the user pressed the "OK" button, this variable is set to the
	/// newly selected filter.</param>
	/// <returns>The dialog result.</returns>
	public static DialogResult ShowEditor(ref FileFilter filter)
	{
		ItemPickerDialog dialog = new ItemPickerDialog();
		DialogResult result;

		dialog.SetSelectedItem(filter);
		result = dialog.ShowDialog();
		// The caller's filter changes only on OK; any other result leaves the reference untouched.
		if (result == DialogResult.OK)
			filter = dialog.GetSelectedItem();
		// The dialog is not wrapped in using, so an exception from ShowDialog would skip this
		// Dispose.
		dialog.Dispose();

		return result;
	}

	/// <summary>
	/// Clean up used resources.
	/// </summary>
	/// <param name="disposing">True if the managed resources should be disposed,
	/// otherwise false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
				components.Dispose();
		}
		
		base.Dispose(disposing);
	}
	
	#region Windows Forms Designer generated code
	
	void InitializeComponent()
	{
		this.nameLabel = new Label();
		this.filterList = new ListBox();
		this.editButton = new Button();
		this.deleteButton = new Button();
		this.newButton = new Button();
		this.SuspendLayout();
		this.cancelButton.Location = new Point(323, 41);
		this.cancelButton.TabIndex = 3;
		this.okButton.TabIndex = 2;
		
		// nameLabel
		this.nameLabel.AutoSize = true;
		this.nameLabel.Location = new Point(10, 9);
		this.nameLabel.Name = "nameLabel";
		this.nameLabel.Size = new Size(39, 13);
		this.nameLabel.TabIndex = 0;
		this.nameLabel.Text = "Filters";
		
		// filterList
		this.filterList.Location = new Point(10, 28);
		this.filterList.Name = "filterList";
		this.filterList.Size = new Size(300, 147);
		this.filterList.Sorted = true;
		this.filterList.TabIndex = 1;
		this.filterList.SelectedIndexChanged += this.OnFilterSelected;
		this.filterList.DoubleClick += this.OnEdit;
		this.filterList.KeyDown += this.OnKeyDown;
		
		// editButton
		this.editButton.Location = new Point(324, 152);
		this.editButton.Name = "deleteButton";
		this.editButton.Size = new Size(74, 24);
		this.editButton.TabIndex = 6;
		this.editButton.Text = "Delete";
		this.editButton.Click += this.OnEdit;
		
		// deleteButton
		this.deleteButton.Location = new Point(324, 111);
		this.deleteButton.Name = "addButton";
		this.deleteButton.Size = new Size(74, 24);
		this.deleteButton.TabIndex = 5;
		this.deleteButton.Text = "Add...";
		this.deleteButton.Click += this.OnDelete;
		
		// newButton
		this.newButton.Location = new Point(324, 81);
		this.newButton.Name = "editButton";
		this.newButton.Size = new Size(74, 24);
		this.newButton.TabIndex = 4;
		this.newButton.Text = "Edit...";
		this.newButton.Click += this.OnNew;
		
		// ItemPickerDialog
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(410, 188);
		this.Controls.Add(this.nameLabel);
		this.Controls.Add(this.filterList);
		this.Controls.Add(this.editButton);
		this.Controls.Add(this.deleteButton);
		this.Controls.Add(this.newButton);
		this.Name = "FilterDialog";
		this.Text = "Filter Dialog";
		
		this.Controls.SetChildIndex(this.newButton, 0);
		this.Controls.SetChildIndex(this.deleteButton, 0);
		this.Controls.SetChildIndex(this.editButton, 0);
		this.Controls.SetChildIndex(this.okButton, 0);
		this.Controls.SetChildIndex(this.filterList, 0);
		this.Controls.SetChildIndex(this.cancelButton, 0);
		this.Controls.SetChildIndex(this.nameLabel, 0);
		
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	
	#endregion
}
