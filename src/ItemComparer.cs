/*
 * Orders strings or TreeItems by their text, using the invariant culture, with case folding unless
 * caseSensitive is set.
 */
using System.Collections;
using System.Globalization;

internal sealed class ItemComparer : IComparer
{
    private bool caseSensitive;
    private bool ascending;

    public ItemComparer(bool caseSensitive, bool ascending)
    {
        this.caseSensitive = caseSensitive;
        this.ascending = ascending;
    }

    public int Compare(object first, object second)
    {
        string firstText = (first is string) ? ((string) first) : ((TreeItem) first).GetText();
        string secondText = (second is string) ? ((string) second) : ((TreeItem) second).GetText();
        int result = string.Compare(firstText, secondText, !this.caseSensitive, CultureInfo.InvariantCulture);
        if (!this.ascending)
        {
            // Negating the result reverses the order for a descending sort.
            result *= -1;
        }
        return result;
    }
}
