using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// Raw GDI calls. Handles from CreatePen must be released with DeleteObject, and objects selected
/// into a DC should be selected back out first.
/// </summary>
internal static class GdiNative
{

	/// <summary>
	/// Sets the raster mix mode, for example XOR drawing that can be undone by redrawing.
	/// </summary>
	[DllImport("Gdi32.dll")]
	public static extern int SetROP2(IntPtr hDC, int fnDrawMode);

	[DllImport("Gdi32.dll")]
	public static extern IntPtr CreatePen(int fnPenStyle, int nWidth, int crColor);

	[DllImport("Gdi32.dll")]
	public static extern IntPtr GetStockObject(int fnPen);

	[DllImport("Gdi32.dll")]
	public static extern int SetBkMode(IntPtr hDC, int fnBkMode);

	[DllImport("Gdi32.dll")]
	public static extern int Rectangle(IntPtr hDC, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

	[DllImport("Gdi32.dll")]
	public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hGdi);

	[DllImport("Gdi32.dll")]
	public static extern bool DeleteObject(IntPtr hGdi);

	const int R2_NOTXORPEN = 10;
	const int PS_DOT = 2;
	const int NULL_BRUSH = 5;
	const int TRANSPARENT = 1;

	/// <summary>
	/// Draws a dotted rectangle outline that inverts what is under it (with a black pen), so
	/// drawing the same rectangle again erases it. color is the pen's COLORREF.
	/// </summary>
	public static void DrawXorRectangle(Graphics g, System.Drawing.Rectangle r, int color)
	{
		// Mono has no gdi32 here; there Windows Forms draws the same reversible outline.
		if (Helpers.IsMono())
		{
			DrawReversibleFrame(r, color);
			return;
		}

		IntPtr hdc = g.GetHdc();

		int oldMode = SetROP2(hdc, R2_NOTXORPEN);
		SetBkMode(hdc, TRANSPARENT);

		IntPtr pen = CreatePen(PS_DOT, 1, color);
		IntPtr oldPen = SelectObject(hdc, pen);
		IntPtr oldBrush = SelectObject(hdc, GetStockObject(NULL_BRUSH));

		Rectangle(hdc, r.Left, r.Top, r.Right, r.Bottom);

		SelectObject(hdc, oldBrush);
		SelectObject(hdc, oldPen);
		DeleteObject(pen);
		SetROP2(hdc, oldMode);

		g.ReleaseHdc(hdc);
	}

	/// <summary>
	/// The outline on the screen over the control that holds the mouse capture (the one the drag
	/// runs on). XOR with the inverse of the pen colour is what R2_NOTXORPEN does.
	/// </summary>
	static void DrawReversibleFrame(System.Drawing.Rectangle r, int color)
	{
		Control control = null;

		foreach (Form form in Application.OpenForms)
		{
			control = FindCapture(form);

			if (control != null) break;
		}

		if (control == null) return;

		int inverse = ~color;
		Color xorColor = Color.FromArgb(inverse & 0xFF, (inverse >> 8) & 0xFF, (inverse >> 16) & 0xFF);

		ControlPaint.DrawReversibleFrame(control.RectangleToScreen(r), xorColor, FrameStyle.Dashed);
	}

	static Control FindCapture(Control control)
	{
		if (control.Capture) return control;

		foreach (Control child in control.Controls)
		{
			Control found = FindCapture(child);

			if (found != null) return found;
		}

		return null;
	}

	/// <summary>
	/// The rectangle grown by dx on the left and right and by dy on the top and bottom.
	/// </summary>
	public static System.Drawing.Rectangle Inflate(System.Drawing.Rectangle r, int dx, int dy)
	{
		return System.Drawing.Rectangle.Inflate(r, dx, dy);
	}

	/// <summary>
	/// Reads the whole file first, so the file is not kept open (locked) while the image lives.
	/// </summary>
	public static Image LoadImageFile(string path)
	{
		return Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
	}

	/// <summary>
	/// The image scaled to fit a size x size square, keeping its aspect ratio. With shrinkOnly an
	/// image that already fits is returned itself; otherwise it is scaled up to fit.
	/// </summary>
	public static Image CreateThumbnail(Image source, int size, bool shrinkOnly)
	{
		if (source == null) return null;

		if (shrinkOnly && source.Width <= size && source.Height <= size) return source;

		double scale = Math.Min((double)size / source.Width, (double)size / source.Height);

		return ResizeImage(source, Math.Max(1, (int)Math.Round(source.Width * scale)), Math.Max(1, (int)Math.Round(source.Height * scale)));
	}

	public static Image ResizeImage(Image source, int width, int height)
	{
		Bitmap result = new Bitmap(width, height);

		using (Graphics g = Graphics.FromImage(result))
		{
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.PixelOffsetMode = PixelOffsetMode.HighQuality;
			g.DrawImage(source, new System.Drawing.Rectangle(0, 0, width, height));
		}

		return result;
	}

	/// <summary>
	/// Saves the image as a bitmap file, on the background colour where it is transparent.
	/// </summary>
	public static void SaveImage(Image image, string path, Color background)
	{
		using (Bitmap result = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb))
		{
			using (Graphics g = Graphics.FromImage(result))
			{
				g.Clear(background);
				g.DrawImage(image, new System.Drawing.Rectangle(0, 0, image.Width, image.Height));
			}

			result.Save(path, ImageFormat.Bmp);
		}
	}

	/// <summary>
	/// A copy in 32 bpp premultiplied ARGB, the format GDI+ draws fastest.
	/// </summary>
	public static Bitmap ConvertBitmapToPARGB32(Bitmap bitmap)
	{
		Bitmap result = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format32bppPArgb);

		using (Graphics g = Graphics.FromImage(result))
		{
			g.CompositingMode = CompositingMode.SourceCopy;
			g.DrawImage(bitmap, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height));
		}

		return result;
	}

	/// <summary>
	/// The bitmap as PNG bytes; FromPngBytes reads them back.
	/// </summary>
	public static byte[] ToPngBytes(Bitmap bitmap)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			bitmap.Save(stream, ImageFormat.Png);
			return stream.ToArray();
		}
	}

	/// <summary>
	/// The bitmap stored by ToPngBytes. It is copied, so it does not depend on the stream.
	/// </summary>
	public static Bitmap FromPngBytes(byte[] data)
	{
		using (MemoryStream stream = new MemoryStream(data))
		using (Image image = Image.FromStream(stream))
		{
			return new Bitmap(image);
		}
	}

	/// <summary>
	/// The colour of a hue, saturation and lightness, each from 0 to 1.
	/// </summary>
	public static Color FromHsl(double hue, double saturation, double lightness)
	{
		double q = lightness < 0.5 ? lightness * (1 + saturation) : lightness + saturation - lightness * saturation;
		double p = 2 * lightness - q;

		return Color.FromArgb(HueToChannel(p, q, hue + 1.0 / 3), HueToChannel(p, q, hue), HueToChannel(p, q, hue - 1.0 / 3));
	}

	static int HueToChannel(double p, double q, double t)
	{
		if (t < 0) t += 1;
		if (t > 1) t -= 1;

		double value;

		if (t < 1.0 / 6)
			value = p + (q - p) * 6 * t;
		else if (t < 0.5)
			value = q;
		else if (t < 2.0 / 3)
			value = p + (q - p) * (2.0 / 3 - t) * 6;
		else
			value = p;

		return (int)Math.Round(value * 255);
	}
}
