/*
 * Provides a tree node that measures and draws its own row, an optional column header and a tile
 * panel below the row, then does the same for its children when it is expanded. Layout must run
 * before Paint and HitTest, because both read the row, tile and overall bounds that only Layout
 * sets. Layout shares a running y and a widest-right-edge width through ref parameters, so nodes
 * stack downward in call order. Paint and HitTest place the expand glyph and the chevron at the
 * same offsets from the row's left edge. SetHostView passes the view on to the child, column and
 * tile collections.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

sealed class TreeItem : ItemBase {
    private FolderViewMode m_ViewMode;
    private ColumnCollection m_HeaderPanel;
    private SortableItemCollection m_Nodes;
    private TileCollection m_Tiles;
    private Image m_ExpandedCustomIcon;
    private Image m_CollapsedCustomIcon;
    private Int32 m_OverlayIndex;
    private Boolean m_Blended;
    private Boolean m_HasChildren;
    private Boolean m_HasSubItems;
    private Boolean m_IsExpanded;
    private Boolean m_ShowSubItems;
    private Rectangle m_NodeBounds;
    private Rectangle m_TilesBounds;
    /// <summary>
    /// A value of -1 means no image-list entry; Layout and Paint test for an index of 0 or more.
    /// </summary>
    private int m_ExpandedCustomIconIndex = -1;
    /// <summary>
    /// Same rule as the expanded index: -1 means the collapsed state has no image-list entry.
    /// </summary>
    private int m_CollapsedCustomIconIndex = -1;

    public TreeItem(String text, Object tag) : base(text, tag) {
        m_HeaderPanel = new ColumnCollection(this);
        m_Nodes = new SortableItemCollection(this);
        m_Tiles = new TileCollection(this);
    }

    public override NodeTreeView GetHostView() {
        return base.GetHostView();
    }

    /// <summary>
    /// The child, column and tile collections each receive the same view, so a new host reaches
    /// every part this node lays out and paints.
    /// </summary>
    public override void SetHostView(NodeTreeView view) {
        base.SetHostView(view);
        m_Nodes.SetHost(view);
        m_HeaderPanel.SetView(view);
        m_Tiles.SetHost(view);
    }

    // A selected node is drawn with the selection colours.
    private Boolean IsSelected {
        get { return Selected; }
    }

    public ColumnCollection GetHeaderPanel() {
        return m_HeaderPanel;
    }

    public SortableItemCollection GetChildNodes() {
        return this.m_Nodes;
    }

    public TileCollection GetSubItems() {
        return m_Tiles;
    }

    public FolderViewMode GetViewMode() {
        return this.m_ViewMode;
    }

    public void SetViewMode(FolderViewMode value) {
        this.m_ViewMode = value;
    }

    public Rectangle GetSubItemBounds() {
        return this.m_TilesBounds;
    }

    public Rectangle GetItemBounds() {
        return this.m_NodeBounds;
    }

    public Boolean GetHasChildren() {
        return this.m_HasChildren;
    }

    public void SetHasChildren(Boolean value) {
        this.m_HasChildren = value;
    }

    public Boolean GetHasSubItems() {
        return this.m_HasSubItems;
    }

    public void SetHasSubItems(Boolean value) {
        this.m_HasSubItems = value;
    }

    public Boolean GetExpanded() {
        return this.m_IsExpanded;
    }

    public void SetExpanded(Boolean value) {
        this.m_IsExpanded = value;
    }

    public Boolean GetShowSubItems() {
        return this.m_ShowSubItems;
    }

    public void SetShowSubItems(Boolean value) {
        this.m_ShowSubItems = value;
    }

    public Image GetExpandedImage() {
        return m_ExpandedCustomIcon;
    }

    public void SetExpandedImage(Image value) {
        m_ExpandedCustomIcon = value;
    }

    public Image GetCollapsedImage() {
        return m_CollapsedCustomIcon;
    }

    public void SetCollapsedImage(Image value) {
        m_CollapsedCustomIcon = value;
    }

    public Int32 GetExpandedImageIndex() {
        return m_ExpandedCustomIconIndex;
    }

    public void SetExpandedImageIndex(Int32 value) {
        m_ExpandedCustomIconIndex = value;
    }

    public Int32 GetCollapsedImageIndex() {
        return m_CollapsedCustomIconIndex;
    }

    public void SetCollapsedImageIndex(Int32 value) {
        m_CollapsedCustomIconIndex = value;
    }

    public Int32 GetOverlayIndex() {
        return m_OverlayIndex;
    }

    public void SetOverlayIndex(Int32 value) {
        m_OverlayIndex = value;
    }

    public Boolean GetBlended() {
        return m_Blended;
    }

    public void SetBlended(Boolean value) {
        m_Blended = value;
    }

    /// <summary>
    /// Returns true only when the rectangle covers the whole row vertically. For a row spanning 100
    /// to 130, a rectangle spanning 90 to 140 passes and one spanning 110 to 140 fails. Only the
    /// row is checked, not the header or tiles.
    /// </summary>
    public Boolean IsInVerticalRange(Rectangle rectangle) {
        if (rectangle.Top > m_NodeBounds.Top) {
            return false;
        }
        return rectangle.Bottom >= m_NodeBounds.Bottom;
    }

    public void Layout(Graphics g, Int32 availableWidth, Int32 x, ref int y, ref int width, Boolean recurse) {
        SizeF textSize = g.MeasureString(Text, View.Font);
        // Matches Paint, which puts the icon at X + 1 + 5 + 14 + 14 = X + 34, after the expand
        // glyph and the chevron.
        int expandWidth = 34; //10 + 9 + 5 + 10;
        Size imageSize = Size.Empty;
        // Icon width is reserved only when a custom image or a non-negative index is set for the
        // current state; a custom image takes the node image size as its square size.
        if (m_IsExpanded) {
            if (m_ExpandedCustomIcon != null) {
                imageSize = new Size(View.GetNodeImageSize(), View.GetNodeImageSize());
            } else {
                if (m_ExpandedCustomIconIndex >= 0) {
                    imageSize = View.GetNodeImages().GetItemSize();
                }
            }
        } else {
            if (m_CollapsedCustomIcon != null) {
                imageSize = new Size(View.GetNodeImageSize(), View.GetNodeImageSize());
            } else {
                if (m_CollapsedCustomIconIndex >= 0) {
                    imageSize = View.GetNodeImages().GetItemSize();
                }
            }
        }
        // The row width is the glyph area plus the icon plus the text plus 8 of padding. For text
        // measuring 60 by 15 and a 16-wide icon, the row is 34 + 16 + 60 + 8 = 118 wide and 15 + 8
        // = 23 high.
        this.m_NodeBounds = new Rectangle(x, y, expandWidth + imageSize.Width + (int)(textSize.Width) + 8, (int)(textSize.Height) + 8);

        int nextY = y + this.m_NodeBounds.Height;

        // In Details mode the columns are laid out directly under the row, and nextY moves past
        // the header even when the tiles are hidden.
        if (m_ViewMode == FolderViewMode.Details) {
            m_HeaderPanel.LayoutColumns(x, nextY);
            nextY += m_HeaderPanel.Bounds().Height;
        }

        // Tiles get bounds only when they are shown and there are some; otherwise the tile area
        // has zero height.
        if (this.m_ShowSubItems && this.m_Tiles.Count > 0) {
            m_TilesBounds = this.m_Tiles.LayoutTiles(availableWidth, x, nextY);
        } else {
            m_TilesBounds = Rectangle.Empty;
        }

        // The row and the tile panel are widened to match each other. A 118-wide row over a
        // 300-wide tile panel becomes 300 wide.
        if (this.m_NodeBounds.Width < this.m_TilesBounds.Width) {
            this.m_NodeBounds.Width = this.m_TilesBounds.Width;
        } else {
            this.m_TilesBounds.Width = this.m_NodeBounds.Width;
        }

        // The header height counts toward the total only in Details mode with visible tiles, the
        // same condition Paint uses to draw the header.
        int TotalHeight = this.m_NodeBounds.Height + this.m_TilesBounds.Height;

        if (m_ViewMode == FolderViewMode.Details && this.m_ShowSubItems == true && this.m_Tiles.Count > 0) {
            TotalHeight += this.m_HeaderPanel.Bounds().Height;
        }

        this.Bounds = new Rectangle(x, y, this.m_NodeBounds.Width, TotalHeight);
        // The width is raised to the rightmost edge seen so far and is never lowered here, so the
        // caller's starting value acts as a minimum.
        int RightHandBound = x + this.Bounds.Width;
        if (RightHandBound > width) {
            width = RightHandBound;
        }

        // Children are indented by the view's child indent; Paint uses the same value to
        // reach back to the connector column.
        x = x + View.GetChildIndent();
        // The next node starts 8 pixels below this node's full bounds. With y = 10 and a height of
        // 23, y becomes 41.
        y = y + (Bounds.Height + 8);

        //now calc the bounds of the children
        if (recurse && this.m_IsExpanded) {
            m_Nodes.LayoutItems(g, availableWidth, x, ref y, ref width);
        }
    }

    public void Paint(Graphics g, Rectangle ClipRectangle, Boolean IsFocused) {
        RenderPalette palette = View.GetPalette();

        // Only the row, header and tiles depend on this test; the connector, highlight border and
        // children below are handled even when the row is outside the clip.
        if (IsVisibleIn(ClipRectangle)) {
            // The first visible node painted becomes the first painted item when none has been set.
            if (View.GetFirstPaintedItem() == null) {
                View.SetFirstPaintedItem(this);
            }

            g.DrawRectangle(palette.GetLinePen(), this.m_NodeBounds);

            // The fill starts one pixel inside the outline on the top and left, so the outline
            // drawn just above stays visible.
            Rectangle bounds = new Rectangle(this.m_NodeBounds.X + 1, this.m_NodeBounds.Y + 1, this.m_NodeBounds.Width - 1, this.m_NodeBounds.Height - 1);

            // With focus, a selected row uses the highlight brush; without focus, the shadow
            // brush. The focus rectangle goes only on the view's selected item.
            if (IsFocused) {
                if (IsSelected) {
                    g.FillRectangle(palette.GetHighlightBrush(), bounds);
                } else {
                    g.FillRectangle(palette.GetItemBackBrush(), bounds);
                }
                if (this == View.GetSelectedItem()) {
                    if (IsSelected) {
                        ControlPaint.DrawFocusRectangle(g, bounds, SystemColors.HighlightText, SystemColors.Highlight);
                    } else {
                        ControlPaint.DrawFocusRectangle(g, bounds, View.GetNormalTextColor(), View.GetItemBackColor());
                    }
                }
            } else {
                if (IsSelected) {
                    g.FillRectangle(palette.GetShadowBrush(), bounds);
                } else {
                    g.FillRectangle(palette.GetItemBackBrush(), bounds);
                }
            }

            // An unselected node never uses the hot glyphs or the selected text colour.
            Boolean focusSelected;
            if (IsSelected) {
                focusSelected = IsFocused;
            } else {
                focusSelected = false;
            }

            Bitmap expandIcon = null;
            // The expand glyph is active when the flag is set or the node actually has children;
            // otherwise the disabled icon is drawn.
            if (m_HasChildren || this.m_Nodes.Count > 0) {
                if (m_IsExpanded) {
                    if (focusSelected) {
                        expandIcon = ToolIcons.MinusHotIcon();
                    } else {
                        expandIcon = ToolIcons.MinusIcon();
                    }
                } else {
                    if (focusSelected) {
                        expandIcon = ToolIcons.PlusHotIcon();
                    } else {
                        expandIcon = ToolIcons.PlusIcon();
                    }
                }
            } else {
                expandIcon = ToolIcons.DisabledIcon();
            }

            // The glyph sits 6 pixels in and is roughly centred. For a row at Y 100 with height
            // 23, y = 100 + 11 - 4 = 107; HitTest uses the same origin.
            int x = this.m_NodeBounds.X + 1 + 5;

            int y = m_NodeBounds.Top + m_NodeBounds.Height / 2 - 4;
            g.DrawImageUnscaled(expandIcon, x, y);
            x = x + 14;

            Bitmap checkIcon = null;

            // The chevron points up while the tiles are shown and down while they are hidden, and
            // it is enabled by the flag or by existing tiles.
            if (m_HasSubItems || this.m_Tiles.Count > 0) {
                if (m_ShowSubItems) {
                    if (focusSelected) {
                        checkIcon = ToolIcons.ChevronUpHotIcon();
                    } else {
                        checkIcon = ToolIcons.ChevronUpIcon();
                    }
                } else {
                    if (focusSelected) {
                        checkIcon = ToolIcons.ChevronDownHotIcon();
                    } else {
                        checkIcon = ToolIcons.ChevronDownIcon();
                    }
                }
            } else {
                checkIcon = ToolIcons.DisabledIcon();
            }
            g.DrawImageUnscaled(checkIcon, x, y);
            x = x + 14;

            //image begins here
            Image image = null;
            int imageIndex = -1;

            Boolean ShowExpandedCustomIcon;
            // The expanded icon needs visible content: an expanded node with no children and no
            // shown tiles uses the collapsed icon here, although Layout chooses by m_IsExpanded
            // alone.
            if (m_IsExpanded && this.m_Nodes.Count > 0) {
                ShowExpandedCustomIcon = true;
            } else {
                if (m_ShowSubItems && this.m_Tiles.Count > 0) {
                    ShowExpandedCustomIcon = true;
                } else {
                    ShowExpandedCustomIcon = false;
                }
            }

            // Both an image and an index can be set; the drawing below prefers the image.
            if (ShowExpandedCustomIcon) {
                if (this.m_ExpandedCustomIcon != null) {
                    image = this.m_ExpandedCustomIcon;
                }
                if (this.m_ExpandedCustomIconIndex >= 0) {
                    imageIndex = this.m_ExpandedCustomIconIndex;
                }
            } else {
                if (this.m_CollapsedCustomIcon != null) {
                    image = this.m_CollapsedCustomIcon;
                }
                if (this.m_CollapsedCustomIconIndex >= 0) {
                    imageIndex = this.m_CollapsedCustomIconIndex;
                }
            }

            if (image != null || imageIndex >= 0) {
                // The icon is centred on the node image size and rounded up. For a row at 100 with
                // height 23 and size 16, imageY = 100 + ceil(3.5) = 104.
                int imageY = m_NodeBounds.Top + (int)Math.Ceiling((m_NodeBounds.Height - View.GetNodeImageSize()) / 2f);

                if (image != null) {
                    g.DrawImageUnscaled(image, x, imageY);
                } else {
                    // Unlike the DrawImageUnscaled call above, coordinates for the image list are
                    // given relative to the clip rectangle's origin.
                    int DrawImageX = x - ClipRectangle.X;
                    int DrawImageY = imageY - ClipRectangle.Y;

                    View.GetNodeImages().Draw(g, DrawImageX, DrawImageY, imageIndex, m_OverlayIndex, m_Blended);
                }
                x = x + View.GetNodeImageSize() + 4;
            }

            // The text sits 4 pixels below the row's top, at the x left after the glyphs and any
            // icon.
            y = m_NodeBounds.Y + 4;
            Color colour;
            if (focusSelected) {
                colour = View.GetSelectedTextColor();
            } else {
                colour = View.GetNormalTextColor();
            }
            // SingleLine and NoPrefix keep the text on one line with '&' shown literally;
            // PreserveGraphicsTranslateTransform makes TextRenderer honour any translation on g.
            TextFormatFlags Flags = TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.PreserveGraphicsTranslateTransform;
            TextRenderer.DrawText(g, Text, View.Font, new Point(x, y), colour, Flags);

            if (m_ShowSubItems && this.m_Tiles.Count > 0) {
                if (GetViewMode() == FolderViewMode.Details) {
                    // The header background spans the node's full width, not just the width of the
                    // columns.
                    Rectangle HeaderBackgroundBounds = new Rectangle(m_HeaderPanel.Bounds().X, m_HeaderPanel.Bounds().Y, Bounds.Width, m_HeaderPanel.Bounds().Height);

                    g.FillRectangle(palette.GetHeaderBackBrush(), HeaderBackgroundBounds);
                    g.DrawRectangle(palette.GetLinePen(), HeaderBackgroundBounds);

                    this.m_HeaderPanel.DrawColumns(g, ClipRectangle);
                }
                g.FillRectangle(palette.GetTilesBackBrush(), this.m_TilesBounds);
                g.DrawRectangle(palette.GetLinePen(), this.m_TilesBounds);
                this.m_Tiles.PaintTiles(g, ClipRectangle, IsFocused);
            }
        }

        //section links the item to its parent
        Boolean topHalfLine = false;
        Boolean bottomHalfLine = false;

        int left = 0;
        int bottom = 0;
        int right = 0;
        int middle = 0;

        // A node without an owner is a root and gets no connector.
        if (OwnerNode == null) {
            topHalfLine = false;
            bottomHalfLine = false;
        } else {
            Rectangle OwnerBounds = OwnerNode.GetBounds();
            Boolean outsideClip;
            // The connector is skipped when the owner starts below the clip or this node ends
            // above it, since the span between them cannot be visible then.
            if (OwnerBounds.Top <= ClipRectangle.Bottom) {
                outsideClip = Bounds.Bottom < ClipRectangle.Top;
            } else {
                outsideClip = true;
            }
            if (!outsideClip) {
                topHalfLine = true;
                // Only the last child draws the vertical line, from the owner's bottom down to its
                // own middle. That one line passes the earlier siblings, which lie above it.
                if (this == OwnerNode.GetChildNodes().GetItemAt(OwnerNode.GetChildNodes().Count - 1)) {
                    bottomHalfLine = true;
                }
                bottom = OwnerBounds.Bottom + 1;
            }
        }

        if (topHalfLine || bottomHalfLine) {
            // This reaches back to the parent's X + 10, near its expand glyph. For a parent at X
            // 20 with an indent of 19, the child is at 39 and left = 39 - 19 + 10 = 30.
            left = this.m_NodeBounds.X - View.GetChildIndent() + 8 + 2;
            right = this.m_NodeBounds.X;
            middle = this.m_NodeBounds.Y + this.m_NodeBounds.Height / 2;

            if (bottomHalfLine) {
                g.DrawLine(palette.GetConnectorPen(), left, bottom, left, middle);
            }

            if (topHalfLine) {
                g.DrawLine(palette.GetConnectorPen(), left, middle, right, middle);
            }
        }

        //finally draw a border around the highlighted item
        if (IsHighlighted) {
            // The border surrounds the full bounds, including the header and tiles.
            Rectangle HighlightBorder = GdiNative.Inflate(this.Bounds, 3, 3);
            g.DrawRectangle(palette.GetAccentPen(), HighlightBorder);
        }

        //now draw children
        if (m_IsExpanded && this.m_Nodes.Count > 0) {
            m_Nodes.PaintItems(g, ClipRectangle, IsFocused);
        }
    }

    public Boolean HitTest(Int32 x, Int32 y, ref HitTestInfo state) {
        Boolean found = false;

        // This method only ever sets state.OnExpandBox and state.OnCheckBox to true, never back to
        // false, so state should start cleared.
        if (this.m_NodeBounds.Contains(x, y)) {
            found = true;

            state.Node = this;

            if (this.m_HasChildren || this.m_Nodes.Count > 0) {
                // The box uses the same origin as the expand glyph in Paint and a 9 by 9 size,
                // enlarged by Inflate before testing.
                Rectangle ExpandBoxBounds = new Rectangle(m_NodeBounds.X + 1 + 5, m_NodeBounds.Top + m_NodeBounds.Height / 2 - 4, 9, 9);
                ExpandBoxBounds = GdiNative.Inflate(ExpandBoxBounds, 3, 3);
                if (ExpandBoxBounds.Contains(x, y)) {
                    state.OnExpandBox = true;
                }
            }

            if (this.m_HasSubItems || this.m_Tiles.Count > 0) {
                // X + 1 + 5 + 9 + 5 = X + 20 matches where Paint draws the chevron.
                Rectangle CheckBoxBounds = new Rectangle(m_NodeBounds.X + 1 + 5 + 9 + 5, m_NodeBounds.Top + m_NodeBounds.Height / 2 - 4, 9, 9);
                CheckBoxBounds = GdiNative.Inflate(CheckBoxBounds, 3, 3);
                if (CheckBoxBounds.Contains(x, y)) {
                    state.OnCheckBox = true;
                }
            }
        }

        // Headers and tiles are tested only while tiles are shown, and headers only in Details
        // mode, as Paint draws them, since their stored bounds may be stale otherwise.
        if (!found && this.m_ShowSubItems) {
            Rectangle headerRectangle = this.m_HeaderPanel.Bounds();
            if (GetViewMode() == FolderViewMode.Details && this.m_Tiles.Count > 0 && headerRectangle.Contains(x, y)) {
                state.Node = this;
                // The column lookup fills in the rest of state.
                this.m_HeaderPanel.FindColumnAt(x, y, ref state);

                found = true;
            }

            if (!found && this.m_TilesBounds.Contains(x, y)) {
                state.Node = this;
                // The tile lookup fills in the rest of state.
                this.m_Tiles.HitTestTiles(x, y, ref state);

                found = true;
            }
        }

        // Children are searched only when the point missed this node's own parts, and only while
        // the node is expanded; their result becomes this method's result.
        if (!found && this.m_IsExpanded) {
            found = this.m_Nodes.HitTestItems(x, y, ref state);
        }

        return found;
    }
}
