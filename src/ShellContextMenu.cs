using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

/// <summary>
/// Event arguments used to inform the subscribers that a menu entry was clicked.
/// </summary>
internal sealed class EntryEventArgs : EventArgs
{
    #region Fields.
    private readonly MenuEntry entry;
    #endregion Fields.

    #region Constructor.
    /// <summary>
    /// Creates a new instance of EntryEventArgs with the given entry.
    /// </summary>
    /// <param name="entry">The entry of the clicked menu item.</param>
    public EntryEventArgs(MenuEntry entry)
    {
        this.entry = entry;
    }
    #endregion Constructor.

    #region Properties.
    /// <summary>
    /// Gets the entry of the clicked menu item.
    /// </summary>
    public MenuEntry GetEntry()
    {
        return entry;
    }
    #endregion Properties.
}

/// <summary>
/// Contains the information of one entry in the new item context menu.
/// </summary>
internal sealed class MenuEntry
{
    #region Properties.
    private string title;
    public string GetTitle()
    {
        return title;
    }
    public void SetTitle(string value)
    {
        title = value;
    }
    private string typeName;
    public string GetTypeName()
    {
        return typeName;
    }
    public void SetTypeName(string value)
    {
        typeName = value;
    }
    private string extension;
    public string GetExtension()
    {
        return extension;
    }
    public void SetExtension(string value)
    {
        extension = value;
    }
    private NewItemKind kind;
    public NewItemKind GetKind()
    {
        return kind;
    }
    public void SetKind(NewItemKind value)
    {
        kind = value;
    }
    private object value;
    public object GetValue()
    {
        return value;
    }
    public void SetValue(object value)
    {
        this.value = value;
    }
    #endregion Properties.

    #region Constructor.
    /// <summary>
    /// Creates a new instance of MenuEntry.
    /// </summary>
    public MenuEntry(string title, string typeName, string extension, NewItemKind kind, object value)
    {
        SetTitle(title);
        SetTypeName(typeName);
        SetExtension(extension);
        SetKind(kind);
        SetValue(value);
    }
    #endregion Constructor.
}

/// <summary>
/// Context menu that lists the kinds of new files that can be created.
/// </summary>
internal sealed class ShellContextMenu : ContextMenuBuilderBase
{
    #region Fields.
    private SelectionEventHandler itemClicked;
    #endregion Fields.

    #region Events.
    /// <summary>
    /// Adds a handler that is called when a menu entry is clicked.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddItemClicked(SelectionEventHandler handler)
    {
        itemClicked += handler;
    }

    /// <summary>
    /// Removes a handler added with AddItemClicked.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveItemClicked(SelectionEventHandler handler)
    {
        itemClicked -= handler;
    }
    #endregion Events.

    #region Constructor.
    /// <summary>
    /// Initializes a new instance of the ShellContextMenu.
    /// </summary>
    public ShellContextMenu(ContextMenuStrip menu) : base(menu) { }
    #endregion Constructor.

