/// <summary>
/// Holds the child items of one tree item in an order set by an optional comparer, and keeps each
/// item's parent and host view in step as items join or leave. AddItem attaches a node to the owner
/// and the host, then inserts it at its sorted position; removing or clearing detaches nodes and
/// drops them from the host's selected and checked sets. SetHost must be called before items are
/// added or removed, because those paths read the stored host. Layout, painting, hit testing and
/// width measuring walk the items in list order.
/// </summary>
sealed class SortableItemCollection : System.Collections.CollectionBase, System.Collections.Generic.IEnumerable<TreeItem>
{
    readonly TreeItem owner;
    NodeTreeView tree;
    System.Collections.IComparer comparer;
    public SortableItemCollection(TreeItem owner)
    {
        this.owner = owner;
    }
    /// <summary>
    /// Runs after a single removal: the node's children and subitems are cleared and it leaves the
    /// host's selection and check sets.
    /// </summary>
    protected override void OnRemoveComplete(int index, object value)
    {
        TreeItem treeNode = (TreeItem)value;
        treeNode.GetChildNodes().Clear();
        treeNode.GetSubItems().Clear();
        treeNode.SetParentNode(null);
        treeNode.SetHostView(null);
        tree.GetSelectedItems().Remove(treeNode);
        tree.GetCheckedNodes().Remove(treeNode);
    }
    protected override void OnClear()
    {
        // Runs before the list empties, so every item is still there to detach.
        foreach (TreeItem treeNode in List)
        {
            treeNode.GetChildNodes().Clear();
            treeNode.GetSubItems().Clear();
            treeNode.SetParentNode(null);
            treeNode.SetHostView(null);
            tree.GetSelectedItems().Remove(treeNode);
            tree.GetCheckedNodes().Remove(treeNode);
        }
    }
    public TreeItem GetItemAt(int index)
    {
        return (TreeItem)List[index];
    }
    public void SetItemAt(int index, TreeItem value)
    {
        List[index] = value;
    }
    System.Collections.Generic.IEnumerator<TreeItem> System.Collections.Generic.IEnumerable<TreeItem>.GetEnumerator()
    {
        foreach (TreeItem treeNode in List)
        {
            yield return treeNode;
        }
    }
    public void AddItem(TreeItem node)
    {
        node.SetParentNode(owner);
        node.SetHostView(tree);
        node.SetViewMode(tree.GetViewStyle());
        InsertSorted(node);
    }
    public void RemoveItem(TreeItem node)
    {
        List.Remove(node);
    }
    public int IndexOfItem(TreeItem node)
    {
        return List.IndexOf(node);
    }
    /// <summary>
    /// InnerList.Remove skips the removal hooks, so the node keeps its parent, host, selection and
    /// check state while it moves.
    /// </summary>
    public void Reposition(TreeItem node)
    {
        InnerList.Remove(node);
        InsertSorted(node);
    }
    private void InsertSorted(TreeItem node)
    {
        if (comparer == null)
        {
            List.Add(node);
            return;
        }
        // Not found gives the complement of the first larger item's index: for keys 2, 5, 9,
        // inserting 7 returns ~2, which becomes index 2, before 9.
        int index = FindInsertIndex(node);
        if (index < 0)
            index = ~index;
        List.Insert(index, node);
    }
    public void Sort()
    {
        // With a null comparer, ArrayList.Sort falls back to each item's IComparable.
        InnerList.Sort(comparer);
    }
    private int FindInsertIndex(TreeItem node)
    {
        return InnerList.BinarySearch(node, comparer);
    }
    public void LayoutItems(System.Drawing.Graphics g, int availableWidth, int x, ref int y, ref int width)
    {
        foreach (TreeItem treeNode in List)
            treeNode.Layout(g, availableWidth, x, ref y, ref width, true);
    }
    public void UpdateMaxRight(ref int width)
    {
        foreach (TreeItem treeNode in List)
        {
            if (treeNode.GetBounds().Right > width)
                width = treeNode.GetBounds().Right;
            // Recurses through all descendants, so width ends as the largest right edge in the
            // subtree.
            treeNode.GetChildNodes().UpdateMaxRight(ref width);
        }
    }
    public void PaintItems(System.Drawing.Graphics g, System.Drawing.Rectangle rectangle,
        bool viewFocused)
    {
        foreach (TreeItem treeNode in List)
            treeNode.Paint(g, rectangle, viewFocused);
    }
    /// <summary>
    /// Stops at the first node that reports a hit; hitInfo is set by that node.
    /// </summary>
    public bool HitTestItems(int x, int y, ref HitTestInfo hitInfo)
    {
        bool hit = false;
        foreach (TreeItem node in List)
        {
            hit = node.HitTest(x, y, ref hitInfo);
            if (hit)
                break;
        }
        return hit;
    }
    public void SetHost(NodeTreeView tree)
    {
        this.tree = tree;
        foreach (TreeItem node in List)
            node.SetHostView(tree);
    }
    public System.Collections.IComparer GetComparer()
    {
        return comparer;
    }
    public void SetComparer(System.Collections.IComparer value)
    {
        // A re-sort happens only when the comparer reference changes.
        bool sort = (comparer != value);
        comparer = value;
        if (sort)
            Sort();
    }
    public TreeItem GetNext(TreeItem node)
    {
        // A node not in the list gives index -1, so the first item is returned.
        int index = IndexOfItem(node);
        int nextIndex = index + 1;
        if (nextIndex <= (Count - 1))
            return GetItemAt(nextIndex);
        return null;
    }
    public TreeItem GetPrevious(TreeItem node)
    {
        int index = IndexOfItem(node);
        int previousIndex = index - 1;
        if (previousIndex >= 0)
            return GetItemAt(previousIndex);
        return null;
    }
}
