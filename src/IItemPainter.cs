using System.Drawing;

/// <summary>
/// Draws an image by its index, with an overlay, at a point; GetItemSize reports the image size.
/// </summary>
internal interface IItemPainter
{
	void Draw(Graphics gfx, int x, int y, int index, int overlay, bool blended);

	Size GetItemSize();
}
