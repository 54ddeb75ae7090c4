/*
 * Draws a rubber-band rectangle on a control while the user drags. Begin records the anchor and
 * opens a Graphics for the control. UpdateSelection clamps the pointer into the range from
 * SetRange and draws the previous rectangle again to remove it before drawing the new one.
 * EndSelection or Cancel remove the last rectangle and dispose the Graphics. SetRange must come
 * before Begin, or the pointer is clamped to an all-zero range.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal sealed class SelectionRegion {
    Control control;
    Graphics graphics;
    /// <summary>
    /// Clamp range for the pointer in control coordinates, set by SetRange; the start point itself
    /// is not clamped.
    /// </summary>
    int startX, startY, minX, maxX, minY, maxY;
    bool selecting, cancelled;
    Rectangle selection = Rectangle.Empty;

    public SelectionRegion(Control control) {
        this.control = control;
    }

    public void SetRange(int minX, int maxX, int minY, int maxY) {
        this.minX = minX;
        this.maxX = maxX;
        this.minY = minY;
        this.maxY = maxY;
    }

    public void Begin(int x, int y) {
        startX = x;
        startY = y;
        // The graphics object lives from Begin until EndSelection or Cancel disposes it, so
        // every Begin must be paired with one of them.
        graphics = control.CreateGraphics();
        selection = Rectangle.Empty;

        selecting = true;
        cancelled = false;
    }

    public void UpdateSelection(int x, int y) {
        if (selecting) {
            NumericHelper.Clamp(ref x, minX, maxX);
            NumericHelper.Clamp(ref y, minY, maxY);

            Rectangle rect = new Rectangle();

            // Normalizes a drag in any direction: anchor (50,40) and pointer (20,60) give X=20,
            // Y=40, Width=30, Height=20.
            rect.X = x < startX ? x : startX;
            rect.Y = y < startY ? y : startY;
            rect.Width = Math.Abs(startX - x);
            rect.Height = Math.Abs(startY - y);

            // Drawing an unchanged rectangle twice would toggle it off, so an identical rectangle
            // is skipped.
            if (selection.Equals(rect)) return;

            if (!selection.IsEmpty) GdiNative.DrawXorRectangle(graphics, selection, 0);

            selection = rect;
            // Rectangles under 3 pixels on either side are not drawn and become Empty, so a click
            // or tiny drag ends with an empty selection.
            if (selection.Width >= 3 && selection.Height >= 3) {
                GdiNative.DrawXorRectangle(graphics, selection, 0);
            } else {
                selection = Rectangle.Empty;
            }
        }
    }

    public Rectangle EndSelection(int x, int y) {
        if (selecting) {
            // Removes the last drawn rectangle but still returns it; when no drag is open, the
            // last stored selection is returned, which is Empty after a Cancel.
            if (!selection.IsEmpty) GdiNative.DrawXorRectangle(graphics, selection, 0);

            graphics.Dispose();
            selecting = false;
        }
        return selection;
    }
    /// <summary>
    /// Cancels a visible selection and marks it cancelled; with an empty selection nothing changes
    /// and the drag stays open.
    /// </summary>
    public void Cancel() {
        if (selecting) {
            if (!selection.IsEmpty) {
                GdiNative.DrawXorRectangle(graphics, selection, 0);
                selection = Rectangle.Empty;
                graphics.Dispose();
                selecting = false;
                // Stays true until the next Begin, so the mouse release after an Escape can be
                // told apart from a normal one.
                cancelled = true;
            }
        }
    }

    public bool IsSelecting() {
        return selecting;
    }

    public bool WasCancelled() {
        return cancelled;
    }
}
