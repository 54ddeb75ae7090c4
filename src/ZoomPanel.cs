/*
 * A scrollable canvas that shows content of a fixed base size at an adjustable zoom factor. Plus
 * and minus keys and SetZoom zoom about the viewport's top-left corner. In drag mode 2 a left drag
 * draws a selection rectangle, and releasing zooms so that rectangle fills the viewport; a release
 * without a usable rectangle zooms in around the pointer. In drag mode 3 a left click zooms out
 * around the pointer. Each zoom resizes the content, shifts the viewport offset, calls
 * UpdateLayout and raises the zoomChanged handlers.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal class ZoomPanel : ScrollableCanvas {
    EventHandler zoomChanged;
    SelectionRegion selection;
    /// <summary>
    /// Content size at zoom 1; ZoomAt multiplies it by the factor, so it must be set through
    /// SetViewSize before zooming or the content shrinks to 0x0.
    /// </summary>
    Size viewSize = Size.Empty;
    /// <summary>
    /// Current factor; ZoomAt clamps it to minZoom..maxZoom, while ZoomToRectangle caps it only at
    /// maxZoom.
    /// </summary>
    float zoom = 1;
    float zoomInFactor = 2;
    float zoomOutFactor = 2;
    float minZoom = 0.1f;
    float maxZoom = 16;

    public ZoomPanel() {
        // The selection draws on the canvas control, in the same coordinates the canvas mouse
        // handlers pass in.
        selection = new SelectionRegion(GetCanvas());
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddZoomChanged(EventHandler handler) {
        zoomChanged = (EventHandler)Delegate.Combine(zoomChanged, handler);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveZoomChanged(EventHandler handler) {
        zoomChanged = (EventHandler)Delegate.Remove(zoomChanged, handler);
    }

    protected virtual void OnZoomChanged(EventArgs e) {
        if (zoomChanged != null) zoomChanged(this, e);
    }

    protected virtual void OnZoomFactorChanged(float factor) { }

    protected override void OnKeyNavigate(Keys key, bool alt, bool control, bool shift) {
        switch (key) {
            case Keys.Escape:
                // Cancel only acts once a visible rectangle exists, so an Escape pressed before
                // the drag reaches 3 pixels leaves the drag open.
                if (selection.IsSelecting()) {
                    selection.Cancel();
                }
                break;
            case Keys.Oemplus:
            case Keys.Add:
                // E.g. zoom 1 with an in-factor of 2 gives 2; ZoomAt clamps 32 down to 16.
                SetZoom(GetZoomFactor() * GetZoomInFactor());
                break;
            case Keys.OemMinus:
            case Keys.Subtract:
                SetZoom(GetZoomFactor() / GetZoomOutFactor());
                break;
            default:
                base.OnKeyNavigate(key, alt, control, shift);
                break;
        }
    }

    protected override void OnCanvasMouseDownAt(MouseButtons button, int x, int y) {
        base.OnCanvasMouseDownAt(button, x, y);

        if (button == MouseButtons.Left && GetDragMode() == 2) {
            BeginSelection(x, y);
        }
    }

    protected override void OnCanvasMouseMoveAt(MouseButtons button, int x, int y) {
        base.OnCanvasMouseMoveAt(button, x, y);

        if (button == MouseButtons.Left && GetDragMode() == 2) {
            UpdateSelection(x, y);
        }
    }

    protected override void OnCanvasMouseUpAt(MouseButtons button, int x, int y) {
        base.OnCanvasMouseUpAt(button, x, y);

        if (button == MouseButtons.Left) {
            if (GetDragMode() == 2) {
                // After an Escape the release does nothing. An empty rectangle makes
                // EndSelectionAndZoom return false, and the release falls back to a click zoom-in
                // at the pointer.
                if (!selection.WasCancelled() && !EndSelectionAndZoom(x, y)) {
                    // Mouse coordinates are viewport-relative; adding the viewport offset turns
                    // them into content coordinates for the bounds test.
                    if (GetContentBounds().Contains(x + GetViewportX(), y + GetViewportY())) {
                        ZoomAt(x, y, zoom * zoomInFactor);
                    }
                }
            } else if (GetDragMode() == 3) {
                if (GetContentBounds().Contains(x + GetViewportX(), y + GetViewportY())) {
                    ZoomAt(x, y, zoom / zoomOutFactor);
                }
            }
        }
    }

    protected override void OnCanvasLostFocus() {
        if (selection.IsSelecting()) {
            selection.Cancel();
        }
    }

    protected override Cursor GetCursorFor(bool dragging) {
        Cursor cursor = null;
        switch (GetDragMode()) {
            case 2:
                cursor = AppCursors.ZoomInCursor;
                break;

            case 3:
                cursor = AppCursors.ZoomOutCursor;
                break;

            default:
                cursor = base.GetCursorFor(dragging);
                break;
        }

        return cursor;
    }

    void ZoomAt(int x, int y, float factor) {
        // Clamping first means OnZoomFactorChanged, the content size and the scroll math all see
        // the limited factor.
        NumericHelper.Clamp(ref factor, this.minZoom, this.maxZoom);

        OnZoomFactorChanged(factor);

        SetContentWidth((int)(viewSize.Width * factor));
        SetContentHeight((int)(viewSize.Height * factor));

        // Only scroll on an axis where the content overflows the viewport; smaller content needs
        // no offset. Centred content that was smaller has a negative offset, which counts too.
        if (GetContentWidth() > GetViewportWidth()) {
            int position = x + GetViewportX();
            // Keeps the content point under the pointer fixed: zoom 2, factor 4, pointer x 100,
            // viewport X 300 give position 400 and scaled 800, so viewport X becomes 700.
            int scaled = (int)(factor * position / zoom);

            SetViewportX(scaled - x);
        }

        if (GetContentHeight() > GetViewportHeight()) {
            int position = y + GetViewportY();
            int scaled = (int)(factor * position / zoom);

            SetViewportY(scaled - y);
        }

        // Updated only after the scroll math, which divides by the old zoom.
        zoom = factor;

        UpdateLayout();

        OnZoomChanged(new EventArgs());
    }

    void BeginSelection(int x, int y) {
        Rectangle bounds = GetContentBounds();

        if (bounds.Contains(x + GetViewportX(), y + GetViewportY())) {

            // Visible content span in viewport coordinates: a negative viewport X (smaller,
            // centered content) puts the content start at -X. E.g. X -50, content 200 wide,
            // viewport 400 give left 50 and right 250.
            int left = GetViewportX() > 0 ? 0 : -GetViewportX();
            int right = left + (GetContentWidth() < GetViewportWidth() ? GetContentWidth() : GetViewportWidth());
            int top = GetViewportY() > 0 ? 0 : -GetViewportY();
            int bottom = top + (GetContentHeight() < GetViewportHeight() ? GetContentHeight() : GetViewportHeight());

            selection.SetRange(left, right, top, bottom);
            selection.Begin(x, y);
        }
    }

    void UpdateSelection(int x, int y) {
        selection.UpdateSelection(x, y);
    }

    bool EndSelectionAndZoom(int x, int y) {
        return ZoomToRectangle(selection.EndSelection(x, y));
    }

    bool ZoomToRectangle(Rectangle rect) {
        if (!rect.IsEmpty) {
            float scaleX = (float)GetViewportWidth() / rect.Width;
            float scaleY = (float)GetViewportHeight() / rect.Height;
            // The smaller scale makes the whole rectangle fit on both axes: viewport 400x300 and
            // rect 100x50 give 4 and 6, so 4.
            float scale = scaleX <= scaleY ? scaleX : scaleY;

            // E.g. zoom 8 with scale 4 would reach 32, so scale becomes 2 and zoom lands at 16.
            if (zoom * scale > maxZoom) {
                scale = maxZoom / zoom;
            }

            zoom *= scale;
            SetContentWidth((int)(GetContentWidth() * scale));
            SetContentHeight((int)(GetContentHeight() * scale));

            // The rect's left edge is turned into a content coordinate, then scaled: with viewport
            // X -50, rect.X 70 and scale 4, content x 20 becomes viewport X 80.
            if (GetViewportX() >= 0)
                SetViewportX((int)((Math.Abs(GetViewportX()) + rect.X) * scale));
            else
                SetViewportX((int)((rect.X + GetViewportX()) * scale));

            if (GetViewportY() >= 0)
                SetViewportY((int)((Math.Abs(GetViewportY()) + rect.Y) * scale));
            else
                SetViewportY((int)((rect.Y + GetViewportY()) * scale));

            UpdateLayout();

            OnZoomChanged(new EventArgs());

            // True tells the mouse-up handler the zoom is done, so no click zoom-in follows.
            return true;
        }
        return false;
    }

    public Size GetViewSize() {
        return new Size(viewSize.Width, viewSize.Height);
    }

    public void SetViewSize(Size size) {
        viewSize.Width = size.Width;
        viewSize.Height = size.Height;
    }

    public float GetZoomFactor() { return zoom; }
    /// <summary>
    /// Anchoring at (0,0) keeps the content point at the viewport's top-left corner in place.
    /// </summary>
    public void SetZoom(float factor) { ZoomAt(0, 0, factor); }
    public float GetZoomInFactor() { return zoomInFactor; }
    public void SetZoomInFactor(float factor) { zoomInFactor = factor; }
    public float GetZoomOutFactor() { return zoomOutFactor; }
    public void SetZoomOutFactor(float factor) { zoomOutFactor = factor; }
    public float GetMinZoom() { return minZoom; }
    public void SetMinZoom(float factor) { minZoom = factor; }
    public float GetMaxZoom() { return maxZoom; }
    public void SetMaxZoom(float factor) { maxZoom = factor; }
}
