using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

#region ShellImageList

/// <summary>Contains a reference to an image list and its handle</summary>
internal sealed partial class ShellImageList : IItemPainter, IDisposable
{
	#region Fields

	//IImageList is a Windows Common Control, not a framework class.
	//The standard framework has a System.Windows.Forms.ImageList, but it doesn't provide a way to get a
	//reference (therefore interact with/manipulate) the system image list.
	//See: http://msdn.microsoft.com/en-us/library/windows/desktop/bb774290.aspx
	private IImageList imageList;
	private Size imageSize;

	//Retrieves the system image list of the requested size
	[DllImport("shell32.dll", EntryPoint = "#727")]
	private static extern int SHGetImageList(int iImageList, ref Guid riid, ref IImageList ppv);

	private ImageListSize imageListType = ImageListSize.Small;
	#endregion Fields

	//Constructs the list for the requested image list size
	public ShellImageList(ImageListSize imageListType)
	{
		// The field is set before GetImageList runs, so it already holds the requested size during
		// that call.
		this.imageListType = imageListType;
		GetImageList();
	}

	/// <summary>Releases all memory associated with the object instance</summary>
	public void Dispose()
	{
		// The SystemImageList is shared; it cannot be destroyed!
		if (imageList != null)
		{
			// This drops only this wrapper's reference to the shared list. Nulling the field makes
			// a second Dispose, such as one from the finalizer, skip the release.
			Marshal.ReleaseComObject(imageList);
			imageList = null;
		}
		// After an explicit Dispose the finalizer is not needed, so it is not run again.
		GC.SuppressFinalize(this);
	}//Dispose


	/// <summary><b>Destructor</b>. Calls <c>Dispose</c> to release all memory associated with this object instance</summary>
	/// <seealso cref="ShellImageList.Dispose"/>
	~ShellImageList()
	{
		// This runs only when Dispose was never called, because Dispose suppresses finalization.
		Dispose();
	}//Destructor

	/// <summary>
	/// Used to describe the IMGLISTDRAWPARAMS structure
	/// http://msdn.microsoft.com/en-us/library/windows/desktop/bb761484.aspx
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	private struct ImageListDrawParams
	{
		//Size of the structure
		public int CbSize;
		
		//Handle to the image list.
		public IntPtr ImageListHandle;
		
		//Index of the image to draw (indices are zero-based).
		public int ImageIndex;
		
		//Device context to draw on.
		public IntPtr DcHandle;
		
		//x-coordinate of the location at which to draw.
		public int X;

		//y-coordinate of the location at which to draw.
		public int Y;

		//The size of the image to draw. Since no scaling is done you may want to set this to the size of the image, otherwise you might have weird issues.
		//You can use -1 for both cx and cy to denote the full image size.
		public int Width;
		public int Height;
		/// <summary>
		/// Field order and count follow the native IMAGELISTDRAWPARAMS layout. Reordering or
		/// removing a field shifts every later member, and the native side then reads the wrong
		/// values.
		/// </summary>
		public int XBitmap;
		public int YBitmap;
		public int BackgroundColor;
		public int ForegroundColor;
		public int Style;
		public int RasterOp;
		public int State;
		public int Frame;
		public int Effect;
	}/*ImageListDrawParams*/

	/// <summary>
	/// Structure used in IImageList:GetImageInfo to pass information back to the caller and describe an image
	/// in the system's image list
	/// http://msdn.microsoft.com/en-us/library/windows/desktop/bb761485.aspx
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	private struct ImageInfo
	{
		//Handle to the bitmap that contains the image.
		public IntPtr ImageBitmap;
		
		//Handle to the bitmap that contains the image mask.
		public IntPtr MaskBitmap;
		
		/// <summary>
		/// These fields are unused but must stay, so that ImageRect lands at its native offset.
		/// </summary>
		public int Reserved1;
		public int Reserved2;
		
		//Coordinates of the bounding rectangle of the image.
		public NativeRect ImageRect;
	}/*ImageInfo*/

	//The COM interface for the system image list found in commctrl.h, "46EB5926-582E-4017-9FDF-E8998DAA0950"
	//http://msdn.microsoft.com/en-us/library/windows/desktop/bb774290.aspx
	[ComImportAttribute()]
	[GuidAttribute("46EB5926-582E-4017-9FDF-E8998DAA0950")]
	[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
	private interface IImageList
	{
		/// <summary>
		/// The methods are dispatched by their position in the COM vtable, so their order must
		/// match the native interface exactly, even for methods never called. PreserveSig returns
		/// the HRESULT as an int instead of throwing, so callers must check it themselves.
		/// </summary>
		[PreserveSig]
		int Add(IntPtr hbmImage, IntPtr hbmMask, ref int pi);
		[PreserveSig]
		int ReplaceIcon(int i, IntPtr hIcon, ref int pi);
		[PreserveSig]
		int SetOverlayImage(int iImage, int iOverlay);
		[PreserveSig]
		int Replace(int i, IntPtr hbmImage, IntPtr hbmMask);
		[PreserveSig]
		int AddMasked(IntPtr hBitmap, int clrMask, ref int pi);
		[PreserveSig]
		int Draw(ref ImageListDrawParams pImgDrawParms);
		[PreserveSig]
		int Remove(int i);
		[PreserveSig]
		int GetIcon(int i, int flags, ref IntPtr picon);
		[PreserveSig]
		int GetImageInfo(int i, ref ImageInfo pImageInfo);
		[PreserveSig]
		int Copy(int iDst, IImageList punkSrc, int iSrc, int uFlags);
		[PreserveSig]
		int Merge(int i1, IImageList punk2, int i2, int x, int y, ref Guid riid, ref IntPtr ppv);
		[PreserveSig]
		int Clone(ref Guid riid, ref IntPtr ppv);
		[PreserveSig]
		int GetImageRect(int i, ref NativeRect prc);
		[PreserveSig]
		int GetIconSize(ref int cx, ref int cy);
		[PreserveSig]
		int SetIconSize(int cx, int cy);
		[PreserveSig]
		int GetImageCount(ref int pi);
		[PreserveSig]
		int SetImageCount(int uNewCount);
		[PreserveSig]
		int SetBkColor(int clrBk, ref int pclr);
		[PreserveSig]
		int GetBkColor(ref int pclr);
		[PreserveSig]
		int BeginDrag(int iTrack, int dxHotspot, int dyHotspot);
		[PreserveSig]
		int EndDrag();
		[PreserveSig]
		int DragEnter(IntPtr hwndLock, int x, int y);
		[PreserveSig]
		int DragLeave(IntPtr hwndLock);
		[PreserveSig]
		int DragMove(int x, int y);
		[PreserveSig]
		int SetDragCursorImage(ref IImageList punk, int iDrag, int dxHotspot, int dyHotspot);
		[PreserveSig]
		int DragShowNolock(int fShow);
		[PreserveSig]
		int GetDragImage(ref NativePoint ppt, ref NativePoint pptHotspot, ref Guid riid, ref IntPtr ppv);
		[PreserveSig]
		int GetItemFlags(int i, ref int dwFlags);
		[PreserveSig]
		int GetOverlayImage(int iOverlay, ref int piIndex);
	}/*IImageList*/
}/*ShellImageList*/
#endregion ShellImageList
