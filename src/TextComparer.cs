/*
 * Compares strings, or the text of LeafItems, using the invariant culture, case-insensitively
 * unless asked otherwise, and reverses the result for descending order.
 */
using System.Collections;

internal sealed class TextComparer : IComparer
{
    private bool caseSensitive;
    private bool ascending;

    public TextComparer(bool caseSens, bool asc)
    {
        caseSensitive = caseSens;
        ascending = asc;
    }

    public int Compare(object x, object y)
    {
        string xText = (x is string) ? (string)x : ((LeafItem)x).GetText();
        string yText = (y is string) ? (string)y : ((LeafItem)y).GetText();

        // ignoreCase is the inverse of caseSensitive.
        int returnVal = string.Compare(xText, yText, !caseSensitive, System.Globalization.CultureInfo.InvariantCulture);

        if (!ascending)
            returnVal *= -1;

        return returnVal;
    }
}
