using System;
using System.Collections.Generic;





/// <summary>
/// Named group of entries with flags, stored as a flat byte sequence. Serialize and Deserialize
/// must list the fields in the same order, because the format has no field tags.
/// </summary>
internal sealed class ItemBundle
{
    private bool isPrimary;

    private bool isReadOnly;

    private string title;

    private bool isShared;

    private FolderViewMode kind;

    private List<BundleItem> items;
    
    public ItemBundle()
    {
        SetItems(new List<BundleItem>());
    }

    public Boolean IsPrimary()
    {
        return isPrimary;
    }

    public void IsPrimary(Boolean value)
    {
        isPrimary = value;
    }
    
    public Boolean IsReadOnly()
    {
        return isReadOnly;
    }

    public void IsReadOnly(Boolean value)
    {
        isReadOnly = value;
    }
    
    public String Title()
    {
        return title;
    }

    public void Title(String value)
    {
        title = value;
    }
    
    public Boolean IsShared()
    {
        return isShared;
    }

    public void IsShared(Boolean value)
    {
        isShared = value;
    }
    
    public FolderViewMode Kind()
    {
        return kind;
    }

    public void Kind(FolderViewMode value)
    {
        kind = value;
    }
    
    public List<BundleItem> Items()
    {
        return items;
    }

    private void SetItems(List<BundleItem> value)
    {
        items = value;
    }

    /// <summary>
    /// Reads the fields in the order Serialize writes them. Reading advances dataIndex, so
    /// reordering any line shifts every field after it.
    /// </summary>
    public void Deserialize(byte[] data)
    {
        Int32 dataIndex = 0;


        // Load.

        IsPrimary(BinaryCodec.ReadBoolFromBuffer(data, ref dataIndex));

        IsReadOnly(BinaryCodec.ReadBoolFromBuffer(data, ref dataIndex));

        Title(BinaryCodec.ReadStringFromBuffer(data, ref dataIndex));

        IsShared(BinaryCodec.ReadBoolFromBuffer(data, ref dataIndex));

        // The enum travels as its Int32 value, so renumbering FolderViewMode members changes what
        // stored data loads as.
        Kind((FolderViewMode)BinaryCodec.ReadIntFromBuffer(data, ref dataIndex));

        // The item count precedes the items. Zero leaves the list empty, and each item reads its
        // own bytes from the shared index.
        Int32 count = BinaryCodec.ReadIntFromBuffer(data, ref dataIndex);



        for (Int32 index = 0; index < count; index++)
        {
            BundleItem folder = new BundleItem();

            folder.Deserialize(data, ref dataIndex);

            // Adds to the existing list rather than replacing it, so calling Deserialize twice on
            // one instance accumulates items.
            Items().Add(folder);
        }
    }

    public byte[] Serialize()
    {
        List<byte[]> data = new List<byte[]>();


        // Save.

        data.Add(BinaryCodec.ToBytesBool(IsPrimary()));

        data.Add(BinaryCodec.ToBytesBool(IsReadOnly()));

        data.Add(BinaryCodec.EncodeString(Title()));

        data.Add(BinaryCodec.ToBytesBool(IsShared()));

        data.Add(BinaryCodec.ToBytesInt32((Int32)Kind()));

        // The count is written before the items so Deserialize knows how many to read back.
        data.Add(BinaryCodec.ToBytesInt32(Items().Count));

        for (Int32 index = 0; index <= Items().Count - 1; index++)
        {
            data.AddRange(Items()[index].Serialize());
        }

        return BinaryCodec.ConcatBuffers(data);
    }
}





/// <summary>
/// One entry in a bundle: a name followed by a quantity, in that byte order.
/// </summary>
internal sealed class BundleItem
{
    private String name;

    private Int32 quantity;
    
    public BundleItem()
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
    
    public Int32 Quantity()
    {
        return quantity;
    }

    public void Quantity(Int32 value)
    {
        quantity = value;
    }

    /// <summary>
    /// Returns the pieces unjoined so the owning bundle can append them to its own list before one
    /// concatenation.
    /// </summary>
    public List<byte[]> Serialize()
    {
        List<byte[]> data = new List<byte[]>();


        // Save.

        data.Add(BinaryCodec.EncodeString(Name()));

        data.Add(BinaryCodec.ToBytesInt32(Quantity()));

        return data;
    }

    /// <summary>
    /// Shares the caller's index, so after this call it points just past this item, at the next
    /// item's data.
    /// </summary>
    public void Deserialize(byte[] data, ref Int32 dataIndex)
    {
        Name(BinaryCodec.ReadStringFromBuffer(data, ref dataIndex));

        Quantity(BinaryCodec.ReadIntFromBuffer(data, ref dataIndex));
    }
}
