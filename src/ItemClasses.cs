using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

#region HeaderBase

internal abstract partial class HeaderBase
{
	#region Fields

	//Item's object reference
	protected object Tag;

	//Item's bounding rectangle
	protected Rectangle Bounds;

	protected TreeItem Owner;

	protected string Text;

	protected NodeTreeView ListHost;
	#endregion Fields

	#region Construction and Initialization

	//Constructs the item with a defalut text
	public HeaderBase()
	{
	}

	//Constructs the item with specific text
	public HeaderBase(string text, object nodeObject)
	{
		Text	= text;
		Tag = nodeObject;
	}

	#endregion Construction and Initialization
}//HeaderBase
#endregion HeaderBase

#region ItemBase

internal abstract class ItemBase : HeaderBase
{
	#region Fields

	//Item is selected
	protected bool Selected;

	//Item is focused
	protected bool Focused;

	//Item is the current drop target
	protected bool DropHighlighted;
	#endregion Fields

	#region Construction and Initialization

	//Constructs the selectable item with the provided text
	public ItemBase(string text, object refEntry) : base(text, refEntry)
	{
	}

	#endregion Construction and Initialization

	#region Accessors

	//Specifies whether the item is selected
	public bool GetSelected()
	{
		return Selected;
	}

	public void SetSelected(bool value)
	{
		Selected = value;
	}

	//Specifies whether the item is focused
	public bool GetFocused()
	{
		return Focused;
	}

	public void SetFocused(bool value)
	{
		Focused = value;
	}

	//Specifies whether the item is marked as the current drop target
	public bool IsHighlighted
	{
		get { return DropHighlighted; }
	}

	public void SetDropHighlight(bool value)
	{
		DropHighlighted = value;
	}

	#endregion Accessors
}//ItemBase

#endregion ItemBase

#region LeafItem

//Item that draws in large icon or details style
internal sealed class LeafItem : ItemBase
{
	#region Fields

	private ItemCollection subItems;

	private System.Drawing.Image iconImage;

	private int overlayIndex;

	private bool blended;

	/// <summary>
	/// A value of -1 means there is no system image list index, so the icon falls back to
	/// iconImage. With neither set, no icon is drawn.
	/// </summary>
	private int iconIndex = -1;
	#endregion Fields

	#region Construction and Initialization

	//Constructs the item with the given text
	public LeafItem(string text, object tag) : base(text, tag)
	{
		subItems = new ItemCollection(this);
	}

	#endregion Construction and Initialization

	#region Accessors

	//The subitems shown in the detail columns
	public ItemCollection GetSubItems()
	{
		return subItems;
	}

	//Specifies the icon image to display on the item
	public System.Drawing.Image GetImage()
	{
		return iconImage;
	}

	public void SetImage(System.Drawing.Image value)
	{
		iconImage = value;
	}

	//Specifies the icon index to display on the item
	public int GetImageIndex()
	{
		return iconIndex;
	}

	public void SetImageIndex(int value)
	{
		iconIndex = value;
	}

	//Specifies the overlay drawn on the icon
	public int GetOverlayIndex()
	{
		return overlayIndex;
	}

	public void SetOverlayIndex(int value)
	{
		overlayIndex = value;
	}

	//Specifies whether the icon is drawn blended
	public bool GetBlended()
	{
		return blended;
	}

	public void SetBlended(bool value)
	{
		blended = value;
	}
	#endregion Accessors

	#region Bounds tests

	//The caption's row: the item's bounds
	public Rectangle GetCaptionBounds()
	{
		return Bounds;
	}

	//Determines whether the rectangle covers the item's full height
	public bool CoversVertically(Rectangle rectangle)
	{
		return rectangle.Top <= Bounds.Top && rectangle.Bottom >= Bounds.Bottom;
	}

	//Determines whether the rectangle covers the item's full width
	public bool CoversHorizontally(Rectangle rectangle)
	{
		return rectangle.Left <= Bounds.Left && rectangle.Right >= Bounds.Right;
	}

