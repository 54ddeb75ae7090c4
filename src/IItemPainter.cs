using System.Drawing;

/// <summary>
/// Draws one item into a cell of the size that GetItemSize reports.
/// </summary>
internal interface IItemPainter
{
	void Draw(Graphics gfx, int x, int y, int width, int height, bool active);

	Size GetItemSize();
}
