using System;
using System.Runtime.InteropServices;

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
}
