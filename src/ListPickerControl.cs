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
		grpBeyond.Text = StatusMessages.SortOrder();
		rdoOnce.Text = StatusMessages.Ascending();
		rdoAlways.Text = StatusMessages.Descending();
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
		foreach (object o in value)
			lstChoices.Items.Add(o);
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
	/// Returns true if the user wants to use the answer only once.  Returns false 
	/// if the user wants to use the same answer for other similar choices.
	/// </summary>
	public bool IsUseOnce()
	{
		return rdoOnce.Checked;
	}

	/// <summary>
	/// Set to true if the user wants to use the answer only once.  Set to false
	/// to use the same selected answer for other similar choices.
	/// </summary>
	public void SetUseOnce(bool value)
	{
		// Both buttons are set so the pair always shows one choice, even before the control is in
		// a group that would clear the other.
		rdoOnce.Checked = value;
		rdoAlways.Checked = !value;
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
		this.grpBeyond = new System.Windows.Forms.GroupBox();
		this.rdoAlways = new System.Windows.Forms.RadioButton();
		this.rdoOnce = new System.Windows.Forms.RadioButton();
		this.grpBeyond.SuspendLayout();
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
		// grpBeyond
		// 
		this.grpBeyond.Controls.Add(this.rdoAlways);
		this.grpBeyond.Controls.Add(this.rdoOnce);
		this.grpBeyond.Location = new System.Drawing.Point(0, 186);
		this.grpBeyond.Name = "grpBeyond";
		this.grpBeyond.Size = new System.Drawing.Size(200, 70);
		this.grpBeyond.TabIndex = 2;
		this.grpBeyond.TabStop = false;
		this.grpBeyond.Text = "Beyond";
		// 
		// rdoAlways
		// 
		this.rdoAlways.AutoSize = true;
		this.rdoAlways.Location = new System.Drawing.Point(15, 42);
		this.rdoAlways.Name = "rdoAlways";
		this.rdoAlways.Size = new System.Drawing.Size(91, 17);
		this.rdoAlways.TabIndex = 1;
		this.rdoAlways.Text = "For all choices";
		this.rdoAlways.UseVisualStyleBackColor = true;
		// 
		// rdoOnce
		// 
		this.rdoOnce.AutoSize = true;
		this.rdoOnce.Checked = true;
		this.rdoOnce.Location = new System.Drawing.Point(15, 19);
		this.rdoOnce.Name = "rdoOnce";
		this.rdoOnce.Size = new System.Drawing.Size(84, 17);
		this.rdoOnce.TabIndex = 0;
		this.rdoOnce.TabStop = true;
		this.rdoOnce.Text = "Only this time";
		this.rdoOnce.UseVisualStyleBackColor = true;
		// 
		// DlgChooseOne
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.grpBeyond);
		this.Controls.Add(this.lstChoices);
		this.Controls.Add(this.lblQuestion);
		this.Name = "DlgChooseOne";
		this.Size = new System.Drawing.Size(203, 258);
		this.grpBeyond.ResumeLayout(false);
		this.grpBeyond.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	private IContainer components;
	private Label lblQuestion;
	private ListBox lstChoices;
	private GroupBox grpBeyond;
	private RadioButton rdoAlways;
	private RadioButton rdoOnce;

	#endregion
}
