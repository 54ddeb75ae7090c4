/*
 * Shows a modal dialog with a percent combo box for picking a zoom level between a lower and an
 * upper bound. Callers set the value and bounds first. On load the value fills the combo box,
 * validation checks the entered percent against the bounds, and on acceptance the entered value
 * replaces the stored one. ShowValueDialog runs that sequence and copies the result back to the
 * caller's variable only on OK.
 */
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// Prompts the user to select a zoom level.
/// </summary>
internal sealed class ValueInputDialog : ButtonDialogBase
{
    #region Data members

    private IContainer components;
    private PercentComboBox zoomComboBox;
    private Label zoomLabel;
    /// <summary>
    /// Holds the starting value until load and the accepted value afterwards.
    /// </summary>
    private float zoomValue;
    private float minValue;
    private float maxValue;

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
        this.zoomComboBox = new PercentComboBox();
        this.zoomLabel = new System.Windows.Forms.Label();
        this.SuspendLayout();

        // 
        // cancelButton
        // 
        this.cancelButton.Location = new System.Drawing.Point(149, 41);
        this.cancelButton.TabIndex = 3;
        // 
        // okButton
        // 
        this.okButton.Location = new System.Drawing.Point(149, 12);
        this.okButton.TabIndex = 2;
        // 
        // zoomComboBox
        // 
        this.zoomComboBox.FormattingEnabled = true;
        this.zoomComboBox.Location = new System.Drawing.Point(12, 29);
        this.zoomComboBox.MaxDropDownItems = 10;
        this.zoomComboBox.Name = "chooseLvl";
        this.zoomComboBox.Size = new System.Drawing.Size(119, 21);
        this.zoomComboBox.TabIndex = 1;
        // 
        // zoomLabel
        // 
        this.zoomLabel.AutoSize = true;
        this.zoomLabel.Location = new System.Drawing.Point(13, 13);
        this.zoomLabel.Name = "label1";
        this.zoomLabel.Size = new System.Drawing.Size(44, 13);
        this.zoomLabel.TabIndex = 0;
        this.zoomLabel.Text = "Question";
        // 
        // DlgChooseZoom
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(238, 80);
        this.Controls.Add(this.zoomLabel);
        this.Controls.Add(this.zoomComboBox);
        this.Name = "DlgChooseZoom";
        this.Text = "Zoom";
        this.Controls.SetChildIndex(this.okButton, 0);
        this.Controls.SetChildIndex(this.cancelButton, 0);
        this.Controls.SetChildIndex(this.zoomComboBox, 0);
        this.Controls.SetChildIndex(this.zoomLabel, 0);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    #region Constructors

    public ValueInputDialog()
	{
		// InitializeComponent must run first, since TranslateText writes to zoomLabel, which it
		// creates.
		InitializeComponent();
        TranslateText();
	}

    #endregion

    #region Helper methods

    private void TranslateText()
    {
        this.Text = StatusMessages.ZoomTitle();
        zoomLabel.Text = StatusMessages.ZoomLabel();
    }

    #endregion

    #region Invoked methods

    /// <summary>
    /// Populates initial dialog values.
    /// </summary>
    protected override void OnAfterLoad()
    {
        zoomComboBox.SetPercentValue(zoomValue);
    }

    /// <summary>
    /// Updates external values with dialog values.
    /// </summary>
    protected override void OnAccepted()
    {
        zoomValue = zoomComboBox.GetPercentValue().Value;
    }

    /// <summary>
    /// Validates dialog values.
    /// </summary>
    protected override bool ValidateInputs()
    {
        // The bounds come from SetLowerBound and SetUpperBound, and the product name is passed to
        // the range check along with them.
        if (zoomComboBox.ValidatePercentRange(minValue, maxValue, Application.ProductName) == false)
            return false;

        return true;
    }

    #endregion

    #region Public properties and methods

    /// <summary>
    /// The initial zoom level.
    /// </summary>
    public float GetValue()
    {
        return zoomValue;
    }

    /// <summary>
    /// Sets initial zoom level.
    /// </summary>
    public void SetValue(float value)
    {
        zoomValue = value;
    }

    /// <summary>
    /// The minimum zoom value.
    /// </summary>
    public float GetLowerBound()
    {
        return minValue;
    }

    /// <summary>
    /// Sets the minimum zoom value.
    /// </summary>
    public void SetLowerBound(float value)
    {
        minValue = value;
    }

    /// <summary>
    /// Return the maximum zoom value.
    /// </summary>
    public float GetUpperBound()
    {
        return maxValue;
    }

    /// <summary>
    /// Sets the maximum zoom value.
    /// </summary>
    public void SetUpperBound(float value)
    {
        maxValue = value;
    }

    /// <summary>
    /// Show the dialog.
    /// </summary>
    public static DialogResult ShowValueDialog(ref float zoomValue, float minValue, float maxValue, string helpFile, string helpKeyword, Form owner)
    {
        ValueInputDialog dialog = new ValueInputDialog();
        // Value and bounds must be set before ShowDialog, because OnAfterLoad reads zoomValue when
        // the dialog loads.
        dialog.SetValue(zoomValue);
        dialog.SetLowerBound(minValue);
        dialog.SetUpperBound(maxValue);
        // The label and caption are not taken from the arguments; TranslateText sets them.
        dialog.SetHelpFile(helpFile);
        dialog.SetHelpKeyword(helpKeyword);
        dialog.SetOwner(owner);

        DialogResult result = dialog.ShowDialog();

        // On any other result the caller's zoomValue keeps what it held. The dialog is disposed
        // only after its value is read.
        if (result == DialogResult.OK)
            zoomValue = dialog.GetValue();

        dialog.Dispose();

        return result;
    }

    #endregion
}
