/*
 * Event data carrying one string, fixed at construction.
 */
using System;

internal sealed class TextEventArgs : EventArgs
{
    private readonly string text;

    public TextEventArgs(string text)
    {
        this.text = text;
    }

    public string GetText()
    {
        return text;
    }
}
