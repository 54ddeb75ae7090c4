/*
 * Asks for one line of text in a modal dialog built on ButtonDialogBase. ShowInputDialog creates
 * the dialog, sets the prompt, limits, text and selection, and shows it. It copies the entered
 * text back through its ref argument only when OK was chosen, then disposes the dialog. On OK,
 * ValidateInputs checks the text for emptiness unless empty input is allowed, then checks it for
 * invalid characters, and both checks use the same error message.
 */
using System;
using System.Windows.Forms;
internal sealed class InputDialog : ButtonDialogBase
{
	private System.ComponentModel.IContainer components;
	private Label lblInput;

	private TextBox txtMain;

	private bool allowEmpty;

	private string prompt;
	private string errorMessage;
	private char[] invalidCharacters;
	/// <summary>
	/// Trimming applies both to the empty check and to the returned text; ShowInputDialog never
	/// changes it, so text returned from there is always trimmed.
	/// </summary>
	private bool trimInput = true;
	public InputDialog()
	{
		// The base constructor has already built the OK and Cancel buttons, so this setup can
		// renumber their tab order after the text box.
		this.InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.txtMain = new System.Windows.Forms.TextBox();
		this.lblInput = new System.Windows.Forms.Label();
		this.SuspendLayout();
		//
		// btnCancel
		//
		this.cancelButton.TabIndex = 3;
		//
		// btnOK
		//
		this.okButton.TabIndex = 2;
		//
		// txtMain
		//
		this.txtMain.Location = new System.Drawing.Point(12, 32);
		this.txtMain.Name = "txtMain";
		this.txtMain.Size = new System.Drawing.Size(300, 20);
		this.txtMain.TabIndex = 1;
		//
		// lblInput
		//
		this.lblInput.AutoSize = true;
		this.lblInput.Location = new System.Drawing.Point(12, 12);
		this.lblInput.Name = "lblInput";
		this.lblInput.Size = new System.Drawing.Size(50, 13);
		this.lblInput.TabIndex = 0;
		this.lblInput.Text = "lblInput";
		//
		// vjuInput
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(411, 75);
		this.Controls.Add(this.txtMain);
		this.Controls.Add(this.lblInput);
		this.Name = "vjuInput";
		this.Text = "vjuInput";
		this.Controls.SetChildIndex(this.okButton, 0);
		this.Controls.SetChildIndex(this.cancelButton, 0);
		this.Controls.SetChildIndex(this.lblInput, 0);
		this.Controls.SetChildIndex(this.txtMain, 0);
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	protected override bool ValidateInputs()
	{
		// The empty check runs only when allowEmpty is false. With it true, an empty entry
		// passes here and goes on to the character check.
		if (!allowEmpty && !UiHelper.ValidateNotEmpty(txtMain, errorMessage, trimInput))
		{
			return false;
		}
		if (!UiHelper.ValidateNoInvalidChars(txtMain, errorMessage, invalidCharacters, null, null))
		{
			return false;
		}
		return true;
	}

	public string GetPrompt()
	{
		return prompt;
	}

	public void SetPrompt(string value)
	{
		this.prompt = value;
		this.lblInput.Text = prompt;
	}

	public string GetErrorMessage()
	{
		return this.errorMessage;
	}

	public void SetErrorMessage(string value)
	{
		this.errorMessage = value;
	}

	public int GetMaxLength()
	{
		return txtMain.MaxLength;
	}

	public void SetMaxLength(int value)
	{
		this.txtMain.MaxLength = value;
	}

	/// <summary>
	/// With trimming on, "  abc " comes back as "abc".
	/// </summary>
	public string GetInputText()
	{
		if (trimInput)
		{
			return txtMain.Text.Trim();
		}
		return txtMain.Text;
	}

	public void SetInputText(string value)
	{
		this.txtMain.Text = value;
	}

	public bool GetAllowEmpty()
	{
		return allowEmpty;
	}

	public void SetAllowEmpty(bool value)
	{
		this.allowEmpty = value;
	}

	public bool GetTrimInput()
	{
		return trimInput;
	}

	public void SetTrimInput(bool value)
	{
		this.trimInput = value;
	}

	public char[] GetInvalidCharacters()
	{
		return invalidCharacters;
	}

	public void SetInvalidCharacters(char[] value)
	{
		this.invalidCharacters = value;
	}

	public int GetSelectionStart()
	{
		return txtMain.SelectionStart;
	}

	public void SetSelectionStart(int value)
	{
		// A negative start is ignored, so a caller can pass -1 to keep the text box's default
		// selection.
		if (value >= 0)
		{
			this.txtMain.SelectionStart = value;
		}
	}

	public int GetSelectionLength()
	{
		return txtMain.SelectionLength;
	}

	public void SetSelectionLength(int value)
	{
		if (value >= 0)
		{
			this.txtMain.SelectionLength = value;
		}
	}

	protected void FocusInput()
	{
		this.txtMain.Focus();
	}

	public static DialogResult ShowInputDialog(string title, string prompt, string errorMessage, int maxLength, bool allowEmpty, char[] invalidCharacters, int selectionStart, int selectionLength, string helpFile, string helpKeyword, Form owner, ref string text)
	{
		InputDialog dialog = new InputDialog();
		dialog.Text = title;
		dialog.SetPrompt(prompt);
		dialog.SetErrorMessage(errorMessage);
		dialog.SetMaxLength(maxLength);
		dialog.SetAllowEmpty(allowEmpty);
		dialog.SetInvalidCharacters(invalidCharacters);
		// The text goes in before the selection: Mono's text box drops its selection when its text
		// is set.
		dialog.SetInputText(text);
		dialog.SetSelectionStart(selectionStart);
		dialog.SetSelectionLength(selectionLength);
		dialog.SetHelpFile(helpFile);
		dialog.SetHelpKeyword(helpKeyword);
		dialog.SetOwner(owner);
		// Validation runs inside this call, and the dialog stays open until the inputs pass or the
		// user cancels.
		DialogResult dialogResult = dialog.ShowDialog();
		if (dialogResult == System.Windows.Forms.DialogResult.OK)
		{
			// On Cancel or any other result, the caller's text is left as it was.
			text = dialog.GetInputText();
		}
		// The text is read before disposal because GetInputText reads it from the text box.
		dialog.Dispose();
		return dialogResult;
	}
}
