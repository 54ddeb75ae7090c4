/// <summary>
/// Event data which carries the Open With handler of its source
/// </summary>
internal sealed class SourceEventArgs : System.EventArgs
{
    private readonly OpenWithHandler source;

    public SourceEventArgs(OpenWithHandler source)
    {
        // The handler is stored as given and handed back unchanged.
        this.source = source;
    }

    public OpenWithHandler GetSource()
    {
        return this.source;
    }
}
