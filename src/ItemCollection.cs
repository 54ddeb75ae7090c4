using System.Reflection;

/// <summary>
/// Collection of list entries
/// </summary>
[DefaultMember("Item")]
internal sealed class ItemCollection : System.Collections.CollectionBase
{
    /// <summary>
    /// Holds the leaf whose headers are assigned to the entries
    /// </summary>
    private LeafItem leaf;

    /// <summary>
    /// Build a collection with reference of the leaf
    /// </summary>
    /// <param name="leaf">The leaf whose headers are used.</param>
    public ItemCollection(LeafItem leaf)
    {
        this.leaf = leaf;
    }

    /// <summary>
    /// Return entry by index
    /// </summary>
    public SubItem GetItem(int index)
    {
        // The cast throws if the stored object is not a SubItem.
        return (SubItem)List[index];
    }

    /// <summary>
    /// Change an entry by index
    /// </summary>
    public void SetItem(int index, SubItem entry)
    {
        List[index] = entry;
    }

    /// <summary>
    /// Add new entry into collection
    /// </summary>
    public void Add(SubItem entry)
    {
        List.Add(entry);
        // The header is looked up by the new count, so the first entry gets header 1, not 0; the
        // entry must be added before this call.
        entry.SetColumn(this.leaf.GetParentNode().GetHeaderPanel().ColumnAt(List.Count));
    }

    /// <summary>
    /// Return position of item
    /// </summary>
    public int IndexOf(SubItem entry)
    {
        return List.IndexOf(entry);
    }

    /// <summary>
    /// Remove entry from collection
    /// </summary>
    public void RemoveItem(SubItem entry)
    {
        // Nothing happens when the entry is not in the collection.
        List.Remove(entry);
    }
}
