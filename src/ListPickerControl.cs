using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

/// <summary>
/// Ask the user which item to use when there is more than 1 choice.  Example: 
/// when trying to open a single file and there's more than one program associated 
/// with the file type.
/// </summary>
public sealed class ListPickerControl : UserControl
{
	#region Constructors

	public ListPickerControl()
	{
		InitializeComponent();
		// Runs after InitializeComponent so the translated captions replace the designer's
		// placeholder text on controls that already exist.
		TranslateText();
	}

	#endregion

	#region Helper methods

	private void TranslateText()
	{
		lblQuestion.Text = StatusMessages.SortBy();
		grpSortOrder.Text = StatusMessages.SortOrder();
		rdoAscending.Text = StatusMessages.Ascending();
		rdoDescending.Text = StatusMessages.Descending();
	}

	#endregion

	#region Public properties and methods

	/// <summary>
	/// The data member that's displayed to the user.  If not specified, the
	/// data is just a string displayed directly to the user.
	/// </summary>
	public void SetDisplayMember(string value)
	{
		this.lstChoices.DisplayMember = value;
	}

	/// <summary>
	/// Set the choices displayed to the user.
	/// </summary>
	public void SetItems(IEnumerable value)
	{
		// Appends to whatever is already listed, so calling it twice shows both sets; a null value
		// throws on enumeration.
		foreach (object item in value)
			lstChoices.Items.Add(item);
	}

	/// <summary>
	/// Retrieves what the user has chosen.
	/// </summary>
	public object GetSelectedItem()
	{
		// Null when the user has not picked anything.
		return lstChoices.SelectedItem;
	}

	/// <summary>
	/// Sets the current choice.
	/// </summary>
	public void SetSelectedItem(object value)
	{
		lstChoices.SelectedItem = value;
	}

	/// <summary>
	/// Returns true if the user chose ascending order, false for descending.
	/// </summary>
	public bool IsAscending()
	{
		return rdoAscending.Checked;
	}

	/// <summary>
	/// Set to true to check ascending order, false for descending.
	/// </summary>
	public void SetAscending(bool value)
	{
		// Both buttons are set so the pair always shows one choice, even before the control is in
		// a group that would clear the other.
		rdoAscending.Checked = value;
		rdoDescending.Checked = !value;
	}

	#endregion

	#region Disposal

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#endregion

	#region Designer code

	private void InitializeComponent()
	{
		this.lblQuestion = new System.Windows.Forms.Label();
		this.lstChoices = new System.Windows.Forms.ListBox();
		this.grpSortOrder = new System.Windows.Forms.GroupBox();
		this.rdoDescending = new System.Windows.Forms.RadioButton();
		this.rdoAscending = new System.Windows.Forms.RadioButton();
		this.grpSortOrder.SuspendLayout();
		this.SuspendLayout();
		// 
		// lblQuestion
		// 
		this.lblQuestion.AutoSize = true;
		this.lblQuestion.Location = new System.Drawing.Point(0, 0);
		this.lblQuestion.Name = "lblQuestion";
		this.lblQuestion.Size = new System.Drawing.Size(48, 13);
		this.lblQuestion.TabIndex = 0;
		this.lblQuestion.Text = "Question";
		// 
		// lstChoices
		// 
		this.lstChoices.FormattingEnabled = true;
		this.lstChoices.Location = new System.Drawing.Point(0, 20);
		this.lstChoices.Name = "lstChoices";
		this.lstChoices.Size = new System.Drawing.Size(200, 160);
		this.lstChoices.TabIndex = 1;
		// 
		// grpSortOrder
		// 
		this.grpSortOrder.Controls.Add(this.rdoDescending);
		this.grpSortOrder.Controls.Add(this.rdoAscending);
		this.grpSortOrder.Location = new System.Drawing.Point(0, 186);
		this.grpSortOrder.Name = "grpBeyond";
		this.grpSortOrder.Size = new System.Drawing.Size(200, 70);
		this.grpSortOrder.TabIndex = 2;
		this.grpSortOrder.TabStop = false;
		this.grpSortOrder.Text = "Beyond";
		// 
		// rdoDescending
		// 
		this.rdoDescending.AutoSize = true;
		this.rdoDescending.Location = new System.Drawing.Point(15, 42);
		this.rdoDescending.Name = "rdoAlways";
		this.rdoDescending.Size = new System.Drawing.Size(91, 17);
		this.rdoDescending.TabIndex = 1;
		this.rdoDescending.Text = "For all choices";
		this.rdoDescending.UseVisualStyleBackColor = true;
		// 
		// rdoAscending
		// 
		this.rdoAscending.AutoSize = true;
		this.rdoAscending.Checked = true;
		this.rdoAscending.Location = new System.Drawing.Point(15, 19);
		this.rdoAscending.Name = "rdoOnce";
		this.rdoAscending.Size = new System.Drawing.Size(84, 17);
		this.rdoAscending.TabIndex = 0;
		this.rdoAscending.TabStop = true;
		this.rdoAscending.Text = "Only this time";
		this.rdoAscending.UseVisualStyleBackColor = true;
		// 
		// DlgChooseOne
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.grpSortOrder);
		this.Controls.Add(this.lstChoices);
		this.Controls.Add(this.lblQuestion);
		this.Name = "DlgChooseOne";
		this.Size = new System.Drawing.Size(203, 258);
		this.grpSortOrder.ResumeLayout(false);
		this.grpSortOrder.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	private IContainer components;
	private Label lblQuestion;
	private ListBox lstChoices;
	private GroupBox grpSortOrder;
	private RadioButton rdoDescending;
	private RadioButton rdoAscending;

	#endregion
}
