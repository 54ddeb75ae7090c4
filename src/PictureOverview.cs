using System;
using System.Drawing;
using System.Windows.Forms;



/// <summary>
/// Overview of a PictureViewer's image. It shows a scaled copy with a rectangle marking the visible
/// area, and panning by keys or mouse moves the viewer's viewport.
/// </summary>
internal sealed class PictureOverview : Control
{
    private BorderStyle frameStyle;

    private PictureViewer scroller = null;

    /// <summary>
    /// Content pixels per preview pixel. It converts between overview coordinates and viewer
    /// coordinates.
    /// </summary>
    private Single scale;

    private Int32 lastMouseX;

    private Int32 lastMouseY;

    private Image previewImage;

    private CanvasPanel canvas;
    
    public PictureOverview()
    {
        InitializeCanvas();
    }

    protected override void OnEnter(EventArgs e)
    {
        // Passes focus to the inner canvas so it receives the key events that drive panning.
        canvas.Focus();
        base.OnEnter(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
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

    /// <summary>
    /// Rebuilds the preview whenever size or the source image changes. Several viewer events reuse
    /// this method for that reason.
    /// </summary>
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

        if (scroller != null && scroller.GetImage() != null)
        {
            Int32 screenWidth;
            Int32 screenHeight;

            // Calculate size.

            if ((Single)canvas.Width / (Single)scroller.GetImage().Width > 
                (Single)canvas.Height / (Single)scroller.GetImage().Height)
            {
                screenHeight = canvas.Height;
                screenWidth = (Int32)((Single)screenHeight * (Single)scroller.GetImage().Width / 
                    scroller.GetImage().Height);
            }
            else
            {
                screenWidth = canvas.Width;
                screenHeight = (Int32)((Single)screenWidth * (Single)scroller.GetImage().Height / 
                    scroller.GetImage().Width);
            }
            


            // Zoom image.

            if (scroller.GetImage().Width > screenWidth && scroller.GetImage().Height > screenHeight)
            {
                previewImage = GdiNative.ResizeImage(scroller.GetImage(), screenWidth, screenHeight);
            }
            else
            {
                previewImage = (Image)scroller.GetImage().Clone();
            }

            

            // Scale depends on the new preview width, so it must be recomputed after previewImage
            // changes.
            UpdateScale();
        }
        else
        {
            previewImage = null;
        }



        // Invalidate.

        canvas.Invalidate();

        Invalidate();
        Update();



        base.OnResize(e);
    }

    private void OnScrollerBackColorChanged(Object sender, EventArgs e) 
    {
        canvas.Invalidate();
    }

    private void OnScrollerImageChanged(Object sender, EventArgs e) 
    {
        OnResize(new EventArgs());
    }
    
    private void OnScrollerRotated(Object sender, EventArgs e) 
    {
        OnResize(new EventArgs());
    }
    
    private void OnScrollerViewLayoutChanged(Object sender, EventArgs e) 
    {
        OnResize(new EventArgs());
    }

    private void OnScrollerResize(Object sender, EventArgs e) 
    {
        UpdateScale();
        
        canvas.Invalidate();
    }

    private void OnScrollerLayoutChanged(Object sender, EventArgs e) 
    {
        canvas.Invalidate();
    }

    private void OnScrollerZoomChanged(Object sender, EventArgs e) 
    {
        UpdateScale();
            
        canvas.Invalidate();
    }

    private void OnCanvasKeyDown(Object sender, KeyEventArgs e) 
    {
        // Check for keys.

        switch (e.KeyData)
        {
            case Keys.Up:
                
                // Arrow keys step by one preview pixel's worth of content, so one press moves the
                // marker about one pixel, and by at least one content pixel.
                scroller.SetViewportY(scroller.GetViewportY() - Math.Max(1, (Int32)scale));
                
                break;
            case Keys.Down:
                
                scroller.SetViewportY(scroller.GetViewportY() + Math.Max(1, (Int32)scale));
                
                break;
            case Keys.Left: 
                
                scroller.SetViewportX(scroller.GetViewportX() - Math.Max(1, (Int32)scale));
                
                break;
            case Keys.Right:
                
                scroller.SetViewportX(scroller.GetViewportX() + Math.Max(1, (Int32)scale));
                
                break;
            case Keys.PageUp: 
                
                scroller.SetViewportY(scroller.GetViewportY() - scroller.GetViewportHeight());
                
                break;
            case Keys.PageDown: 
                
                scroller.SetViewportY(scroller.GetViewportY() + scroller.GetViewportHeight());
                
                break;
            case Keys.Home:
                
                scroller.SetViewportY(0);
                
                break;
            case Keys.End: 
                
                // Scrolls to the bottom. ResetLayout below is then relied on to bring the viewport
                // back into range.
                scroller.SetViewportY(scroller.GetContentHeight() - scroller.GetViewportHeight() + 1);
                
                break;
        }

        
        
        // Check value.

        scroller.ResetLayout();



        // Invalidate.

        canvas.Invalidate();
    }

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
            Int32 deltaX = e.X - lastMouseX;
            Int32 deltaY = e.Y - lastMouseY;
            
            

            // Move image.

            scroller.SetViewportX(scroller.GetViewportX() + (Int32)(deltaX * scale));
            scroller.SetViewportY(scroller.GetViewportY() + (Int32)(deltaY * scale));
            


            // Check values.

            scroller.ResetLayout();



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

        if (scroller != null && previewImage != null)
        {
            // Draw background.

            using (SolidBrush imageBrush = new SolidBrush(scroller.GetBackColor()))
            {
                graphics.FillRectangle(imageBrush, canvas.ClientRectangle);
            }



            // Set rectangle.

            Int32 xPosition = (canvas.Width - previewImage.Width) / 2;
            Int32 yPosition = (canvas.Height - previewImage.Height) / 2;
            


            // Draw image.

            graphics.DrawImage(previewImage, xPosition, yPosition, previewImage.Width, previewImage.Height);
            
            

            // Set rectangle.

            Rectangle imageRectangle = new Rectangle();

            // A non-positive viewport position is drawn at the image edge, so the marker never
            // starts left of or above the preview.
            imageRectangle.X = xPosition + (scroller.GetViewportX() > 0 ? 
                (Int32)(Math.Abs(scroller.GetViewportX()) / scale) : 0);
            imageRectangle.Y = yPosition + (scroller.GetViewportY() > 0 ? 
                (Int32)(Math.Abs(scroller.GetViewportY()) / scale) : 0);
            // Uses the smaller of content and viewport, so when the whole image fits the marker
            // covers only the image.
            imageRectangle.Width = (Int32)(Math.Min(scroller.GetContentWidth(), 
                scroller.GetViewportWidth()) / scale);
            imageRectangle.Height = (Int32)(Math.Min(scroller.GetContentHeight(), 
                scroller.GetViewportHeight()) / scale);
            
            
            
            // Draw rectangle.

            using (Pen pen = new Pen(Color.FromArgb(150, Color.Red), 2))
            {
                graphics.DrawRectangle(pen, imageRectangle);
            }
        }
        else
        {
            graphics.FillRectangle(SystemBrushes.Window, canvas.ClientRectangle);
        }


        base.OnPaint(e);
    }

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
    
