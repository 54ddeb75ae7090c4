/*
 * A base form that can switch to a borderless, maximized window covering the primary screen, and
 * back, restoring its saved state, bounds and border. In full screen the menu strip is hidden, and
 * a MouseHoverWatcher watches a 5-pixel strip along the top of the screen. Mouse activity reported
 * there shows the menu and switches the watched area to the region below it. Activity there hides
 * the menu again unless the menu is in use. Alt, menu activation and deactivation, and form
 * deactivation stop or restart the polling. Pinning and hit testing use Win32 calls, with Mono
 * paths based on form bounds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class FullScreenForm : Form
{
    private bool isFullScreen;
    /// <summary>
    /// True while the menu is hidden and the watcher watches the top strip; false while it is shown
    /// and the watcher watches the area below it.
    /// </summary>
    private bool menuNotShown;
    /// <summary>
    /// Filled on entering full screen and used on exit to restore the window; also exposed through
    /// GetSavedWindowState and GetSavedBounds.
    /// </summary>
    private FormWindowState prevState;
    private Rectangle prevBounds;
    private FormBorderStyle prevBorder;
    private MenuStrip mnuStrip;
    /// <summary>
    /// The panel that owned the menu strip, if any; the strip leaves it in full screen and rejoins
    /// it on exit.
    /// </summary>
    private ToolStripPanel panelMenu;
    private System.ComponentModel.IContainer components;

    private MouseHoverWatcher hoverWatcher = new MouseHoverWatcher();

    public FullScreenForm()
    {
        InitializeComponent();
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        base.OnClosing(e);

        // Polling stops so the watcher no longer reports mouse activity to a closing form.
        if (isFullScreen == true)
            hoverWatcher.StopPolling();
    }

    protected override void OnKeyUp(KeyEventArgs e)
    {
        base.OnKeyUp(e);

        if (isFullScreen == true)
        {
            // Keys.Menu is the Alt key. Releasing it with no mouse button held shows the menu and
            // selects its first item for keyboard use, and polling stops so hovering cannot hide
            // the menu meanwhile.
            if (e.KeyCode == Keys.Menu)
            {
                if (MouseButtons != MouseButtons.None)
                    return;

                hoverWatcher.StopPolling();
                mnuStrip.Visible = true;
                mnuStrip.Items[0].Select();
            }
        }
    }

    protected override void OnDeactivate(EventArgs e)
    {
        base.OnDeactivate(e);

        if (isFullScreen == true)
        {
            // Losing focus puts full screen back into its hidden-menu state, watching the top
            // strip again.
            mnuStrip.Visible = false;
            hoverWatcher.HoverBounds = HotSpotRect;
            menuNotShown = true;
            hoverWatcher.StartPolling();
        }
    }

    private void mnuActivate(object sender, EventArgs e)
    {
        if (isFullScreen == false)
            return;

        // While the menu is in use, polling is off, so moving the mouse below it does not hide it.
        hoverWatcher.StopPolling();
    }

    private void mnuDeactivate(object sender, EventArgs e)
    {
        if (isFullScreen == false)
            return;

        // Same hidden-menu reset as OnDeactivate, run when the menu loses activation.
        mnuStrip.Visible = false;
        hoverWatcher.HoverBounds = HotSpotRect;
        menuNotShown = true;
        hoverWatcher.StartPolling();
    }

    // coordinates, absolute reference
    public delegate void MouseActivityHandler(MouseButtons button, int x, int y);

    public void HandleMouseActivity(object sender, MouseEventArgs e)
    {
        // Invoke runs the handler on the form's UI thread when the watcher reports from another
        // thread.
        if (InvokeRequired == true)
            Invoke(new MouseActivityHandler(mouseActivity), e.Button, e.X, e.Y);
        else
            mouseActivity(e.Button, e.X, e.Y);    
    }

    private void mouseActivity(MouseButtons button, int x, int y)
    {
        // ContainsHandle only searches child controls, so the form's own handle is compared
        // separately; the check skips any other window over the point.
        IntPtr hControl = GetWindowAtPoint(new Point(x, y));            

        // check first if mouse is control of the form or some of its child controls
        if (hControl != Handle && ContainsHandle(hControl, this) == false)
            return;

        if (isFullScreen == true)
        {
            if (menuNotShown == true)
            {
                // Any held button blocks showing the menu.
                if (button != MouseButtons.None)
                    return;

                // allow button click events to trigger first
                if (ActiveForm != this)
                    return;
                else
                {
                    // A visible context menu on any child control also blocks it, so the menu
                    // strip does not appear over an open popup.
                    if (FindControlsPopupMenu(this) == true)
                        return;
                }

                // Shown: now activity in the area below the menu is what hides it again.
                mnuStrip.Visible = true;
                hoverWatcher.HoverBounds = BelowMenuRect;
                menuNotShown = false;
            }
            else
            {
                // Activity below the menu hides it unless a drop-down is open or an item is
                // selected.
                if (isMenuActive() == false)
                {
                    hoverWatcher.HoverBounds = HotSpotRect;
                    mnuStrip.Visible = false;
                    menuNotShown = true;
                }
            }
        }
    }

    private Rectangle HotSpotRect
    {
        get
        {
            // A 5-pixel strip across the full width at the top of the primary screen.
            return new Rectangle(0, 0, Screen.PrimaryScreen.Bounds.Width, 5);
        }
    }

    private Rectangle BelowMenuRect
    {
        get
        {
            // For a 1920×1080 screen and a 24-pixel menu this gives (0, 24, 1920, 1056).
            int x = 0, y = mnuStrip.Height;
            int w = Screen.PrimaryScreen.Bounds.Width;
            int h = Screen.PrimaryScreen.Bounds.Height - mnuStrip.Height;

            return new Rectangle(x, y, w, h);
        }
    }

    private bool isMenuActive()
    {
        // Each item is cast to ToolStripMenuItem as it is enumerated.
        foreach (ToolStripMenuItem mnu in mnuStrip.Items)
        {                
            if (mnu.DropDown.Visible == true || mnu.Selected == true)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Depth-first over all descendants; stops at the first visible context menu found.
    /// </summary>
    private bool FindControlsPopupMenu(Control ctrl)
    {
        bool found = false;            

        foreach (Control child in ctrl.Controls)
        {
            // Containers controls don't have contextmenu
            // Hence ignore them
            if (child.ContextMenuStrip != null)
            {
                if (child.ContextMenuStrip.Visible == true)
                {
                    found = true;
                    break;
                }
            }

            // Check if control has children controls
            if (FindControlsPopupMenu(child) == true)
            {
                found = true;
                break;
            }
        }

        return found;
    }

    // check if mouse is hovering a form or one of its controls
    public static bool ContainsHandle(IntPtr hControlHandle, Control ctrl)
    {
        // Recursive over descendants only, not ctrl itself; returns false for a control with no
        // children.
        bool isFound = false;

        foreach (Control child in ctrl.Controls)
        {                
            if (child.Handle == hControlHandle)
                isFound = true;
            else
                isFound = ContainsHandle(hControlHandle, child);

            if (isFound == true)
                break;
        }

        return isFound;
    }        

    protected void SetMenuStrip(MenuStrip menu)
    {
        // Menu activation events drive polling; the strip's ToolStripPanel parent, if any, is kept
        // for moving it out and back.
        mnuStrip = menu;

        if (mnuStrip != null)
        {
            mnuStrip.MenuActivate += new EventHandler(mnuActivate);
            mnuStrip.MenuDeactivate += new EventHandler(mnuDeactivate);

            if (mnuStrip.Parent is ToolStripPanel)
                panelMenu = mnuStrip.Parent as ToolStripPanel;
        }
    }

    public bool IsFullScreen()
    {
        return isFullScreen;
    }

    public void SetFullScreen(bool fullScreen)
    {
        // Setting the current state again does nothing, so the saved values are never overwritten
        // by full-screen ones.
        if (isFullScreen == fullScreen)
            return;

        isFullScreen = fullScreen;

        if (isFullScreen == true)
        {
            OnEnterFullScreen();

            // hide menu strip
            mnuStrip.Visible = false;

            if (panelMenu != null)
            {
                // Taken out of the panel and docked at the top of the form itself, in front of the
                // other controls, so it can overlay the full-screen content.
                panelMenu.Controls.Remove(mnuStrip);
                Controls.Add(mnuStrip);
                mnuStrip.Dock = DockStyle.Top;
                mnuStrip.BringToFront();
            }

            // save properties of current form
            prevState = WindowState;
            // Saved before any change, so they hold the normal window's values.
            prevBounds = Bounds;
            prevBorder = FormBorderStyle;

            // set properties to fullscreen
            WindowState = FormWindowState.Maximized;
            // Borderless and maximized, then pinned to the primary screen's bounds.
            FormBorderStyle = FormBorderStyle.None;
            PinToScreen(this);

            // manage the hotspot
            hoverWatcher.HoverBounds = HotSpotRect;
            // Full screen starts with the menu hidden and the watcher on the top strip.
            menuNotShown = true;
            hoverWatcher.AddMouseHoverHandler(new MouseEventHandler(HandleMouseActivity));
            hoverWatcher.StartPolling();
        }
        else
        {
            hoverWatcher.StopPolling();
            // A new delegate with the same target and method removes the one added on entry.
            hoverWatcher.RemoveMouseHoverHandler(new MouseEventHandler(HandleMouseActivity));
            hoverWatcher.HoverBounds = Rectangle.Empty;

            WindowState = prevState;
            // The border goes back before the bounds: Mono resizes the window when the border
            // changes, which would shrink the restored window.
            FormBorderStyle = prevBorder;
            Bounds = prevBounds;

            if (panelMenu != null)
            {
                Controls.Remove(mnuStrip);
                // The strip rejoins its panel at position 0, 0.
                panelMenu.Join(mnuStrip, 0, 0);
            }

            mnuStrip.Visible = true;
            // SendToBack undoes the BringToFront used in full screen.
            mnuStrip.SendToBack();

            OnExitFullScreen();
        }
    }

    public FormWindowState GetSavedWindowState()
    {
        return prevState;
    }

    public Rectangle GetSavedBounds()
    {
        return prevBounds;
    }

    protected virtual void OnEnterFullScreen() { }
    protected virtual void OnExitFullScreen() { }

    public static void PinToScreen(Form mainForm)
    {
        // The win32 stand-in's SetWindowPos moves no window, so under Mono the form's own bounds
        // are set.
        if (Helpers.IsMono())
        {
            mainForm.Bounds = Screen.PrimaryScreen.Bounds;
            return;
        }

        // HWND_TOP places the window at the top of the z-order while sizing it to the primary
        // screen.
        SetWindowPos(mainForm.Handle, HWND_TOP,
                     0, 0,
                     Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height,
                     64u);
    }

    public static IntPtr GetWindowAtPoint(Point point)
    {
        // The win32 stand-in's WindowFromPoint finds no window, so under Mono the visible form
        // whose bounds hold the point stands for it.
        if (Helpers.IsMono())
        {
            // Returns the first visible open form whose bounds hold the point, or IntPtr.Zero if
            // none does.
            foreach (Form form in Application.OpenForms)
                if (form.Visible && form.Bounds.Contains(point))
                    return form.Handle;

            return IntPtr.Zero;
        }

        return WindowFromPoint(point);
    }

    [System.Runtime.InteropServices.DllImport("user32.dll")]
    private static extern void SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X,
                                            int Y, int cx, int cy, uint uFlags);

    private static IntPtr HWND_TOP = IntPtr.Zero;

    [System.Runtime.InteropServices.DllImport("user32.dll")]
    private static extern IntPtr WindowFromPoint(Point P);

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
        this.SuspendLayout();
        // 
        // FullScreenForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.KeyPreview = true;
        this.Name = "ZoomForm";
        this.Text = "ZoomForm";
        this.ResumeLayout(false);
    }
}
