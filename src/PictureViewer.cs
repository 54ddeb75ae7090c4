/*
 * Shows one image in a zooming, scrolling panel and keeps it fitted to the size mode chosen.
 * SetImage takes ownership of the image and disposes the one it replaces. It converts metafiles to
 * EMF+ and resets the viewport. It then applies the zoom rule in _sizeMode, which is either a
 * fixed zoom or one of the fit methods. Drawing copies only the visible part of the image, mapped
 * through the zoom factor. Rotate and Flip change the bitmap in place, and mouse moves are passed
 * on to subscribers in image coordinates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

internal sealed class PictureViewer : ZoomPanel
{
	private Image _image;
	private ZoomType _sizeMode;
	private event EventHandler ImageChanged;

	/// <summary>
	/// Zoom used when _sizeMode is Custom; 1 means actual size.
	/// </summary>
	private float _customZoom = 1f;
	/// <summary>
	/// When true, the fit methods never zoom above 1, so small images are not enlarged.
	/// </summary>
	private bool _reduceOnly = true;

	public PictureViewer()
	{
		SetCenterContent(true);
	}


	public void ResetLayout()
	{
		UpdateLayout();
	}
	/// <summary>
	/// Maps a point in canvas coordinates to a 1-based image pixel; the cast truncates. Example:
	/// viewport X 100, point X 50, zoom 2 gives 150 / 2 = 75, plus 1 = 76.
	/// </summary>
	public Point ToImagePoint(Point point)
	{
		int x = (int)((GetViewportX() + point.X) / GetZoomFactor()) + 1;
		int y = (int)((GetViewportY() + point.Y) / GetZoomFactor()) + 1;
		return new Point(x, y);
	}

	public Image GetImage()
	{
		return _image;
	}

	/// <summary>
	/// The viewer owns the image it is given: it disposes it when it is replaced. ImageChanged is
	/// raised before the metafile conversion and zoom are applied.
	/// </summary>
	public void SetImage(Image value)
	{
		if (_image != null)
		{
			_image.Dispose();
		}
		_image = value;
		OnImageChanged(new EventArgs());

		if (_image != null)
		{
			// See whether the Image is a Metafile.
			if (_image is Metafile)
			{
				// Only a Metafile reaches this point, and ConvertToEmfPlus returns another Metafile
				// drawn from it, so HasRasterImage stays false and Rotate and Flip do nothing. The
				// metafile passed in is disposed once copied.
				Image metafile = _image;
				_image = ConvertToEmfPlus();
				metafile.Dispose();
			}
			SetViewSize(_image.Size);

			SetViewportX(0);
			SetViewportY(0);

			// Size mode is applied only here, so changing it later has no effect until the next
			// SetImage call.
			switch (_sizeMode)
			{
				case ZoomType.ActualSize:
					SetZoom(1f);
					break;
				case ZoomType.Fit:
					ZoomToFit();
					break;
				case ZoomType.FitWidth:
					FitToWidth();
					break;
				case ZoomType.FitHeight:
					FitToHeight();
					break;
				case ZoomType.Custom:
					SetZoom(_customZoom);
					break;
				default:
					break;
			}

			// Make sure that a (possibly new) Bitmap has a PARGB pixel format.
			DelayedAction.Post(new SimpleNotifyHandler(FixBitmapFormat));
		}
		else
		{
			// With no image, the content size becomes empty and the layout is rebuilt so the
			// scroll bars collapse.
			SetContentSize(Size.Empty);
			UpdateLayout();
		}
	}
	/// <summary>
	/// Replaces a non-PARGB bitmap with a converted copy and disposes the old one. It neither
	/// raises ImageChanged nor redraws the canvas.
	/// </summary>
	private void FixBitmapFormat()
	{
		if (_image != null && _image is Bitmap)
		{
			if (_image.PixelFormat != PixelFormat.Format32bppPArgb)
			{
				Bitmap bitmap = GdiNative.ConvertBitmapToPARGB32((Bitmap)_image);
				_image.Dispose();
				_image = bitmap;
			}
		}
	}

	/// <summary>
	/// Records the current image into a new EMF+ metafile, using the canvas device context as
	/// reference. The caller owns the result.
	/// </summary>
	private Metafile ConvertToEmfPlus()
	{
		using (Graphics refGraphics = GetCanvas().CreateGraphics())
		{
			IntPtr hdc = refGraphics.GetHdc();
			Metafile metafile = new Metafile(hdc, EmfType.EmfPlusOnly);
			// Disposing the recording Graphics ends the recording, and it is done before the
			// reference HDC is released.
			using (Graphics metafileGraphics = Graphics.FromImage(metafile))
			{
				metafileGraphics.DrawImage(_image, 0, 0, _image.Width, _image.Height);
			}
			refGraphics.ReleaseHdc(hdc);
			return metafile;
		}
	}

	public ZoomType GetSizeMode()
	{
		return _sizeMode;
	}

	/// <summary>
	/// Only stores the mode; the zoom does not change until SetImage runs again.
	/// </summary>
	public void SetSizeMode(ZoomType value)
	{
		_sizeMode = value;
	}

	public float GetCustomZoom()
	{
		return _customZoom;
	}

	/// <summary>
	/// Stored only; it is read when SetImage applies the Custom mode.
	/// </summary>
	public void SetCustomZoom(float value)
	{
		_customZoom = value;
	}

	public bool GetPreventEnlarge()
	{
		return _reduceOnly;
	}

	/// <summary>
	/// Read by ZoomToFit, FitToWidth and FitToHeight on their next call.
	/// </summary>
	public void SetPreventEnlarge(bool value)
	{
		_reduceOnly = value;
	}

	/// <summary>
	/// True for any loaded image that is not a Metafile; gates Rotate and Flip.
	/// </summary>
	public bool HasRasterImage()
	{
		return _image != null && !(_image is Metafile);
	}



	protected override void UpdateLayout()
	{
		base.UpdateLayout();

		// Adjust the scrollbars.
		GetHorizontalScrollBar().SmallChange = (int)Math.Ceiling(GetZoomFactor());
		GetVerticalScrollBar().SmallChange = (int)Math.Ceiling(GetZoomFactor());
	}


	protected override void OnCanvasMouseMoveAt(MouseButtons button, int x, int y)
	{
		base.OnCanvasMouseMoveAt(button, x, y);
		// Clicks and Delta are passed as 0; OnImageMouseMove converts x and y to image
		// coordinates.
		OnImageMouseMove(new MouseEventArgs(button, 0, x, y, 0));
	}


	protected override void OnDrawCanvas(Graphics g)
	{
		g.CompositingQuality = CompositingQuality.HighSpeed;
		g.SmoothingMode = SmoothingMode.None;
		g.PixelOffsetMode = PixelOffsetMode.HighQuality;
		// Below zoom 1 the default filter smooths the reduction. At 1 or above, nearest neighbour
		// shows each image pixel as a sharp block.
		g.InterpolationMode = GetZoomFactor() < 1f ? InterpolationMode.Default : InterpolationMode.NearestNeighbor;

		// Draw the image.
		if (_image != null)
		{
			Rectangle destRect = new Rectangle();
			// A negative viewport offset shifts where the destination starts. When the content is
			// smaller than the viewport, the whole content size is used.
			destRect.X = (GetViewportX() < 0) ? -GetViewportX() : 0;
			destRect.Y = (GetViewportY() < 0) ? -GetViewportY() : 0;
			destRect.Width = (GetContentWidth() < GetViewportWidth()) ? GetContentWidth() : GetViewportWidth();
			destRect.Height = (GetContentHeight() < GetViewportHeight()) ? GetContentHeight() : GetViewportHeight();

			// Source values are in image pixels, so offsets and the viewport size are divided
			// by the zoom. Example: viewport 400 at zoom 2 covers 200 image pixels.
			float srcX = (GetViewportX() > 0) ? GetViewportX() / GetZoomFactor() : 0f;
			// Example: viewport Y 300 at zoom 2 starts the source at image row 150.
			float srcY = (GetViewportY() > 0) ? GetViewportY() / GetZoomFactor() : 0f;
			float srcWidth = (GetContentWidth() < GetViewportWidth()) ? _image.Width : (GetViewportWidth() / GetZoomFactor());
			float srcHeight = (GetContentHeight() < GetViewportHeight()) ? _image.Height : (GetViewportHeight() / GetZoomFactor());

			g.DrawImage(_image, destRect, srcX, srcY, srcWidth, srcHeight, GraphicsUnit.Pixel);
		}
	}

	/// <summary>
	/// Picks the smaller of the width and height ratios so the whole image fits. Example: client
	/// 800x600, image 1600x800 gives 0.5 and 0.75, so 0.5.
	/// </summary>
	public void ZoomToFit()
	{
		if (_image != null)
		{
			Rectangle clientDisplayRectangle = UiHelper.GetClientBounds(this, GetBorderStyle());

			float xFactor = (float)clientDisplayRectangle.Width / _image.Width;
			float yFactor = (float)clientDisplayRectangle.Height / _image.Height;

			float factor = (xFactor <= yFactor) ? xFactor : yFactor;
			if (_reduceOnly && factor > 1)
			{
				factor = 1;
			}
			SetZoom(factor);
		}
	}

	/// <summary>
	/// When the height ratio is smaller than the width ratio, a zoom fitted to the width leaves the
	/// image taller than the client area. A visible vertical scroll bar's width is then taken from
	/// the available width. Example: client 800x600, image 400x800 gives ratios 2 and 0.75, and the
	/// scroll bar width is subtracted.
	/// </summary>
	public void FitToWidth()
	{
		if (_image != null)
		{
			Rectangle clientDisplayRectangle = UiHelper.GetClientBounds(this, GetBorderStyle());
			int availableWidth = clientDisplayRectangle.Width;

			float xFactor = (float)clientDisplayRectangle.Width / _image.Width;
			float yFactor = (float)clientDisplayRectangle.Height / _image.Height;
			if (yFactor < xFactor && GetScrollBarsVisible())
			{
				availableWidth -= GetVerticalScrollBar().Width;
			}

			float factor = (float)availableWidth / _image.Width;
			if (_reduceOnly && factor > 1)
			{
				factor = 1f;
			}
			SetZoom(factor);
		}
	}

	/// <summary>
	/// Mirror of FitToWidth: the horizontal scroll bar height is taken off when the fitted width
	/// will overflow and scroll bars show.
	/// </summary>
	public void FitToHeight()
	{
		if (_image != null)
		{
			Rectangle clientDisplayRectangle = UiHelper.GetClientBounds(this, GetBorderStyle());
			int availableHeight = clientDisplayRectangle.Height;

			float xFactor = (float)clientDisplayRectangle.Width / _image.Width;
			float yFactor = (float)clientDisplayRectangle.Height / _image.Height;
			if (xFactor < yFactor && GetScrollBarsVisible())
			{
				availableHeight -= GetHorizontalScrollBar().Height;
			}

			float factor = (float)availableHeight / _image.Height;
			if (_reduceOnly && factor > 1)
			{
				factor = 1f;
			}
			SetZoom(factor);
		}
	}


	/// <summary>
	/// Mono's libgdiplus turns a bitmap that has been drawn wrongly: a flip of a 32 bpp ARGB bitmap
	/// does nothing, and a quarter turn of a premultiplied or 24 bpp one ends the process. A fresh
	/// copy, not yet drawn, turns right, so there the image is replaced by one before it is turned.
	/// </summary>
	private void CopyImageOnMono()
	{
		if (Helpers.IsMono())
		{
			// The cast holds because callers check HasRasterImage first.
			Image copy = ((Bitmap)_image).Clone(new Rectangle(Point.Empty, _image.Size), _image.PixelFormat);
			_image.Dispose();
			_image = copy;
		}
	}

	/// <summary>
	/// Left turns 270 degrees clockwise, which is a quarter turn anticlockwise; any other direction
	/// turns a quarter clockwise.
	/// </summary>
	public void Rotate(RotateDirection direction)
	{
		if (HasRasterImage())
		{
			CopyImageOnMono();
			switch (direction)
			{
				case RotateDirection.Left:
					{
						_image.RotateFlip(RotateFlipType.Rotate270FlipNone);
					}
					break;
				default:
					{
						_image.RotateFlip(RotateFlipType.Rotate90FlipNone);
					}
					break;
			}

			// Readjust Image size values
			SetContentSize(new Size(GetContentHeight(), GetContentWidth()));
			SetViewSize(new Size(GetViewSize().Height, GetViewSize().Width));
			SetViewportX(0);
			SetViewportY(0);
			UpdateLayout();
			OnRotated(new EventArgs());
		}
	}

	/// <summary>
	/// Horizontal mirrors left to right. Any other axis uses Rotate180FlipX, which equals a
	/// vertical flip. Size is unchanged, so only a redraw is needed.
	/// </summary>
	public void Flip(FlipAxis axis)
	{
		if (HasRasterImage())
		{
			CopyImageOnMono();
			switch (axis)
			{
				case FlipAxis.Horizontal:
					{
						_image.RotateFlip(RotateFlipType.RotateNoneFlipX);
					}
					break;
				default:
					{
						_image.RotateFlip(RotateFlipType.Rotate180FlipX);
					}
					break;
			}

			GetCanvas().Invalidate();
			OnImageChanged(new EventArgs());
		}
	}

	/// <summary>
	/// Synchronized locks on this instance while the handler list is rebuilt.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void AddImageChanged(EventHandler handler)
	{
		ImageChanged = (EventHandler)System.Delegate.Combine(ImageChanged, handler);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void RemoveImageChanged(EventHandler handler)
	{
		// Delegate.Remove leaves the list unchanged if the handler was never added.
		ImageChanged = (EventHandler)System.Delegate.Remove(ImageChanged, handler);
	}
	private event MouseEventHandler ImageMouseMove;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void AddImageMouseMove(MouseEventHandler handler)
	{
		ImageMouseMove = (MouseEventHandler)System.Delegate.Combine(ImageMouseMove, handler);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void RemoveImageMouseMove(MouseEventHandler handler)
	{
		ImageMouseMove = (MouseEventHandler)System.Delegate.Remove(ImageMouseMove, handler);
	}
	private event EventHandler Rotated;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void AddRotated(EventHandler handler)
	{
		Rotated = (EventHandler)System.Delegate.Combine(Rotated, handler);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void RemoveRotated(EventHandler handler)
	{
		Rotated = (EventHandler)System.Delegate.Remove(Rotated, handler);
	}
	private event EventHandler LayoutChanged2;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void AddLayoutChanged2(EventHandler handler)
	{
		LayoutChanged2 = (EventHandler)System.Delegate.Combine(LayoutChanged2, handler);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void RemoveLayoutChanged2(EventHandler handler)
	{
		LayoutChanged2 = (EventHandler)System.Delegate.Remove(LayoutChanged2, handler);
	}

	protected void OnImageChanged(EventArgs args)
	{
		if (ImageChanged != null)
		{
			ImageChanged(this, args);
		}
	}
	protected void OnRotated(EventArgs args)
	{
		if (Rotated != null)
		{
			Rotated(this, args);
		}
	}
	protected void OnLayoutChanged2(EventArgs args)
	{
		if (LayoutChanged2 != null)
		{
			LayoutChanged2(this, args);
		}
	}
	protected void OnImageMouseMove(MouseEventArgs args)
	{
		Point imagePoint = ToImagePoint(new Point(args.X, args.Y));
		// Subscribers get the mouse position in image coordinates, not canvas coordinates.
		MouseEventArgs newArgs = new MouseEventArgs(args.Button, args.Clicks, imagePoint.X, imagePoint.Y, args.Delta);
		if (ImageMouseMove != null)
		{
			ImageMouseMove(this, newArgs);
		}
	}
}
