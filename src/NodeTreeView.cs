/*
 * A scrollable canvas control that shows a tree of branches (TreeItem), where each branch can also
 * show its leaf tiles (LeafItem) in List or Details layouts with column headers. The key, mouse,
 * double-click and wheel handlers move client coordinates into content space and hit test through
 * the root collection. They then update the focused item (selectedItem) and the ordered selection
 * list (selectedItems), and fire the change hooks only when a copy taken beforehand differs.
 * UpdateLayout re-lays out through ComputeContentSize while holding one anchor item still in the
 * viewport. After each paint, a background thread draws icons for visible leaves that have no
 * image, sharing a queue and two flags under imageLock. Most handlers join that thread before they
 * touch the tree or viewport, and bulk expand, collapse, check and uncheck walks run with
 * isRefreshing set and stop on Escape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

class NodeTreeView : ScrollableCanvas
{
	/// <summary>
	/// Top-level branches. The collection is created with a null parent, and every sibling lookup
	/// uses it when a branch's GetParentNode() is null.
	/// </summary>
	private SortableItemCollection rootNodes;
	/// <summary>
	/// The focused item, kept apart from selectedItems: Control+arrow moves it without selecting,
	/// and ClearSelection leaves it as it is.
	/// </summary>
	private ItemBase selectedItem;
	private IItemPainter nodeImages;
	private IItemPainter listImages;
	private IItemPainter detailsImages;
	public FolderViewMode viewStyle;
	private ItemCountMode itemCountMode;
	private SelectMode selectMode;
	private RenderPalette palette;
	private int itemHeight;
	/// <summary>
	/// Cleared at the start of every paint and set again through SetFirstPaintedItem; UpdateLayout
	/// uses it as the fallback scroll anchor.
	/// </summary>
	private ItemBase firstPaintedItem;
	/// <summary>
	/// The last header under a mouse with no button held; OnHitTargetChanged fires only when this
	/// reference changes.
	/// </summary>
	private HeaderBase hitTarget;
	/// <summary>
	/// Start of a Shift range. It is dropped on every key or click without Shift, and whenever
	/// ExtendSelectionTo cannot build a range.
	/// </summary>
	private ItemBase selectionAnchor;
	/// <summary>
	/// Set only for the length of an ApplyToSelection walk; painting, wheel scrolling and the
	/// anchored part of UpdateLayout are skipped while it is true.
	/// </summary>
	protected bool isRefreshing;
	/// <summary>
	/// Set by CancelRefresh while a walk runs, reset when the next walk starts; the recursive
	/// handlers check it at each branch.
	/// </summary>
	protected bool cancelRequested;
	private System.Threading.Thread imageThread;
	/// <summary>
	/// The cancel flag and the pending flag are read by both the UI thread and the image worker, so
	/// they go through accessors that lock imageLock.
	/// </summary>
	private bool imageLoadCancelled;
	private bool imagesPending;
	private ColumnEventHandler columnClicked;
	private ColumnEventHandler columnResized;
	private EventHandler refreshStarted;
	private EventHandler refreshEnded;
	private ColumnDragTracker columnDrag;
	private int nodeImageSize = 16;
	private int listImageSize = 100;
	private int detailsImageSize = 50;
	private int horizontalItemCount = 10;
	private int captionLines = 2;
	private int childIndent = 30;
	private Color normalTextColor = SystemColors.WindowText;
	private Color headerTextColor = SystemColors.WindowText;
	private Color disabledTextColor = SystemColors.WindowText;
	private Color selectedTextColor = SystemColors.HighlightText;
	private Color itemBackColor = SystemColors.Window;
	private Color headerBackColor = SystemColors.Window;
	private Color tilesBackColor = SystemColors.Window;
	private Color selectionBackColor = SystemColors.Highlight;
	private Color gridColor = SystemColors.Control;
	/// <summary>
	/// Order matters: IsSameParentSelection compares against element 0, and the change checks use
	/// SequenceEqual, so the same items in another order count as a change.
	/// </summary>
	private List<ItemBase> selectedItems = new List<ItemBase>();
	/// <summary>
	/// Cap on checkedNodes. Once the list holds this many branches, CheckNode refuses the next one
	/// and calls OnCheckLimitReached; with the default of 100 the 101st check fails.
	/// </summary>
	private int maxCheckedNodes = 100;
	private List<TreeItem> checkedNodes = new List<TreeItem>();
	/// <summary>
	/// Guards pendingLeaves and the two image flags. Monitor locks are re-entrant, so
	/// StartImageLoading can call SetImagesPending while already holding it.
	/// </summary>
	private object imageLock = new object();
	/// <summary>
	/// Filled on the UI thread by StartImageLoading and emptied by the worker in LoadImages, each
	/// time under imageLock.
	/// </summary>
	private List<LeafItem> pendingLeaves = new List<LeafItem>();

    /// <summary>
    /// The palette and the drag tracker get this instance. The item height is measured before it
    /// becomes the SmallChange of both scroll bars, so one arrow click scrolls by one text line.
    /// </summary>
    public NodeTreeView()
	{
		ToolIcons.InitializeColors();
		rootNodes = new SortableItemCollection(null);
		rootNodes.SetHost(this);
		palette = new RenderPalette(this);
		columnDrag = new ColumnDragTracker(this);
		MeasureItemHeight();
		GetVerticalScrollBar().SmallChange = GetItemHeight();
		GetHorizontalScrollBar().SmallChange = GetVerticalScrollBar().SmallChange;
	}

	/// <summary>
	/// Returns the live collection, so changes made by callers show in the next layout and paint.
	/// </summary>
	public SortableItemCollection GetRootNodes()
	{
		return rootNodes;	
	}

	/// <summary>
	/// Returns the live list that CheckNode and UncheckNode maintain; removing entries here frees
	/// room under the cap without unchecking the branch.
	/// </summary>
	public List<TreeItem> GetCheckedNodes()
	{
		return checkedNodes;	
	}

	public int GetNodeImageSize()
	{
		return nodeImageSize;
	}

	/// <summary>
	/// Only stores the value; nothing here lays out or repaints.
	/// </summary>
	public void SetNodeImageSize(int value)
	{
		nodeImageSize = value;
	}

	public virtual int GetListImageSize()
	{
		return listImageSize;
	}

	public virtual void SetListImageSize(int value)
	{
		listImageSize = value;	
	}

	public virtual int GetDetailsImageSize()
	{
		return detailsImageSize;
	}

	public virtual void SetDetailsImageSize(int value)
	{
		detailsImageSize = value;
	}

	public IItemPainter GetListImages()
	{
		return listImages;
	}

	public void SetListImages(IItemPainter value)
	{
		listImages = value;
	}

	public IItemPainter GetDetailsImages()
	{
		return detailsImages;
	}

	public void SetDetailsImages(IItemPainter value)
	{
		detailsImages = value;
	}

	public IItemPainter GetNodeImages()
	{
		return nodeImages;
	}

	public void SetNodeImages(IItemPainter value)
	{
		nodeImages = value;
	}

	public FolderViewMode GetViewStyle()
	{
		return viewStyle;
	}

	/// <summary>
	/// Only stores the value; the same field is also public and can be written directly.
	/// </summary>
	public void SetViewStyle(FolderViewMode value)
	{
		viewStyle = value;
	}

	public ItemCountMode GetItemCountMode()
	{
		return itemCountMode;
	}

	public void SetItemCountMode(ItemCountMode value)
	{
		itemCountMode = value;
	}

	public int GetHorizontalItemCount()
	{
		return horizontalItemCount;
	}

	public void SetHorizontalItemCount(int value)
	{
		horizontalItemCount = value;
	}

	public int GetCaptionLines()
	{
		return captionLines;
	}

	public void SetCaptionLines(int value)
	{
		captionLines = value;
	}

	public SelectMode GetSelectMode()
	{
		return selectMode;
	}

	public void SetSelectMode(SelectMode value)
	{
		selectMode = value;
	}

	public int GetChildIndent()
	{
		return childIndent;
	}

	public void SetChildIndent(int value)
	{
		childIndent = value;
	}

	public Color GetNormalTextColor()
	{
		return normalTextColor;
	}

	public void SetNormalTextColor(Color value)
	{
		normalTextColor = value;
	}

	public Color GetHeaderTextColor()
	{
		return headerTextColor;
	}

	public void SetHeaderTextColor(Color value)
	{
		headerTextColor = value;
	}

	public Color GetDisabledTextColor()
	{
		return disabledTextColor;
	}

	public void SetDisabledTextColor(Color value)
	{
		disabledTextColor = value;
	}

	public Color GetSelectedTextColor()
	{
		return selectedTextColor;
	}

	public void SetSelectedTextColor(Color value)
	{
		selectedTextColor = value;
	}

	public Color GetItemBackColor()
	{
		return itemBackColor;
	}

	public void SetItemBackColor(Color value)
	{
		itemBackColor = value;
	}

	public Color GetHeaderBackColor()
	{
		return headerBackColor;
	}

	public void SetHeaderBackColor(Color value)
	{
		headerBackColor = value;
	}

	public Color GetTilesBackColor()
	{
		return tilesBackColor;
	}

	public void SetTilesBackColor(Color value)
	{
		tilesBackColor = value;
	}

	public Color GetSelectionBackColor()
	{
		return selectionBackColor;
	}

	public void SetSelectionBackColor(Color value)
	{
		selectionBackColor = value;
	}

	public Color GetGridColor()
	{
		return gridColor;
	}

	public void SetGridColor(Color value)
	{
		gridColor = value;
	}

	/// <summary>
	/// The height of one measured line in the control font, updated by OnFontChanged.
	/// </summary>
	public int GetItemHeight()
	{
		return itemHeight;
	}

	public RenderPalette GetPalette()
	{
		return palette;
	}

	internal ItemBase GetFirstPaintedItem()
	{
		return firstPaintedItem;
	}

	internal void SetFirstPaintedItem(ItemBase value)
	{
		firstPaintedItem = value;
	}

	public int GetMaxCheckedNodes()
	{
		return maxCheckedNodes;
	}

	public void SetMaxCheckedNodes(int value)
	{
		maxCheckedNodes = value;
	}

	protected override void OnFontChanged(EventArgs e)
	{
		base.OnFontChanged(e);
		// Only the item height is measured again here.
		MeasureItemHeight();
	}

	/// <summary>
	/// A paint during a bulk walk does nothing. Otherwise the worker is joined first, because it
	/// draws into the same canvas and reads the viewport.
	/// </summary>
	protected override void OnDrawCanvas(Graphics graphics)
	{
		if (IsRefreshing()) return;
		StopImageLoading();
		graphics.TranslateTransform(-GetViewportX(), -GetViewportY());
        
		// The first painted item is reset before each paint, so it only names an item met during this
		// paint pass.
		firstPaintedItem = null;

		// Brush and pen resources exist only between these calls, so PaintItems has to run between
		// them.
		palette.CreateResources();
		rootNodes.PaintItems(graphics, GetViewport(), Focused);
		palette.ReleaseResources();

		// Restarting after the paint queues only leaves that are visible and still lack an image.
		StartImageLoading();
	}

	/// <summary>
	/// Lays out all roots from content point (8, 8). The available width is the client width less
	/// the vertical scroll bar and 16 pixels, and the result is the widest right edge and the final
	/// y, each plus 8. Example: client 500 with a 17-pixel bar gives viewWidth 467; a layout that
	/// ends at y 400 with a right edge of 450 gives 458 by 408.
	/// </summary>
	protected Size ComputeContentSize()
	{
		// Layout moves bounds that the worker reads, so the worker is joined first.
		StopImageLoading();

		int x = 8, y = 8;

		int viewWidth = UiHelper.GetClientBounds(this, GetBorderStyle()).Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth - 16;
		int maxWidth = 0;
		using (Graphics gfx = CreateCanvasGraphics())
		{
			rootNodes.LayoutItems(gfx, viewWidth, x, ref y, ref maxWidth);
		}
		return new Size(maxWidth + 8, y + 8);
	}

	private void MeasureItemHeight()
	{
		using (Graphics gfx = CreateCanvasGraphics())
		{
			// MeasureString returns a float height; the cast truncates it, so 15.8 becomes 15.
			itemHeight = (int) gfx.MeasureString(ResourceStrings.GetString(102192560), Font).Height;
		}
	}

	/// <summary>
	/// Only the roots and the focused item are reset; selectedItems and checkedNodes keep their
	/// entries.
	/// </summary>
	public virtual void ClearNodes()
	{
		rootNodes.Clear();
		selectedItem = null;
	}

	/// <summary>
	/// Goes through the virtual setters, so overrides see both values.
	/// </summary>
	public virtual void SetImageSizes(int listSize, int detailsSize)
	{
		SetListImageSize(listSize);
		SetDetailsImageSize(detailsSize);
	}

	/// <summary>
	/// Walks the whole subtree. Leaves of List branches, when inListMode is set, or of
	/// Details branches, when inDetailsMode is set, get SetImage(null) wherever GetImage() is non-null.
	/// Both flags false does nothing.
	/// </summary>
	public void ClearLeafImages(SortableItemCollection branches, bool inListMode, bool inDetailsMode)
	{
        if (inListMode || inDetailsMode) {
            foreach (TreeItem branch in branches) {
                bool clearImages = (branch.GetViewMode() == FolderViewMode.List && inListMode) || (branch.GetViewMode() == FolderViewMode.Details && inDetailsMode);

                if (clearImages)
                    foreach (LeafItem leaf in branch.GetSubItems())
                        if (leaf.GetImage() != null)
                            leaf.SetImage(null);

                // The recursion runs whether or not this branch was cleared, so nested branches in
                // another mode are still visited.
                ClearLeafImages(branch.GetChildNodes(), inListMode, inDetailsMode);
            }
        }
    }

	/// <summary>
	/// With no focused item the key is ignored. In the movement cases, Control only moves the
	/// focus, Shift extends a range from the anchor, and no modifier makes the target the single
	/// selection and the focus.
	/// </summary>
	protected override void OnKeyNavigate(Keys key, bool alt, bool control, bool shift)
	{
		if (GetSelectedItem() == null) return;
		StopImageLoading();

		ItemBase targetNode = null;
		TreeItem firstNode = null;

		ItemBase oldCurrentNode = GetSelectedItem();

		// A copy is needed because selectedItems is changed in place; comparing against the same
		// list would always find it equal.
		var oldSelectedItems = new List<ItemBase>(GetSelectedItems());

		if (!shift)
			selectionAnchor = null;

		switch (key)
		{
			case Keys.Up:
					// At the first item GetPreviousItem gives null, which SetItemSelection and
					// ExtendSelectionTo both ignore.
					targetNode = GetPreviousItem(GetSelectedItem());
					if (control) SetSelectedItem(targetNode);
					else if (shift) ExtendSelectionTo(targetNode);
					else SetItemSelection(targetNode, true, true, true);
					// Scrolling happens only when the focused item is off-screen: Up puts it at
					// the top of the viewport, Down at the bottom.
					if (!IsItemVisible(GetSelectedItem())) ScrollItemToTop(GetSelectedItem());
					ArrangeContents();
					InvalidateCanvas();
					break;
			case Keys.Down:
					targetNode = GetNextItem(GetSelectedItem());
					if (control) SetSelectedItem(targetNode);
					else if (shift) ExtendSelectionTo(targetNode);
					else SetItemSelection(targetNode, true, true, true);
					if (!IsItemVisible(GetSelectedItem())) ScrollItemToBottom(GetSelectedItem());
					ArrangeContents();
					InvalidateCanvas();
					break;
			case Keys.Left:
					// Left and Right only move between tiles of a branch in List mode. In
					// other modes, and on branches, these keys do nothing.
					if (!(GetSelectedItem() is LeafItem) || GetSelectedItem().GetParentNode().GetViewMode() != FolderViewMode.List)
						break;

					// GetSelectedLeaf is not null here because of the LeafItem check just above.
					LeafItem prevLeaf = GetSelectedLeaf().GetParentNode().GetSubItems().GetPreviousTile(GetSelectedLeaf());
					if (control)
					{
						if (prevLeaf != null)
							SetSelectedItem(prevLeaf);
					}
					else if (shift)
						ExtendSelectionTo(prevLeaf);
					else
						SetItemSelection(prevLeaf, true, true, true);

					if (!GetSelectedLeaf().CoversVertically(GetViewport()))
                        ScrollLeafToLeft(GetSelectedLeaf());

					if (!GetSelectedLeaf().CoversHorizontally(GetViewport()))
                        ScrollLeafToTop(GetSelectedLeaf());

					ArrangeContents();
					InvalidateCanvas();
					break;
			case Keys.Right:
					if (!(GetSelectedItem() is LeafItem) || GetSelectedItem().GetParentNode().GetViewMode() != FolderViewMode.List)
						break;
					
					LeafItem nextLeaf = GetSelectedLeaf().GetParentNode().GetSubItems().GetNextTile(GetSelectedLeaf());
					if (control)
					{
						if (nextLeaf != null)
							SetSelectedItem(nextLeaf);
						
					}
					else if (shift)
						ExtendSelectionTo(nextLeaf);
					else
						SetItemSelection(nextLeaf, true, true, true);

					if (!GetSelectedLeaf().CoversVertically(GetViewport()))
						ScrollLeafToRight(GetSelectedLeaf());

					if (!GetSelectedLeaf().CoversHorizontally(GetViewport()))
						ScrollLeafToBottom(GetSelectedLeaf());

					ArrangeContents();
					InvalidateCanvas();
					break;
			case Keys.PageUp:
					// The focused item before the move is scrolled to the bottom, so the page
					// above it comes into view; PageDown does the same in reverse.
					ItemBase focusBeforePageUp = GetSelectedItem();
					targetNode = GetPageUpItem(GetSelectedItem());
					if (control) SetSelectedItem(targetNode);
					else if (shift) ExtendSelectionTo(targetNode);
					else SetItemSelection(targetNode, true, true, true);
					ScrollItemToBottom(focusBeforePageUp);
					ArrangeContents();
					InvalidateCanvas();
					break;
			case Keys.PageDown:
					ItemBase focusBeforePageDown = GetSelectedItem();
					targetNode = GetPageDownItem(GetSelectedItem());
					if (control) SetSelectedItem(targetNode);
					else if (shift) ExtendSelectionTo(targetNode);
					else SetItemSelection(targetNode, true, true, true);
					ScrollItemToTop(focusBeforePageDown);
					ArrangeContents();
					InvalidateCanvas();
				break;
			case Keys.Home:
                    // Home goes to the first root branch.
                    firstNode = GetRootNodes().GetItemAt(0);
					if (control) SetSelectedItem(firstNode);
					else if (shift) ExtendSelectionTo(firstNode);
					else SetItemSelection(firstNode, true, true, true);
                    if (!firstNode.IsInVerticalRange(GetViewport()))
                        ScrollBranchToTop(firstNode);
                    ArrangeContents();
                    InvalidateCanvas();
                    break;
			case Keys.End:
                    // End goes to the deepest last branch under the last root, or to a tile of it,
                    // as chosen by GetLastDescendant.
                    targetNode = GetLastDescendant(GetRootNodes().GetItemAt(GetRootNodes().Count - 1));
					if (control) SetSelectedItem(targetNode);
					else if (shift) ExtendSelectionTo(targetNode);
					else SetItemSelection(targetNode, true, true, true);
					if (!IsItemVisible(GetSelectedItem())) ScrollItemToBottom(GetSelectedItem());
					ArrangeContents();
					InvalidateCanvas();
					break;
			case Keys.Space:
					// Space flips the selection of the focused item. Without Control only
					// selecting goes through, so a plain Space never deselects.
					bool newState = !IsFocusedItemSelected();
					if (!control && !newState)
						break;
					// In SiblingsOnly mode, selecting an item whose parent differs from the first
					// selected item clears the others first; otherwise the item is added.
					bool conditional = newState && !IsSameParentSelection(GetSelectedItem());
					SetItemSelection(GetSelectedItem(), newState, true, conditional);
					InvalidateCanvas();
					break;
			case Keys.Escape:
					// Escape ends an active column drag, which raises the resized event, and asks
					// a running bulk walk to stop.
					EndColumnDrag();
					CancelRefresh();
					break;
			case Keys.Add:
			case Keys.Subtract:
			case Keys.OemMinus:
			case Keys.Oemplus:
					// Plus and minus toggle expansion of a focused branch only; UpdateLayout then
					// re-lays out with the anchor held in place.
					if (!(GetSelectedItem() is TreeItem))
						break;
					if (GetSelectedBranch().GetExpanded())
						CollapseNode(GetSelectedBranch());
					else
						ExpandNode(GetSelectedBranch());
					UpdateLayout();
					break;
			case Keys.Return:
					// Return toggles whether a branch shows its sub-items, or raises the leaf
					// click hook for a focused leaf.
					if (GetSelectedItem() is TreeItem)
					{
						if (GetSelectedBranch().GetShowSubItems())
							UncheckNode(GetSelectedBranch());
						else
							CheckNode(GetSelectedBranch());
						UpdateLayout();
					}
					else if (GetSelectedItem() is LeafItem)
						OnLeafClicked(GetSelectedLeaf());
					break;
			}
			
		// Both hooks fire only on a real change, compared against the copies taken at the start.
		if (GetSelectedItem() != oldCurrentNode)
			OnSelectedItemChanged();

		if (!oldSelectedItems.SequenceEqual(GetSelectedItems()))
			OnSelectedItemsChanged();
	}

	/// <summary>
	/// Coordinates arrive in client space and are shifted into content space before hit testing. An
	/// empty hit raises the double-clicked event.
	/// </summary>
	protected override void OnDoubleClickAt(int x, int y)
	{
		x += GetViewportX();
		y += GetViewportY();

		HitTestInfo hitDetails = new HitTestInfo();
		if (GetRootNodes().HitTestItems(x, y, ref hitDetails))
		{
			if (hitDetails.Leaf != null)
			{
				OnLeafClicked(hitDetails.Leaf);
			}
			else if (hitDetails.Column != null)
			{
				if (hitDetails.OnResizeGrip)
				{
					// Double-clicking a resize grip sizes the column to its widest text, then lays
					// out only that branch again.
					AutoSizeColumn(hitDetails.Column);
					LayoutColumn(hitDetails.Column);
				}
			}
            else if (hitDetails.Node != null)
            {
                // A branch hit counts as a click only away from its expand box, check box, sort
                // arrow and column resize grip.
                if (!(hitDetails.OnExpandBox || hitDetails.OnCheckBox || hitDetails.OnSortArrow || hitDetails.OnResizeGrip))
                {
                    OnBranchClicked(hitDetails.Node);
                }
            }
        }
		else
		{
			OnDoubleClicked(new EventArgs());
		}
    }

	/// <summary>
	/// A hit on a column header first makes sure the owning branch, or a leaf inside it, is
	/// selected. It then either starts a resize drag or raises the column-clicked event, and returns
	/// before the change events at the end.
	/// </summary>
	protected override void OnCanvasMouseDownAt(MouseButtons button, int x, int y)
	{
		// Mouse down covers three cases: a column header hit, an item hit that sets or extends the
		// selection, and a miss that clears it. A Control press and a press on an item already in
		// a multi-selection return early and leave the work to OnCanvasMouseUpAt.
		StopImageLoading();

		ItemBase oldCurrentNode = GetSelectedItem();

		var oldSelectedItems = new List<ItemBase>(GetSelectedItems());

		bool addingToSelection = (ModifierKeys & Keys.Shift) == Keys.Shift;
		if (!addingToSelection)
			selectionAnchor = null;

		bool addOrRemoveToSelection = (ModifierKeys & Keys.Control) == Keys.Control;
		bool needToRepaint = false;

		x += GetViewportX();
		y += GetViewportY();

		HitTestInfo hitDetails = new HitTestInfo();

		if (GetRootNodes().HitTestItems(x, y, ref hitDetails))
		{
			StopImageLoading();

			if (hitDetails.Column != null)
			{
				// The header's branch becomes the single selection unless it is already the
				// focused, selected branch, or the focus is a leaf of that same branch. That leaf
				// gets selected if it was not. Example: with a leaf of another branch focused, the
				// flag turns true and the clicked header's branch is selected.
				bool stateChanging = false;

				if (GetSelectedItem() == null)
					stateChanging = true;
				else
				{
					if (GetSelectedBranch() != null)
						stateChanging = GetSelectedBranch() != hitDetails.Node || !GetSelectedBranch().GetSelected();
					if (GetSelectedLeaf() != null)
					{
						if (GetSelectedLeaf().GetParentNode() == hitDetails.Node)
						{
							if (!GetSelectedLeaf().GetSelected())
								SetItemSelection(GetSelectedLeaf(), true, true, true);
						}
						else
							stateChanging = true;
					}
				}

				if (stateChanging)
					SetItemSelection(hitDetails.Node, true, true, true);

				if (hitDetails.OnResizeGrip)
				{
					columnDrag.BeginDrag(hitDetails.Column);
				}
				else if (hitDetails.OnSortArrow)
				{
					// This only raises the column-clicked event; no sorting is done in this
					// method.
					OnColumnClicked(new ColumnEventArgs(hitDetails.Column));
				}
				// Header clicks return before the change hooks at the end.
				return;
			}
			else
			{
				ItemBase newCurrentNode = null;
				if (hitDetails.Leaf != null)
				{
					newCurrentNode = hitDetails.Leaf;
				}
				else if (hitDetails.Node != null)
				{
					newCurrentNode = hitDetails.Node;
				}

				// A Control press changes nothing; OnCanvasMouseUpAt toggles the item on release.
				if (addOrRemoveToSelection)
				{
					return;
				}
				else if (addingToSelection)
				{
					ExtendSelectionTo(newCurrentNode);
					needToRepaint = true;
				}
				else if (GetSelectedItems().Count > 1 && newCurrentNode.GetSelected() && !hitDetails.OnExpandBox && !hitDetails.OnCheckBox)
				{
					return;
				}
				else
				{
					SetItemSelection(newCurrentNode, true, true, true);
					needToRepaint = true;
				}

				if (needToRepaint && !hitDetails.OnExpandBox && !hitDetails.OnCheckBox)
					InvalidateCanvas();

				if (hitDetails.Node != null)
				{
					// When only a branch was hit, the steps above made it the focused item, so
					// GetSelectedBranch returns the hit branch.
					if (hitDetails.OnExpandBox)
					{
						if (GetSelectedBranch().GetExpanded())
							CollapseNode(GetSelectedBranch());
						else
							ExpandNode(GetSelectedBranch());

						// Expanding or collapsing changes the content height, so the full anchored
						// layout runs.
						RefreshScrollBars();
					}
					else if (hitDetails.OnCheckBox)
					{
						if (GetSelectedBranch().GetShowSubItems())
							UncheckNode(GetSelectedBranch());
						else
							CheckNode(GetSelectedBranch());

						RefreshScrollBars();
					}
				}
			}
		}
		else
		{
			// A click on empty space clears the selection list; the focused item stays.
			ClearSelection();
			InvalidateCanvas();
		}

		if (GetSelectedItem() != oldCurrentNode)
			OnSelectedItemChanged();

		if (!oldSelectedItems.SequenceEqual(GetSelectedItems()))
			OnSelectedItemsChanged();
	}

	protected override void OnCanvasMouseMoveAt(MouseButtons button, int x, int y)
	{
		// During a column drag the client x goes to the tracker without the viewport offset, and
		// hover tracking is skipped.
		if (IsDragging())
		{
			columnDrag.Drag(x);
			return;
		}

		// Hover tracking runs only with no button held.
		if (button != MouseButtons.None)
			return;

		HitTestInfo ht = new HitTestInfo();

		// The return value is not used; the hit fields are read directly, and a miss leaves them
		// null.
		GetRootNodes().HitTestItems(x + GetViewportX(), y + GetViewportY(), ref ht);
		if (ht.Column != null && ht.OnResizeGrip)
			Cursor = Cursors.SizeWE;
		else
			Cursor = Cursors.Default;

		// A leaf wins over a column and a column over a branch. The hook fires only when the
		// target changes, with null when the pointer leaves every item.
		if (ht.Leaf != null)
		{
			if (ht.Leaf != hitTarget)
				OnHitTargetChanged(ht.Leaf);
			hitTarget = ht.Leaf;
			return;
		}
		if (ht.Column != null)
		{
			if (ht.Column != hitTarget)
				OnHitTargetChanged(ht.Column);
			hitTarget = ht.Column;
			return;
		}
		if (ht.Node != null)
		{
			if (ht.Node != hitTarget)
				OnHitTargetChanged(ht.Node);
			hitTarget = ht.Node;
			return;
		}

		if (hitTarget != null)
			OnHitTargetChanged(null);
		hitTarget = null;
	}

	protected override void OnCanvasMouseUpAt(MouseButtons button, int x, int y)
	{
		// The drag ends first, so the resized event fires even when the release falls outside
		// every item.
		StopImageLoading();
		EndColumnDrag();

		ItemBase oldCurrentNode = GetSelectedItem();

		var oldSelectedItems = new List<ItemBase>(GetSelectedItems());

		bool addingToSelection = (ModifierKeys & Keys.Shift) == Keys.Shift;
		if (!addingToSelection)
			selectionAnchor = null;

		bool addOrRemoveToSelection = (ModifierKeys & Keys.Control) == Keys.Control;
		bool needToRepaint = false;

		bool newState;
		bool conditional;

		x += GetViewportX();
		y += GetViewportY();

		HitTestInfo hitDetails = new HitTestInfo();

		if (GetRootNodes().HitTestItems(x, y, ref hitDetails))
		{
			ItemBase newCurrentNode = null;
			if (hitDetails.Leaf != null)
			{
				newCurrentNode = hitDetails.Leaf;
			}
			else if (hitDetails.Node != null)
			{
				newCurrentNode = hitDetails.Node;
			}

			// Shift releases do nothing, because the range was set on press.
			if (addingToSelection)
			{
				return;
			}
			else if (addOrRemoveToSelection)
			{
				// Control with the left button toggles the item. In SiblingsOnly mode, selecting
				// an item from another parent clears the rest first.
				if (button == MouseButtons.Left)
				{
					newState = !newCurrentNode.GetSelected();
					conditional = newState && !IsSameParentSelection(newCurrentNode);
					SetItemSelection(newCurrentNode, newState, true, conditional);
					needToRepaint = true;
				}
			}
			else
			{
				// This finishes the single selection that mouse down put off for a press inside a
				// multi-selection.
				if (button == MouseButtons.Left && GetSelectedItems().Count > 1 && newCurrentNode.GetSelected())
				{
					SetItemSelection(newCurrentNode, true, true, true);
				}

				needToRepaint = true;
			}

			if (needToRepaint)
			{
				InvalidateCanvas();
			}
		}

		if (GetSelectedItem() != oldCurrentNode)
			OnSelectedItemChanged();

		if (!oldSelectedItems.SequenceEqual(GetSelectedItems()))
			OnSelectedItemsChanged();
	}

	protected override void OnMouseWheelScroll(int delta)
	{
		if (IsRefreshing())
			return;

		// The worker reads the viewport, so it stops before the scroll; the next paint starts it.
		StopImageLoading();
		base.OnMouseWheelScroll(delta);

		// The content under the pointer has moved, so the hover logic runs again with the current
		// pointer position and buttons.
		Point mousePos = System.Windows.Forms.Control.MousePosition;
		mousePos = PointToClient(mousePos);
		this.OnCanvasMouseMoveAt(Control.MouseButtons, mousePos.X, mousePos.Y);
	}

	/// <summary>
	/// Goes through the UpdateLayout override below, so the anchor item stays at the same place in
	/// the viewport.
	/// </summary>
	public void RefreshScrollBars()
	{
		UpdateLayout();
	}

	/// <summary>
	/// Lays out only the column's branch again, at its current bounds with a width limit of 0. It
	/// then takes the content width from the roots' widest right edge and keeps the height.
	/// </summary>
	public void LayoutColumn(ColumnHeader column)
	{
		int xPos = column.GetParentNode().GetBounds().X;

		int y = column.GetParentNode().GetBounds().Y, width = 0;
		using (System.Drawing.Graphics gfx = CreateCanvasGraphics())
		{
			column.GetParentNode().Layout(gfx, 0, xPos, ref y, ref width, false);
		}

		int contentWidth = 0;
		GetRootNodes().UpdateMaxRight(ref contentWidth);
		SetContentSize(new Size(contentWidth, GetContentSize().Height));

		base.UpdateLayout();
	}

	/// <summary>
	/// Lays out one branch at its current position with the same width rule as ComputeContentSize;
	/// the content size is not updated here.
	/// </summary>
	protected void LayoutBranch(TreeItem branch)
	{
		int xPos = branch.GetBounds().X;

		int y = branch.GetBounds().Y, width = 0;
		int viewWidth = UiHelper.GetClientBounds(this, GetBorderStyle()).Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth - 16;
		using (System.Drawing.Graphics gfx = CreateCanvasGraphics())
		{
			branch.Layout(gfx, viewWidth, xPos, ref y, ref width, false);
		}

		InvalidateCanvas();
	}

	/// <summary>
	/// Re-lays out the content but keeps one anchor item at the same distance from the viewport
	/// top. The anchor is the selected item when it passes IsVisibleIn() for the viewport, otherwise the
	/// first painted item. Example: the anchor is at Y 300 with the viewport at 200, an offset of 100. If
	/// the anchor moves to 340, the viewport scrolls to 240.
	/// </summary>
	protected override void UpdateLayout()
	{
		// During a bulk walk only the base update runs, skipping the content size and the anchor.
		if (isRefreshing)
		{
			base.UpdateLayout();
			return;
		}

		ItemBase anchor = null;
		if (GetSelectedItem() != null && GetSelectedItem().IsVisibleIn(GetViewport()))
		{
			anchor = GetSelectedItem();
		}
		else if (GetFirstPaintedItem() != null)
		{
			anchor = GetFirstPaintedItem();
		}
		int anchorOffset = anchor != null ? anchor.GetBounds().Y - GetViewportY() : 0;

		SetContentSize(ComputeContentSize());
		base.UpdateLayout();

		if (anchor != null)
		{
			// The target is clamped into the scroll bar's range, and the viewport then follows the
			// bar's value, so an anchor near the end may not keep its exact offset.
			UiHelper.ClampScrollValue(GetVerticalScrollBar(), anchor.GetBounds().Y - anchorOffset);
			SetViewportY(GetVerticalScrollBar().Value);
		}
	}

	/// <summary>
	/// A null item does nothing. The steps run in this order: clear the others, select or deselect
	/// the item, then focus it.
	/// </summary>
	public void SetItemSelection(ItemBase item, bool selected, bool makeCurrent, bool clearOthers)
	{
		if (item != null)
		{
			if (clearOthers)
			{
				ClearSelection();
			}

			if (selected)
			{
				SelectItem(item);
			}
			else
			{
				DeselectItem(item);
			}

			if (makeCurrent)
			{
				SetSelectedItem(item);
			}
		}
	}

	/// <summary>
	/// Runs before an item is removed. If the item is the focus or an ancestor of it, the focus
	/// moves to the next sibling, else the previous one, else the parent. Example: removing B from
	/// [A, B, C] while focus is under B moves focus to C; removing an only root branch leaves no
	/// focus. Only the focus changes, not the selection list.
	/// </summary>
	public void SelectReplacement(ItemBase item)
	{
		if (GetSelectedItem() == null)
			return;

		bool isAncestor = false;

		if (item is TreeItem)
		{
			if (item != GetSelectedItem())
			{
				for (TreeItem ancestor = GetSelectedItem().GetParentNode(); ancestor != null; ancestor = ancestor.GetParentNode())
				{
					if (ancestor == item)
					{
						isAncestor = true;
						break;
					}
				}
			}
		}

		if (item != GetSelectedItem() && !isAncestor)
			return;

		ItemBase newNode = null;
		if (item is TreeItem)
		{
			TreeItem branch = item as TreeItem;
			SortableItemCollection siblingNodes = branch.GetParentNode() == null ? GetRootNodes() : branch.GetParentNode().GetChildNodes();

			newNode = siblingNodes.GetNext(branch);

            if (newNode == null)
                newNode = siblingNodes.GetPrevious(branch);

			if (newNode == null)
				newNode = branch.GetParentNode();
		}
		else if (item is LeafItem)
		{
			LeafItem leaf = item as LeafItem;

			// A leaf gets here only when it is the focused item, so the focused leaf's parent is
			// the leaf's own parent.
			var siblingNodes = GetSelectedLeaf().GetParentNode().GetSubItems();
			newNode = siblingNodes.GetNextTile(leaf);

			if (newNode == null)
				newNode = siblingNodes.GetPreviousTile(leaf);

			if (newNode == null)
				newNode = leaf.GetParentNode();
		}

		SetSelectedItem(newNode);
	}

	/// <summary>
	/// Builds a range inside one parent. The anchor defaults to the current focus. When the anchor
	/// and target differ in type or parent, the target becomes the single selection and the anchor
	/// is dropped. Example: anchor at tile 5, target tile 2: the positions swap, tiles 2 to 5 are
	/// selected and focus goes to tile 2. The anchor stays, so each further Shift step spans again
	/// from tile 5.
	/// </summary>
	private void ExtendSelectionTo(ItemBase item)
	{
		if (selectionAnchor == null)
			selectionAnchor = GetSelectedItem();

		if (selectionAnchor != null && item != null)
		{
			if (selectionAnchor.GetType() != item.GetType())
			{
				SetItemSelection(item, true, true, true);
				selectionAnchor = null;
				return;
			}

			if (item is LeafItem)
			{
				LeafItem firstLeaf = (LeafItem)selectionAnchor;
				LeafItem lastLeaf = (LeafItem)item;

				if (firstLeaf.GetParentNode() == lastLeaf.GetParentNode())
				{
					ClearSelection();

					int firstPosition = firstLeaf.GetParentNode().GetSubItems().IndexOfTile(firstLeaf);
					int lastPosition = firstLeaf.GetParentNode().GetSubItems().IndexOfTile(lastLeaf);

					if (lastPosition < firstPosition)
						NumericHelper.Swap(ref firstPosition, ref lastPosition);

					for (int k = firstPosition; k <= lastPosition; k += 1)
						SelectItem(firstLeaf.GetParentNode().GetSubItems().GetTile(k));

					SetSelectedItem(lastLeaf);
				}
				else
				{
					SetItemSelection(lastLeaf, true, true, true);
					selectionAnchor = null;
				}
			}
			else if (item is TreeItem)
			{
				TreeItem firstBranch = (TreeItem)selectionAnchor;
				TreeItem lastBranch = (TreeItem)item;

				if (firstBranch.GetParentNode() == lastBranch.GetParentNode())
				{
					ClearSelection();

					var siblings = firstBranch.GetParentNode() == null ? GetRootNodes() : firstBranch.GetParentNode().GetChildNodes();
					int firstPosition = siblings.IndexOfItem(firstBranch);
					int lastPosition = siblings.IndexOfItem(lastBranch);

					if (lastPosition < firstPosition)
						NumericHelper.Swap(ref firstPosition, ref lastPosition);

	                for (int n = firstPosition; n <= lastPosition; n += 1)
	                    SelectItem(siblings.GetItemAt(n));

	                SetSelectedItem(lastBranch);
				}
				else
                {
                    SetItemSelection(lastBranch, true, true, true);
					selectionAnchor = null;
				}
			}
		}
		else
		{
			if (item != null)
			{
				SetItemSelection(item, true, true, true);
				selectionAnchor = null;
			}
		}
	}

	/// <summary>
	/// Replaces the selection with every tile of the item's parent plus every branch at the same
	/// level. At root level there is no parent, so only root branches are selected.
	/// </summary>
	public void SelectSiblings(ItemBase item)
	{
		ClearSelection();

		if (item.GetParentNode() != null)
		{
			foreach (LeafItem leaf in item.GetParentNode().GetSubItems())
				SelectItem(leaf);
		}

		var childBranches = item.GetParentNode() == null ? GetRootNodes() : item.GetParentNode().GetChildNodes();
		foreach (TreeItem childBranch in childBranches)
			SelectItem(childBranch);

		InvalidateCanvas();
	}

	/// <summary>
	/// Expects an item with a parent branch. Each tile and child branch of that parent has its
	/// selection flipped.
	/// </summary>
	public void ToggleSiblingsSelection(ItemBase item)
	{
		foreach (LeafItem leaf in item.GetParentNode().GetSubItems())
		{
			if (leaf.GetSelected())
				DeselectItem(leaf);
			else
				SelectItem(leaf);
		}

		foreach (TreeItem childBranch in item.GetParentNode().GetChildNodes())
		{
			if (childBranch.GetSelected())
				DeselectItem(childBranch);
			else
				SelectItem(childBranch);
		}

		InvalidateCanvas();
	}

	public void ClearSelection()
	{
		// Walking backwards keeps indices valid while DeselectItem removes entries from the same
		// list.
		for (int i = selectedItems.Count - 1; i >= 0; --i)
		{
			DeselectItem(selectedItems[i]);
		}
		// Empties the list even if some entries were not removed by the loop.
		selectedItems.Clear();
	}

	/// <summary>
	/// The check only applies in SiblingsOnly mode. It compares the item's parent
	/// with that of the first selected item. An empty selection, or any other mode, always counts
	/// as the same parent.
	/// </summary>
	public bool IsSameParentSelection(ItemBase item)
	{
		bool retval = true;
		if (selectMode == SelectMode.SiblingsOnly)
		{
			TreeItem parent = item.GetParentNode();
			if (selectedItems.Count > 0)
			{
				ItemBase first = selectedItems[0];
				if (first.GetParentNode() != parent)
					retval = false;
			}
		}
		return retval;
	}

	/// <summary>
	/// Sets the item's flag and appends it, so the list order is the order of selection.
	/// </summary>
	public void SelectItem(ItemBase item)
	{
		item.SetSelected(true);
		selectedItems.Add(item);
	}

	public void DeselectItem(ItemBase item)
	{
		item.SetSelected(false);
		selectedItems.Remove(item);
	}

	protected override void OnCanvasGotFocus()
	{
		InvalidateCanvas();
	}

	protected override void OnCanvasLostFocus()
	{
		InvalidateCanvas();
	}

	protected override void OnWindowPreferenceChanged(Microsoft.Win32.UserPreferenceCategory category)
	{
		base.OnWindowPreferenceChanged(category);

		if (Microsoft.Win32.UserPreferenceCategory.Color == category)
		{
			ToolIcons.DisposeIcons();
			ToolIcons.InitializeColors();
		}
	}

	protected virtual void OnSelectedItemChanged()
	{
	}

	protected virtual void OnSelectedItemsChanged()
	{
	}

	public ItemBase GetSelectedItem()
	{
		return selectedItem;
	}

	public void SetSelectedItem(ItemBase item)
	{
		selectedItem = item;
	}

	/// <summary>
	/// Null when the focus is a branch or there is no focus.
	/// </summary>
	public LeafItem GetSelectedLeaf()
	{
		if (selectedItem is LeafItem)
			return (LeafItem) selectedItem;
		return null;
	}

	public TreeItem GetSelectedBranch()
	{
		if (selectedItem is TreeItem)
			return (TreeItem) selectedItem;
		return null;
	}

	public bool IsFocusedItemSelected()
	{
		if (selectedItem == null)
			return false;
		return selectedItem.GetSelected();
	}

	public List<ItemBase> GetSelectedItems()
	{
		return selectedItems;
	}

	/// <summary>
	/// False for a root-level branch or when nothing is focused.
	/// </summary>
	public bool SelectedHasParent()
	{
		bool retval = false;

		if (GetSelectedItem() != null)
		{
			retval = GetSelectedItem().GetParentNode() != null;
		}

		return retval;
	}

	/// <summary>
	/// These four checks treat a focused leaf as its parent branch and answer whether the matching
	/// Select method would move.
	/// </summary>
	public bool HasPreviousVisible()
	{
		bool retval = false;

		if (GetSelectedItem() != null)
		{
			TreeItem startBranch = (GetSelectedItem() is TreeItem) ? GetSelectedBranch() : GetSelectedItem().GetParentNode();
			retval = GetPreviousVisibleBranch(startBranch) != null;
		}

		return retval;
	}
 
	public bool HasNextVisible()
	{
		bool retval = false;

		if (GetSelectedItem() != null)
		{
			TreeItem startBranch = (GetSelectedItem() is TreeItem) ? GetSelectedBranch() : GetSelectedItem().GetParentNode();
			retval = GetNextVisibleBranch(startBranch) != null;
		}

		return retval;
	}
 
	public bool HasPreviousSibling()
	{
		bool retval = false;

		if (GetSelectedItem() != null)
		{
			TreeItem startBranch = (GetSelectedItem() is TreeItem) ? GetSelectedBranch() : GetSelectedItem().GetParentNode();
			retval = GetPreviousSibling(startBranch) != null;
		}

		return retval;
	}
 
	public bool HasNextSibling()
	{
		bool retval = false;

		if (GetSelectedItem() != null)
		{
			TreeItem startBranch = (GetSelectedItem() is TreeItem) ? GetSelectedBranch() : GetSelectedItem().GetParentNode();
			retval = GetNextSibling(startBranch) != null;
		}

		return retval;
	}
 
	/// <summary>
	/// Makes the focus's parent the single selection and focus, scrolls it to the top if needed,
	/// and raises only OnSelectedItemChanged without comparing. SelectedItems listeners are not
	/// told.
	/// </summary>
	public void SelectParent()
	{
		TreeItem branch = null;

		if (GetSelectedItem() != null)
			branch = GetSelectedItem().GetParentNode();

		if (branch != null)
		{
			SetItemSelection(branch, true, true, true);

			if (!branch.IsInVerticalRange(GetViewport()))
				ScrollBranchToTop(branch);

			ArrangeContents();
			InvalidateCanvas();

			OnSelectedItemChanged();
		}
	}

	/// <summary>
	/// Steps to the previous branch in visible tree order; the leaf rule and the hook call are the
	/// same as in SelectParent.
	/// </summary>
	public void SelectPrevious()
	{
		TreeItem branch = null;

		if (GetSelectedItem() != null)
		{
			TreeItem startBranch = (GetSelectedItem() is TreeItem) ? GetSelectedBranch() : GetSelectedItem().GetParentNode();
			branch = GetPreviousVisibleBranch(startBranch);
		}

		if (branch != null)
		{
			SetItemSelection(branch, true, true, true);

			if (!branch.IsInVerticalRange(GetViewport()))
				ScrollBranchToTop(branch);

			ArrangeContents();
			InvalidateCanvas();

			OnSelectedItemChanged();
		}
	}

	/// <summary>
	/// Same as SelectPrevious in the other direction, but an off-screen target is scrolled to the
	/// bottom.
	/// </summary>
	public void SelectNext()
	{
		TreeItem branch = null;

		if (GetSelectedItem() != null)
		{
			TreeItem startBranch = (GetSelectedItem() is TreeItem) ? GetSelectedBranch() : GetSelectedItem().GetParentNode();
			branch = GetNextVisibleBranch(startBranch);
		}

		if (branch != null)
		{
			SetItemSelection(branch, true, true, true);
            
			if (!branch.IsInVerticalRange(GetViewport()))
				ScrollBranchToBottom(branch);

			ArrangeContents();
			InvalidateCanvas();

			OnSelectedItemChanged();
		}
	}

	/// <summary>
	/// With no focus a null start branch goes in, GetPreviousSibling returns null, and nothing
	/// happens.
	/// </summary>
	public void SelectPreviousSibling()
	{
		TreeItem startBranch = null;
		if (GetSelectedItem() != null)
			startBranch = (GetSelectedItem() is TreeItem) ? GetSelectedBranch() : GetSelectedItem().GetParentNode();

		TreeItem branch = GetPreviousSibling(startBranch);

		if (branch != null)
		{
			SetItemSelection(branch, true, true, true);
            
			if (!branch.IsInVerticalRange(GetViewport()))
				ScrollBranchToTop(branch);

			ArrangeContents();
			InvalidateCanvas();

			OnSelectedItemChanged();
		}
	}

	public void SelectNextSibling()
	{
		TreeItem startBranch = null;
		if (GetSelectedItem() != null)
			startBranch = (GetSelectedItem() is TreeItem) ? GetSelectedBranch() : GetSelectedItem().GetParentNode();

		TreeItem branch = GetNextSibling(startBranch);

		if (branch != null)
		{
			SetItemSelection(branch, true, true, true);
            
			if (!branch.IsInVerticalRange(GetViewport()))
				ScrollBranchToBottom(branch);

			ArrangeContents();
			InvalidateCanvas();

			OnSelectedItemChanged();
		}
	}

	/// <summary>
	/// A branch counts as visible by its vertical range and a leaf by CoversHorizontally; any other
	/// value, null included, gives false.
	/// </summary>
	public bool IsItemVisible(ItemBase item)
	{
		if (item is TreeItem)
		{
			TreeItem branch = (TreeItem) item;
			return branch.IsInVerticalRange(GetViewport());
		}
		else if (item is LeafItem)
			return ((LeafItem) item).CoversHorizontally(GetViewport());
		else
			return false;
	}

    public void ScrollItemToTop(ItemBase item)
    {
        if (item is TreeItem)
            ScrollBranchToTop((TreeItem) item);
        else if (item is LeafItem)
            ScrollLeafToTop((LeafItem) item);
    }

	public void ScrollItemToBottom(object target)
	{
		if (target is TreeItem)
			ScrollBranchToBottom((TreeItem)target);
		else if (target is LeafItem)
			ScrollLeafToBottom((LeafItem)target);
	}

	/// <summary>
	/// Leaves a 4-pixel margin: a branch at Y 300 puts the viewport at 296.
	/// </summary>
	public void ScrollBranchToTop(TreeItem branch)
	{
		SetViewportY(branch.GetBounds().Y - 4);
	}

	/// <summary>
	/// Uses the branch's own row bounds. Example: row Y 500, height 20, viewport 300 gives 500 -
	/// 300 + 20 + 4 = 224.
	/// </summary>
	public void ScrollBranchToBottom(TreeItem branch)
	{
		SetViewportY(branch.GetItemBounds().Y - GetViewportHeight() + branch.GetItemBounds().Height + 4);
	}

	public void ScrollLeafToTop(LeafItem leaf)
	{
		SetViewportY(leaf.GetBounds().Y - 4);
	}

	public void ScrollLeafToBottom(LeafItem leaf)
	{
		SetViewportY(leaf.GetBounds().Y - GetViewportHeight() + leaf.GetBounds().Height + 4);
	}

	/// <summary>
	/// The horizontal forms of the same 4-pixel margins, used in List mode.
	/// </summary>
	public void ScrollLeafToLeft(LeafItem leaf)
	{
		SetViewportX(leaf.GetBounds().X - 4);
	}

	public void ScrollLeafToRight(LeafItem leaf)
	{
		SetViewportX(leaf.GetBounds().X - GetViewportWidth() + leaf.GetBounds().Width + 4);
	}

	/// <summary>
	/// The order here reads a branch's tiles right after the branch. Up from a branch goes to the
	/// previous visible branch, or to the tile GetGridLeafBelow picks from its first tile when that
	/// branch has tiles. Up from a tile goes one grid row up, then to its parent branch.
	/// </summary>
	public ItemBase GetPreviousItem(ItemBase item)
	{
		ItemBase retval = null;

		if (item is TreeItem)
		{
			TreeItem branch = (TreeItem) item;
			TreeItem precedingBranch = GetPreviousVisibleBranch(branch);

			if (precedingBranch != null)
			{
				if (precedingBranch.GetSubItems().Count > 0)
					retval = GetGridLeafBelow(precedingBranch.GetSubItems().GetTile(0));
				else
					retval = precedingBranch;
			}
		}
		else if (item is LeafItem)
		{
			LeafItem leaf = (LeafItem) item;
			LeafItem precedingLeaf = GetPreviousGridLeaf(leaf);

			if (precedingLeaf != null)
				retval = precedingLeaf;
			else
				retval = leaf.GetParentNode();
		}

		return retval;
	}

	/// <summary>
	/// Down from a branch enters its first tile, or the next visible branch when it has none. Down
	/// from a tile goes one grid row down, then to the branch after its parent. Child branches
	/// therefore come after the parent's tiles.
	/// </summary>
	public ItemBase GetNextItem(ItemBase item)
	{
		ItemBase retval = null;

		if (item is TreeItem)
		{
			TreeItem branch = (TreeItem) item;

			if (branch.GetSubItems().Count > 0)
				retval = branch.GetSubItems().GetTile(0);
			else
				retval = GetNextVisibleBranch(branch);
		}
		else if (item is LeafItem)
		{
			LeafItem leaf = (LeafItem) item;
			LeafItem followingLeaf = GetNextGridLeaf(leaf);

			if (followingLeaf != null)
				retval = followingLeaf;
			else
				retval = GetNextVisibleBranch(leaf.GetParentNode());
		}

		return retval;
	}
 
	/// <summary>
	/// Takes the deepest last branch. If it has tiles, it returns the tile GetGridLeafBelow picks
	/// from its first tile, or that first tile when none is found.
	/// </summary>
	public ItemBase GetLastDescendant(ItemBase item)
	{
		ItemBase retval = null;

		if (item is TreeItem)
		{
			TreeItem branch = (TreeItem) item;
			TreeItem lastBranch = GetLastVisibleBranch(branch);

			if (lastBranch.GetSubItems().Count > 0)
			{
				LeafItem lastLeaf = GetGridLeafBelow(lastBranch.GetSubItems().GetTile(0));

				if (lastLeaf != null)
					retval = lastLeaf;
				else
					retval = lastBranch.GetSubItems().GetTile(0);
			}
			else
				retval = lastBranch;
		}
		else if (item is LeafItem)
		{
			LeafItem leaf = (LeafItem) item;
			retval = GetGridLeafBelow(leaf);
		}

		return retval;
	}
 
	/// <summary>
	/// Walks up with GetPreviousItem until an item's top is more than a page above the start. It
	/// returns the last item still within the page, or the first step's item if that step already
	/// crosses. Example: start Y 1000, viewport 400, row 20 gives a page of 376; with 20-pixel
	/// items the one at 620 is 380 away, so the item at 640 is returned. At the top it returns the
	/// last item reached, or null if no step was possible.
	/// </summary>
	public ItemBase GetPageUpItem(ItemBase item)
	{
		ItemBase retval = null;

		int startY = 0, pageHeight = 0;

		if (item is TreeItem)
		{
			TreeItem branch = (TreeItem) item;
			startY = branch.GetItemBounds().Y;
			pageHeight = GetViewportHeight() - branch.GetItemBounds().Height - 4;
		}
		else if (item is LeafItem)
		{
			LeafItem leaf = (LeafItem) item;
			startY = leaf.GetBounds().Y;
			pageHeight = GetViewportHeight() - leaf.GetBounds().Height - 4;
		}

		ItemBase curNode = item;
		ItemBase prevNode = null;

		int itemTop = 0;
		bool done = false;

		while (!done)
		{
			prevNode = curNode;
			curNode = GetPreviousItem(curNode);

			if (curNode != null)
			{
				if (curNode is TreeItem)
					itemTop = (curNode as TreeItem).GetItemBounds().Y;
				else if (curNode is LeafItem)
					itemTop = (curNode as LeafItem).GetBounds().Y;

				if (startY - itemTop > pageHeight)
				{
					retval = (prevNode != item) ? prevNode : curNode;
					done = true;
				}
			}
			else
			{
				retval = (prevNode != item) ? prevNode : null;
				done = true;
			}
		}

		return retval;
	}

	/// <summary>
	/// The page is the viewport less 4, measured from the start's top to each item's bottom.
	/// Example: start Y 1000, viewport 400, 20-pixel items: the item at 1380 ends 400 below, more
	/// than 396, so the item at 1360 is returned.
	/// </summary>
	public ItemBase GetPageDownItem(ItemBase item)
	{
		ItemBase retval = null;

		int startY = 0, pageHeight = 0;

		if (item is TreeItem)
		{
			TreeItem branch = (TreeItem) item;
			startY = branch.GetItemBounds().Y;
			pageHeight = GetViewportHeight() - 4;
		}
		else if (item is LeafItem)
		{
			LeafItem leaf = (LeafItem) item;
			startY = leaf.GetBounds().Y;
			pageHeight = GetViewportHeight() - 4;
		}

		ItemBase curNode = item;
		ItemBase prevNode = null;

		int itemBottom = 0;
		bool done = false;

		while (!done)
		{
			prevNode = curNode;
			curNode = GetNextItem(curNode);

			if (curNode != null)
			{
				if (curNode is TreeItem)
					itemBottom = (curNode as TreeItem).GetItemBounds().Bottom;
				else if (curNode is LeafItem)
					itemBottom = (curNode as LeafItem).GetBounds().Bottom;

				if (itemBottom - startY > pageHeight)
				{
					retval = (prevNode != item) ? prevNode : curNode;
					done = true;
				}
			}
			else
			{
				retval = (prevNode != item) ? prevNode : null;
				done = true;
			}
		}

		return retval;
	}
 
	/// <summary>
	/// Stepping up from a branch lands on the deepest last descendant of its previous sibling, or
	/// on its parent when it is the first child. Descent follows any non-empty child node list, and
	/// CollapseNode empties the child node lists of collapsed branches.
	/// </summary>
	public TreeItem GetPreviousVisibleBranch(TreeItem branch)
	{
		if (branch == null)
			return null;

		TreeItem retval = null;

		var siblings = branch.GetParentNode() != null ? branch.GetParentNode().GetChildNodes() : GetRootNodes();
		if (siblings.Count > 0)
		{
			int currentPosition = siblings.IndexOfItem(branch);
			
			if (currentPosition > 0)
			{
				retval = siblings.GetItemAt(currentPosition - 1);
				// Descends into the last child at each level, so the result is the deepest last
				// branch of the previous sibling.
				while (retval.GetChildNodes().Count > 0)
					retval = retval.GetChildNodes().GetItemAt(retval.GetChildNodes().Count - 1);
			}
			else
				retval = branch.GetParentNode();
		}

		return retval;
	}

	/// <summary>
	/// Returns the first child, else the next sibling of the branch or of its nearest ancestor that
	/// has one. Example: the last child of the last root gives null.
	/// </summary>
	public TreeItem GetNextVisibleBranch(TreeItem branch)
	{
		if (branch == null)
			return null;

		TreeItem retval = null;

		if (branch.GetChildNodes().Count > 0)
		{
			retval = branch.GetChildNodes().GetItemAt(0);
		}
		else
		{
			while (retval == null)
			{
				var siblings = branch.GetParentNode() == null ? GetRootNodes() : branch.GetParentNode().GetChildNodes();

			    int currentPosition = siblings.IndexOfItem(branch);
				if (currentPosition < siblings.Count - 1)
					retval = siblings.GetItemAt(currentPosition + 1);
				else
				{
					branch = branch.GetParentNode();
					if (branch == null)
						return null;
				}
			}
		}

		return retval;
	}

	/// <summary>
	/// Follows the last child down until a branch has none; the branch passed in must not be null.
	/// </summary>
	public TreeItem GetLastVisibleBranch(TreeItem branch)
	{
		TreeItem retval = branch;

		var children = branch.GetChildNodes();
		while (children.Count > 0)
		{
			retval = children.GetItemAt(children.Count - 1);
			children = retval.GetChildNodes();
		}

		return retval;
	}

	public LeafItem GetPreviousGridLeaf(LeafItem leaf)
	{
		LeafItem retval = null;

		TileCollection tiles = leaf.GetParentNode().GetSubItems();
		if (leaf.GetParentNode().GetViewMode() == FolderViewMode.List)
		{
			int index = tiles.IndexOfTile(leaf);
			int targetIndex = index - tiles.GetColumnCount();
			// List mode tiles form a grid, so moving one row up subtracts the column count. With
			// 4 columns, index 6 goes to 2, and index 2 has no tile above it.
			if (targetIndex >= 0)
				retval = tiles.GetTile(targetIndex);
		}
		else
			retval = tiles.GetPreviousTile(leaf);

		return retval;
	}

	/// <summary>
	/// In List mode it moves one row down by adding the column count. With 4 columns and 10 tiles,
	/// index 5 goes to 9, and index 6 would be 10, past the end, so the result is null. Other modes
	/// take the next tile.
	/// </summary>
	public LeafItem GetNextGridLeaf(LeafItem leaf)
	{
		LeafItem retval = null;

		var tiles = leaf.GetParentNode().GetSubItems();
		if (leaf.GetParentNode().GetViewMode() == FolderViewMode.List)
		{
			int index = tiles.IndexOfTile(leaf);
			int targetIndex = index + tiles.GetColumnCount();
			if (targetIndex <= tiles.Count - 1)
				return tiles.GetTile(targetIndex);
		}
		else
			retval = tiles.GetNextTile(leaf);

		return retval;
	}

	/// <summary>
	/// In List mode it adds the column count times the rows from the tile's row to the row count,
	/// and returns the tile there if it exists. Other modes take the last tile.
	/// </summary>
	public LeafItem GetGridLeafBelow(LeafItem leaf)
	{
		LeafItem retval = null;

		TileCollection tiles = leaf.GetParentNode().GetSubItems();
		if (leaf.GetParentNode().GetViewMode() == FolderViewMode.List)
		{
			int rows = tiles.GetRowCount() - tiles.GetRowIndex(leaf);
			int index = tiles.IndexOfTile(leaf);
			int targetIndex = index + (tiles.GetColumnCount() * rows);
			if (targetIndex <= tiles.Count - 1)
				retval = tiles.GetTile(targetIndex);
		}
		else
			retval = tiles.GetTile(tiles.Count - 1);

		return retval;
	}

	/// <summary>
	/// Siblings are taken from the same level, with rootNodes at the top.
	/// </summary>
	private TreeItem GetPreviousSibling(TreeItem branch)
	{
		if (branch == null)
			return null;

		var siblings = branch.GetParentNode() != null ? branch.GetParentNode().GetChildNodes() : rootNodes;
		return siblings.GetPrevious(branch);
	}

	private TreeItem GetNextSibling(TreeItem branch)
	{
		if (branch == null)
			return null;

		var siblings = branch.GetParentNode() != null ? branch.GetParentNode().GetChildNodes() : rootNodes;
		return siblings.GetNext(branch);
	}
 
	/// <summary>
	/// Each bulk action runs on the focused branch (or a focused leaf's parent) and on every other
	/// selected branch.
	/// </summary>
	public void ExpandAll()
	{
		ApplyToSelection(new ItemHandler(ExpandRecursive));
	}
 
	/// <summary>
	/// Collapsing drops child node lists, so a full collection frees them at once.
	/// </summary>
	public void CollapseAllAndCollect()
	{
		ApplyToSelection(new ItemHandler(CollapseRecursive));
		GC.Collect();
	}
 
	public void CheckAll()
	{
		ApplyToSelection(new ItemHandler(CheckRecursive));
	}
 
	public void UncheckAllAndCollect()
	{
		ApplyToSelection(new ItemHandler(UncheckRecursive));
		GC.Collect();
	}

	/// <summary>
	/// DoEvents lets Escape reach CancelRefresh during long walks. The branch is expanded before
	/// its children are visited, because expanding can fill the child node list.
	/// </summary>
	private void ExpandRecursive(TreeItem branch)
	{
		Application.DoEvents();

		if (cancelRequested)
			return;

		ExpandNode(branch);

		foreach (TreeItem childBranch in branch.GetChildNodes())
			ExpandRecursive(childBranch);
	}

	/// <summary>
	/// Children are collapsed before the parent, because CollapseNode clears the parent's child
	/// node list.
	/// </summary>
	private void CollapseRecursive(TreeItem branch)
	{
		Application.DoEvents();

		if (cancelRequested)
			return;

		foreach (TreeItem childBranch in branch.GetChildNodes())
			CollapseRecursive(childBranch);

		CollapseNode(branch);
	}

	/// <summary>
	/// Parents are checked before children, and each check counts against maxCheckedNodes, so a
	/// deep walk can hit the cap and call OnCheckLimitReached for each branch refused.
	/// </summary>
	private void CheckRecursive(TreeItem branch)
	{
		Application.DoEvents();

		if (cancelRequested)
			return;

		CheckNode(branch);

		foreach (TreeItem childBranch in branch.GetChildNodes())
			CheckRecursive(childBranch);
	}

	private void UncheckRecursive(TreeItem branch)
	{
		Application.DoEvents();

		if (cancelRequested)
			return;

		UncheckNode(branch);

		foreach (TreeItem childBranch in branch.GetChildNodes())
			UncheckRecursive(childBranch);
	}

	/// <summary>
	/// With no focus nothing runs. Otherwise the wait cursor is shown and the refresh events
	/// bracket the walk.
	/// </summary>
	private void ApplyToSelection(ItemHandler handler)
	{
		if (GetSelectedItem() == null)
			return;

        TreeItem branch = (GetSelectedItem() is TreeItem) ? GetSelectedBranch() : GetSelectedLeaf().GetParentNode();

		// The image worker is stopped first, as the handlers clear and refill branches it may be
		// drawing.
		StopImageLoading();
		UiHelper.ShowWaitCursors();
		cancelRequested = false;
		isRefreshing = true;

		OnRefreshStarted(new EventArgs());

		if (branch != null)
			handler(branch);

		// A copy is walked because UncheckNode removes leaves from selectedItems, which would
		// break a foreach over the live list. The focused branch is skipped, since it was handled
		// just above.
		foreach (ItemBase node in new List<ItemBase>(GetSelectedItems()))
		{
			if (node is TreeItem && node != GetSelectedBranch() && !cancelRequested)
				handler(node as TreeItem);
		}

		// The flag is cleared before the refresh-ended event and the scroll bar refresh, so those
		// steps lay out the new tree in full.
		isRefreshing = false;

		OnRefreshEnded(new EventArgs());

		RefreshScrollBars();

		UiHelper.ResetCursors();
	}

	/// <summary>
	/// Has an effect only during a bulk walk; the flag is reset when the next walk starts.
	/// </summary>
	public virtual void CancelRefresh()
	{
		if (isRefreshing)
		{
			cancelRequested = true;
		}
	}

	public bool IsRefreshing()
	{
		return isRefreshing;
	}

	public bool GetImagesPending()
	{
		bool retval;
		lock (imageLock)
		{
			retval = imagesPending;
		}
		return retval;
	}

	public void SetImagesPending(bool value)
	{
		lock (imageLock)
		{
			imagesPending = value;
		}
	}

	private bool IsImageLoadCancelled()
	{
		bool retval = false;
		lock (imageLock)
		{
			retval = imageLoadCancelled;
		}
		return retval;
	}

	private void SetImageLoadCancelled(bool value)
	{
		lock (imageLock)
		{
			imageLoadCancelled = value;
		}
	}

	/// <summary>
	/// Runs on the worker thread started by StartImageLoading. It takes the queue under the lock
	/// and empties it, then draws with its own Graphics moved to the viewport, checking for
	/// cancellation before each leaf.
	/// </summary>
	private void LoadImages()
	{
		List<LeafItem> visibleLeaves;

		lock (imageLock)
		{
			visibleLeaves = new List<LeafItem>(pendingLeaves);
			pendingLeaves.Clear();
		}

		Graphics gfx = CreateCanvasGraphics();
		gfx.TranslateTransform(-GetViewport().X, -GetViewport().Y);

		foreach (LeafItem leaf in visibleLeaves)
		{
			if (IsImageLoadCancelled())
				break;

			// The hook runs on the worker thread. A leaf is drawn only if the hook left it with an
			// image or an image index.
			OnLeafDrawing(leaf);

			if (leaf.GetImage() != null || leaf.GetImageIndex() >= 0)
				leaf.DrawIcon(gfx, GetViewport());
		}
		gfx.Dispose();

		// Clearing the pending flag lets the next paint queue leaves again.
		SetImagesPending(false);
	}

	protected virtual void OnLeafDrawing(LeafItem leaf)
	{
	}

	/// <summary>
	/// Does nothing while a load is pending. It sets the flag, then fills the queue under the lock;
	/// an empty queue resets the flag and starts no thread.
	/// </summary>
	protected void StartImageLoading()
	{
		if (GetImagesPending())
			return;

		SetImagesPending(true);
		lock (imageLock)
		{
			pendingLeaves.Clear();
			CollectPendingLeaves(GetRootNodes(), pendingLeaves);
			if (pendingLeaves.Count == 0)
			{
				SetImagesPending(false);
				return;
			}
		}

		SetImageLoadCancelled(false);
		// The worker runs LoadImages at below-normal priority.
		imageThread = Helpers.StartThread(ResourceStrings.GetString(102192453), new System.Threading.ThreadStart(this.LoadImages), System.Threading.ThreadPriority.BelowNormal, true);
	}

	/// <summary>
	/// Gathers only leaves of branches that pass IsVisibleIn() for the viewport and show their sub-items,
	/// and only those with GetImageIndex() below zero and no GetImage() value. Recursion follows only expanded
	/// branches, so leaves under collapsed folders are never queued.
	/// </summary>
	private void CollectPendingLeaves(SortableItemCollection items, List<LeafItem> leaves)
	{
		foreach (TreeItem childBranch in items)
		{
			if (childBranch.IsVisibleIn(GetViewport()) && childBranch.GetShowSubItems())
			{
				foreach (LeafItem leaf in childBranch.GetSubItems())
				{
					if (leaf.IsVisibleIn(GetViewport()) && leaf.GetImageIndex() < 0 && leaf.GetImage() == null)
						leaves.Add(leaf);
				}
			}

			if (childBranch.GetExpanded())
				CollectPendingLeaves(childBranch.GetChildNodes(), leaves);
		}
	}

	/// <summary>
	/// Raises the cancel flag and joins the worker, so no worker is running when this returns. The
	/// UI thread waits until the worker notices the flag between leaves.
	/// </summary>
	protected void StopImageLoading()
	{
		if (imageThread != null && imageThread.IsAlive)
		{
			SetImageLoadCancelled(true);
			if (imageThread != null)
			{
				imageThread.Join();
				imageThread = null;
			}
		}

		// Reset even when no thread ran, so the next StartImageLoading can queue leaves.
		SetImagesPending(false);
	}

	protected virtual void OnCheckLimitReached()
	{
	}

	protected virtual void OnBranchClicked(TreeItem branch)
	{
	}

	protected virtual void OnLeafClicked(LeafItem leaf)
	{
	}

	protected virtual void OnHitTargetChanged(HeaderBase target)
	{
	}

	/// <summary>
	/// Returns true only when the branch changes state. A branch with no child items that does not
	/// report GetHasChildren stays collapsed.
	/// </summary>
	protected virtual bool ExpandNode(TreeItem branch)
	{
		if (branch.GetExpanded())
			return false;
		if (branch.GetChildNodes().Count != 0 || branch.GetHasChildren())
		{
			branch.SetExpanded(true);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Collapsing discards the child items. Expanding again depends on GetHasChildren, and the
	/// list must then be filled again.
	/// </summary>
	protected virtual void CollapseNode(TreeItem branch)
	{
		if (branch.GetExpanded())
		{
			branch.SetExpanded(false);
			branch.GetChildNodes().Clear();
		}
	}

	/// <summary>
	/// A checked branch shows its sub-items. This returns true only when it was newly checked, and
	/// refuses when there are no sub-items known or the cap is reached.
	/// </summary>
	protected virtual bool CheckNode(TreeItem branch)
	{
		if (branch.GetShowSubItems())
			return false;

		if (branch.GetSubItems().Count != 0 || branch.GetHasSubItems())
		{
			if (checkedNodes.Count >= maxCheckedNodes)
			{
				OnCheckLimitReached();
				return false;
			}

			branch.SetShowSubItems(true);
			checkedNodes.Add(branch);

			return true;

		}

		return false;
	}

	/// <summary>
	/// Hides the sub-items and removes the branch from the checked list. It takes its leaves out of
	/// the selection list and moves the focus to the branch if a leaf had it, then drops the tiles.
	/// </summary>
	protected virtual void UncheckNode(TreeItem branch)
	{
		if (branch.GetShowSubItems())
		{
			branch.SetShowSubItems(false);
			checkedNodes.Remove(branch);

			foreach (LeafItem leaf in branch.GetSubItems())
			{
				if (GetSelectedItems().Contains(leaf))
					GetSelectedItems().Remove(leaf);

				if (leaf == GetSelectedItem())
					SetSelectedItem(branch);
			}

			branch.GetSubItems().Clear();
		}
	}

	/// <summary>
	/// The focus is moved before removal, because SelectReplacement looks up siblings while the
	/// branch is still in its list.
	/// </summary>
	protected virtual void RemoveBranch(TreeItem branch)
	{
		if (branch.GetSelected())
			DeselectItem(branch);

		SelectReplacement(branch);
		var siblings = branch.GetParentNode() == null ? GetRootNodes() : branch.GetParentNode().GetChildNodes();
		siblings.RemoveItem(branch);
	}

	/// <summary>
	/// Same order as RemoveBranch: deselect, move the focus, then remove the tile.
	/// </summary>
	protected virtual void RemoveLeaf(LeafItem leaf)
	{
		if (leaf.GetSelected())
			DeselectItem(leaf);

		SelectReplacement(leaf);
		var tiles = leaf.GetParentNode().GetSubItems();
		tiles.RemoveTile(leaf);
	}

    /// <summary>
    /// Synchronized locks the instance, so adds and removes on different threads do not lose
    /// handlers while Combine builds the new delegate.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddColumnClicked(ColumnEventHandler handler)
    {
        columnClicked = (ColumnEventHandler)System.Delegate.Combine(columnClicked, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveColumnClicked(ColumnEventHandler handler)
    {
        columnClicked = (ColumnEventHandler)System.Delegate.Remove(columnClicked, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddColumnResized(ColumnEventHandler handler)
    {
        columnResized = (ColumnEventHandler)System.Delegate.Combine(columnResized, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveColumnResized(ColumnEventHandler handler)
    {
        columnResized = (ColumnEventHandler)System.Delegate.Remove(columnResized, handler);
    }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void AddRefreshStarted(EventHandler handler)
	{
		refreshStarted = (EventHandler)System.Delegate.Combine(refreshStarted, handler);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void RemoveRefreshStarted(EventHandler handler)
	{
		refreshStarted = (EventHandler)System.Delegate.Remove(refreshStarted, handler);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void AddRefreshEnded(EventHandler handler)
	{
		refreshEnded = (EventHandler)System.Delegate.Combine(refreshEnded, handler);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void RemoveRefreshEnded(EventHandler handler)
	{
		refreshEnded = (EventHandler)System.Delegate.Remove(refreshEnded, handler);
	}

    /// <summary>
    /// Handlers run on the thread that raises the event; with no subscribers nothing happens.
    /// </summary>
    protected virtual void OnColumnClicked(ColumnEventArgs e)
    {
        if (columnClicked == null)
            return;
        columnClicked(this, e);
    }

    protected virtual void OnColumnResized(ColumnEventArgs e)
    {
        if (columnResized == null)
            return;
        columnResized(this, e);
    }

	protected virtual void OnRefreshStarted(EventArgs e)
	{
		if (refreshStarted == null)
			return;
		refreshStarted(this, e);
	}

	protected virtual void OnRefreshEnded(EventArgs e)
	{
		if (refreshEnded == null)
			return;
		refreshEnded(this, e);
	}

    public bool IsDragging()
    {
        return columnDrag.IsDragging();
    }

    /// <summary>
    /// Does something only while a drag is active: it ends the drag, restores the cursor, and
    /// reports the dragged column through the resized event.
    /// </summary>
    private void EndColumnDrag()
    {
        if (columnDrag.IsDragging())
        {
            columnDrag.EndDrag();
            Cursor = Cursors.Default;
            OnColumnResized(new ColumnEventArgs(columnDrag.CurrentColumn()));
        }
    }

	/// <summary>
	/// The column width is the widest of the header and all cells. The header gets 9 pixels of
	/// padding, plus 14 when a sort arrow shows, so header text 60 wide becomes 69, or 83 with the
	/// arrow. Cells get 8 pixels, and the first column also reserves GetDetailsImageSize for the
	/// image.
	/// </summary>
	private void AutoSizeColumn(ColumnHeader column)
	{
		Graphics gfx = CreateCanvasGraphics();

		int longestWidth = TextRenderer.MeasureText(gfx, column.GetText(), this.Font).Width;
		longestWidth += 9;
		if (column.GetShowSortArrow()) longestWidth += 14;

		// Column 0 holds the leaf's own text; column n reads sub-item n - 1.
		int position = column.GetParentNode().GetHeaderPanel().IndexOfColumn(column);
		foreach (LeafItem leaf in column.GetParentNode().GetSubItems())
		{
			string propertyValue = position == 0
				                       ? leaf.GetText()
				                       : leaf.GetSubItems().GetItem(position - 1).GetText();
			int propertyWidth = TextRenderer.MeasureText(gfx, propertyValue, this.Font).Width;
			propertyWidth += 8;
			if (position == 0)
				propertyWidth += GetDetailsImageSize();
			if (propertyWidth > longestWidth)
				longestWidth = propertyWidth;
		}
		gfx.Dispose();

		column.SetWidth(longestWidth);
	}

	/// <summary>
	/// A detail row is the details image size plus 8 pixels, which is 58 with the default of
	/// 50.
	/// </summary>
	public int GetRowHeightWithPadding()
	{
		int retval = 8;
		retval += GetDetailsImageSize();
		return retval;
	}
}
