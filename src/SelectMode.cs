/// <summary>
/// How many items the tree lets the user select at once.
/// </summary>
internal enum SelectMode
{
	Multiple,
	SiblingsOnly
}
