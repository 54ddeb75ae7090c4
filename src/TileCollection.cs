/*
 * Holds the leaf items of one tree item. When a comparer is set, they are kept in comparer order.
 * Layout arranges them either as a wrapping grid (List view mode) or as one row per item, with one
 * cell per column. Adding an item gives it the owner and view; removing or clearing resets both
 * and drops the item from the view's selection. Removal, clearing and layout all read the view set
 * by SetHost. tilesPerRow is set by grid layout and feeds GetColumnCount, GetRowCount and
 * GetRowIndex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

internal sealed class TileCollection : CollectionBase, IEnumerable<LeafItem>
{
	private TreeItem owner;
	private NodeTreeView view;
	private int tilesPerRow;
	private IComparer comparer;
	
	
	public TileCollection(TreeItem owner)
	{
		this.owner = owner;
	}
	
	
	/// <summary>
	/// CollectionBase calls this after a removal through List. It does not run for removals through
	/// InnerList.
	/// </summary>
	protected override void OnRemoveComplete(int index, object value)
	{
		LeafItem node = (LeafItem)value;
		node.SetOwner(null);
		node.SetView(null);
		this.view.GetSelectedItems().Remove(node);
	}
	
	/// <summary>
	/// Runs before the items are cleared, so List still holds every item to detach.
	/// </summary>
	protected override void OnClear()
	{
		foreach (LeafItem node in this.List)
		{
			node.SetOwner(null);
			node.SetView(null);
			this.view.GetSelectedItems().Remove(node);
		}
	}
	
	public LeafItem GetTile(int index)
	{
		return (LeafItem)this.List[index];
	}
	
	public void SetTile(int index, LeafItem node)
	{
		this.List[index] = node;
	}
	
	IEnumerator<LeafItem> IEnumerable<LeafItem>.GetEnumerator()
	{
		foreach (LeafItem node in this.List)
			yield return node;
	}
	
	public void AddTile(LeafItem node)
	{
		node.SetOwner(this.owner);
		node.SetView(this.view);
		this.DoAdd(node);
	}
	
	public int IndexOfTile(LeafItem node)
	{
		return this.List.IndexOf(node);
	}
	
	public void RemoveTile(LeafItem node)
	{
		this.List.Remove(node);
	}
	
	public void ResortTile(LeafItem node)
	{
		// Removing through InnerList skips OnRemoveComplete, so the node keeps its owner, its view
		// and its selected state while DoAdd puts it back in sorted position.
		this.InnerList.Remove(node);
		this.DoAdd(node);
	}
	
	private void DoAdd(LeafItem node)
	{
		if (this.comparer == null)
			this.List.Add(node);
		else
		{
			// BinarySearch returns the complement of the insertion point when no equal item
			// exists. For example, -3 becomes index 2. When an equal item exists, the node is
			// inserted at that item's index.
			int index = this.GetIndexForSort(node);
			if (index < 0)
				index = ~index;
			this.List.Insert(index, node);
		}
	}
	
	public void SortItems()
	{
		// Sorting InnerList reorders the items without calling any of the collection hooks.
		this.InnerList.Sort(this.comparer);
	}
	
	private int GetIndexForSort(LeafItem node)
	{
		return this.InnerList.BinarySearch(node, this.comparer);
	}
	
	public Rectangle LayoutTiles(int availableWidth, int x, int y)
	{
		if (this.owner.GetViewMode() == FolderViewMode.List)
			return this.LayoutGrid(availableWidth, x, y);
		else
			return this.LayoutRows(x, y);
	}
	
	private Rectangle LayoutGrid(int availableWidth, int x, int y)
	{
		// Tile width and height both start from the list image size, so tiles are laid out on a square
		// base plus room for the label lines.
		int tileWidth = this.view.GetListImageSize() + 24;
		int tileHeight = this.view.GetListImageSize() + 16 + this.view.GetItemHeight() * this.view.GetCaptionLines();
		double perRow;
		if (this.view.GetItemCountMode() == ItemCountMode.Custom)
			this.tilesPerRow = this.view.GetHorizontalItemCount();
		else
		{
			// The division is done in integers before the value is stored as a double, so the
			// result is already whole. For example, width 500, x 20 and tileWidth 72 give 480 / 72
			// = 6. A result of 0 is raised to 1 so the modulo below always has a divisor.
			perRow = (availableWidth - x) / tileWidth;
			this.tilesPerRow = (int)Math.Floor(perRow);
			if (this.tilesPerRow == 0)
				this.tilesPerRow = 1;
		}
		
		int tileX = x;
		int tileY = y;
		for (int i = 0; i < this.Count; i++)
		{
			LeafItem node = this.GetTile(i);
			node.SetBounds(new Rectangle(tileX, tileY, tileWidth, tileHeight));
			// The row wraps after every tilesPerRow tiles. With 6 per row, index 5 ends the first
			// row.
			if ((i + 1) % this.tilesPerRow == 0)
			{
				tileX = x;
				tileY += tileHeight;
			}
			else
				tileX += tileWidth;
		}
		
		// The column count is clamped to the item count so the returned width fits short lists.
		// With no items it becomes 0, and GetRowCount then returns 0.
		this.tilesPerRow = this.Count < this.tilesPerRow ? this.Count : this.tilesPerRow;
		int totalWidth = tileWidth * this.tilesPerRow;
		int totalHeight = tileHeight * this.GetRowCount();
		return new Rectangle(x, y, totalWidth, totalHeight);
	}
	
	private Rectangle LayoutRows(int x, int y)
	{
		int rowHeight;
		// Row height is the larger of item height and details image size plus 4 pixels of padding.
		if (this.view.GetItemHeight() > this.view.GetDetailsImageSize())
			rowHeight = this.view.GetItemHeight() + 4;
		else
			rowHeight = this.view.GetDetailsImageSize() + 4;
		
		int cellX = x;
		int rowY = y;
		foreach (LeafItem node in this)
		{
			cellX = x;
			// The item's own cell takes the width of the header panel's first column. Each subitem
			// then follows to the right with the width of its own column.
			node.SetBounds(new Rectangle(cellX, rowY, this.owner.GetHeaderPanel().ColumnAt(0).GetWidth(), rowHeight));
			cellX += node.GetBounds().Width;
			
			foreach (SubItem cell in node.GetSubItems())
			{
				cell.SetBounds(new Rectangle(cellX, rowY, cell.GetColumn().GetWidth(), rowHeight));
				cellX += cell.GetBounds().Width;
			}
			
			rowY += rowHeight;
		}
		
		int totalHeight = rowHeight * this.Count;
		// The width returned is the header panel's width, not the sum of the cell widths.
		return new Rectangle(x, y, this.owner.GetHeaderPanel().Bounds().Width, totalHeight);
	}
	
	
	public void PaintTiles(Graphics g, Rectangle dirtyArea, bool viewFocused)
	{
		foreach (LeafItem node in this.List)
			node.PaintItem(g, dirtyArea, viewFocused);
	}
	
	public bool HitTestTiles(int x, int y, ref HitTestInfo hitInfo)
	{
		bool result = false;
		foreach (LeafItem node in this.List)
		{
			// The first item in list order that reports a hit wins.
			if (node.HitTest(x, y, ref hitInfo))
			{
				result = true;
				break;
			}
		}
		return result;
	}
	
	public int GetColumnCount()
	{
		return this.tilesPerRow;
	}
	
	public int GetRowCount()
	{
		if (this.tilesPerRow == 0)
			return 0;
		float total = this.Count;
		// Float division followed by a ceiling counts a partly filled row: 13 items at 6 per row
		// give 2.17, which becomes 3.
		return (int)Math.Ceiling(total / this.tilesPerRow);
	}
	
	public void SetHost(NodeTreeView view)
	{
		this.view = view;
		foreach (LeafItem node in this.List)
			node.SetView(view);
	}
	
	public IComparer GetSorter()
	{
		return this.comparer;
	}
	
	public void SetSorter(IComparer value)
	{
		// The items are re-sorted only when a different comparer object is assigned.
		bool sortAgain = (this.comparer != value);
		this.comparer = value;
		if (sortAgain)
			this.SortItems();
	}
	
	public int GetRowIndex(LeafItem node)
	{
		int index = this.IndexOfTile(node);
		// Returns a row number that starts at 1. Index 6 with 6 per row gives ceil(7/6) = 2. A
		// node that isn't in the collection gives index -1, which maps to 0.
		return (int)Math.Ceiling((float)(index + 1) / this.tilesPerRow);
	}
	
	public LeafItem GetNextTile(LeafItem node)
	{
		int index = this.IndexOfTile(node);
		int nextIndex = index + 1;
		// A node that isn't in the collection gives index -1, so a non-empty collection returns
		// its first tile.
		if (nextIndex <= this.Count - 1)
			return this.GetTile(nextIndex);
		else
			return null;
	}
	
	public LeafItem GetPreviousTile(LeafItem node)
	{
		int index = this.IndexOfTile(node);
		int prevIndex = index - 1;
		if (prevIndex >= 0)
			return this.GetTile(prevIndex);
		else
			return null;
	}
}
