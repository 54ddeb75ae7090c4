/*
 * Represents one column header: it holds a width, a minimum width, an alignment style and a sort
 * state, paints its caption and sort arrow, and reports which part of it a point falls on.
 * PaintHeader insets the caption from the bounds and keeps space free on the right for the arrow
 * when one is shown. It then draws a separator line on the right edge. HitTestHeader checks a
 * narrow resize strip at the right edge before the body, and it only sets the sort-arrow flag when
 * the arrow is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

internal sealed class ColumnHeader : HeaderBase
{
	private bool showSortArrow;
	private SortOrder sortOrder;
	private HeaderStyle style;
	private int width = 100;
	private int minimumWidth = 20;
	
	
	public ColumnHeader(string text, object tag, int width, HeaderStyle style, bool showSortArrow) : base(text, tag)
	{
		this.width = width;
		this.style = style;
		this.showSortArrow = showSortArrow;
	}
	
	
	public int GetWidth()
	{
		return this.width;
	}
	
	public void SetWidth(int value)
	{
		this.width = value;
	}
	
	public int GetMinimumWidth()
	{
		return this.minimumWidth;
	}
	
	public void SetMinimumWidth(int value)
	{
		this.minimumWidth = value;
	}
	
	public HeaderStyle GetStyle()
	{
		return this.style;
	}
	
	public void SetStyle(HeaderStyle value)
	{
		this.style = value;
	}
	
	public bool GetShowSortArrow()
	{
		return this.showSortArrow;
	}
	
	public void SetShowSortArrow(bool value)
	{
		this.showSortArrow = value;
	}
	
	public SortOrder GetSortOrder()
	{
		return this.sortOrder;
	}
	
	public void SetSortOrder(SortOrder value)
	{
		this.sortOrder = value;
	}
	
	public void PaintHeader(Graphics g, Rectangle dirtyArea)
	{
		RenderPalette colors = this.View.GetPalette();
		int textX = this.Bounds.X + 4;
		int textY = this.Bounds.Y;
		// The text starts 4 pixels in and loses a further 9 pixels of width. For a width of 100
		// that leaves 91 pixels, or 77 once the 14-pixel arrow space is taken off.
		int textWidth = this.Bounds.Width - 8 - 1;
		if (this.showSortArrow)
			textWidth -= 14;
		Rectangle textBounds = new Rectangle(textX, textY, textWidth, this.Bounds.Height);
		Color textColor = this.View.GetHeaderTextColor();
		
		// EndEllipsis cuts off long captions instead of wrapping them, and NoPrefix keeps '&'
		// literal. PreserveGraphicsTranslateTransform makes the text follow any translation
		// already set on g.
		TextFormatFlags textFlags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix |
			TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter |
			TextFormatFlags.PreserveGraphicsTranslateTransform;
		// The style adds its alignment flags to this fixed set through the ref parameter.
		DisplayFormatter.ApplyAlignment(this.style, ref textFlags);
		
		TextRenderer.DrawText(g, this.Text, this.View.Font, textBounds, textColor, textFlags);
		
		// The arrow sits 14 pixels in from the right edge and is centred on the middle of the
		// header, 4 pixels above it. With Top 0 and Height 24, arrowY is 8.
		int arrowX = this.Bounds.Right - 9 - 5;
		int arrowY = this.Bounds.Top + this.Bounds.Height / 2 - 4;
		if (this.showSortArrow)
		{
			// The integer value of sortOrder picks a position in this array: blank, then up, then
			// down.
			Bitmap bitmapToDraw = (Bitmap)Helpers.GetElement((int)this.sortOrder, new object[] { ToolIcons.BlankIcon(),
			                                                 ToolIcons.ArrowUpIcon(), ToolIcons.ArrowDownIcon() });
			g.DrawImageUnscaled(bitmapToDraw, arrowX, arrowY);
		}
		
		// The separator is drawn last, so it stays on top of the text and the arrow.
		g.DrawLine(colors.GetLinePen(), this.Bounds.Right, this.Bounds.Top, this.Bounds.Right, this.Bounds.Bottom);
	}
	
	public bool HitTestHeader(int x, int y, ref HitTestInfo hitInfo)
	{
		// The grip test looks only at x and runs before the bounds test. A point on the right edge
		// therefore reports a resize rather than a plain column hit.
		int gripLeft = this.Bounds.Right - 2;
		if (NumericHelper.IsInRange(x, gripLeft, this.Bounds.Right, true))
		{
			hitInfo.Column = this;
			hitInfo.OnResizeGrip = true;
			return true;
		}
		
		if (this.Bounds.Contains(x, y))
		{
			hitInfo.Column = this;
			if (this.showSortArrow)
			{
				int arrowX = this.Bounds.Right - 9 - 4;
				int arrowY = this.Bounds.Top + this.Bounds.Height / 2 - 4;
				Rectangle arrowBounds = new Rectangle(arrowX, arrowY, 9, 9);
				// The 9-by-9 arrow box is enlarged by 3 pixels each way, which makes the clickable
				// target bigger than the icon.
				arrowBounds = GdiNative.Inflate(arrowBounds, 3, 3);
				hitInfo.OnSortArrow = arrowBounds.Contains(x, y);
			}
			return true;
		}
		return false;
	}
}
