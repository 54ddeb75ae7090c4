/// <summary>
/// Margins for four edges.
/// </summary>
internal struct Insets
{
	private int left;
	private int top;
	private int right;
	private int bottom;
}