	//Determines whether the specified point is in the item or one of its subitems
	public bool HitTest(int x, int y, ref HitTestInfo hti)
	{
		bool isIn = Bounds.Contains(x, y);
		// In details view the subitem cells lie outside Bounds, so a point in any column still
		// counts as a hit. Owner must be set before this is called.
		if (!isIn && Owner.GetViewMode() == FolderViewMode.Details)
		{
			foreach (SubItem entry in GetSubItems())
			{
				if (entry.GetBounds().Contains(x, y))
				{
					isIn = true;
					break;
				}
			}
		}

		if (isIn)
		{
			// The hit test info is written only on a hit; on a miss it keeps whatever the caller
			// passed in.
			hti.Leaf = this;
		}

		return isIn;
	}//HitTest

	//Determines if the item intersects with the passed rectangle, checking its subitem rectangles too
	public override bool IsVisibleIn(Rectangle rectangle)
	{
		bool intersects = Bounds.IntersectsWith(rectangle);
		if (!intersects && Owner.GetViewMode() == FolderViewMode.Details)
		{
			foreach (SubItem subItem in GetSubItems())
			{
				if (subItem.GetBounds().IntersectsWith(rectangle))
				{
					intersects = true;
					break;
				}
			}
		}

		return intersects;
	}//IsVisibleIn
	#endregion Bounds tests

	#region Rendering

	//Renders the item in the owner's current view
	public void PaintItem(Graphics graphics, Rectangle dirtyRectangle, bool viewFocused)
	{
		// Items outside the area being repainted are skipped entirely, including the first painted item
		// assignment below.
		if (!IsVisibleIn(dirtyRectangle))
		{
			return;
		}

		// When no first painted item is set, the first item actually painted becomes it.
		if (ListHost.GetFirstPaintedItem() == null)
		{
			ListHost.SetFirstPaintedItem(this);
		}

		if (Owner.GetViewMode() == FolderViewMode.List)
		{
			this.DrawLarge(graphics, dirtyRectangle, viewFocused);
			return;
		}
		this.DrawSmall(graphics, dirtyRectangle, viewFocused);
	}//PaintItem

	//Paints the item when the owner is in large icon mode
	private void DrawLarge(Graphics graphics, Rectangle dirtyRectangle, bool viewFocused)
	{
		RenderPalette palette = ListHost.GetPalette();
		Rectangle itemBox = new Rectangle(Bounds.X + 1, Bounds.Y + 1, Bounds.Width - 1, Bounds.Height - 1);

		//Paint the item box
		if (viewFocused)
		{
			if (Selected)
			{
				graphics.FillRectangle(palette.GetHighlightBrush(), itemBox);
			}
			if (this == ListHost.GetSelectedItem())
			{
				if (Selected)
				{
					System.Windows.Forms.ControlPaint.DrawFocusRectangle(graphics,
						itemBox,
						SystemColors.HighlightText,
						SystemColors.Highlight);
				}
				else
				{
					System.Windows.Forms.ControlPaint.DrawFocusRectangle(graphics,
						itemBox,
						ListHost.GetNormalTextColor(),
						ListHost.GetItemBackColor());
				}
			}
		}
		else if (Selected)
		{
			graphics.FillRectangle(palette.GetShadowBrush(), itemBox);
		}

		//Draw the icon
		this.DrawLargeIcon(graphics, dirtyRectangle);

		int captionX = Bounds.X + 1;
		// The caption sits below the icon area: an 8 px top margin, then the icon area, then a 4
		// px gap. With Bounds.Y = 100 and a list image size of 32, the caption starts at 144.
		int captionY = Bounds.Y + 8 + ListHost.GetListImageSize() + 4;
		// The caption width, with a 1 px margin on each side.
		int captionWidth = Bounds.Width - 2;

		// The height is item height times GetCaptionLines. With an item height of 16 and a value of
		// 2, the box is 32 px tall.
		Rectangle captionBox = new Rectangle(captionX, captionY, captionWidth, ListHost.GetItemHeight() * ListHost.GetCaptionLines());

		Color captionColor;
		if (!Selected || !viewFocused)
		{
			captionColor = ListHost.GetNormalTextColor();
		}
		else
		{
			captionColor = ListHost.GetSelectedTextColor();
		}

		TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.PreserveGraphicsTranslateTransform;
		// A value of 1 gives a single ellipsised line; any other value lets the caption word-wrap
		// within the box.
		if (ListHost.GetCaptionLines() == 1)
		{
			flags |= TextFormatFlags.SingleLine;
		}
		else
		{
			flags |= TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak;
		}
		TextRenderer.DrawText(graphics, Text, ListHost.Font, captionBox, captionColor, flags);

		if (Focused)
		{
			// The focus mark is drawn 2 px outside Bounds, so it does not overlap the filled item
			// box.
			Rectangle focusBox = GdiNative.Inflate(Bounds, 2, 2);
			graphics.DrawRectangle(palette.GetAccentPen(), focusBox);
		}
	}//DrawLarge

