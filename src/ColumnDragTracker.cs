using System.Drawing;
using System.Windows.Forms;

internal sealed class ColumnDragTracker
{
	private NodeTreeView view;

	private Graphics graphics;

	private ColumnHeader column;

	private bool dragging;

	/// <summary>
	/// -1 means no position yet, so the first Drag after BeginDrag always resizes.
	/// </summary>
	private int lastPosition = -1;

	public ColumnDragTracker(NodeTreeView view)
	{
		this.view = view;
	}

	public void BeginDrag(ColumnHeader column)
	{
		this.column = column;
		graphics = view.CreateCanvasGraphics();
		dragging = true;
	}

	public void Drag(int position)
	{
		if (!dragging)
		{
			return;
		}
		if (lastPosition == position)
		{
			return;
		}
		// Mouse position is in viewport space; adding the horizontal scroll offset gives the width
		// measured from the column's left edge.
		int width = position + view.GetViewportX() - column.GetBounds().Left;
		if (width < column.GetMinimumWidth())
		{
			width = column.GetMinimumWidth();
		}
		column.SetWidth(width);
		view.LayoutColumn(column);
		lastPosition = position;
	}

	public void EndDrag()
	{
		if (!dragging)
		{
			return;
		}
		// Graphics come from BeginDrag; EndDrag without a drag does nothing.
		graphics.Dispose();
		lastPosition = -1;
		dragging = false;
	}

	public bool IsDragging()
	{
		return dragging;
	}

	public ColumnHeader CurrentColumn()
	{
		return column;
	}
}
