using System;

/// <summary>
/// Event data carrying one string.
/// </summary>
internal sealed class TextEventArgs : EventArgs
{
    private readonly string path;

    public TextEventArgs(string p)
    {
        path = p;
    }

    public string GetText()
    {
        return path;
    }
}