	//Paints the item when the owner is in detail mode
	private void DrawSmall(Graphics graphics, Rectangle dirtyRectangle, bool viewFocused)
	{
		RenderPalette palette = ListHost.GetPalette();
		Rectangle headerBounds = Owner.GetHeaderPanel().Bounds();
		// The width comes from the header panel, not Bounds, so the selection fill spans every
		// column of the row.
		Rectangle itemBox = new Rectangle(Bounds.X + 1, Bounds.Y + 1, headerBounds.Width - 1, Bounds.Height - 1);

		if (viewFocused)
		{
			if (Selected)
			{
				graphics.FillRectangle(palette.GetHighlightBrush(), itemBox);
			}
			if (this == ListHost.GetSelectedItem())
			{
				if (Selected)
				{
					System.Windows.Forms.ControlPaint.DrawFocusRectangle(graphics,
						itemBox,
						SystemColors.HighlightText,
						SystemColors.Highlight);
				}
				else
				{
					System.Windows.Forms.ControlPaint.DrawFocusRectangle(graphics,
						itemBox,
						ListHost.GetNormalTextColor(),
						ListHost.GetItemBackColor());
				}
			}
		}
		else if (Selected)
		{
			graphics.FillRectangle(palette.GetShadowBrush(), itemBox);
		}

		DrawSmallIcon(graphics, dirtyRectangle);

		// The text starts past the icon column, which is a 4 px icon margin, the icon, and a 4 px
		// gap. With Bounds.X = 0 and an icon size of 16, the text starts at 24.
		int textX = Bounds.X + ListHost.GetDetailsImageSize() + 8;
		int textY = Bounds.Y;
		// The width shrinks by the same amount so the right edge stays
		// at Bounds.Right.
		int textWidth = Bounds.Width - ListHost.GetDetailsImageSize() - 8;
		Rectangle captionBounds = GetCaptionBounds();
		Rectangle captionBox = new Rectangle(textX, textY, textWidth, captionBounds.Height);

		Color captionColor;
		if (!Selected || !viewFocused)
		{
			captionColor = ListHost.GetNormalTextColor();
		}
		else
		{
			captionColor = ListHost.GetSelectedTextColor();
		}

		TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsTranslateTransform;
		// The caption follows the alignment of the first header column.
		DisplayFormatter.ApplyAlignment(Owner.GetHeaderPanel().ColumnAt(0).GetStyle(), ref flags);
		TextRenderer.DrawText(graphics, Text, ListHost.Font, captionBox, captionColor, flags);

		//Draw subitems
		foreach (SubItem currentItem in GetSubItems())
		{
			Rectangle subBounds = currentItem.GetBounds();
			// The subitem text is inset 4 px on each side of its cell.
			Rectangle subBox = new Rectangle(subBounds.X + 4, subBounds.Y, subBounds.Width - 8, subBounds.Height);
			TextFormatFlags subFlags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsTranslateTransform;

			DisplayFormatter.ApplyAlignment(currentItem.GetColumn().GetStyle(), ref subFlags);
			// Subitems use the caption's color, so they show the selected text color along with
			// it.
			TextRenderer.DrawText(graphics, currentItem.GetText(), ListHost.Font, subBox, captionColor, subFlags);
		}

		if (Focused)
		{
			Rectangle focusBox = GdiNative.Inflate(itemBox, 1, 1);
			graphics.DrawRectangle(palette.GetAccentPen(), focusBox);
		}
	}//DrawSmall

