/// <summary>
/// Event data which carries the options of its source
/// </summary>
internal sealed class SourceEventArgs : System.EventArgs
{
    private readonly Options source;

    public SourceEventArgs(Options source)
    {
        // The options are stored as given and handed back unchanged.
        this.source = source;
    }

    public Options GetSource()
    {
        return this.source;
    }
}
