using System.Collections;
using System.Windows.Forms;

/// <summary>
/// Wrapper for column sorting routine
/// </summary>
internal sealed class ListItemComparer : IComparer
{
    private bool ascending;
    private string column;

    public ListItemComparer(bool asc, string col)
    {
        ascending = asc;
        column = col;
    }        

    public int Compare(object x, object y)
    {
        // Accepts either raw entries or file leaves whose tag holds the entry.
        FileEntry xRow = (x is FileEntry) ? (FileEntry)x : ((LeafItem)x).GetTag() as FileEntry;
        FileEntry yRow = (y is FileEntry) ? (FileEntry)y : ((LeafItem)y).GetTag() as FileEntry;            

        int returnVal = 0;

        IItemFormatter formatter = Program.GetFormatters()[column];
        returnVal = formatter.Compare(xRow, yRow);

        // Except for the short name column, ties fall back to name, then extension, so the order
        // stays stable.
        if (formatter.ID != ColumnKeys.COL_SHORT_NAME)
        {
            if (returnVal == 0)
                returnVal = string.Compare(xRow.NameWithoutExtension(), yRow.NameWithoutExtension(), true, System.Globalization.CultureInfo.InvariantCulture);

            if (returnVal == 0)
                returnVal = string.Compare(xRow.Extension(), yRow.Extension(), true, System.Globalization.CultureInfo.InvariantCulture);
        }

        // Negation is applied after the tie-breaks, so they are reversed as well.
        if (!ascending)
            returnVal *= -1;

        return returnVal;
    }

    public bool IsAscending()
    {
        return ascending;
    }

    public string GetColumnName()
    {
        return column;
    }
}
