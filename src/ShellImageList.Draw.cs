using System;
using System.Drawing;

//Getting, measuring and drawing the system image list
internal sealed partial class ShellImageList
{
	//Gets the system image list of the requested size and the size of its images
	private void GetImageList()
	{
		Guid iidImageList = typeof(IImageList).GUID;
		if (SHGetImageList((int)imageListType, ref iidImageList, ref imageList) != 0)
		{
			imageList = null;
		}
		int cx = 0, cy = 0;
		if (imageList != null)
		{
			imageList.GetIconSize(ref cx, ref cy);
		}
		imageSize = new Size(cx, cy);
	}

	//Size of one image of the list
	public Size GetItemSize()
	{
		return imageSize;
	}

	//Draws the image at index with the given overlay, blended when asked
	public void Draw(Graphics gfx, int x, int y, int index, int overlay, bool blended)
	{
		if (imageList == null || index < 0)
		{
			return;
		}
		IntPtr hdc = gfx.GetHdc();
		try
		{
			ImageListDrawParams parameters = new ImageListDrawParams();
			parameters.CbSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(ImageListDrawParams));
			parameters.ImageIndex = index;
			parameters.DcHandle = hdc;
			parameters.X = x;
			parameters.Y = y;
			parameters.BackgroundColor = -1;
			parameters.ForegroundColor = -1;
			//ILD_TRANSPARENT, the overlay in bits 8-11 and ILD_BLEND50 when blended
			parameters.Style = 0x1 | ((overlay & 0xF) << 8) | (blended ? 0x4 : 0);
			imageList.Draw(ref parameters);
		}
		finally
		{
			gfx.ReleaseHdc(hdc);
		}
	}
}
