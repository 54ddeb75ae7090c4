/// <summary>
/// What a point hits in the tree: the node, column header or leaf under it, and whether it lies on
/// one of their boxes.
/// </summary>
internal struct HitTestInfo
{
	public TreeItem Node;
	public ColumnHeader Column;
	public LeafItem Leaf;
	public bool OnExpandBox;
	public bool OnCheckBox;
	public bool OnSortArrow;
	public bool OnResizeGrip;
}
