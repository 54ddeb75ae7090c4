/*
 * A sizable tool window filled by a PictureOverview. It binds the overview to the main form's
 * picture viewer when its handle is created and unbinds it after close. The location, size and
 * settings-section overrides supply the values the FloatingWindow base uses. AddClosed and
 * RemoveClosed forward to the base's UserClosed event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MultiViewTree.Configuration;

internal sealed class FloatingToolWindow : FloatingWindow
{
    private System.ComponentModel.IContainer components;
    private PictureOverview overview;            

    public FloatingToolWindow()
    {
        InitializeComponent();
        Text = CursorResources.FloatingWindowName();
    }

    protected override Point GetDefaultLocation()
    {
        // Top-right corner of the primary screen: a 1920-pixel-wide screen and a 200-pixel window
        // give x = 1720, y = 10.
        return new Point(Screen.PrimaryScreen.Bounds.Width - Width, 10);
    }

    protected override Size GetDefaultSize()
    {
        return new Size(200, 200);
    }

    protected override FloatingWindowSettingsSection GetSettingsSection()
    {
        return Program.GetSettings().GetFloatingWindowSettings();
    }

    protected override void OnHandleCreated(EventArgs e)
    {
        // The viewer is bound before the base handler runs, so the overview already has it during
        // the rest of handle creation.
        SetViewer(Program.GetMainForm().PictureViewer);
        base.OnHandleCreated(e);
    }

    protected override void OnClosed(EventArgs e)
    {
        base.OnClosed(e);
        // Clearing the viewer after close leaves the overview holding no reference to the main
        // form's viewer.
        SetViewer(null);
    }

    /// <summary>
    /// A user close only hides this window (FloatingWindow.OnFormClosing) and raises UserClosed,
    /// not Closed, so that is the event the owner is told of the close by.
    /// </summary>
    public void AddClosed(EventHandler handler)
    {
        AddUserClosed(handler);
    }

    public void RemoveClosed(EventHandler handler)
    {
        RemoveUserClosed(handler);
    }

    public PictureViewer GetViewer()
    {
        // Thin pass-throughs to the overview, which keeps the actual viewer reference.
        return overview.Viewer();
    }

    public void SetViewer(PictureViewer viewer)
    {
        overview.Viewer(viewer);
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
        this.overview = new PictureOverview();
        this.SuspendLayout();
        // 
        // overview
        // 
        this.overview.Dock = System.Windows.Forms.DockStyle.Fill;
        this.overview.Viewer(null);
        this.overview.Location = new System.Drawing.Point(0, 0);
        this.overview.Name = "overview";
        this.overview.Size = new System.Drawing.Size(192, 176);
        this.overview.TabIndex = 1;
        // 
        // FloatingToolWindow
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(192, 176);
        this.Controls.Add(this.overview);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.Name = "FloatingWindow";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "FloatingWindow";
        this.ResumeLayout(false);
    }
}
