using System;
using System.Drawing;
using System.Windows.Forms;

internal abstract class ContextMenuBuilder2
{
    private ContextMenuStrip contextMenu;
    private ToolStripItem insertPointMenu;

    /// <summary>
    /// Receives the Tag of the clicked item.
    /// </summary>
    protected abstract void OnItemSelected(object commandTag);

    private System.Collections.Generic.List<ToolStripItem> createdMenu = new System.Collections.Generic.List<ToolStripItem>();

    public ContextMenuBuilder2(ContextMenuStrip contextMenu)
    {
        this.SetMenu(contextMenu);
        this.SetAnchorItem(null);
    }

    public ContextMenuBuilder2(ContextMenuStrip contextMenu, ToolStripItem insertItemHere)
    {
        this.SetMenu(contextMenu);
        this.SetAnchorItem(insertItemHere);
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
        return insertPointMenu;
    }

    public void SetAnchorItem(ToolStripItem value)
    {
        insertPointMenu = value;
    }

    protected ToolStripMenuItem AddMenuItem(string title, string toolTip, Image image, object commandTag, ToolStripMenuItem hostMenu)
    {
        var command = new ToolStripMenuItem(title, image);

        command.Tag = commandTag;
        command.ToolTipText = toolTip;
        command.Click += new EventHandler(MenuConmmandItem_Click);

        // Only top-level items are tracked for removal. Sub-items leave the menu when their host
        // item is removed.
        if (hostMenu == null)
        {
            if (this.GetAnchorItem() != null)
            {
                // Inserting at the anchor's index places the new item just before the anchor, in
                // the order the items are added.
                int index = this.GetMenu().Items.IndexOf(this.GetAnchorItem());
                this.GetMenu().Items.Insert(index, command);
            }
            else
            {
                this.GetMenu().Items.Add(command);
            }
            this.createdMenu.Add(command);
        }
        else
        {
            hostMenu.DropDownItems.Add(command);
        }

        return command;
    }

    protected void AddSeparator()
    {
        var separator = new ToolStripSeparator();
        // Separators are always appended at the end, even when an anchor item is set.
        this.GetMenu().Items.Add(separator);
        createdMenu.Add(separator);
    }

    /// <summary>
    /// Removes only the items this builder added and leaves the menu's own items in place.
    /// </summary>
    protected void RemoveAddedItems()
    {
        foreach (var item in this.createdMenu)
            this.GetMenu().Items.Remove(item);

        this.createdMenu.Clear();
    }

    private void MenuConmmandItem_Click(object sender, EventArgs e)
    {
        // The cast assumes only ToolStripMenuItem clicks are wired to this handler.
        OnItemSelected((sender as ToolStripMenuItem).Tag);
    }
}