    #region ContextMenuEx Methods.
    /// <summary>
    /// Adds a menu item for each file type in the registry that can create new items.
    /// </summary>
    public void PopulateEntries()
    {
        Microsoft.Win32.RegistryKey classesRoot = Microsoft.Win32.Registry.ClassesRoot;
        string[] subKeyNames = classesRoot.GetSubKeyNames();
        for (int index = 0; index < subKeyNames.Length; ++index)
        {
            string extension = subKeyNames[index];
            // Only subkeys that start with the given prefix are taken, and two particular names
            // are skipped even when they match.
            if (extension.StartsWith(ResourceStrings.GetString(102193039)) && extension != ResourceStrings.GetString(102198514) && (extension != ResourceStrings.GetString(102194782)))
            {
                Microsoft.Win32.RegistryKey extensionKey = classesRoot.OpenSubKey(extension);
                // The default value of the extension key names the class; extensions without one
                // never produce an entry.
                string className = Helpers.GetRegistryString(extensionKey, string.Empty);
                if (!string.IsNullOrEmpty(className))
                {
                    Microsoft.Win32.RegistryKey nestedClassKey = extensionKey.OpenSubKey(className);
                    Microsoft.Win32.RegistryKey newItemKey = null;
                    if (nestedClassKey != null)
                    {
                        // The nested key under the class name is tried first, and the extension
                        // key itself only when that yields nothing.
                        newItemKey = nestedClassKey.OpenSubKey(ResourceStrings.GetString(102198407));
                    }
                    if (newItemKey == null)
                    {
                        newItemKey = extensionKey.OpenSubKey(ResourceStrings.GetString(102198407));
                    }
                    // An entry is made only when the key has at least one of the four creation
                    // values and does not carry the excluding value.
                    if (newItemKey != null && !Helpers.IsNullOrEmpty(newItemKey.GetValueNames()) && Helpers.ContainsAny(newItemKey.GetValueNames(), SharedComparer.GetInstance(), new object[] { ResourceStrings.GetString(102198420), ResourceStrings.GetString(102198437), ResourceStrings.GetString(102198446), ResourceStrings.GetString(102198463) }) && !newItemKey.GetValueNames().Contains(ResourceStrings.GetString(102198349), SharedComparer.GetInstance()))
                    {
                        // The class is reopened at the top level of the classes root, not under
                        // the extension key, to read its type name and display text.
                        Microsoft.Win32.RegistryKey classKey = classesRoot.OpenSubKey(className);
                        string typeName = Helpers.GetRegistryString(classKey, string.Empty);
                        if (!string.IsNullOrEmpty(typeName))
                        {
                            string classText = DisplayFormatter.ReadRegistryValue(classKey, ResourceStrings.GetString(102198355));
                            string title = DisplayFormatter.ReadRegistryValue(newItemKey, ResourceStrings.GetString(102198376));
                            // The class display text is the fallback for the title, and for the
                            // menu text the type name is the final fallback, so the menu text is
                            // empty only when all three sources are empty.
                            if (string.IsNullOrEmpty(title))
                            {
                                title = classText;
                            }
                            string menuText = DisplayFormatter.ReadRegistryValue(newItemKey, ResourceStrings.GetString(102198393));
                            if (string.IsNullOrEmpty(menuText))
                            {
                                menuText = classText;
                            }
                            if (string.IsNullOrEmpty(menuText))
                            {
                                menuText = typeName;
                            }
                            // The first character of the extension is dropped, and the remainder
                            // is stored as the entry's extension.
                            string trimmedExtension = StringHelper.RemoveFirst(extension, 1);
                            NewItemKind kind = NewItemKind.None;
                            object value = null;
                            // When several creation values exist, the first match in this order
                            // decides the kind: Empty, then Command, then Data, then FileName.
                            if (newItemKey.GetValueNames().Contains(ResourceStrings.GetString(102198420), SharedComparer.GetInstance()))
                            {
                                kind = NewItemKind.Empty;
                                value = newItemKey.GetValue(ResourceStrings.GetString(102198420));
                            }
                            else if (newItemKey.GetValueNames().Contains(ResourceStrings.GetString(102198463), SharedComparer.GetInstance()))
                            {
                                kind = NewItemKind.Command;
                                value = newItemKey.GetValue(ResourceStrings.GetString(102198463));
                            }
                            else if (newItemKey.GetValueNames().Contains(ResourceStrings.GetString(102198437), SharedComparer.GetInstance()))
                            {
                                kind = NewItemKind.Data;
                                value = newItemKey.GetValue(ResourceStrings.GetString(102198437));
                            }
                            else if (newItemKey.GetValueNames().Contains(ResourceStrings.GetString(102198446), SharedComparer.GetInstance()))
                            {
                                kind = NewItemKind.FileName;
                                value = newItemKey.GetValue(ResourceStrings.GetString(102198446));
                            }
                            MenuEntry entry = new MenuEntry(title, typeName, trimmedExtension, kind, value);
                            Image image = FileTransfer.GetAssociatedIcon(extension, false);
                            AddMenuItem(menuText, null, image, entry, null);
                        }
                        classKey?.Close();
                    }
                    newItemKey?.Close();
                    nestedClassKey?.Close();
                }
                extensionKey?.Close();
            }
        }
    }
    /// <summary>
    /// Raises the item clicked handlers for the selected entry.
    /// </summary>
    protected override void OnItemSelected(object item)
    {
        // The selected item is assumed to be the MenuEntry given to AddMenuItem; any other object
        // reaches the handlers as a null entry.
        OnItemClicked(new EntryEventArgs(item as MenuEntry));
    }
    private void OnItemClicked(EntryEventArgs args)
    {
        itemClicked?.Invoke(this, args);
    }
    #endregion ContextMenu Methods.
}

/// <summary>
/// Holds a timestamp and a thumbnail that can be stored as bytes.
/// </summary>
internal sealed class CacheItem
{
    #region Properties.
    private DateTime timestamp;
    public DateTime GetTimestamp()
    {
        return timestamp;
    }
    public void SetTimestamp(DateTime value)
    {
        timestamp = value;
    }
    private Bitmap thumbnail;
    public Bitmap GetThumbnail()
    {
        return thumbnail;
    }
    public void SetThumbnail(Bitmap value)
    {
        thumbnail = value;
    }
    #endregion Properties.

    #region Methods.
    /// <summary>
    /// Reads the timestamp and the thumbnail from the given byte array.
    /// </summary>
    public void SetData(byte[] value)
    {
        // Both reads share this offset, so the timestamp must be read before the thumbnail,
        // matching the order in which Serialize writes them.
        int offset = 0;
        SetTimestamp(BinaryCodec.ReadDateTimeFromBuffer(value, ref offset));
        SetThumbnail(BinaryCodec.ReadBitmapFromBuffer(value, ref offset));
    }
    /// <summary>
    /// Gets the combined timestamp and thumbnail of this item as
    /// one byte array.
    /// </summary>
    /// <returns>The combined bytes of this item.</returns>
    public byte[] Serialize()
    {
        // The parts are joined in the order timestamp, then thumbnail; SetData reads them back in
        // that same order.
        List<byte[]> buffers = new List<byte[]>();
        buffers.Add(BinaryCodec.ToBytesDateTime(GetTimestamp()));
        buffers.Add(BinaryCodec.EncodeBitmap(GetThumbnail()));
        return BinaryCodec.ConcatBuffers(buffers);
    }
    #endregion Methods.
}
