/*
 * Lets subclasses add commands to an existing ContextMenuStrip and remove them later. Each added
 * item's Tag carries a command object, and a click hands that Tag to the abstract OnItemSelected.
 * Top-level items and separators are remembered, so RemoveAddedItems takes out only what this
 * builder added.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal abstract class ContextMenuBuilderBase
{
    private ContextMenuStrip contextMenu;
    private ToolStripItem anchorItem;

    protected abstract void OnItemSelected(object commandTag);

    private System.Collections.Generic.List<ToolStripItem> addedItems = new System.Collections.Generic.List<ToolStripItem>();

    public ContextMenuBuilderBase(ContextMenuStrip contextMenu)
    {
        this.SetMenu(contextMenu);
        this.SetAnchorItem(null);
    }

    public ContextMenuBuilderBase(ContextMenuStrip contextMenu, ToolStripItem anchorItem)
    {
        this.SetMenu(contextMenu);
        this.SetAnchorItem(anchorItem);
    }

    public ContextMenuStrip GetMenu()
    {
        return contextMenu;
    }

    public void SetMenu(ContextMenuStrip value)
    {
        contextMenu = value;
    }

    public ToolStripItem GetAnchorItem()
    {
        return anchorItem;
    }

    public void SetAnchorItem(ToolStripItem value)
    {
        anchorItem = value;
    }

    protected ToolStripMenuItem AddMenuItem(string title, string toolTip, Image image, object commandTag, ToolStripMenuItem parentItem)
    {
        var menuItem = new ToolStripMenuItem(title, image);

        menuItem.Tag = commandTag;
        menuItem.ToolTipText = toolTip;
        menuItem.Click += new EventHandler(MenuItem_Click);

        if (parentItem == null)
        {
            // Inserting at the anchor's current index puts the item just before the anchor. The
            // index is looked up anew each time, so with [A, Anchor], adding X then Y gives [A, X,
            // Y, Anchor].
            if (this.GetAnchorItem() != null)
            {
                int index = this.GetMenu().Items.IndexOf(this.GetAnchorItem());
                this.GetMenu().Items.Insert(index, menuItem);
            }
            else
            {
                this.GetMenu().Items.Add(menuItem);
            }
            this.addedItems.Add(menuItem);
        }
        else
        {
            // Child items are not tracked; they leave the menu together with their parent.
            parentItem.DropDownItems.Add(menuItem);
        }

        return menuItem;
    }

    protected void AddSeparator()
    {
        var separator = new ToolStripSeparator();
        // Separators are always appended at the end, whatever the anchor.
        this.GetMenu().Items.Add(separator);
        addedItems.Add(separator);
    }

    protected void RemoveAddedItems()
    {
        foreach (var item in this.addedItems)
            this.GetMenu().Items.Remove(item);

        this.addedItems.Clear();
    }

    private void MenuItem_Click(object sender, EventArgs e)
    {
        OnItemSelected((sender as ToolStripMenuItem).Tag);
    }
}
