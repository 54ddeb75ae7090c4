/// <summary>
/// Plain holder of a title, a value and whether the value is a path (drawn shortened with an
/// ellipsis); the two-argument constructor leaves that false.
/// </summary>
internal sealed class ListEntry
{
	private string title;
	private string value;
	private bool isPath;
	
	
	public ListEntry(string title, string value)
	{
		this.title = title;
		this.value = value;
	}
	
	public ListEntry(string title, string value, bool isPath)
	{
		this.title = title;
		this.value = value;
		this.isPath = isPath;
	}
	
	
	public string GetTitle()
	{
		return this.title;
	}
	
	public void SetTitle(string value)
	{
		this.title = value;
	}
	
	public string GetValue()
	{
		return this.value;
	}
	
	public void SetValue(string value)
	{
		this.value = value;
	}
	
	public bool GetIsPath()
	{
		return this.isPath;
	}
	
	public void SetIsPath(bool value)
	{
		this.isPath = value;
	}
}
