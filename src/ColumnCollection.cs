/*
 * Keeps the ordered column headers of one tree item. Each added column gets that item as owner
 * plus the current view, and the columns are laid out left to right as one header strip, painted,
 * hit-tested, and share a single sort direction. LayoutColumns reads the row height from the
 * stored view, so SetView must run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

internal sealed class ColumnCollection : CollectionBase, IEnumerable<ColumnHeader>
{
    private TreeItem owner;

    private NodeTreeView treeView;

    private Rectangle bounds;

    public ColumnCollection(TreeItem owner)
    {
        this.owner = owner;
    }

    public ColumnHeader ColumnAt(int index)
    {
        return (ColumnHeader)List[index];
    }

    public void SetColumnAt(int index, ColumnHeader column)
    {
        List[index] = column;
    }

    IEnumerator<ColumnHeader> IEnumerable<ColumnHeader>.GetEnumerator()
    {
        foreach (ColumnHeader item in base.List)
        {
            yield return item;
        }
    }

    public ColumnHeader AddColumn(ColumnHeader column)
    {
        column.SetOwner(owner);
        // The column takes whatever view was last passed to SetView, which is null if
        // SetView has not run yet.
        column.SetHostView(treeView);
        base.List.Add(column);
        return column;
    }

    public void RemoveColumn(ColumnHeader column)
    {
        base.List.Remove(column);
    }

    public int IndexOfColumn(ColumnHeader column)
    {
        return base.List.IndexOf(column);
    }

    /// <summary>
    /// Rebuilds the strip from scratch: each column starts where the previous one ended, and the
    /// strip width is the sum of the widths. For left 10 and widths 50 and 30, the columns sit at x
    /// 10 and 60, and the strip is 80 wide and one item height plus 8 tall.
    /// </summary>
    public void LayoutColumns(int left, int top)
    {
        bounds = default(Rectangle);
        bounds.Location = new Point(left, top);
        bounds.Height = treeView.GetItemHeight() + 8;
        int columnLeft = left;
        foreach (ColumnHeader item in this)
        {
            item.SetBounds(new Rectangle(columnLeft, top, item.GetWidth(), bounds.Height));
            columnLeft += item.GetWidth();
            bounds.Width += item.GetWidth();
        }
    }

    public void DrawColumns(Graphics graphics, Rectangle clip)
    {
        foreach (ColumnHeader item in this)
        {
            item.PaintHeader(graphics, clip);
        }
    }

    /// <summary>
    /// Stops at the first column that reports a hit, so list order decides which header wins.
    /// </summary>
    public void FindColumnAt(int x, int y, ref HitTestInfo hitInfo)
    {
        foreach (ColumnHeader item in this)
        {
            if (item.HitTestHeader(x, y, ref hitInfo))
            {
                break;
            }
        }
    }

    /// <summary>
    /// Also pushes the view into columns added before this call.
    /// </summary>
    public void SetView(NodeTreeView view)
    {
        treeView = view;
        foreach (ColumnHeader item in List)
        {
            item.SetHostView(view);
        }
    }

    public Rectangle Bounds()
    {
        return bounds;
    }

    /// <summary>
    /// CollectionBase calls this after a removal through the list, so a removed column keeps no
    /// link to this item or view.
    /// </summary>
    protected override void OnRemoveComplete(int index, object value)
    {
        ColumnHeader column = (ColumnHeader)value;
        column.SetOwner(null);
        column.SetHostView(null);
    }

    /// <summary>
    /// Only the given column gets a direction. If it is not in the list, every column ends with
    /// None.
    /// </summary>
    public void SetSortOrder(ColumnHeader column, bool ascending)
    {
        foreach (ColumnHeader item in this)
        {
            if (column == item)
            {
                item.SetSortOrder(ascending ? SortOrder.Ascending : SortOrder.Descending);
            }
            else
            {
                item.SetSortOrder(SortOrder.None);
            }
        }
    }
}
