using System.Windows.Forms;

/// <summary>
/// Holds one Open With handler (its program, arguments and DDE settings) as plain values; setters
/// accept anything, including null, without checks.
/// </summary>
sealed class OpenWithHandler
{
	//----------
	public OpenWithHandler()
	{
	} // ()
	//----------
	public string Extension()
	{
		// Get and set share one method name and differ only by the parameter.
		return extension;
	}
	//----------
	public void Extension(string value)
	{
		extension = value;
	}
	//----------
	public string FileName()
	{
		return fileName;
	}
	//----------
	public void FileName(string value)
	{
		fileName = value;
	}
	//----------
	public string MenuText()
	{
		return menuText;
	}
	//----------
	public void MenuText(string value)
	{
		menuText = value;
	}
	//----------
	public string ProgramPath()
	{
		return programPath;
	}
	//----------
	public void ProgramPath(string value)
	{
		programPath = value;
	}
	//----------
	public string ProgramArguments()
	{
		return programArguments;
	}
	//----------
	public void ProgramArguments(string value)
	{
		programArguments = value;
	}
	//----------
	public string Module()
	{
		return module;
	}
	//----------
	public void Module(string value)
	{
		module = value;
	}
	//----------
	public string Arguments()
	{
		return arguments;
	}
	//----------
	public void Arguments(string value)
	{
		arguments = value;
	}
	//----------
	public bool UsesDde()
	{
		// usesDde is the only boolean value; it starts as false.
		return usesDde;
	}
	//----------
	public void UsesDde(bool value)
	{
		usesDde = value;
	}
	//----------
	public string DdeCommand()
	{
		// String values start as null until set.
		return ddeCommand;
	}
	//----------
	public void DdeCommand(string value)
	{
		ddeCommand = value;
	}
	//----------
	public string DdeApplication()
	{
		return ddeApplication;
	}
	//----------
	public void DdeApplication(string value)
	{
		ddeApplication = value;
	}
	//----------
	public string DdeTopic()
	{
		return ddeTopic;
	}
	//----------
	public void DdeTopic(string value)
	{
		ddeTopic = value;
	}
	//----------
	private string extension;
	//----------
	private string fileName;
	//----------
	private string menuText;
	//----------
	private string programPath;
	//----------
	private string programArguments;
	//----------
	private string module;
	//----------
	private string arguments;
	//----------
	private bool usesDde;
	//----------
	private string ddeCommand;
	//----------
	private string ddeApplication;
	//----------
	private string ddeTopic;
} // class OpenWithHandler
