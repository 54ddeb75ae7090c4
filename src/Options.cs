using System.Windows.Forms;

/// <summary>
/// Holds view and layout options as plain values; setters accept anything, including null, without
/// checks.
/// </summary>
sealed class Options
{
	//----------
	public Options()
	{
	} // ()
	//----------
	public string FirstText()
	{
		// Get and set share one method name and differ only by the parameter.
		return output_hide;
	}
	//----------
	public void FirstText(string value)
	{
		output_hide = value;
	}
	//----------
	public string SecondText()
	{
		return path;
	}
	//----------
	public void SecondText(string value)
	{
		path = value;
	}
	//----------
	public string ThirdText()
	{
		return mfiles_expanded;
	}
	//----------
	public void ThirdText(string value)
	{
		mfiles_expanded = value;
	}
	//----------
	public string FourthText()
	{
		return mfolders_expanded;
	}
	//----------
	public void FourthText(string value)
	{
		mfolders_expanded = value;
	}
	//----------
	public string FifthText()
	{
		return rfiles_expanded;
	}
	//----------
	public void FifthText(string value)
	{
		rfiles_expanded = value;
	}
	//----------
	public string SixthText()
	{
		return view_orientation;
	}
	//----------
	public void SixthText(string value)
	{
		view_orientation = value;
	}
	//----------
	public string SeventhText()
	{
		return view_initialview;
	}
	//----------
	public void SeventhText(string value)
	{
		view_initialview = value;
	}
	//----------
	public bool IsEnabled()
	{
		// thumbs_show is the only boolean option; it starts as false.
		return thumbs_show;
	}
	//----------
	public void IsEnabled(bool value)
	{
		thumbs_show = value;
	}
	//----------
	public string EighthText()
	{
		// String options start as null until set.
		return thumbs_order;
	}
	//----------
	public void EighthText(string value)
	{
		thumbs_order = value;
	}
	//----------
	public string NinthText()
	{
		return status_order;
	}
	//----------
	public void NinthText(string value)
	{
		status_order = value;
	}
	//----------
	public string TenthText()
	{
		return status_sort;
	}
	//----------
	public void TenthText(string value)
	{
		status_sort = value;
	}
	//----------
	private string output_hide;
	//----------
	private string path;
	//----------
	private string mfiles_expanded;
	//----------
	private string mfolders_expanded;
	//----------
	private string rfiles_expanded;
	//----------
	private string view_orientation;
	//----------
	private string view_initialview;
	//----------
	private bool thumbs_show;
	//----------
	private string thumbs_order;
	//----------
	private string status_order;
	//----------
	private string status_sort;
} // class Options
