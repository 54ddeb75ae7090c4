/// <summary>
/// Event data which carries the options of its source
/// </summary>
internal sealed class SourceEventArgs : System.EventArgs
{
    private readonly OpenWithHandler source;

    public SourceEventArgs(OpenWithHandler source)
    {
        // The options are stored as given and handed back unchanged.
        this.source = source;
    }

    public OpenWithHandler GetSource()
    {
        return this.source;
    }
}
