/// <summary>
/// Plain holder of a title, a key and a flag; the two-argument constructor leaves the flag false.
/// </summary>
internal sealed class ListEntry
{
	private string title;
	private string key;
	private bool flagged;
	
	
	public ListEntry(string title, string key)
	{
		this.title = title;
		this.key = key;
	}
	
	public ListEntry(string title, string key, bool flagged)
	{
		this.title = title;
		this.key = key;
		this.flagged = flagged;
	}
	
	
	public string GetTitle()
	{
		return this.title;
	}
	
	public void SetTitle(string value)
	{
		this.title = value;
	}
	
	public string GetKey()
	{
		return this.key;
	}
	
	public void SetKey(string value)
	{
		this.key = value;
	}
	
	public bool GetFlagged()
	{
		return this.flagged;
	}
	
	public void SetFlagged(bool value)
	{
		this.flagged = value;
	}
}
