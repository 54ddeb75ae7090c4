/*
 * A form base class that remembers a focused control, a help file, a help keyword and an owner
 * form. When the form is activated it passes the remembered control to UiHelper.FocusAndSelectTab
 * to restore focus. When help is requested, for example by F1, it opens the help file at the topic
 * named by the keyword, parented to the stored owner, and marks the request as handled. The
 * setters have to be called before help is requested, or ShowHelp receives whatever values are
 * still unset.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MultiViewTree
{
    public class HelpForm : Form
    {
        private IContainer components;
        private Control focusedControl;
        private string helpFile;
        private string helpKeyword;
        private Form helpOwner;

        public HelpForm()
        {
            this.InitializeComponent();
        }

        protected Control GetFocusedControl()
        {
            return this.focusedControl;
        }

        protected void SetFocusedControl(Control control)
        {
            this.focusedControl = control;
        }

        public string GetHelpFile()
        {
            return this.helpFile;
        }

        public void SetHelpFile(string file)
        {
            this.helpFile = file;
        }

        public string GetHelpKeyword()
        {
            return this.helpKeyword;
        }

        public void SetHelpKeyword(string keyword)
        {
            this.helpKeyword = keyword;
        }

        public Form GetOwner()
        {
            return this.helpOwner;
        }

        public void SetOwner(Form owner)
        {
            this.helpOwner = owner;
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // A form with no remembered control skips the focus helper entirely.
            if (this.GetFocusedControl() != null)
            {
                UiHelper.FocusAndSelectTab(this.GetFocusedControl());
            }
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            base.OnHelpRequested(hevent);
            Help.ShowHelp(this.GetOwner(), this.GetHelpFile(), HelpNavigator.Topic, this.GetHelpKeyword());
            // Marking the event handled stops the help request from travelling on to parent
            // controls, so it is answered only once.
            hevent.Handled = true;
        }

        /// <summary>
        /// The container created in InitializeComponent is released only on an explicit dispose,
        /// not from the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = ResourceStrings.GetString(102192465);
        }
    }
}