	//Draws only the item's icon in the owner's current view
	public void DrawIcon(Graphics graphics, Rectangle dirtyRectangle)
	{
		if (Owner.GetViewMode() == FolderViewMode.List)
		{
			DrawLargeIcon(graphics, dirtyRectangle);
			return;
		}
		DrawSmallIcon(graphics, dirtyRectangle);
	}//DrawIcon

	//Draws the icon for large icon mode
	private void DrawLargeIcon(Graphics graphics, Rectangle dirtyRectangle)
	{
		if (iconIndex < 0 && iconImage == null)
		{
			return;
		}

		int iconSize = ListHost.GetListImageSize();
		// A valid index takes precedence over iconImage, and its size is the image list's item
		// size.
		Size imageSize = iconIndex >= 0 ? ListHost.GetListImages().GetItemSize() : iconImage.Size;
		int iconX = Bounds.X + 12;
		if (imageSize.Width < iconSize)
		{
			// The icon is centered only when it is narrower than the icon area, within Bounds less
			// 12 px on each side. With a width of 96 and an image 32 px wide, iconX is Bounds.X +
			// 32.
			iconX += (Bounds.Width - 24 - imageSize.Width) / 2;
		}
		int iconY = Bounds.Y + 8;
		if (imageSize.Height < iconSize)
		{
			// Vertical centering leaves out 8 px top and bottom plus one caption line's height.
			iconY += (Bounds.Height - 16 - ListHost.GetItemHeight() - imageSize.Height) / 2;
		}

		if (iconIndex >= 0)
		{
			// Only the image list path subtracts the dirty rectangle's origin. DrawImage below
			// uses the item coordinates unchanged.
			iconX -= dirtyRectangle.X;
			iconY -= dirtyRectangle.Y;
			ListHost.GetListImages().Draw(graphics, iconX, iconY, iconIndex, overlayIndex, blended);
			return;
		}

		// An image larger than the icon area is squeezed to iconSize on that axis, without keeping
		// its aspect ratio. A smaller image is drawn at its natural size.
		int width = imageSize.Width < iconSize ? imageSize.Width : iconSize;
		int height = imageSize.Height < iconSize ? imageSize.Height : iconSize;
		graphics.DrawImage(iconImage, iconX, iconY, width, height);
	}//DrawLargeIcon

	//Draws the icon for detail mode
	private void DrawSmallIcon(Graphics graphics, Rectangle dirtyRectangle)
	{
		if (iconIndex < 0 && iconImage == null)
		{
			return;
		}

		int iconSize = ListHost.GetDetailsImageSize();
		Size imageSize = iconIndex >= 0 ? ListHost.GetDetailsImages().GetItemSize() : iconImage.Size;
		int iconX = Bounds.X + 4;
		if (imageSize.Width < iconSize)
		{
			// In details view the icon centers within the icon column, not across the whole row.
			iconX += (iconSize - imageSize.Width) / 2;
		}
		int iconY = Bounds.Y + 2;
		if (imageSize.Height < iconSize)
		{
			// Vertical centering leaves a 2 px margin at top and bottom.
			iconY += (Bounds.Height - 4 - imageSize.Height) / 2;
		}

		if (iconIndex >= 0)
		{
			iconX -= dirtyRectangle.X;
			iconY -= dirtyRectangle.Y;
			ListHost.GetDetailsImages().Draw(graphics, iconX, iconY, iconIndex, overlayIndex, blended);
			return;
		}

		int width = imageSize.Width < iconSize ? imageSize.Width : iconSize;
		int height = imageSize.Height < iconSize ? imageSize.Height : iconSize;
		graphics.DrawImage(iconImage, iconX, iconY, width, height);
	}//DrawSmallIcon
	#endregion Rendering
}//LeafItem
#endregion LeafItem
