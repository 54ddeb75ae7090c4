/*
 * Shows an exception's message in a modal error dialog with Abort and Retry buttons. Show is the
 * usual entry point: it resets cursors and builds the dialog. It then hands over the exception
 * through SetException, which fills the read-only text box. Finally it returns the DialogResult of
 * the button pressed and disposes the dialog.
 */
using System;
using MultiViewTree;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

sealed class ErrorDialog: HelpForm {
    private Exception exception;

    private IContainer components = null;
    private TextBox txtExceptionMessage;
    private Button btnAbort;
    private Button btnRetry;
    private Label lblMessage;
    private PictureBox picError;

    public ErrorDialog() {
        // Controls must exist before ConfigureDialog and InitializeText touch them. InitializeText
        // then replaces the designer's literal captions with message strings.
        InitializeComponent();
        UiHelper.ConfigureDialog(this, btnAbort, btnRetry);
        InitializeText();
        
        picError.Image = SystemIcons.Error.ToBitmap();
        // The bitmap from ToBitmap is not held by components, so it is disposed when the form is.
        // The captured local keeps the handler pointing at this bitmap even if Image is later
        // reassigned.
        Image errorImage = picError.Image;
        Disposed += delegate { errorImage.Dispose(); };
    }

    private void InitializeText() {
        this.Text                 = StatusMessages.ProgramErrorTitle();
        this.btnRetry.Text        = StatusMessages.Retry();
        this.btnAbort.Text        = StatusMessages.Abort();
        this.lblMessage.Text      = StatusMessages.ProgramErrorMessage();
    }

    private void UpdateData() {
        // A null exception would throw here, as Message is read without a check.
        this.txtExceptionMessage.Text            = exception.Message;
        // A zero start and length leave the caret at the beginning with nothing highlighted.
        this.txtExceptionMessage.SelectionStart  = 0;
        this.txtExceptionMessage.SelectionLength = 0;
    }

    /// <summary>
    /// Get exception
    /// </summary>
    /// <returns>argument exception</returns>
    public Exception GetException() {
        return this.exception;
    }

    /// <summary>
    /// Set exception
    /// </summary>
    /// <param name="exception"></param>
    public void SetException(Exception exception) {
        this.exception = exception;
        this.UpdateData();
    }

    /// <summary>
    /// Set exception and show dialog
    /// </summary>
    /// <param name="exception"></param>
    public static DialogResult Show(Exception exception) {
        UiHelper.ResetCursors();
        using(ErrorDialog dialog=new ErrorDialog()) {
            dialog.SetException(exception);
            return dialog.ShowDialog();
        }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.txtExceptionMessage = new TextBox();
        this.btnRetry = new Button();
        this.btnAbort = new Button();
        this.lblMessage = new Label();
        this.picError = new PictureBox();
        ((System.ComponentModel.ISupportInitialize)(this.picError)).BeginInit();
        this.SuspendLayout();
        // 
        // txtExceptionMessage
        // 
        this.txtExceptionMessage.Location  = new System.Drawing.Point(60, 45);
        this.txtExceptionMessage.Multiline = true;
        this.txtExceptionMessage.Name      = "txtErrorMessage";
        this.txtExceptionMessage.ReadOnly  = true;
        this.txtExceptionMessage.Size      = new System.Drawing.Size(350, 92);
        this.txtExceptionMessage.TabIndex  = 1;
        // 
        // btnRetry
        // 
        this.btnRetry.DialogResult = System.Windows.Forms.DialogResult.Ignore;
        this.btnRetry.Location = new System.Drawing.Point(425, 39);
        this.btnRetry.Name = "btnRetry";
        this.btnRetry.Size = new System.Drawing.Size(85, 23);
        this.btnRetry.TabIndex = 3;
        this.btnRetry.Text = "Retry";
        // 
        // btnAbort
        // 
        this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Abort;
        this.btnAbort.Location     = new System.Drawing.Point(425, 10);
        this.btnAbort.Name         = "btnAbort";
        this.btnAbort.Size         = new System.Drawing.Size(85, 23);
        this.btnAbort.TabIndex     = 2;
        this.btnAbort.Text         = "Abort";
        // 
        // lblMessage
        // 
        this.lblMessage.Location  = new System.Drawing.Point(60, 10);
        this.lblMessage.Name     = "lblMessage";
        this.lblMessage.Size     = new System.Drawing.Size(353, 32);
        this.lblMessage.TabIndex = 0;
        this.lblMessage.Text     = "Program encountered an error and needs to exit.";
        // 
        // picError
        // 
        this.picError.Location = new Point(10, 10);
        this.picError.Name = "picError";
        this.picError.Size = new Size(32, 32);
        this.picError.TabIndex = 12;
        this.picError.TabStop = false;
        // 
        // ErrorDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode       = AutoScaleMode.Font;
        this.ClientSize          = new System.Drawing.Size(522, 151);
        this.Controls.Add(this.txtExceptionMessage);
        this.Controls.Add(this.btnRetry);
        this.Controls.Add(this.btnAbort);
        this.Controls.Add(this.lblMessage);
        this.Controls.Add(this.picError);
        this.Name = "HandledExceptionDialog";
        this.Text = "Program Error.";
        ((System.ComponentModel.ISupportInitialize)(this.picError)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
}
