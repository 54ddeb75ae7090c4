/*
 * A tool-style window owned by the main form, whose user-initiated close only hides it and
 * notifies the userClosed handlers instead of destroying it. When its handle is created it takes
 * the main form as owner and caps its size at half the primary screen. Outside design mode it then
 * restores size and location from a settings section that subclasses supply. A real close writes
 * them back. Subclasses provide the defaults and the section through the virtual methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using MultiViewTree.Configuration;

internal class FloatingWindow : Form {
    private IContainer components;
    /// <summary>
    /// Handlers raised after a user close has hidden the window; AddUserClosed and RemoveUserClosed
    /// are synchronized on the instance so concurrent combines and removes do not lose each other's
    /// updates.
    /// </summary>
    EventHandler userClosed;

    public FloatingWindow() {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.SuspendLayout();
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(292, 273);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.Name = ResourceStrings.GetString(102192970);
        ShowInTaskbar = false;
        this.Text = ResourceStrings.GetString(102192970);
        this.ResumeLayout(false);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddUserClosed(EventHandler handler) {
        userClosed = (EventHandler)Delegate.Combine(userClosed, handler);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveUserClosed(EventHandler handler) {
        userClosed = (EventHandler)Delegate.Remove(userClosed, handler);
    }

    protected override void OnHandleCreated(EventArgs e) {
        // An owned form stays above its owner and is minimized and closed along with it.
        Owner = Program.GetMainForm();

        // Set before ApplySavedSettings so a restored size is held within it; e.g. a 1920x1080
        // primary screen gives at most 960x540.
        MaximumSize = GetMaximumSize();

        if (!this.DesignMode) {
            ApplySavedSettings();
        }

        base.OnHandleCreated(e);
    }

    protected virtual Point GetDefaultLocation() {
        return Point.Empty;
    }

    protected virtual Size GetDefaultSize() {
        return Size.Empty;
    }

    protected virtual Size GetMaximumSize() {
        Rectangle bounds =
            Screen.PrimaryScreen.Bounds;
        return
            new Size(bounds.Width / 2, bounds.Height / 2);
    }

    protected override void OnClosed(EventArgs e) {
        SaveSettings();

        base.OnClosed(e);
    }

    protected override void OnFormClosing(FormClosingEventArgs e) {
        if (e.CloseReason == CloseReason.UserClosing) {
            this.Hide();
            // Cancelling keeps the form and its handle alive for reuse, so OnClosed and
            // SaveSettings run only for other close reasons, such as the owner closing.
            e.Cancel = true;

            OnUserClosed(new EventArgs());
        }

        base.OnFormClosing(e);
    }

    protected virtual void OnUserClosed(EventArgs e) {
        if (userClosed != null) userClosed(this, e);
    }

    /// <summary>
    /// ApplySavedSettings and SaveSettings use the returned section directly, so a window that is
    /// shown or closed needs a subclass returning a non-null section.
    /// </summary>
    protected virtual FloatingWindowSettingsSection GetSettingsSection() {
        return null;
    }

    // restore position/size from persistent configuration setting
    public void ApplySavedSettings() {
        FloatingWindowSettingsSection section = GetSettingsSection();

        Size size = section.Size;
        // A 0x0 saved size means nothing was stored, so the subclass default is used.
        Size = size.IsEmpty ? GetDefaultSize() : size;

        Point location = section.Location;
        // Point (0,0) is treated as unsaved, so a window saved exactly at the top-left corner
        // reopens at the default location.
        Location = location == Point.Empty ? GetDefaultLocation() : location;

        UiHelper.KeepFormOnScreen(this);   // make sure the window is visible
    }

    // store position/size to persistent configuration setting
    public void SaveSettings() {
        FloatingWindowSettingsSection section = GetSettingsSection();

        section.Size = Size;
        section.Location = Location;
    }
}
