/*
 * Shows a scaled-down copy of a PictureViewer's image inside a child canvas, with a translucent
 * red rectangle over it marking the part the viewer currently shows. Assigning a viewer subscribes
 * to its events. Image, rotation and layout changes rebuild the preview through OnResize. Resize
 * and zoom changes only recompute scale, the content units per preview pixel that painting,
 * dragging and arrow keys all share. A left-button drag or a navigation key on the canvas moves
 * the viewer's viewport, asks the viewer to reset its layout, and repaints the marker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;



internal sealed class PictureOverview : Control
{
    /// <summary>
    /// Border drawn by OnPaint; OnResize also passes it in when computing the canvas bounds.
    /// </summary>
    private BorderStyle frameStyle;

    private PictureViewer viewer = null;

    /// <summary>
    /// Content units per preview pixel. UpdateScale leaves it at its last value when there is no
    /// viewer or preview.
    /// </summary>
    private Single scale;

    /// <summary>
    /// Position of the left button at the last mouse-down or drag step; each move is turned into a
    /// delta from it.
    /// </summary>
    private Int32 lastMouseX;

    private Int32 lastMouseY;

    /// <summary>
    /// Owned by this control: OnResize disposes it before building the next one, so it must not be
    /// handed out or shared.
    /// </summary>
    private Image previewImage;

    private CanvasPanel canvas;
    
    public PictureOverview()
    {
        InitializeCanvas();
    }

    /// <summary>
    /// Hands focus to the canvas so its KeyDown handler receives the navigation keys.
    /// </summary>
    protected override void OnEnter(EventArgs e)
    {
        canvas.Focus();
        base.OnEnter(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        // FixedSingle draws a flat frame in the window frame color, Fixed3D a sunken edge, and any
        // other style draws no border.
        if (frameStyle == BorderStyle.FixedSingle)
        {
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
        }
        else if (frameStyle == BorderStyle.Fixed3D)
        {
            ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Sunken);
        }
            
        base.OnPaint(e);
    }

    protected override void OnResize(EventArgs e)
    {
        // Set bounds.

        canvas.Bounds = UiHelper.GetClientBounds(this, frameStyle);
        
        
        
        // Set image. The last preview is released first.

        if (previewImage != null)
        {
            previewImage.Dispose();
            previewImage = null;
        }

        if (viewer != null && viewer.GetImage() != null)
        {
            // The preview keeps the image's aspect ratio and fills whichever canvas side is
            // tighter. Example: canvas 200x100 and image 800x200 give ratios 0.25 and 0.5, so the
            // else branch sets width 200 and height 200*200/800 = 50.
            Int32 previewWidth;
            Int32 previewHeight;

            // Calculate size.

            if ((Single)canvas.Width / viewer.GetImage().Width > 
                (Single)canvas.Height / viewer.GetImage().Height)
            {
                previewHeight = canvas.Height;
                previewWidth = (Int32)((Single)previewHeight * viewer.GetImage().Width / 
                    viewer.GetImage().Height);
            }
            else
            {
                previewWidth = canvas.Width;
                previewHeight = (Int32)((Single)previewWidth * viewer.GetImage().Height / 
                    viewer.GetImage().Width);
            }
            


            // Zoom image.

            if (viewer.GetImage().Width > previewWidth && viewer.GetImage().Height > previewHeight)
            {
                // The image is larger than the fitted size both ways, so it is shrunk; the else
                // branch clones a smaller image, which is then drawn at its own size rather than
                // enlarged.
                previewImage = GdiNative.ResizeImage(viewer.GetImage(), previewWidth, previewHeight);
            }
            else
            {
                previewImage = (Image)viewer.GetImage().Clone();
            }

            

            // Scale is derived from the new preview width, so it is only recomputed after the
            // preview exists.
            UpdateScale();
        }
        else
        {
            previewImage = null;
        }



        // Invalidate.

        canvas.Invalidate();

        // Invalidate followed by Update repaints this control's border at once, before
        // base.OnResize raises the Resize event.
        Invalidate();
        Update();



        base.OnResize(e);
    }

    /// <summary>
    /// A new background color only changes the canvas fill, so the preview is kept.
    /// </summary>
    private void OnViewerBackColorChanged(Object sender, EventArgs e) 
    {
        canvas.Invalidate();
    }

    /// <summary>
    /// This handler and the two below rebuild both the preview and scale through OnResize instead
    /// of only repainting.
    /// </summary>
    private void OnViewerImageChanged(Object sender, EventArgs e) 
    {
        OnResize(new EventArgs());
    }
    
    private void OnViewerRotated(Object sender, EventArgs e) 
    {
        OnResize(new EventArgs());
    }
    
    private void OnViewerLayoutChanged2(Object sender, EventArgs e) 
    {
        OnResize(new EventArgs());
    }

    /// <summary>
    /// Resize and zoom keep the current preview and refresh only scale and the marker, since scale
    /// is read from the viewer's content width.
    /// </summary>
    private void OnViewerResize(Object sender, EventArgs e) 
    {
        UpdateScale();
        
        canvas.Invalidate();
    }

    /// <summary>
    /// Scrolling changes only where the marker sits.
    /// </summary>
    private void OnViewerScrolled(Object sender, EventArgs e) 
    {
        canvas.Invalidate();
    }

    private void OnViewerZoomChanged(Object sender, EventArgs e) 
    {
        UpdateScale();
            
        canvas.Invalidate();
    }

    private void OnCanvasKeyDown(Object sender, KeyEventArgs e) 
    {
        // Check for keys.

        switch (e.KeyData)
        {
            // With scale 8, each press moves 8 content units; with scale 0.5 the cast gives 0, and
            // Math.Max raises it to 1.
            case Keys.Up:
                
                // Arrow keys step by one preview pixel's worth of content, so one press moves the
                // marker about one pixel, and by at least one content pixel.
                viewer.SetViewportY(viewer.GetViewportY() - Math.Max(1, (Int32)scale));
                
                break;
            case Keys.Down:
                
                viewer.SetViewportY(viewer.GetViewportY() + Math.Max(1, (Int32)scale));
                
                break;
            case Keys.Left: 
                
                viewer.SetViewportX(viewer.GetViewportX() - Math.Max(1, (Int32)scale));
                
                break;
            case Keys.Right:
                
                viewer.SetViewportX(viewer.GetViewportX() + Math.Max(1, (Int32)scale));
                
                break;
            // Page keys shift by one full viewport height in content units. Any other key falls
            // through with the viewport unchanged, but ResetLayout and a repaint still follow.
            case Keys.PageUp: 
                
                viewer.SetViewportY(viewer.GetViewportY() - viewer.GetViewportHeight());
                
                break;
            case Keys.PageDown: 
                
                viewer.SetViewportY(viewer.GetViewportY() + viewer.GetViewportHeight());
                
                break;
            case Keys.Home:
                
                viewer.SetViewportY(0);
                
                break;
            case Keys.End: 
                
                viewer.SetViewportY(viewer.GetContentHeight() - viewer.GetViewportHeight() + 1);
                
                break;
        }

        
        
        // Check value.

        viewer.ResetLayout();



        // Invalidate.

        canvas.Invalidate();
    }

    /// <summary>
    /// Any button moves focus to the canvas so later keys reach OnCanvasKeyDown; only the left
    /// button sets the drag anchor.
    /// </summary>
    private void OnCanvasMouseDown(Object sender, MouseEventArgs e) 
    {
        // Focus on image panel.

        canvas.Focus();

        if (e.Button == MouseButtons.Left)
        {
            lastMouseX = e.X;
            lastMouseY = e.Y;
        }
    }

    private void OnCanvasMouseMove(Object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            // Deltas are in preview pixels and are multiplied by scale into content units. With
            // scale 8, a 5-pixel drag moves the viewport 40 units the same way.
            Int32 deltaX = e.X - lastMouseX;
            Int32 deltaY = e.Y - lastMouseY;
            
            

            // Move image.

            viewer.SetViewportX(viewer.GetViewportX() + (Int32)(deltaX * scale));
            viewer.SetViewportY(viewer.GetViewportY() + (Int32)(deltaY * scale));
            


            // Check values.

            viewer.ResetLayout();



            // Invalidate.

            canvas.Invalidate();
            
            

            // Save values.

            lastMouseX = e.X;
            lastMouseY = e.Y;
        }
    }

    private void OnCanvasPaint(Object sender, PaintEventArgs e) 
    {
        Graphics graphics = e.Graphics;


        // Draw image.

        if (viewer != null && previewImage != null)
        {
            // Draw background.

            using (SolidBrush imageBrush = new SolidBrush(viewer.GetBackColor()))
            {
                graphics.FillRectangle(imageBrush, canvas.ClientRectangle);
            }



            // Set rectangle.

            Int32 xPosition = (canvas.Width - previewImage.Width) / 2;
            // Together with the x offset above, this centers the preview. Canvas 200x100 and
            // preview 200x50 give offsets 0 and 25.
            Int32 yPosition = (canvas.Height - previewImage.Height) / 2;
            


            // Draw image.

            graphics.DrawImage(previewImage, xPosition, yPosition, previewImage.Width, previewImage.Height);
            
            

            // Set rectangle.

            Rectangle markerRectangle = new Rectangle();

            // Viewport offsets are divided by scale into preview pixels, and zero or negative
            // offsets pin the marker to the preview's edge. Example: scale 8 and viewport X 400
            // put the marker 50 pixels right of the preview's left edge.
            markerRectangle.X = xPosition + (viewer.GetViewportX() > 0 ? 
                (Int32)(Math.Abs(viewer.GetViewportX()) / scale) : 0);
            markerRectangle.Y = yPosition + (viewer.GetViewportY() > 0 ? 
                (Int32)(Math.Abs(viewer.GetViewportY()) / scale) : 0);
            // Size uses the smaller of content and viewport, so a viewport larger than the content
            // is drawn at about the preview's size. Viewport width 800 at scale 8 gives 100
            // pixels.
            markerRectangle.Width = (Int32)(Math.Min(viewer.GetContentWidth(), 
                viewer.GetViewportWidth()) / scale);
            markerRectangle.Height = (Int32)(Math.Min(viewer.GetContentHeight(), 
                viewer.GetViewportHeight()) / scale);
            
            
            
            // Draw rectangle.

            using (Pen pen = new Pen(Color.FromArgb(150, Color.Red), 2))
            {
                graphics.DrawRectangle(pen, markerRectangle);
            }
        }
        else
        {
            // With no viewer or preview, the canvas is cleared to the system window color.
            graphics.FillRectangle(SystemBrushes.Window, canvas.ClientRectangle);
        }


        base.OnPaint(e);
    }

    /// <summary>
    /// Called once from the constructor, so the canvas handlers stay attached for the control's
    /// lifetime.
    /// </summary>
    private void InitializeCanvas() 
    {
        // Set image panel.

        canvas = new CanvasPanel();
        
        canvas.KeyDown += OnCanvasKeyDown;
        canvas.MouseDown += OnCanvasMouseDown;
        canvas.MouseMove += OnCanvasMouseMove;
        canvas.Paint += OnCanvasPaint;
        
        Controls.Add(canvas);
    }
    
    /// <summary>
    /// Scale is content width over preview width, for example 1600 / 200 = 8, and the same ratio is
    /// applied to vertical values. Without a preview the old value stays.
    /// </summary>
    private void UpdateScale()
    {
        // Check image.

        if (viewer != null && previewImage != null)
        {
            // Calculate values.

            scale = (Single)viewer.GetContentWidth() / previewImage.Width;
        }
    }
    
    public PictureViewer Viewer()
    {
        return viewer;
    }

    /// <summary>
    /// Unhooks every handler from the previous viewer before hooking the new one, so an old viewer
    /// no longer drives this control. A null value leaves no subscriptions, and until the next
    /// OnResize the old preview is kept but not drawn.
    /// </summary>
    public void Viewer(PictureViewer value)
    {
        // Clear settings event handlers.

        if (viewer != null)
        {
            viewer.BackColorChanged -= OnViewerBackColorChanged;

            viewer.RemoveImageChanged(OnViewerImageChanged);
            viewer.RemoveRotated(OnViewerRotated);
            viewer.RemoveLayoutChanged2(OnViewerLayoutChanged2);
            viewer.Resize -= OnViewerResize;
            viewer.RemoveScrolled(OnViewerScrolled);
            viewer.RemoveZoomChanged(OnViewerZoomChanged);
        }



        // Set values.

        viewer = value;



        // Set settings event handlers.

        if (viewer != null)
        {
            viewer.BackColorChanged += OnViewerBackColorChanged;

            viewer.AddImageChanged(OnViewerImageChanged);
            viewer.AddRotated(OnViewerRotated);
            viewer.AddLayoutChanged2(OnViewerLayoutChanged2);
            viewer.Resize += OnViewerResize;
            viewer.AddScrolled(OnViewerScrolled);
            viewer.AddZoomChanged(OnViewerZoomChanged);



            // Check values.

            OnResize(new EventArgs());
        }
    }

    public BorderStyle FrameStyle()
    {
        return frameStyle;
    }

    /// <summary>
    /// OnResize recomputes the canvas bounds for the new frame and repaints the border.
    /// </summary>
    public void FrameStyle(BorderStyle value)
    {
        frameStyle = value;
        OnResize(new EventArgs());
    }
}
