using System;
using System.Collections.Generic;





/// <summary>
/// A folder's remembered view settings and columns, stored as a flat byte sequence. Serialize and Deserialize
/// must list the fields in the same order, because the format has no field tags.
/// </summary>
internal sealed class FolderSettings
{
    private bool isExpanded;

    private bool showFiles;

    private string sortColumn;

    private bool sortAscending;

    private FolderViewMode viewMode;

    private List<ColumnSetting> columns;
    
    public FolderSettings()
    {
        SetColumns(new List<ColumnSetting>());
    }

    public Boolean IsExpanded()
    {
        return isExpanded;
    }

    public void IsExpanded(Boolean value)
    {
        isExpanded = value;
    }
    
    public Boolean ShowFiles()
    {
        return showFiles;
    }

    public void ShowFiles(Boolean value)
    {
        showFiles = value;
    }
    
    public String SortColumn()
    {
        return sortColumn;
    }

    public void SortColumn(String value)
    {
        sortColumn = value;
    }
    
    public Boolean SortAscending()
    {
        return sortAscending;
    }

    public void SortAscending(Boolean value)
    {
        sortAscending = value;
    }
    
    public FolderViewMode ViewMode()
    {
        return viewMode;
    }

    public void ViewMode(FolderViewMode value)
    {
        viewMode = value;
    }
    
    public List<ColumnSetting> Columns()
    {
        return columns;
    }

    private void SetColumns(List<ColumnSetting> value)
    {
        columns = value;
    }

    /// <summary>
    /// Reads the fields in the order Serialize writes them. Reading advances dataIndex, so
    /// reordering any line shifts every field after it.
    /// </summary>
    public void Deserialize(byte[] data)
    {
        Int32 dataIndex = 0;


        // Load.

        IsExpanded(BinaryCodec.ReadBoolFromBuffer(data, ref dataIndex));

        ShowFiles(BinaryCodec.ReadBoolFromBuffer(data, ref dataIndex));

        SortColumn(BinaryCodec.ReadStringFromBuffer(data, ref dataIndex));

        SortAscending(BinaryCodec.ReadBoolFromBuffer(data, ref dataIndex));

        // The enum travels as its Int32 value, so renumbering FolderViewMode members changes what
        // stored data loads as.
        ViewMode((FolderViewMode)BinaryCodec.ReadIntFromBuffer(data, ref dataIndex));

        // The item count precedes the columns. Zero leaves the list empty, and each item reads its
        // own bytes from the shared index.
        Int32 count = BinaryCodec.ReadIntFromBuffer(data, ref dataIndex);



        for (Int32 index = 0; index < count; index++)
        {
            ColumnSetting column = new ColumnSetting();

            column.Deserialize(data, ref dataIndex);

            // Adds to the existing list rather than replacing it, so calling Deserialize twice on
            // one instance accumulates columns.
            Columns().Add(column);
        }
    }

    public byte[] Serialize()
    {
        List<byte[]> data = new List<byte[]>();


        // Save.

        data.Add(BinaryCodec.ToBytesBool(IsExpanded()));

        data.Add(BinaryCodec.ToBytesBool(ShowFiles()));

        data.Add(BinaryCodec.EncodeString(SortColumn()));

        data.Add(BinaryCodec.ToBytesBool(SortAscending()));

        data.Add(BinaryCodec.ToBytesInt32((Int32)ViewMode()));

        // The count is written before the columns so Deserialize knows how many to read back.
        data.Add(BinaryCodec.ToBytesInt32(Columns().Count));

        for (Int32 index = 0; index <= Columns().Count - 1; index++)
        {
            data.AddRange(Columns()[index].Serialize());
        }

        return BinaryCodec.ConcatBuffers(data);
    }
}





/// <summary>
/// One remembered column: a name followed by a width, in that byte order.
/// </summary>
internal sealed class ColumnSetting
{
    private String name;

    private Int32 width;
    
    public ColumnSetting()
    {
    }
    
    public String Name()
    {
        return name;
    }

    public void Name(String value)
    {
        name = value;
    }
    
    public Int32 Width()
    {
        return width;
    }

    public void Width(Int32 value)
    {
        width = value;
    }

    /// <summary>
    /// Returns the pieces unjoined so the owning settings can append them to its own list before one
    /// concatenation.
    /// </summary>
    public List<byte[]> Serialize()
    {
        List<byte[]> data = new List<byte[]>();


        // Save.

        data.Add(BinaryCodec.EncodeString(Name()));

        data.Add(BinaryCodec.ToBytesInt32(Width()));

        return data;
    }

    /// <summary>
    /// Shares the caller's index, so after this call it points just past this item, at the next
    /// item's data.
    /// </summary>
    public void Deserialize(byte[] data, ref Int32 dataIndex)
    {
        Name(BinaryCodec.ReadStringFromBuffer(data, ref dataIndex));

        Width(BinaryCodec.ReadIntFromBuffer(data, ref dataIndex));
    }
}
