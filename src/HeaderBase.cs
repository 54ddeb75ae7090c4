using System.Drawing;

//The accessors of HeaderBase: the owning node, the host view, the bounds, the text and the tag
internal abstract partial class HeaderBase
{
	#region Accessors

	public object GetTag()
	{
		return Tag;
	}

	public void SetTag(object value)
	{
		Tag = value;
	}

	//The node this item belongs to; null for a root node
	public TreeItem GetParentNode()
	{
		return Owner;
	}

	public void SetOwner(TreeItem value)
	{
		Owner = value;
	}

	public void SetParentNode(TreeItem value)
	{
		Owner = value;
	}

	//The view that hosts this item
	public virtual NodeTreeView GetHostView()
	{
		return ListHost;
	}

	public virtual void SetHostView(NodeTreeView value)
	{
		ListHost = value;
	}

	public void SetView(NodeTreeView value)
	{
		SetHostView(value);
	}

	public NodeTreeView View
	{
		get { return GetHostView(); }
	}

	public TreeItem OwnerNode
	{
		get { return Owner; }
	}

	public Rectangle GetBounds()
	{
		return Bounds;
	}

	public void SetBounds(Rectangle value)
	{
		Bounds = value;
	}

	public string GetText()
	{
		return Text;
	}

	public void SetText(string value)
	{
		Text = value;
	}

	//Determines if the item intersects with the passed rectangle
	public virtual bool IsVisibleIn(Rectangle rectangle)
	{
		return Bounds.IntersectsWith(rectangle);
	}

	#endregion Accessors
}//HeaderBase
