using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// Prompts the user to select a zoom level.
/// </summary>
internal sealed class ValueInputDialog : ButtonDialogBase
{
    #region Data members

    private IContainer components;
    private PercentComboBox chooseLvl;
    private Label label1;
    private float chooseInitial;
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
        this.chooseLvl = new PercentComboBox();
        this.label1 = new System.Windows.Forms.Label();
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
        // chooseLvl
        // 
        this.chooseLvl.FormattingEnabled = true;
        this.chooseLvl.Location = new System.Drawing.Point(12, 29);
        this.chooseLvl.MaxDropDownItems = 10;
        this.chooseLvl.Name = "chooseLvl";
        this.chooseLvl.Size = new System.Drawing.Size(119, 21);
        this.chooseLvl.TabIndex = 1;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(13, 13);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(44, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "Question";
        // 
        // DlgChooseZoom
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(238, 80);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.chooseLvl);
        this.Name = "DlgChooseZoom";
        this.Text = "Zoom";
        this.Controls.SetChildIndex(this.okButton, 0);
        this.Controls.SetChildIndex(this.cancelButton, 0);
        this.Controls.SetChildIndex(this.chooseLvl, 0);
        this.Controls.SetChildIndex(this.label1, 0);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    #region Constructors

    public ValueInputDialog()
	{
		InitializeComponent();
        TranslateText();
	}

    #endregion

    #region Helper methods

    private void TranslateText()
    {
        this.Text = StatusMessages.ZoomTitle();
        label1.Text = StatusMessages.ZoomLabel();
    }

    #endregion

    #region Invoked methods

    /// <summary>
    /// Populates initial dialog values.
    /// </summary>
    protected override void OnAfterLoad()
    {
        // Runs after loading, so the value set before ShowDialog is what appears in the box.
        chooseLvl.SetPercentValue(chooseInitial);
    }

    /// <summary>
    /// Updates external values with dialog values.
    /// </summary>
    protected override void OnAccepted()
    {
        // Value throws if the combo box text did not parse, so this relies on ValidateInputs
        // having rejected that input first.
        chooseInitial = (float)chooseLvl.GetPercentValue().Value;
    }

    /// <summary>
    /// Validates dialog values.
    /// </summary>
    protected override bool ValidateInputs()
    {
        // Bounds stay 0 unless they are set, and a 0 to 0 range would accept only zero.
        if (chooseLvl.ValidatePercentRange(minValue, maxValue, Application.ProductName) == false)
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
        return chooseInitial;
    }

    /// <summary>
    /// Sets initial zoom level.
    /// </summary>
    public void SetValue(float value)
    {
        chooseInitial = value;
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
    public static DialogResult ShowValueDialog(ref float chooseInitial, float minValue, float maxValue, string question, string title, Form owner)
    {
        ValueInputDialog dialog = new ValueInputDialog();
        dialog.SetValue(chooseInitial);
        dialog.SetLowerBound(minValue);
        dialog.SetUpperBound(maxValue);
        // The question and title are passed as help file and help keyword, not as the label or
        // caption, which TranslateText sets.
        dialog.SetHelpFile(question);
        dialog.SetHelpKeyword(title);
        dialog.SetOwner(owner);

        DialogResult ret = dialog.ShowDialog();

        // The caller's value changes only on OK, so Cancel leaves the ref argument as it was.
        if (ret == DialogResult.OK)
            chooseInitial = dialog.GetValue();

        // Not reached if ShowDialog throws.
        dialog.Dispose();

        return ret;
    }

    #endregion
}