    private void UpdateScale()
    {
        // Check image.

        if (scroller != null && previewImage != null)
        {
            // Calculate values.

            scale = (Single)scroller.GetContentWidth() / previewImage.Width;
        }
    }
    
    public PictureViewer Scroller()
    {
        return scroller;
    }

    public void Scroller(PictureViewer value)
    {
        // Clear settings event handlers.

        if (scroller != null)
        {
            scroller.BackColorChanged -= OnScrollerBackColorChanged;

            scroller.RemoveImageChanged(OnScrollerImageChanged);
            scroller.RemoveRotated(OnScrollerRotated);
            scroller.RemoveLayoutChanged2(OnScrollerViewLayoutChanged);
            scroller.Resize -= OnScrollerResize;
            scroller.RemoveLayoutChanged(OnScrollerLayoutChanged);
            scroller.RemoveZoomChanged(OnScrollerZoomChanged);
        }



        // Set values.

        scroller = value;



        // Set settings event handlers.

        if (scroller != null)
        {
            scroller.BackColorChanged += OnScrollerBackColorChanged;

            scroller.AddImageChanged(OnScrollerImageChanged);
            scroller.AddRotated(OnScrollerRotated);
            scroller.AddLayoutChanged2(OnScrollerViewLayoutChanged);
            scroller.Resize += OnScrollerResize;
            scroller.AddLayoutChanged(OnScrollerLayoutChanged);
            scroller.AddZoomChanged(OnScrollerZoomChanged);



            // Check values.

            OnResize(new EventArgs());
        }
    }

    public BorderStyle FrameStyle()
    {
        return frameStyle;
    }

    public void FrameStyle(BorderStyle value)
    {
        frameStyle = value;
        OnResize(new EventArgs());
    }
}
