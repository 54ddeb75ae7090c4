/*
 * Runs a modal OK/Cancel dialog and records whether the user changed any of its inputs. When the
 * form loads, it walks the control tree and subscribes to the change events of editable controls,
 * and any of those events sets the shared modified flag. The flag is then cleared after the
 * subclass's OnAfterLoad setup, so only later edits count. Clicking OK calls ValidateInputs, then
 * OnAccepted only if validation passed, and only then sets the OK result.
 */
using System;
using MultiViewTree;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

internal class ButtonDialogBase : HelpForm
{
	private bool modified;

	private IContainer components;

	protected Button okButton;

	protected Button cancelButton;
    public ButtonDialogBase()
    {
        this.InitializeComponent();
        UiHelper.ConfigureDialog(this, okButton, cancelButton);
        this.ApplyButtonTexts();
        // Mono closes a modal form as soon as a button sets its DialogResult, before the OK
        // handler can refuse; there the result is set by the handler once the inputs are valid.
        if (Helpers.IsMono()) this.okButton.DialogResult = DialogResult.None;
    }

    private void ApplyButtonTexts()
    {
        this.okButton.Text = StatusMessages.OK();
        this.cancelButton.Text = StatusMessages.Cancel();
    }

    protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		this.HookControls(this.Controls);
		this.OnAfterLoad();
		// OnAfterLoad usually fills the hooked controls, which fires their change events; clearing
		// the flag here keeps that setup from counting as a user edit.
		this.modified = false;
	}

	private void HookControls(IEnumerable controls)
	{
		foreach (Control control in controls)
		{
			this.HookControl(control);
		}
	}

	/// <summary>
	/// Only GroupBox and TabControl pages are searched for child controls, so inputs inside any
	/// other kind of container are not hooked unless passed to AttachControl.
	/// </summary>
	private void HookControl(Control control)
	{
		if (control is TextBox)
		{
			TextBox textBox = control as TextBox;
			textBox.TextChanged += new EventHandler(this.OnControlChanged);
		}
		else
		{
			if (control is ComboBox)
			{
				ComboBox comboBox = control as ComboBox;
				comboBox.SelectedIndexChanged += new EventHandler(this.OnControlChanged);
			}
			else
			{
				if (control is DateTimePicker)
				{
					DateTimePicker dateTimePicker = control as DateTimePicker;
					dateTimePicker.ValueChanged += new EventHandler(this.OnControlChanged);
				}
				else
				{
					if (control is NumericUpDown)
					{
						NumericUpDown numericUpDown = control as NumericUpDown;
						numericUpDown.ValueChanged += new EventHandler(this.OnControlChanged);
					}
					else
					{
						if (control is CheckBox)
						{
							CheckBox checkBox = control as CheckBox;
							checkBox.CheckedChanged += new EventHandler(this.OnControlChanged);
						}
						else
						{
							if (control is RadioButton)
							{
								RadioButton radioButton = control as RadioButton;
								radioButton.CheckedChanged += new EventHandler(this.OnControlChanged);
							}
							else
							{
								if (control is ListView)
								{
									ListView listView = control as ListView;
									// List and tree views count a checkbox toggle as an edit, not
									// a selection change.
									listView.ItemChecked += new ItemCheckedEventHandler(this.OnItemChecked);
								}
								else
								{
									if (control is TreeView)
									{
										TreeView treeView = control as TreeView;
										treeView.AfterCheck += new TreeViewEventHandler(this.OnAfterCheck);
									}
									else
									{
										if (control is GroupBox)
										{
											GroupBox groupBox = control as GroupBox;
											this.HookControls(groupBox.Controls);
										}
										else
										{
											if (control is TabControl)
											{
												TabControl tabControl = control as TabControl;
												foreach (TabPage tabPage in tabControl.TabPages)
												{
													this.HookControls(tabPage.Controls);
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	private void OnControlChanged(object sender, EventArgs e)
	{
		this.modified = true;
	}

	private void OnItemChecked(object sender, ItemCheckedEventArgs e)
	{
		this.modified = true;
	}

	private void OnAfterCheck(object sender, TreeViewEventArgs e)
	{
		this.modified = true;
	}

	protected virtual void OnAfterLoad()
	{
	}

	/// <summary>
	/// A subclass returns false to keep the dialog open; it is expected to show its own message
	/// first.
	/// </summary>
	protected virtual bool ValidateInputs()
	{
		return true;
	}

	protected virtual void OnAccepted()
	{
	}

	private void OnOkButtonClick(object sender, EventArgs e)
	{
		if (this.ValidateInputs())
		{
			this.OnAccepted();
			base.DialogResult = DialogResult.OK;
		}
		else
		{
			// Resetting to None keeps the modal form open after a failed check, so the user can
			// correct the input.
			base.DialogResult = DialogResult.None;
        }
	}

	/// <summary>
	/// Reports whether the user edited the inputs since load; a subclass can change the flag
	/// through SetModified.
	/// </summary>
	public bool IsModified()
	{
		return this.modified;
	}

	protected void SetModified(bool value)
	{
		this.modified = value;
	}

	/// <summary>
	/// Lets a subclass hook a control created after load; group boxes and tab controls passed here
	/// are searched for child controls too.
	/// </summary>
	protected void AttachControl(Control control)
	{
		this.HookControl(control);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
            this.components.Dispose();
        }
		base.Dispose(disposing);
	}

	/// <summary>
	/// The Cancel button's Cancel result closes the form without running validation, while the OK
	/// button closes it only through OnOkButtonClick.
	/// </summary>
	private void InitializeComponent()
	{
		this.cancelButton = new System.Windows.Forms.Button();
		this.okButton = new System.Windows.Forms.Button();
		this.SuspendLayout();
		//
		// btnCancel
		//
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(323, 40);
		this.cancelButton.Name = "btnCancel";
		this.cancelButton.Size = new System.Drawing.Size(75, 23);
		this.cancelButton.TabIndex = 1;
		this.cancelButton.Text = "btnCancel";
		this.cancelButton.UseVisualStyleBackColor = true;
		//
		// btnOK
		//
		this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.okButton.Location = new System.Drawing.Point(323, 12);
		this.okButton.Name = "btnOK";
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 0;
		this.okButton.Text = "btnOK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new System.EventHandler(this.OnOkButtonClick);
		//
		// vjuOKCancel
		//
		// Mono scales the buttons here and again when the subclass sets its own dimensions; there
		// only the subclass's scaling is done.
		if (!Helpers.IsMono())
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(411, 273);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.okButton);
		this.Name = "vjuOKCancel";
		this.Text = "vjuOKCancel";
		this.ResumeLayout(false);
	}
}
