/*
 * A modal notice with an information icon, a link label and Donate and OK buttons. ShowInfoDialog
 * creates it, sets the flag, shows it modally and disposes it. On handle creation the flag picks
 * one of two label texts. When it is true, the request text is shown and the dialog grows by the
 * height of one measured line. Link clicks and the Donate button open the same web page through
 * Helpers.StartProcess; OK closes with DialogResult.OK.
 */
using System;
using MultiViewTree;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class InfoDialog : HelpForm
{
    private System.ComponentModel.IContainer components;
    private LinkLabel lblLink;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.PictureBox picIcon;
    private Button btnDonate;
    private bool showAlways;

    public InfoDialog()
    {
        InitializeComponent();
        UiHelper.ConfigureDialog(this, null, null);
        picIcon.Image = SystemIcons.Information.ToBitmap();
    }

    private bool ShowAlways
    {
        get { return showAlways; }
    }

    public void SetSuppressed(bool t)
    {
        showAlways = t;
    }

    private int GetStringHeight(string msg)
    {
        Graphics g;

        // A temporary Graphics from the label measures the text in the label's font; its height is
        // truncated to whole pixels.
        g = lblLink.CreateGraphics();
        SizeF Sizef = g.MeasureString(msg, lblLink.Font);
        g.Dispose();

        return (int)Sizef.Height;
    }

    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);

        // False selects the thank-you text; true selects the request text.
        if (ShowAlways == false)
        {
            lblLink.Text = "Thank you for your donation to Calviren. You no longer will be bothered in future donation pledges.";
            lblLink.LinkArea = new LinkArea(213, 38);
        }
        else
        {
            lblLink.Text = "Please support Calviren by donating to the foundation.\r\n\r\nIf not, you can remove this notice";
            lblLink.LinkArea = new LinkArea(213 + "If not, you can remove this notice".Length, 38);
            // The dialog grows by the measured height of that one line.
            Height += GetStringHeight("If not, you can remove this notice");
        }
    }

    /// <summary>
    /// This overload serves the Donate button's Click; the other serves LinkClicked. Both open the
    /// same page.
    /// </summary>
    private void lblLink_Clicked(object sender, EventArgs e)
    {
        ShowLink();
    }

    private void lblLink_Clicked(object sender, LinkLabelLinkClickedEventArgs e) 
    {
        ShowLink();
    }

    private void ShowLink()
    {
        Helpers.StartProcess("http://www.calviren.com/multiviewtree#donations", null, false, 0);
    }

    public static void ShowInfoDialog(bool t)
    {
        InfoDialog dialog = new InfoDialog();
        dialog.SetSuppressed(t);
        dialog.ShowDialog();
        // Forms shown with ShowDialog are not disposed on close, so disposal happens here after it
        // returns.
        dialog.Dispose();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing == true)
        {
            if (components != null)
                components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.lblLink = new System.Windows.Forms.LinkLabel();
        this.btnOK = new System.Windows.Forms.Button();
        this.picIcon = new System.Windows.Forms.PictureBox();
        this.btnDonate = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
        this.SuspendLayout();
        // 
        // lblLink
        // 
        this.lblLink.Location = new System.Drawing.Point(61, 15);
        this.lblLink.Name = "lblLink";
        this.lblLink.Size = new System.Drawing.Size(389, 110);
        this.lblLink.TabIndex = 2;
        this.lblLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblLink_Clicked);
        // 
        // btnOK
        // 
        this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOK.Location = new System.Drawing.Point(237, 118);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(75, 23);
        this.btnOK.TabIndex = 1;
        this.btnOK.Text = "OK";
        this.btnOK.UseVisualStyleBackColor = true;
        // 
        // picIcon
        // 
        this.picIcon.Location = new System.Drawing.Point(12, 15);
        this.picIcon.Name = "panel1";
        this.picIcon.Size = new System.Drawing.Size(32, 32);
        this.picIcon.TabIndex = 7;
        this.picIcon.TabStop = false;
        // 
        // btnDonate
        // 
        this.btnDonate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnDonate.Location = new System.Drawing.Point(156, 118);
        this.btnDonate.Name = "btnDonate";
        this.btnDonate.Size = new System.Drawing.Size(75, 23);
        this.btnDonate.TabIndex = 0;
        this.btnDonate.Text = "Donate";
        this.btnDonate.UseVisualStyleBackColor = true;
        this.btnDonate.Click += new System.EventHandler(this.lblLink_Clicked);
        // 
        // InfoDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(462, 153);
        this.Controls.Add(this.btnDonate);
        this.Controls.Add(this.picIcon);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.lblLink);
        this.Name = "XmXNoticeForm";
        this.Text = "Donate today!";
        ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
        this.ResumeLayout(false);

    }
}
