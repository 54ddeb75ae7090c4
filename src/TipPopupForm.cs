sealed class TipPopupForm : System.Windows.Forms.Form
{
    System.Collections.Generic.List<ListEntry> tips;
    System.Drawing.Rectangle tipBounds;
    System.Windows.Forms.Form ownerForm;
    System.ComponentModel.IContainer components;

    System.Windows.Forms.Timer showTimer;
    System.Windows.Forms.Timer hideTimer;

    public TipPopupForm()
    {
        /*
         * Required for Windows Form Designer support
         */
        InitializeComponent();
    }

    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
    {
        base.OnPaint(e);

        //
        // Fill in the background, paint border
        //
        e.Graphics.Clear(BackColor);
        e.Graphics.DrawRectangle(System.Drawing.SystemPens.WindowFrame,
            new System.Drawing.Rectangle(0, 0,
            ClientRectangle.Width - 1, ClientRectangle.Height - 1));

        //
        // Draw the text lines for the tool tip
        //
        int y = 2;
        const int x = 2;

        foreach (ListEntry line in tips)
        {
            string textPart1 = line.GetTitle() + ResourceStrings.GetString(102191383);
            System.Windows.Forms.TextRenderer.DrawText(e.Graphics, textPart1,
                Font, new System.Drawing.Point(x, y),
                System.Drawing.SystemColors.InfoText,
                System.Windows.Forms.TextFormatFlags.Default);
            System.Drawing.Size sizeTextPart1 =
                System.Windows.Forms.TextRenderer.MeasureText(textPart1, Font);

            System.Windows.Forms.TextFormatFlags flags =
                System.Windows.Forms.TextFormatFlags.SingleLine |
                System.Windows.Forms.TextFormatFlags.NoPadding;
            if (line.GetIsPath())
                flags = flags | System.Windows.Forms.TextFormatFlags.PathEllipsis;

            // The value part starts right after the measured title and fills the rest of the
            // width, so a long path is shortened with an ellipsis when the line is flagged.
            System.Drawing.Rectangle rectTextPart2 = new System.Drawing.Rectangle(
                x + sizeTextPart1.Width, y,
                Width - x - sizeTextPart1.Width, sizeTextPart1.Height);

            System.Windows.Forms.TextRenderer.DrawText(e.Graphics, line.GetValue(),
                Font, rectTextPart2, System.Drawing.SystemColors.InfoText, flags);
            // Two pixels of spacing between lines, matching the spacing UpdateSize adds.
            y += sizeTextPart1.Height + 2;
        }
    }

    protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
    {
        //
        // When the user moves the mouse over the tool tip,
        // we hide it.
        //
        Hide();
    }
    void UpdateSize()
    {
        //
        // We calculate the required width and height for the window
        // by adding margins to the width and height of the text lines
        //
        const int marginX = 4, marginY = 4;
        int maximumWidth = marginX;
        int totalHeight = marginY;

        System.Drawing.Graphics g = CreateGraphics();
        foreach (ListEntry line in tips)
        {
            string text = line.GetTitle() + ResourceStrings.GetString(102191383) + line.GetValue();
            System.Drawing.Size sizeOfText =
                System.Windows.Forms.TextRenderer.MeasureText(g, text, Font);

            // Maximum with and total height
            int w = sizeOfText.Width + marginX;
            if (maximumWidth < w)
                maximumWidth = w;

            // Let the window be no wider than 640 pixels
            if (maximumWidth > 640)
                maximumWidth = 640;

            totalHeight += sizeOfText.Height;
            // The gap is added between lines only, not after the last one; with two 13-pixel lines
            // the height is 4 + 13 + 2 + 13 = 32, and the window is 33.
            if (line != tips[tips.Count - 1])
                totalHeight += 2;
        }
        g.Dispose();

        // One extra pixel so the border drawn at Width - 1 and Height - 1 falls inside the window.
        Size = new System.Drawing.Size(maximumWidth + 1, totalHeight + 1);
    }
    public void RestartShowTimer()
    {
        // Toggling Enabled off and on restarts the 500 ms delay from zero.
        showTimer.Enabled = false;
        showTimer.Enabled = true;
    }
    public void StopShowTimer()
    {
        showTimer.Enabled = false;
    }
    public System.Collections.Generic.List<ListEntry> GetTips()
    {
        return tips;
    }
    public void SetTips(System.Collections.Generic.List<ListEntry> value)
    {
        tips = value;

        // After we got the new lines we have to re-calculate the
        // window size because the text lines might differ from the
        // previous text lines. We invalidate it afterwards.
        UpdateSize();
        Invalidate();
    }
    public System.Drawing.Rectangle GetTipBounds()
    {
        return tipBounds;
    }
    public void SetTipBounds(System.Drawing.Rectangle value)
    {
        tipBounds = value;
    }
    public System.Windows.Forms.Form GetOwnerForm()
    {
        return ownerForm;
    }
    public void SetOwnerForm(System.Windows.Forms.Form value)
    {
        ownerForm = value;
    }
    void PositionNearMouse()
    {
        System.Drawing.Point mousePosition = System.Windows.Forms.Control.MousePosition;

        int x = mousePosition.X + 20;
        int y = mousePosition.Y + 20;

        // Only the primary screen is considered; on other monitors the tip is not clamped
        // correctly.
        if (x + Width > System.Windows.Forms.Screen.PrimaryScreen.Bounds.Right)
            x = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Right - Width;

        // When there is no room below, the tip flips above the cursor, keeping the same 20-pixel
        // offset.
        if (y + Height > System.Windows.Forms.Screen.PrimaryScreen.Bounds.Bottom)
            y = mousePosition.Y - Height - 20;

        Location = new System.Drawing.Point(x, y);
    }
    bool IsMouseOverOwner()
    {
        // The tip counts as active only while the cursor is inside tipBounds and the owner window
        // is in the foreground; ownerForm must be set before the timers run.
        if (tipBounds.Contains(
            System.Windows.Forms.Control.MousePosition))
            // Mono here has no foreground window (user32 stand-in); the owner holding the focus stands for it.
            if (Helpers.IsMono() ? ownerForm.ContainsFocus : NativeMethods.GetForegroundWindow() == ownerForm.Handle)
                return true;
        return false;
    }

    void OnHideTimerTick(object sender, System.EventArgs e)
    {
        //
        // If the mouse has left the view, we hide
        // the tool tip
        //
        if (IsMouseOverOwner())
            return;

        StopShowTimer();
        Hide();
        hideTimer.Enabled = false;
    }

    void OnShowTimerTick(object sender, System.EventArgs e)
    {
        //
        // If the mouse is over the view, we display
        // the tool tip
        //
        if (IsMouseOverOwner())
        {
            PositionNearMouse();
            // Shown without activation so the owner form keeps focus and stays the foreground
            // window, which IsMouseOverOwner depends on.
            UiHelper.ShowWithoutActivating(this);

            // Hand over from the show timer to the hide timer, which keeps polling until the mouse
            // leaves.
            showTimer.Enabled = false;
            hideTimer.Enabled = true;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
                components.Dispose();
        }
        base.Dispose(disposing);
    }

    void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        showTimer = new System.Windows.Forms.Timer(components);
        hideTimer = new System.Windows.Forms.Timer(components);

        SuspendLayout();

        //
        // Set up the delays for the ToolTip.
        //
        const int showDelay = 500;
        showTimer.Interval = showDelay;

        showTimer.Tick += OnShowTimerTick;
        hideTimer.Tick += OnHideTimerTick;

        AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Info;
        ClientSize = new System.Drawing.Size(292, 101);
        ControlBox = false;
        DoubleBuffered = true;
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = ResourceStrings.GetString(102191390);
        ShowInTaskbar = false;
        ResumeLayout(false);
    }
}
