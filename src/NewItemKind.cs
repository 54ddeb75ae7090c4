/// <summary>
/// How a "ShellNew" registry entry produces the new file.
/// </summary>
internal enum NewItemKind
{
	None,
	Empty,
	Command,
	Data,
	FileName
}
