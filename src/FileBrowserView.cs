/*
 * Shows drives, folders and files as one tree in which each folder node can list its own files. It
 * keeps an index from lowercase drive names to their containers, and folder and file entries sit
 * under those containers, so a path can be resolved one segment at a time. Expanding or checking a
 * node lists the disk, builds child nodes or leaves, restores saved column, sort and view
 * settings, and asks the monitor to watch the folder. Add, Remove, Refresh and Rename keep the
 * index and the visible items in step with disk changes. Dragging, dropping and the clipboard pass
 * the selected paths to the file-transfer helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

/// <summary>
/// The base tree view handles painting, selection, checked nodes and the expand and check plumbing.
/// The overrides here fill nodes from the disk and raise path-based events.
/// </summary>
internal sealed class FileBrowserView : NodeTreeView
{
    /// <summary>
    /// One sorter, ascending on the Name column, is shared by every newly loaded node. Code that
    /// changes a node's sort always installs a new comparer and never mutates this one, because a
    /// change to it would reach every node that still uses it.
    /// </summary>
    private readonly ListItemComparer defaultSorter = new ListItemComparer(true, "Name");
    /// <summary>
    /// Orders the child folder nodes of every drive and folder node.
    /// </summary>
    private readonly ItemComparer folderComparer = new ItemComparer(false, true);

    #region . Fields .

    /// <summary>
    /// A null filter lets HasVisibleFiles count every file and lets GetFolderNames keep every
    /// folder. GetFileNames still passes each file through FileFilter.IsIncluded when the filter is
    /// null.
    /// </summary>
    private FileFilter filter;
    /// <summary>
    /// There are three shell icon lists, one per size. SetImageSizes picks among them for the list
    /// and details images, and LoadShellIcon compares against the large one's width.
    /// </summary>
    private ShellImageList smallPainter;
    private ShellImageList largePainter;
    private ShellImageList extraLargePainter;

    private ItemMonitor monitor;
    /// <summary>
    /// The keys are lowercased drive names. FindNode and SelectPath start every path walk here, so
    /// a drive that is missing from this map makes every path on it unresolvable.
    /// </summary>
    private Dictionary<string, NodeContainer> drives;

    /// <summary>
    /// Each of these delegate fields backs one event exposed through its Add and Remove methods
    /// below, and a matching private Raise method invokes it.
    /// </summary>
    private EventHandler checkLimitReached;
    private EventHandler selectedItemsChanged;

    private ItemEventHandler fileClicked;
    private ItemEventHandler folderClicked;
    private ItemEventHandler folderSelected;
    private ItemEventHandler fileSelected;
    private ItemEventHandler itemLoading;
    private ItemEventHandler folderExpanded;

    private ItemEventHandler folderCollapsed;
    private ItemEventHandler folderChecked;
    private ItemEventHandler folderUnchecked;


    /// <summary>
    /// The popup is created on first use and reused for every later tip.
    /// </summary>
    private TipPopupForm tipPopup;
    /// <summary>
    /// This is the rectangle the mouse must leave before a drag starts. Rectangle.Empty means no
    /// drag is pending.
    /// </summary>
    private Rectangle dragBox;
    /// <summary>
    /// The flag is true while a drag is in progress. It suppresses hover tips and lets the scroll
    /// timer act.
    /// </summary>
    private bool isDragActive;
    /// <summary>
    /// The item whose drop highlight is currently on. It must be cleared and set to null whenever
    /// the highlight moves or the drag ends.
    /// </summary>
    private ItemBase dropTarget;
    /// <summary>
    /// A 250 ms timer that scrolls the view while a drag hovers near the top or bottom edge.
    /// </summary>
    private Timer scrollTimer;

    #endregion
    #region .. Properties ..

    /// <summary>
    /// UpdateLeafIcon and RefreshIcons read these options. Changing an option does not refresh
    /// existing leaves; RefreshIcons must be called for that.
    /// </summary>
    public bool ShowThumbnailsInListMode()
    {
        return this.showThumbnailsInListMode;
    }
    public void SetShowThumbnailsInListMode(bool value)
    {
        this.showThumbnailsInListMode = value;
    }
    private bool showThumbnailsInListMode;

    public bool ShowThumbnailsInDetailsMode()
    {
        return this.showThumbnailsInDetailsMode;
    }
    public void SetShowThumbnailsInDetailsMode(bool value)
    {
        this.showThumbnailsInDetailsMode = value;
    }
    private bool showThumbnailsInDetailsMode;

    public bool ShowObjectTips()
    {
        return this.showObjectTips;
    }
    public void SetShowObjectTips(bool value)
    {
        this.showObjectTips = value;
    }
    private bool showObjectTips;

    #endregion

    #region . Viewer methods .
    #region .. General ..

    /// <summary>
    /// Drops are accepted from the start. The images, drive map, monitor and timer only exist after
    /// InitializeView.
    /// </summary>
    public FileBrowserView()
    {
        this.AllowDrop = true;

        this.SetCenterContent(false);
    }

    /// <summary>
    /// InitializeView must run before drives are loaded, because AddDrive uses the drive map and
    /// the monitor, and SetImageSizes reads the painters.
    /// </summary>
    public void InitializeView()
    {
        this.smallPainter = new ShellImageList(ImageListSize.Small);
        this.largePainter = new ShellImageList(ImageListSize.Large);
        this.extraLargePainter = new ShellImageList(ImageListSize.ExtraLarge);
        this.SetNodeImages(this.smallPainter);
        // The list image size comes from GetListImageSize and the details size from
        // GetDetailsImageSize. That is why SetImageSizes treats its first argument as the list
        // size.
        this.SetImageSizes(this.GetListImageSize(), this.GetDetailsImageSize());
        this.SetSelectMode(SelectMode.Multiple);

        this.drives = new Dictionary<string, NodeContainer>();

        this.monitor = new ItemMonitor(this);

        // The timer starts disabled. OnDragOver turns it on only while the pointer is inside the
        // 30-pixel edge bands.
        this.scrollTimer = UiHelper.CreateTimer(250, this.OnScrollTimerTick, false);
    }
    protected override void OnColumnClicked(ColumnEventArgs e)
    {
        // This assumes the node's sorter is a ListItemComparer. Every path in this class installs
        // one.
        ListItemComparer sorter = e.GetColumn().GetParentNode().GetSubItems().GetSorter() as ListItemComparer;
        string columnName = e.GetColumn().GetTag().ToString();
        // Clicking the current sort column reverses its direction, and clicking any other column
        // sorts that column ascending. For example, "Size" ascending followed by a click on "Size"
        // gives descending, and a click on "Type" then gives "Type" ascending.
        bool ascending = true;
        if (sorter.GetColumnName() == columnName)
        {
            ascending = !sorter.IsAscending();
        }
        // A new comparer replaces the old one instead of changing the shared defaultSorter.
        e.GetColumn().GetParentNode().GetSubItems().SetSorter(new ListItemComparer(ascending, columnName));
        e.GetColumn().GetParentNode().GetHeaderPanel().SetSortOrder(e.GetColumn(), ascending);
        // After the re-layout, the new sort is saved with the node's folder settings.
        this.LayoutBranch(e.GetColumn().GetParentNode());
        this.SaveNodeSettings(e.GetColumn().GetParentNode());
        base.OnColumnClicked(e);
    }
    /// <summary>
    /// Every width change is written to the folder settings right away.
    /// </summary>
    protected override void OnColumnResized(ColumnEventArgs e)
    {
        this.SaveNodeSettings(e.GetColumn().GetParentNode());
        base.OnColumnResized(e);
    }

    /// <summary>
    /// The base view calls this for a leaf it is about to draw. The leaf's tag must be a FileEntry.
    /// </summary>
    protected override void OnLeafDrawing(LeafItem leaf)
    {
        FileEntry file = leaf.GetTag() as FileEntry;
        string path = file.GetFullPath();
        // The thumbnail is sized to the list image size in large-icon mode and to the row height
        // otherwise. The last write time lets a changed file get a fresh thumbnail. When no
        // thumbnail comes back, the shell icon is used.
        Image image = ImageLoader.LoadThumbnail(DisplayFormatter.GetDriveKey(path), path, file.LastWriteTime(), (leaf.GetParentNode().GetViewMode() == FolderViewMode.List) ? this.GetListImageSize() : this.GetDetailsImageSize());
        if (image != null)
        {
            leaf.SetImage(image);
        }
        else
        {
            this.LoadShellIcon(leaf, file);
        }
    }

    /// <summary>
    /// Picks icon painters from the image sizes. The width chooses the list images and
    /// the height the details images. Each picks the largest painter whose item width fits, falling
    /// back to the small painter.
    /// </summary>
    public override void SetImageSizes(int width, int height)
    {
        // Worked example: if the large painter's items are 32 wide and the extra-large ones 48, a
        // width of 40 selects the large list images, 48 or more selects extra-large, and 20
        // selects small.
        if (width >= this.extraLargePainter.GetItemSize().Width)
        {
            this.SetListImages(this.extraLargePainter);
        }
        else
        {
            if (width >= this.largePainter.GetItemSize().Width)
            {
                this.SetListImages(this.largePainter);
            }
            else
            {
                this.SetListImages(this.smallPainter);
            }
        }

        // The details size is also compared against each painter's item width.
        if (height >= this.extraLargePainter.GetItemSize().Width)
        {
            this.SetDetailsImages(this.extraLargePainter);
        }
        else if (height >= this.largePainter.GetItemSize().Width)
        {
            this.SetDetailsImages(this.largePainter);
        }
        else
        {
            this.SetDetailsImages(this.smallPainter);
        }

        // The base view is updated after the painters are chosen, so it stores the new sizes.
        base.SetImageSizes(width, height);
    }

    #region ... Folders ...

    /// <summary>
    /// SetViewMode applies the mode to the folder of each selected item. A selected folder is used
    /// itself and a selected file uses its parent; other items are skipped.
    /// </summary>
    public void SetViewMode(FolderViewMode mode)
    {
        foreach (ItemBase item in this.GetSelectedItems())
        {
            TreeItem node;
            if (item is TreeItem)
            {
                node = item as TreeItem;
            }
            else
            {
                if (item is LeafItem)
                {
                    node = (item as LeafItem).GetParentNode();
                }
                else
                {
                    continue;
                }
            }
            // Only when the mode actually changes are icons reloaded for files that are shown,
            // because thumbnail use depends on the mode. The settings are saved in every case.
            if (node.GetViewMode() != mode)
            {
                node.SetViewMode(mode);
                if (node.GetShowSubItems())
                {
                    foreach (LeafItem leaf in node.GetSubItems())
                    {
                        this.UpdateLeafIcon(leaf, leaf.GetTag() as FileEntry);
                    }
                }
            }
            this.SaveNodeSettings(node);
        }
        // Scroll bars are recomputed once, after all the changed nodes.
        this.RefreshScrollBars();
    }

    /// <summary>
    /// The dialog opens on the current sort column and direction. On OK, the chosen formatter's ID
    /// becomes the new sort column and the header arrow moves to the column whose tag matches that
    /// ID.
    /// </summary>
    public void ChooseSortOrder()
    {
        if (this.GetSelectedItem() == null)
        {
            return;
        }
        TreeItem node = (this.GetSelectedItem() is LeafItem) ? this.GetSelectedLeaf().GetParentNode() : this.GetSelectedBranch();
        if (node == null)
        {
            return;
        }
        // The current column name must be a key in Program.GetFormatters(), or the indexer throws.
        object selectedFormatter = Program.GetFormatters()[(node.GetSubItems().GetSorter() as ListItemComparer).GetColumnName()];
        bool ascending = (node.GetSubItems().GetSorter() as ListItemComparer).IsAscending();
        if (ListPickerDialog.ShowEditor(Program.GetFormatters().Values, "Sort By", ref selectedFormatter, ref ascending, Program.GetHelpFilePath(), "Select a sort category:", Program.GetMainForm()) == DialogResult.OK)
        {
            IItemFormatter formatter = selectedFormatter as IItemFormatter;
            ColumnHeader column = node.GetHeaderPanel().FirstOrDefault(c => c.GetTag().ToString() == formatter.ID);
            node.GetSubItems().SetSorter(new ListItemComparer(ascending, formatter.ID));
            node.GetHeaderPanel().SetSortOrder(column, ascending);
            this.LayoutBranch(node);
            this.SaveNodeSettings(node);
        }
    }
    /// <summary>
    /// After the picker changes the columns, the files are reloaded so that every leaf gets one
    /// cell per new column.
    /// </summary>
    public void ChooseColumns()
    {
        if (this.GetSelectedItem() == null)
        {
            return;
        }
        TreeItem node = (this.GetSelectedItem() is LeafItem) ? this.GetSelectedLeaf().GetParentNode() : this.GetSelectedBranch();
        if (node == null)
        {
            return;
        }
        if (ItemPickerForm.ShowPicker(node) == DialogResult.OK)
        {
            // The paint that closed the dialog may have started the image worker on these leaves.
            this.StopImageLoading();
            // LoadFiles clears and rebuilds the leaves, so cells are rebuilt through FillSubItems
            // for the new column set.
            this.LoadFiles(node);
            this.UpdateLayout();
            this.SaveNodeSettings(node);
        }
    }

    #endregion

    /// <summary>
    /// The base view handles navigation first. Delete and Ctrl+A are handled afterwards on the
    /// resulting selection.
    /// </summary>
    protected override void OnKeyNavigate(Keys key, bool alt, bool control, bool shift)
    {
        base.OnKeyNavigate(key, alt, control, shift);

        // Shift+Delete passes false, and plain Delete passes true, as DeleteItems' recycle flag.
        if (key == Keys.Delete)
        { FileActions.DeleteItems(this, !shift); }
        else if (key == Keys.A)
        {
            // Ctrl+A calls SelectAll, which selects all children of the selected item.
            if (control)
            {
                this.SelectAll();
            }
        }
    }

    /// <summary>
    /// Tips are hidden when the base reports a drag. Drag tracking then records where a file drag
    /// may start.
    /// </summary>
    protected override void OnCanvasMouseDownAt(MouseButtons buttons, int x, int y)
    {
        base.OnCanvasMouseDownAt(buttons, x, y);

        if (this.IsDragging())
            this.HideItemTips();

        this.BeginDragTracking(buttons, x, y);
    }
    /// <summary>
    /// Moving the mouse starts a file drag once the pointer leaves the drag box, unless the base
    /// already reports a drag.
    /// </summary>
    protected override void OnCanvasMouseMoveAt(MouseButtons buttons, int x, int y)
    {
        base.OnCanvasMouseMoveAt(buttons, x, y);

        if (this.IsDragging())
            return;

        this.StartDragIfMoved(buttons, x, y);
    }
    /// <summary>
    /// Releasing the button always ends drag tracking, which clears the box, the timer and any drop
    /// highlight.
    /// </summary>
    protected override void OnCanvasMouseUpAt(MouseButtons buttons, int x, int y)
    {
        base.OnCanvasMouseUpAt(buttons, x, y);

        this.EndDrag();
    }

    /// <summary>
    /// While a file drag is active, tips stay unchanged. Column headers never show a tip, and a
    /// null target hides the current tip through ShowItemTips.
    /// </summary>
    protected override void OnHitTargetChanged(HeaderBase target)
    {
        if (this.isDragActive)
            return;

        if (target is ColumnHeader)
        {
            this.HideItemTips();
            return;
        }

        PathNode item = (target == null) ? null : target.GetTag() as PathNode;

        this.ShowItemTips(item);
    }

    /// <summary>
    /// LoadDriveNode fills a drive node from the drive itself. It is used both for new drives and
    /// for refreshing a drive node.
    /// </summary>
    private void LoadDriveNode(TreeItem node, DriveFolder drive, bool restoreSettings)
    {
        // The drive keeps a back link to its node. FindNode and SelectPath depend on this link to
        // turn a drive key into a node.
        drive.SetTreeNode(node);
        node.SetText(FileTransfer.GetDisplayName(drive.GetName()));

        int imageIndex, stateIndex;
        if (FileTransfer.GetIconIndices(drive.GetName(), false, false, out imageIndex, out stateIndex))
        {
            node.SetExpandedImageIndex(imageIndex);
            node.SetCollapsedImageIndex(imageIndex);
            node.SetOverlayIndex(stateIndex);
        }

        // Fixed, network, optical and RAM drives are only probed when ready. A drive that is not
        // ready shows no expand box or file box. Any other drive type is marked as having children
        // and files without the drive being read.
        if (Helpers.ArrayContains(FileSystemHelper.GetDriveType(drive.GetName()), new object[] { DriveType.Fixed, DriveType.Network, DriveType.CDRom, DriveType.Ram }))
        {
            if (FileSystemHelper.IsDriveReady(drive.GetName()))
            {
                node.SetHasChildren(FileSystemHelper.HasSubdirectories(drive.GetName()));
                node.SetHasSubItems(this.HasVisibleFiles(drive.GetName()));
            }
            else
            {
                node.SetHasChildren(false);
                node.SetHasSubItems(false);
            }
        }
        else
        {
            node.SetHasChildren(true);
            node.SetHasSubItems(true);
        }

        node.GetChildNodes().SetComparer(this.folderComparer);
        node.GetSubItems().SetSorter(this.defaultSorter);

        // Restoring can reopen saved columns, sort, view mode, expansion and file lists. Resetting
        // collapses the node and gives it the four default columns.
        if (restoreSettings){this.RestoreNodeSettings(node);}
        else{this.ResetNodeSettings(node);}

        // The name column is kept wide enough for the details icon plus 8 pixels. For example,
        // 16-pixel icons give a minimum width of 24.
        node.GetHeaderPanel().ColumnAt(0).SetMinimumWidth(8 + this.GetDetailsImageSize());
    }
    /// <summary>
    /// Folder nodes get their own expanded and collapsed icons. The expanded index and the blending
    /// for hidden or system folders are set only when the first icon lookup succeeds.
    /// </summary>
    private void LoadFolderNode(TreeItem node, FolderEntry folder, bool restoreSettings)
    {
        folder.SetTreeNode(node);
        node.SetText(folder.GetName());

        string path = folder.GetFullPath();
        int imageIndex, stateIndex;
        if (FileTransfer.GetIconIndices(path, false, true, out imageIndex, out stateIndex))
        {
            node.SetExpandedImageIndex(imageIndex);
            node.SetOverlayIndex(stateIndex);
            node.SetBlended(folder.IsHiddenOrSystem());
        }

        if (FileTransfer.GetIconIndices(path, false, false, out imageIndex, out stateIndex))
        {
            node.SetCollapsedImageIndex(imageIndex);
        }

        // These probes decide whether the expand and file boxes appear before anything is loaded.
        node.SetHasChildren(FileSystemHelper.HasSubdirectories(path));
        node.SetHasSubItems(this.HasVisibleFiles(path));

        node.GetChildNodes().SetComparer(this.folderComparer);
        node.GetSubItems().SetSorter(this.defaultSorter);

        if (restoreSettings) { this.RestoreNodeSettings(node); }
        else{this.ResetNodeSettings(node);}

        node.GetHeaderPanel().ColumnAt(0).SetMinimumWidth(this.GetRowHeightWithPadding());
    }

    /// <summary>
    /// The leaf is linked to its file entry first, so FindFile and SelectPath can find the leaf
    /// from the entry.
    /// </summary>
    private void LoadFileLeaf(LeafItem leaf, FileEntry file)
    {
        file.Leaf(leaf);

        this.UpdateLeafIcon(leaf, file);
        this.FillSubItems(leaf, file);
    }
    /// <summary>
    /// FillSubItems rebuilds a leaf's cells from its parent's current columns. For example, the
    /// columns Name, Size, Type and LastWriteTime give three cells: size, type and last write time.
    /// </summary>
    private void FillSubItems(LeafItem leaf, FileEntry file)
    {
        leaf.GetSubItems().Clear();
        // Column 0 is the name column, which the leaf text shows, so cells start at column 1. Each
        // column tag must be a key in Program.GetFormatters().
        for (int index = 1; index <= leaf.GetParentNode().GetHeaderPanel().Count - 1; index++)
        {
            IItemFormatter formatter = Program.GetFormatters()[leaf.GetParentNode().GetHeaderPanel().ColumnAt(index).GetTag().ToString()];
            leaf.GetSubItems().Add(new SubItem(formatter.FormatText(file)));
        }
    }

    #endregion
    #region .. Files ..

    /// <summary>
    /// UpdateLeafIcon decides between a thumbnail and a shell icon. It returns true when a shell
    /// icon was set now. It returns false when the leaf should get a thumbnail, which OnLeafDrawing
    /// loads.
    /// </summary>
    private bool UpdateLeafIcon(LeafItem leaf, FileEntry file)
    {
        if (leaf.GetImage() != null)
        {
            bool clearImage;
            // Large-icon mode follows ShowThumbnailsInListMode and details mode follows
            // ShowThumbnailsInDetailsMode. When the matching option is off, a cached thumbnail is
            // dropped.
            if (leaf.GetParentNode().GetViewMode() == FolderViewMode.List)
            {
                clearImage = !this.ShowThumbnailsInListMode();
            }
            else if (leaf.GetParentNode().GetViewMode() == FolderViewMode.Details)
            {
                clearImage = !this.ShowThumbnailsInDetailsMode();
            }
            else
            {
                clearImage = false;
            }

            if (clearImage)
            {
                leaf.SetImage(null);
            }
        }

        // The image index is reset first, so a leaf left for a thumbnail holds no stale shell
        // icon.
        leaf.SetImageIndex(-1);
        // A thumbnail is used only for image files, and only when the option for the parent's view
        // mode is on. Large-icon mode reads the list option; every other mode reads the details
        // option.
        bool useThumbnail = file.IsImageFile();
        if (useThumbnail)
        {
            useThumbnail = (leaf.GetParentNode().GetViewMode() == FolderViewMode.List) ? this.ShowThumbnailsInListMode() : this.ShowThumbnailsInDetailsMode();
        }

        if (!useThumbnail)
        {
            this.LoadShellIcon(leaf, file);
            return true;
        }
        return false;
    }

    /// <summary>
    /// LoadShellIcon falls back to the shell icon. If the icon lookup fails, the leaf keeps
    /// whatever index it had, which is -1 after UpdateLeafIcon.
    /// </summary>
    private void LoadShellIcon(LeafItem leaf, FileEntry file)
    {
        // Large shell icons are used once the relevant dimension (width in large-icon mode, height
        // otherwise) reaches the large painter's size.
        bool largeIcons = (leaf.GetParentNode().GetViewMode() == FolderViewMode.List) ? this.GetListImageSize() >= this.largePainter.GetItemSize().Width : this.GetDetailsImageSize() >= this.largePainter.GetItemSize().Width;
        int imageIndex, overlayIndex;
        if (FileTransfer.GetIconIndices(file.GetFullPath(), largeIcons, true, out imageIndex, out overlayIndex))
        {
            leaf.SetImageIndex(imageIndex);
            leaf.SetOverlayIndex(overlayIndex);

            // Only hidden files are drawn blended here. Folder nodes check hidden or system.
            leaf.SetBlended(file.IsHidden());
        }
    }

    #endregion

    /// <summary>
    /// LoadDrives rebuilds the whole tree from the logical drives. AddDrive restores each drive's
    /// saved settings, which can in turn reopen saved subfolders and file lists.
    /// </summary>
    public void LoadDrives()
    {
        this.ClearNodes();

        string[] driveNames = Directory.GetLogicalDrives();
        foreach (string driveName in driveNames)
        {
            this.RaiseItemLoading(new TextEventArgs(driveName));
            this.AddDrive(driveName, true);
        }
    }

    /// <summary>
    /// LoadSubfolders replaces a node's children with the folder's current subfolders. The
    /// container's folder map is cleared too, so the index matches the new children.
    /// </summary>
    private void LoadSubfolders(TreeItem node)
    {
        node.GetChildNodes().Clear();

        NodeContainer container = node.GetTag() as NodeContainer;
        container.GetFolders().Clear();

        string path = FileSystemHelper.WithTrailingSeparator(container.GetFullPath());
        List<string> names = this.GetFolderNames(path);
        foreach (string name in names)
        {
            string fullPath = Path.Combine(path, name);
            this.RaiseItemLoading(new TextEventArgs(fullPath));
            // AddFolder only builds a child while this node reports itself expanded. Callers must
            // set the expanded state before calling this method.
            this.AddFolder(node, path, name, true);
        }
    }
    /// <summary>
    /// LoadFiles replaces a node's leaves with the files that pass the filter. AddFile only builds
    /// leaves while the node shows its files, so that flag must already be set.
    /// </summary>
    private void LoadFiles(TreeItem node)
    {
        node.GetSubItems().Clear();

        NodeContainer container = node.GetTag() as NodeContainer;
        container.GetFiles().Clear();

        string path = FileSystemHelper.WithTrailingSeparator(container.GetFullPath());
        List<string> names = this.GetFileNames(path);
        foreach (string name in names)
        {
            this.RaiseItemLoading(new TextEventArgs(Path.Combine(path, name)));
            this.AddFile(node, path, name);
        }
    }
    /// <summary>
    /// AddDrive returns false for a drive that is already in the tree. Otherwise it registers the
    /// drive in the map, adds a root node, loads it and watches the drive path.
    /// </summary>
    public bool AddDrive(string driveName, bool restoreSettings)
    {
        if (this.FindNode(driveName) != null)
        {
            return false;
        }

        DriveFolder drive = new DriveFolder(driveName);
        // The key is lowercased to match the lowercased segments that FindNode and SelectPath look
        // up.
        this.drives.Add(drive.GetName().ToLower(), drive);

        TreeItem node = new TreeItem(drive.GetName(), drive);
        this.GetRootNodes().AddItem(node);

        this.LoadDriveNode(node, drive, restoreSettings);

        this.monitor.AddWatcher(drive.GetFullPath());

        return true;
    }

    /// <summary>
    /// A null parent is looked up by parentPath. A collapsed parent only gets its expand box turned
    /// on, and the folder appears when the parent is expanded and lists its subfolders. The method
    /// returns false only when no parent node exists.
    /// </summary>
    public bool AddFolder(TreeItem parent, string parentPath, string name, bool restoreSettings)
    {
        if (parent == null)
        {
            parent = this.FindNode(parentPath);
        }

        if (parent == null)
        {
            return false;
        }

        if (!parent.GetExpanded())
        {
            parent.SetHasChildren(true);
            return true;
        }

        NodeContainer container = parent.GetTag() as NodeContainer;
        // Adding an existing name is a no-op but still reports success.
        if (container.FindFolder(name) == null)
        {
            FolderEntry folder = new FolderEntry(Path.Combine(parentPath, name));
            container.AddFolder(folder);

            TreeItem node = new TreeItem(folder.GetName(), folder);
            parent.GetChildNodes().AddItem(node);
            // A new node starts collapsed with its files hidden. LoadFolderNode may then restore
            // saved settings that open it.
            node.SetExpanded(false);
            node.SetShowSubItems(false);

            this.LoadFolderNode(node, folder, restoreSettings);
        }

        return true;
    }
    /// <summary>
    /// AddFile mirrors AddFolder for files. When the parent is not showing files, only its file box
    /// is turned on, and the leaf appears when its files are next listed.
    /// </summary>
    public bool AddFile(TreeItem parent, string parentPath, string name)
    {
        if (parent == null)
        {
            parent = this.FindNode(parentPath);
        }
        if (parent == null)
        {
            return false;
        }

        if (!parent.GetShowSubItems())
        {
            parent.SetHasSubItems(true);
            return true;
        }

        NodeContainer container = parent.GetTag() as NodeContainer;
        if (container.FindFile(name) == null)
        {
            FileEntry file = new FileEntry(Path.Combine(parentPath, name));
            container.AddFile(file);

            LeafItem leaf = new LeafItem(file.GetName(), file);
            // The leaf is added through AddTile and then filled, so its icon and cells come from
            // the parent's current view mode and columns.
            parent.GetSubItems().AddTile(leaf);

            this.LoadFileLeaf(leaf, file);
        }

        return true;
    }

    /// <summary>
    /// FindNode runs on the path as given; the drive map key is then taken from the normalized
    /// path. The branch is removed from the tree and the path's watcher is dropped.
    /// </summary>
    public bool RemoveDrive(string path)
    {
        TreeItem node = this.FindNode(path);
        if (node == null)
        {
            return false;
        }

        path = FileSystemHelper.NormalizeDirectoryPath(path);
        if (this.drives.Keys.Contains(path.ToLower()))
        {
            this.drives.Remove(path.ToLower());
        }

        this.RemoveBranch(node);
        this.monitor.RemoveWatcher(path);

        return true;
    }

    /// <summary>
    /// RemoveFolder removes the child node and its entry if both are found. It returns true
    /// whenever the parent exists, even if no such folder was listed. The expand box is then
    /// re-probed from the disk, and the parent collapses once it has no subfolders left.
    /// </summary>
    public bool RemoveFolder(string parentPath, string name)
    {
        TreeItem parent = this.FindNode(parentPath);
        if (parent == null)
        {
            return false;
        }

        NodeContainer container = parent.GetTag() as NodeContainer;
        FolderEntry folder = container.GetFolder(name);
        if (folder != null)
        {
            TreeItem node = parent.GetChildNodes().FirstOrDefault(n => n.GetTag() == folder);
            if (node != null)
                this.RemoveBranch(node);

            container.RemoveFolder(folder);
        }

        parent.SetHasChildren(FileSystemHelper.HasSubdirectories(parentPath));

        if (!parent.GetHasChildren())
        {
            parent.SetExpanded(false);
        }

        return true;
    }
    /// <summary>
    /// RemoveFile mirrors RemoveFolder for files. When no visible file remains, the parent stops
    /// showing files and leaves the checked set, so it no longer counts toward the limit on checked
    /// nodes.
    /// </summary>
    public bool RemoveFile(string parentPath, string name)
    {
        TreeItem parent = this.FindNode(parentPath);
        if (parent == null)
        {
            return false;
        }

        NodeContainer container = parent.GetTag() as NodeContainer;
        FileEntry file = container.GetFile(name);
        if (file != null)
        {
            LeafItem leaf = parent.GetSubItems().FirstOrDefault(n => n.GetTag() == file);
            if (leaf != null)
                this.RemoveLeaf(leaf);

            container.RemoveFile(file);
        }

        parent.SetHasSubItems(this.HasVisibleFiles(parentPath));

        if (!parent.GetHasSubItems())
        {
            parent.SetShowSubItems(false);
            this.GetCheckedNodes().Remove(parent);
        }

        return true;
    }

    /// <summary>
    /// RefreshDrive re-reads the drive's details and reloads its node with default settings, which
    /// collapses it and hides its files. The drive path is watched again.
    /// </summary>
    public bool RefreshDrive(string path)
    {
        TreeItem node = this.FindNode(path);
        if (node == null)
        {
            return false;
        }

        DriveFolder drive = node.GetTag() as DriveFolder;
        drive.SetPath(drive.GetName());

        this.LoadDriveNode(node, drive, false);

        this.monitor.AddWatcher(drive.GetFullPath());

        return true;
    }

    /// <summary>
    /// RefreshFile returns true only when the file is listed, re-reads successfully and has a leaf.
    /// </summary>
    public bool RefreshFile(string parentPath, string name)
    {
        TreeItem parent = this.FindNode(parentPath);
        if (parent == null)
        {
            return false;
        }

        if (parent.GetShowSubItems())
        {
            NodeContainer container = parent.GetTag() as NodeContainer;

            FileEntry file = container.FindFile(name);
            if (file == null)
            {
                return false;
            }

            // The old write time is captured before Refresh. A newer write time clears the leaf
            // image so OnLeafDrawing loads a fresh thumbnail.
            DateTime lastWrite = file.LastWriteTime();
            if (!file.Refresh(Path.Combine(parentPath, name)))
            {
                return false;
            }

            LeafItem leaf = parent.GetSubItems().FirstOrDefault(n => n.GetTag() == file);
            if (leaf != null)
            {
                if (lastWrite != file.LastWriteTime())
                {
                    leaf.SetImage(null);
                }

                this.FillSubItems(leaf, file);
                this.UpdateLeafIcon(leaf, file);

                // Cells may have changed a sort key such as size or date, so the leaf is
                // repositioned within the sorted order.
                parent.GetSubItems().ResortTile(leaf);

                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// UpdateDriveLabel re-reads the drive and updates only the node's text. Children and files are
    /// left alone.
    /// </summary>
    public bool UpdateDriveLabel(string path)
    {
        TreeItem node = this.FindNode(path);
        if (node == null)
        {
            return false;
        }

        DriveFolder drive = node.GetTag() as DriveFolder;
        drive.SetPath(drive.GetName());

        node.SetText(FileTransfer.GetDisplayName(drive.GetName()));

        return true;
    }

    /// <summary>
    /// The old entry is replaced by a new FileEntry under the new name. The leaf is still found by
    /// its old name, because its tag is still the old entry at that point.
    /// </summary>
    public bool RenameFile(string parentPath, string newName, string oldName)
    {
        TreeItem parent = this.FindNode(parentPath);
        if (parent == null)
        {
            return false;
        }

        if (parent.GetShowSubItems())
        {
            NodeContainer container = parent.GetTag() as NodeContainer;
            FileEntry oldFile = container.GetFile(oldName);
            if (oldFile != null)
            {
                container.RemoveFile(oldFile);
            }

            FileEntry newFile = new FileEntry(Path.Combine(parentPath, newName));

            container.AddFile(newFile);

            LeafItem leaf = parent.GetSubItems().FirstOrDefault(n => (n.GetTag() as FileEntry).GetName() == oldName);
            if (leaf != null)
            {
                leaf.SetText(newFile.GetName());
                leaf.SetTag(newFile);

                string newExtension = Path.GetExtension(newName);
                string oldExtension = Path.GetExtension(oldName);
                // The icon is reloaded only when the extension changes. For example, "a.txt"
                // renamed to "b.txt" keeps its icon, while "a.txt" renamed to "a.png" gets a fresh
                // one.
                if (newExtension != oldExtension)
                {
                    this.UpdateLeafIcon(leaf, newFile);
                }

                parent.GetSubItems().ResortTile(leaf);

                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// The FolderEntry object is kept and reloaded under its new path. It is removed from the
    /// container and added back, so the container's index picks up the new name, and the node stays
    /// attached to the same entry.
    /// </summary>
    public bool RenameFolder(string parentPath, string newName, string oldName)
    {
        TreeItem parent = this.FindNode(parentPath);
        if (parent == null)
        {
            return false;
        }

        if (!parent.GetExpanded())
        {
            return false;
        }

        NodeContainer container = parent.GetTag() as NodeContainer;
        FolderEntry folder = container.GetFolder(oldName);
        if (folder == null)
        {
            return false;
        }
        container.RemoveFolder(folder);

        // The node must be found before Load, while the entry is still the one its tag refers to.
        TreeItem node = parent.GetChildNodes().FirstOrDefault(n => n.GetTag() == folder);

        folder.Load(Path.Combine(parentPath, newName));
        container.AddFolder(folder);

        if (node != null)
        {
            node.SetText(folder.GetName());
            parent.GetChildNodes().Reposition(node);

            return true;
        }

        return false;
    }

    /// <summary>
    /// The drive map must be emptied together with the nodes, or FindNode would return stale nodes.
    /// </summary>
    public override void ClearNodes()
    {
        base.ClearNodes();
        this.drives.Clear();
    }

    #region .. Common ..

    /// <summary>
    /// Each key must exist in Program.GetFormatters(). The formatter supplies the header's caption,
    /// width and alignment, and the key becomes the column tag.
    /// </summary>
    private void SetColumns(TreeItem node, string[] keys)
    {
        node.GetHeaderPanel().Clear();
        foreach (string key in keys)
        {
            IItemFormatter formatter = Program.GetFormatters()[key];
            node.GetHeaderPanel().AddColumn(new ColumnHeader(formatter.DisplayName, key, formatter.Width, formatter.Alignment, true));
        }
    }

    /// <summary>
    /// Remembering is on by default. Fixed, removable or optical, and network drives can each be
    /// turned off by their browser setting, and every other drive type is always remembered.
    /// </summary>
    private bool ShouldRememberSettings(TreeItem node)
    {
        bool remember = true;
        PathNode item = (node.GetTag() as PathNode);
        DriveType driveType = FileSystemHelper.GetDriveType(item.GetFullPath());
        if (driveType == DriveType.Fixed && !Program.GetSettings().GetBrowserSettings().RememberFolderSettingsForLocalDisks)
        {
            remember = false;
        }
        if (driveType == DriveType.Removable || driveType == DriveType.CDRom)
        {
            if (!Program.GetSettings().GetBrowserSettings().RememberFolderSettingsForRemovableDisks)
            {
                remember = false;
            }
        }
        if (driveType == DriveType.Network)
        {
            if (!Program.GetSettings().GetBrowserSettings().RememberFolderSettingsForNetworkDisks)
            {
                remember = false;
            }
        }
        return remember;
    }
    /// <summary>
    /// RestoreNodeSettings reopens saved expansion and file lists only during a refresh that has
    /// not been cancelled. Opening a folder restores its children through AddFolder and
    /// LoadFolderNode, so the saved tree reopens recursively.
    /// </summary>
    private void RestoreNodeSettings(TreeItem node)
    {
        string path = (node.GetTag() as PathNode).GetFullPath();

        this.RaiseItemLoading(new TextEventArgs(path));

        bool restored = false;
        if (this.ShouldRememberSettings(node))
        {
            // Settings are stored per drive key and path. An empty key means nothing is read, and
            // the node falls back to the defaults.
            string key = DisplayFormatter.GetDriveKey(path);
            if (!string.IsNullOrEmpty(key))
            {
                FolderSettings settings = DocumentStore.ReadEntry(key, path);
                if (settings != null)
                {
                    ColumnHeader sortColumn = null;

                    // Columns are rebuilt in saved order with saved widths. Each saved name must
                    // exist in Program.GetFormatters(), or the indexer throws.
                    node.GetHeaderPanel().Clear();
                    foreach (ColumnSetting columnSetting in settings.Columns())
                    {
                        IItemFormatter formatter = Program.GetFormatters()[columnSetting.Name()];
                        ColumnHeader column = node.GetHeaderPanel().AddColumn(new ColumnHeader(formatter.DisplayName, formatter.ID, columnSetting.Width(), formatter.Alignment, true));
                        if (columnSetting.Name() == settings.SortColumn())
                        {
                            sortColumn = column;
                        }
                    }

                    // The saved fields: SortColumn holds the sort column,
                    // SortAscending the ascending flag, ViewMode the view mode, IsExpanded the expanded
                    // state, and ShowFiles whether files are shown. SaveNodeSettings writes them
                    // with the same meaning.
                    node.GetSubItems().SetSorter(new ListItemComparer(settings.SortAscending(), settings.SortColumn()));
                    node.GetHeaderPanel().SetSortOrder(sortColumn, settings.SortAscending());
                    node.SetViewMode(settings.ViewMode());

                    // Pending UI messages, such as a Stop request, are handled before
                    // cancelRequested is checked.
                    Application.DoEvents();

                    if (this.IsRefreshing() && !this.cancelRequested)
                    {
                        if (settings.ShowFiles() && node.GetHasSubItems())
                        {
                            // The file list reopens only while the checked nodes are below the
                            // maximum. Otherwise the limit event is raised and the files stay
                            // hidden.
                            if (this.GetCheckedNodes().Count < this.GetMaxCheckedNodes())
                            {
                                // ShowSubItems is set before LoadFiles, because AddFile builds
                                // leaves only for a parent that shows its files.
                                node.SetShowSubItems(true);
                                this.GetCheckedNodes().Add(node);
                                this.monitor.AddWatcher(path);

                                this.LoadFiles(node);
                            }
                            else
                            {
                                this.OnCheckLimitReached();
                            }
                        }
                        if (settings.IsExpanded() && node.GetHasChildren())
                        {
                            // Expanded is set before LoadSubfolders for the same reason: AddFolder
                            // builds children only under an expanded parent.
                            node.SetExpanded(true);
                            this.monitor.AddWatcher(path);
                            this.LoadSubfolders(node);
                        }
                    }

                    restored = true;
                }
            }
        }
        if (!restored)
        {
            this.ResetNodeSettings(node);
        }
    }
    /// <summary>
    /// The node's current columns, sort, view mode, expanded state and file display are written
    /// under the same drive key and path that RestoreNodeSettings reads. Nothing is written when
    /// remembering is off for the drive or the key is empty.
    /// </summary>
    private void SaveNodeSettings(TreeItem node)
    {
        if (!this.ShouldRememberSettings(node))
        {
            return;
        }

        string path = (node.GetTag() as PathNode).GetFullPath();

        string key = DisplayFormatter.GetDriveKey(path);
        if (string.IsNullOrEmpty(key))
        {
            return;
        }

        FolderSettings settings = new FolderSettings();

        ColumnSetting columnSetting;
        foreach (ColumnHeader column in node.GetHeaderPanel())
        {
            columnSetting = new ColumnSetting();
            columnSetting.Name(column.GetTag().ToString());
            columnSetting.Width(column.GetWidth());

            settings.Columns().Add(columnSetting);
        }

        settings.SortColumn((node.GetSubItems().GetSorter() as ListItemComparer).GetColumnName());
        settings.SortAscending((node.GetSubItems().GetSorter() as ListItemComparer).IsAscending());

        settings.ViewMode(node.GetViewMode());

        settings.IsExpanded(node.GetExpanded());

        settings.ShowFiles(node.GetShowSubItems());

        DocumentStore.WriteEntry(key, path, settings);
    }
    /// <summary>
    /// A null collection means all the root nodes. The method walks the tree depth first, saving
    /// each node before its children.
    /// </summary>
    public void SaveAllNodeSettings(SortableItemCollection nodes)
    {
        if (nodes == null)
        {
            nodes = this.GetRootNodes();
        }

        foreach (TreeItem node in nodes)
        {
            this.SaveNodeSettings(node);
            this.SaveAllNodeSettings(node.GetChildNodes());
        }
    }
    /// <summary>
    /// The default columns are Name, Size, Type and LastWriteTime. The sort arrow is put on Name
    /// ascending, which matches defaultSorter.
    /// </summary>
    private void ResetNodeSettings(TreeItem node)
    {
        node.SetShowSubItems(false);

        node.SetExpanded(false);

        this.SetColumns(node, new string[] { "Name", "Size", "Type", "LastWriteTime" });

        node.GetHeaderPanel().SetSortOrder(node.GetHeaderPanel().ColumnAt(0), true);
    }

    #endregion

    protected override void UpdateLayout()
    {
        this.HideItemTips();
        base.UpdateLayout();
    }

    /// <summary>
    /// The content size is recomputed first when item counts are automatic, so the scroll targets
    /// are measured against the current layout. The node is scrolled to the top, and a leaf is then
    /// scrolled to the top and left.
    /// </summary>
    protected void ScrollIntoView(TreeItem node, LeafItem leaf)
    {
        if (this.GetItemCountMode() == ItemCountMode.Automatic)
        {
            this.SetContentSize(this.ComputeContentSize());
        }

        if (node != null)
        {
            this.ScrollBranchToTop(node);
        }

        if (leaf != null)
        {
            this.ScrollLeafToTop(leaf);

            this.ScrollLeafToLeft(leaf);
        }

        this.ArrangeContents();

        this.InvalidateCanvas();
    }

    /// <summary>
    /// A selected folder is refreshed itself. A selected file refreshes its parent folder. With no
    /// focused selection, the whole tree is rebuilt.
    /// </summary>
    public void RefreshSelection()
    {
        if (this.IsFocusedItemSelected())
        {
            TreeItem branch = this.GetSelectedBranch();
            if (branch == null)
            {
                LeafItem leaf = this.GetSelectedLeaf();
                if (leaf != null)
                {
                    this.RefreshNode(leaf.GetParentNode());
                }
                return;
            }

            this.RefreshNode(branch);
            return;
        }

        this.RefreshNode(null);
    }

    public void RefreshNode(TreeItem node)
    {
        UiHelper.ShowWaitCursors();

        if (node != null)
        {
            // Walks up to the nearest folder that still exists. For example, if C:\A\B was
            // deleted, C:\A is refreshed instead. A drive node has no parent, so the walk stops
            // there even when its path is missing.
            while ((Directory.Exists((node.GetTag() as PathNode).GetFullPath()) == false) && (node.GetParentNode() != null))
            {
                node = node.GetParentNode();
            }
        }

        if (node != null)
        {
            node.GetChildNodes();
        }
        else
        {
            this.GetRootNodes();
        }

        // Image loading is stopped before nodes are rebuilt, so the worker does not run on leaves
        // that are about to be removed.
        this.StopImageLoading();

        // The refresh flags are set so that restored settings may reopen expansions and file lists
        // during this reload.
        this.cancelRequested = false;
        this.isRefreshing = true;
        // The window is told it is busy, as for the bulk walks, so Stop is enabled.
        this.OnRefreshStarted(new EventArgs());

        if (node == null)
        {
            this.LoadDrives();
        }
        else
        {
            // The restored settings count the node again if it still shows its files.
            this.GetCheckedNodes().Remove(node);

            if (node.GetParentNode() == null)
            {
                this.LoadDriveNode(node, (node.GetTag() as DriveFolder), true);
            }
            else
            {
                this.LoadFolderNode(node, (node.GetTag() as FolderEntry), true);
            }

            if (node.GetExpanded())
            {
                // The node's restored state decides what is reloaded here. A node that came back
                // collapsed or without files is not reloaded.
                this.LoadSubfolders(node);
            }

            if (node.GetShowSubItems())
            {
                this.LoadFiles(node);
            }
        }

        this.isRefreshing = false;
        this.OnRefreshEnded(new EventArgs());

        UiHelper.ResetCursors();

        this.RefreshScrollBars();
    }

    /// <summary>
    /// RefreshIcons walks the whole tree after a thumbnail option changes. A leaf is updated when
    /// the option is off but the leaf has a thumbnail or no icon index, or when the option is on
    /// and the leaf has no image. Modes other than large-icon and details are never updated.
    /// </summary>
    public void RefreshIcons(SortableItemCollection nodes)
    {
        foreach (TreeItem node in nodes)
        {
            FolderViewMode mode = node.GetViewMode();
            foreach (LeafItem leaf in node.GetSubItems())
            {
                bool update = false;
                if (mode == FolderViewMode.List)
                {
                    if ((!this.ShowThumbnailsInListMode() && ((leaf.GetImage() != null) || (leaf.GetImageIndex() == -1))) || (this.ShowThumbnailsInListMode() && (leaf.GetImage() == null)))
                    {
                        update = true;
                    }
                }
                else if (mode == FolderViewMode.Details)
                {
                    if ((!this.ShowThumbnailsInDetailsMode() && ((leaf.GetImage() != null) || (leaf.GetImageIndex() == -1))) || (this.ShowThumbnailsInDetailsMode() && (leaf.GetImage() == null)))
                    {
                        update = true;
                    }
                }

                if (update)
                {
                    this.UpdateLeafIcon(leaf, leaf.GetTag() as FileEntry);
                }
            }

            this.RefreshIcons(node.GetChildNodes());
        }
    }

    /// <summary>
    /// Returns true when at least one file passes the filter. Any listing error, such as access
    /// denied or a drive that is not ready, counts as having no files.
    /// </summary>
    private bool HasVisibleFiles(string path)
    {
        bool found = false;

        path = FileSystemHelper.WithTrailingSeparator(path);
        try
        {
            string[] files = Directory.GetFiles(path);
            if (this.filter == null)
            {
                found = (files.Length > 0);
            }
            else
            {
                foreach (string file in files)
                {
                    if (FileFilter.IsIncluded(file, this.filter, false))
                    {
                        found = true;
                        break;
                    }
                }
            }
        }
        catch
        {
            found = false;
        }

        return found;
    }

    /// <summary>
    /// Returns the bare file names that pass the filter. A listing error gives an empty list.
    /// </summary>
    private List<string> GetFileNames(string path)
    {
        List<string> names = new List<string>();

        path = FileSystemHelper.WithTrailingSeparator(path);

        try
        {
            string[] files = Directory.GetFiles(path);

            if (!Helpers.IsNullOrEmpty(files))
            {
                // A filter that shows hidden and system files and has no patterns passes every file,
                // so the per-file test is skipped.
                if ((this.filter != null) && Helpers.IsNullOrEmpty(this.filter.GetExtensions()) && this.filter.ShowsHiddenAndSystem())
                {
                    foreach (string file in files)
                    {
                        names.Add(Path.GetFileName(file));
                    }
                }
                else
                {
                    foreach (string file in files)
                    {
                        if (FileFilter.IsIncluded(file, this.filter, false))
                        {
                            names.Add(Path.GetFileName(file));
                        }
                    }
                }
            }
        }
        catch
        { }

        return names;
    }
    /// <summary>
    /// Returns the bare subfolder names, so callers can join them to the parent path themselves.
    /// </summary>
    private List<string> GetFolderNames(string path)
    {
        List<string> names = new List<string>();

        path = FileSystemHelper.WithTrailingSeparator(path);

        string[] folders = null;
        try
        {
            folders = Directory.GetDirectories(path);
        }
        catch { }

        if (Helpers.IsNullOrEmpty(folders) == false)
        {
            foreach (string folder in folders)
            {
                // Folders are filtered only by filters that hide hidden and system items; one that
                // shows them never hides a folder. Errors listing the folder give an empty list.
                if ((this.filter == null) || this.filter.ShowsHiddenAndSystem())
                {
                    names.Add(Path.GetFileName(folder));
                }
                else if (FileFilter.IsIncluded(folder, this.filter, true))
                {
                    names.Add(Path.GetFileName(folder));
                }
            }
        }

        return names;
    }

    #endregion
    #region . Events .
    #region .. Viewer ..

    /// <summary>
    /// This is the base view's limit callback; it forwards to the public checkLimitReached event.
    /// </summary>
    protected override void OnCheckLimitReached()
    {
        this.RaiseCheckLimitReached(new EventArgs());
    }

    /// <summary>
    /// Clicks on files and folders are raised with the item's full path.
    /// </summary>
    protected override void OnLeafClicked(LeafItem leaf)
    {
        this.RaiseFileClicked(new TextEventArgs((leaf.GetTag() as PathNode).GetFullPath()));
    }

    protected override void OnBranchClicked(TreeItem node)
    {
        this.RaiseFolderClicked(new TextEventArgs((node.GetTag() as PathNode).GetFullPath()));
    }
    /// <summary>
    /// When the base refuses to expand, the method stops there. Otherwise the folder is watched and
    /// its subfolders are listed, and the expanded state is then saved.
    /// </summary>
    protected override bool ExpandNode(TreeItem node)
    {
        if (base.ExpandNode(node) == false)
        {
            return false;
        }
        string path = (node.GetTag() as PathNode).GetFullPath();

        if (node.GetTag() is NodeContainer)
        {
            this.monitor.AddWatcher(path);
        }

        // Only an expansion that starts a refresh also ends it. Inside a larger refresh, the outer
        // caller keeps the flags and ends the refresh itself.
        bool startedRefresh = false;
        if (this.isRefreshing == false)
        {
            this.cancelRequested = false;
            this.isRefreshing = true;

            startedRefresh = true;
            this.OnRefreshStarted(new EventArgs());
        }

        this.LoadSubfolders(node);

        this.RaiseFolderExpanded(new TextEventArgs(path));

        if (startedRefresh)
        {
            startedRefresh = false;

            this.isRefreshing = false;
            this.OnRefreshEnded(new EventArgs());
        }

        this.SaveNodeSettings(node);

        return true;
    }
    /// <summary>
    /// Collapsing only acts on an expanded node. The folder map is cleared to match the removed
    /// children, watchers are removed for the path, and the collapsed state is saved.
    /// </summary>
    protected override void CollapseNode(TreeItem node)
    {
        if (node.GetExpanded())
        {
            base.CollapseNode(node);

            (node.GetTag() as NodeContainer).GetFolders().Clear();
            // The second argument is true when the node is not showing its files.
            this.monitor.RemoveWatchers((node.GetTag() as PathNode).GetFullPath(), !node.GetShowSubItems());

            this.RaiseFolderCollapsed(new TextEventArgs((node.GetTag() as PathNode).GetFullPath()));

            this.SaveNodeSettings(node);
        }
    }
    /// <summary>
    /// Checking a node shows its files. When the base refuses, for example at the limit on checked
    /// nodes, nothing is loaded.
    /// </summary>
    protected override bool CheckNode(TreeItem node)
    {
        if (base.CheckNode(node) == false)
        {
            return false;
        }
        string path = (node.GetTag() as PathNode).GetFullPath();

        if (node.GetTag() is NodeContainer)
        {
            this.monitor.AddWatcher(path);
        }

        this.LoadFiles(node);

        this.RaiseFolderChecked(new TextEventArgs(path));

        this.SaveNodeSettings(node);

        return true;
    }
    /// <summary>
    /// Unchecking only acts on a node that shows its files. The folder's watcher is kept while the
    /// node is still expanded, since its subfolder list also relies on it.
    /// </summary>
    protected override void UncheckNode(TreeItem node)
    {
        if (node.GetShowSubItems())
        {
            base.UncheckNode(node);
            (node.GetTag() as NodeContainer).GetFiles().Clear();
            if (!node.GetExpanded()) this.monitor.RemoveWatcher((node.GetTag() as PathNode).GetFullPath());
            this.RaiseFolderUnchecked(new TextEventArgs((node.GetTag() as PathNode).GetFullPath()));
            this.SaveNodeSettings(node);
        }
    }
    /// <summary>
    /// A folder or file selection is raised with its full path. A null selection raises nothing.
    /// </summary>
    protected override void OnSelectedItemChanged()
    {
        if (this.GetSelectedItem() != null)
        {
            if (this.GetSelectedItem() is TreeItem)
                this.RaiseFolderSelected(new TextEventArgs((this.GetSelectedItem().GetTag() as PathNode).GetFullPath()));
            else
                this.RaiseFileSelected(new TextEventArgs((this.GetSelectedItem().GetTag() as PathNode).GetFullPath()));
        }
    }
    protected override void OnSelectedItemsChanged()
    {
        this.RaiseSelectedItemsChanged(new EventArgs());
    }

    public void SelectAll()
    {
        this.SelectSiblings(this.GetSelectedItem());
    }
    public void InvertSelection()
    {
        this.ToggleSiblingsSelection(this.GetSelectedItem());
    }

    #endregion

    /// <summary>
    /// Without paths, the current selection is tested. The answer depends only on the first path: a
    /// drive root cannot be modified, and anything else can. An empty selection gives false.
    /// </summary>
    public bool CanModifySelection()
    {
        return this.CanModifyPaths(null);
    }
    public bool CanModifyPaths(string[] paths)
    {
        if (Helpers.IsNullOrEmpty(paths))
        {
            paths = this.GetSelectedPaths();
            if (Helpers.IsNullOrEmpty(paths))
            {
                return false;
            }
        }

        return !FileSystemHelper.IsDriveRoot(paths[0]);
    }

    public bool HasSelectedPaths()
    {
        return !Helpers.IsNullOrEmpty(this.GetSelectedPaths());
    }

    public bool IsBranchSelected()
    {
        if (this.GetSelectedBranch() != null)
        {
            return this.IsFocusedItemSelected();
        }
        return false;
    }

    /// <summary>
    /// GetSelectedPaths returns null when nothing is selected. When the focused item is selected,
    /// its path comes first and the other selected items follow in selection order.
    /// </summary>
    public string[] GetSelectedPaths()
    {
        string[] paths = null;
        if (this.GetSelectedItems().Count > 0)
        {
            paths = new string[this.GetSelectedItems().Count];
            int index = 0;

            if (this.IsFocusedItemSelected())
            {
                paths[0] = (this.GetSelectedItem().GetTag() as PathNode).GetFullPath();
                index = 1;
            }

            foreach (ItemBase item in this.GetSelectedItems())
            {
                if (item != this.GetSelectedItem())
                {
                    paths[index] = (item.GetTag() as PathNode).GetFullPath();
                    index++;
                }
            }
        }
        return paths;
    }
    public string GetFirstSelectedParentPath()
    {
        if (this.GetSelectedItems().Count > 0 && this.GetSelectedItems()[0] != null)
        {
            // Returns the folder that contains the first selected item, not the item itself; a
            // drive root, which has none, is returned itself.
            ItemBase first = this.GetSelectedItems()[0];
            return ((first.GetParentNode() ?? first).GetTag() as PathNode).GetFullPath();
        }
        return null;
    }
    /// <summary>
    /// Returns the selected folder, or the folder of the selected file. With no focused selection
    /// it returns an empty string, not null.
    /// </summary>
    public string GetSelectedFolderPath()
    {
        string path = string.Empty;
        if (this.IsFocusedItemSelected())
        {
            if (this.GetSelectedBranch() != null)
            {
                path = (this.GetSelectedBranch().GetTag() as PathNode).GetFullPath();
            }
            else
            {
                if (this.GetSelectedLeaf() != null)
                {
                    path = (this.GetSelectedLeaf().GetParentNode().GetTag() as PathNode).GetFullPath();
                }
            }
        }
        return path;
    }
    public string GetSelectedPathOrNull()
    {
        if (this.IsFocusedItemSelected())
        {
            return (this.GetSelectedItem().GetTag() as PathNode).GetFullPath();
        }
        return null;
    }

    /// <summary>
    /// FindNode resolves a path one lowercased segment at a time: the first segment against the
    /// drive map, then each later one against the folder map of the node found so far. For
    /// "C:\Docs\Work", the lookups are "c:", then "docs", then "work". Any segment that is not
    /// loaded, such as one under a collapsed folder, gives null.
    /// </summary>
    public TreeItem FindNode(string path)
    {
        if (path != null)
        {
            path = FileSystemHelper.NormalizeDirectoryPath(path);

            char[] separators = new char[] { Path.DirectorySeparatorChar };
            string[] parts = path.Split(separators);

            IDictionary level = this.drives;
            TreeItem node = null;

            foreach (string part in parts)
            {
                string key = part.ToLower();
                if (level.Contains(key))
                {
                    node = (level[key] as NodeContainer).GetTreeNode();
                    level = (node.GetTag() as NodeContainer).GetFolders();
                }
                else
                {
                    node = null;
                    break;
                }
            }

            return node;
        }

        return null;
    }
    /// <summary>
    /// FindFile returns the leaf linked to a listed file. It returns null when the folder is not in
    /// the tree or the file is not listed.
    /// </summary>
    public LeafItem FindFile(string parentPath, string name)
    {
        TreeItem parent = this.FindNode(parentPath);
        if (parent != null)
        {
            NodeContainer container = parent.GetTag() as NodeContainer;
            FileEntry file = container.FindFile(name);
            if (file != null)
            {
                return file.Leaf();
            }
        }

        return null;
    }

    /// <summary>
    /// SelectPath walks the path like FindNode but expands each collapsed folder before the last
    /// one, so the next segment's children are loaded in time for the lookup. The final folder
    /// itself is not expanded.
    /// </summary>
    public bool SelectPath(string path, string fileName)
    {
        bool selected = false;

        if (path != null)
        {
            path = FileSystemHelper.NormalizeDirectoryPath(path);

            char[] separators = new char[] { Path.DirectorySeparatorChar };
            string[] parts = path.Split(separators);

            IDictionary level = this.drives;

            TreeItem node = null;
            LeafItem leaf = null;

            for (int index = 0; index <= (parts.Length - 1); index++)
            {
                string key = parts[index].ToLower();
                if (level.Contains(key))
                {
                    node = (level[key] as NodeContainer).GetTreeNode();
                    if ((!node.GetExpanded()) && (index < (parts.Length - 1)))
                    {
                        this.ExpandNode(node);
                    }

                    level = (node.GetTag() as NodeContainer).GetFolders();
                }
                else
                {
                    node = null;
                    break;
                }
            }

            if (node != null)
            {
                if (string.IsNullOrEmpty(fileName) == false)
                {
                    if (!node.GetShowSubItems()) // -- Всегда подгружаем файлы при отображении
                    {
                        // Checking the folder lists its files, so the lookup below can find the
                        // file's entry. If the check is refused, the lookup fails and the method
                        // reports false.
                        this.CheckNode(node);
                    }

                    NodeContainer container = node.GetTag() as NodeContainer;
                    if (container.GetFiles().ContainsKey(fileName.ToLower()))
                    {
                        leaf = container.GetFiles()[fileName.ToLower()].Leaf();
                    }

                    if (leaf != null)
                    {
                        this.SetItemSelection(leaf, true, true, true);
                        selected = true;
                    }
                    else
                    {
                        selected = false;
                    }
                }
                else
                {
                    this.SetItemSelection(node, true, true, true);
                    selected = true;
                }
            }
            else
            {
                selected = false;
            }
            // The view scrolls and raises the selection events even when the path was not found.
            // In that case node and leaf are null and nothing is scrolled to.
            this.ScrollIntoView(node, leaf);
            this.OnSelectedItemChanged();

            return selected;
        }

        return false;
    }

    #region ... Viewer ...

    /// <summary>
    /// Each Add and Remove pair locks on the instance while combining delegates, so concurrent
    /// subscriptions do not lose handlers.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddCheckLimitReached(EventHandler handler)
    {
        this.checkLimitReached = (EventHandler)System.Delegate.Combine(this.checkLimitReached, handler);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveCheckLimitReached(EventHandler handler)
    {
        this.checkLimitReached = (EventHandler)System.Delegate.Remove(this.checkLimitReached, handler);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddSelectedItemsChanged(EventHandler handler)
    {
        this.selectedItemsChanged = (EventHandler)System.Delegate.Combine(this.selectedItemsChanged, handler);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveSelectedItemsChanged(EventHandler handler)
    {
        this.selectedItemsChanged = (EventHandler)System.Delegate.Remove(this.selectedItemsChanged, handler);
    }

    #endregion

    #region ... Folder ...

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddFileClicked(ItemEventHandler handler)
    {
        this.fileClicked = (ItemEventHandler)System.Delegate.Combine(this.fileClicked, handler);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveFileClicked(ItemEventHandler handler)
    {
        this.fileClicked = (ItemEventHandler)System.Delegate.Remove(this.fileClicked, handler);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddFolderClicked(ItemEventHandler handler)
    {
        this.folderClicked = (ItemEventHandler)System.Delegate.Combine(this.folderClicked, handler);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveFolderClicked(ItemEventHandler handler)
    {
        this.folderClicked = (ItemEventHandler)System.Delegate.Remove(this.folderClicked, handler);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddFolderSelected(ItemEventHandler handler)
    {
        this.folderSelected = (ItemEventHandler)System.Delegate.Combine(this.folderSelected, handler);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveFolderSelected(ItemEventHandler handler)
    {
        this.folderSelected = (ItemEventHandler)System.Delegate.Remove(this.folderSelected, handler);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddFileSelected(ItemEventHandler handler)
    {
        this.fileSelected = (ItemEventHandler)System.Delegate.Combine(this.fileSelected, handler);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveFileSelected(ItemEventHandler handler)
    {
        this.fileSelected = (ItemEventHandler)System.Delegate.Remove(this.fileSelected, handler);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddItemLoading(ItemEventHandler handler)
    {
        this.itemLoading = (ItemEventHandler)System.Delegate.Combine(this.itemLoading, handler);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveItemLoading(ItemEventHandler handler)
    {
        this.itemLoading = (ItemEventHandler)System.Delegate.Remove(this.itemLoading, handler);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddFolderExpanded(ItemEventHandler handler)
    {
        this.folderExpanded = (ItemEventHandler)System.Delegate.Combine(this.folderExpanded, handler);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveFolderExpanded(ItemEventHandler handler)
    {
        this.folderExpanded = (ItemEventHandler)System.Delegate.Remove(this.folderExpanded, handler);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddFolderCollapsed(ItemEventHandler handler)
    {
        this.folderCollapsed = (ItemEventHandler)System.Delegate.Combine(this.folderCollapsed, handler);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveFolderCollapsed(ItemEventHandler handler)
    {
        this.folderCollapsed = (ItemEventHandler)System.Delegate.Remove(this.folderCollapsed, handler);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddFolderChecked(ItemEventHandler handler)
    {
        this.folderChecked = (ItemEventHandler)System.Delegate.Combine(this.folderChecked, handler);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveFolderChecked(ItemEventHandler handler)
    {
        this.folderChecked = (ItemEventHandler)System.Delegate.Remove(this.folderChecked, handler);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddFolderUnchecked(ItemEventHandler handler)
    {
        this.folderUnchecked = (ItemEventHandler)System.Delegate.Combine(this.folderUnchecked, handler);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveFolderUnchecked(ItemEventHandler handler)
    {
        this.folderUnchecked = (ItemEventHandler)System.Delegate.Remove(this.folderUnchecked, handler);
    }

    #endregion

    #region .. Raisers ..

    /// <summary>
    /// Each Raise method invokes its handlers with this view as sender. A field with no subscribers
    /// is skipped.
    /// </summary>
    private void RaiseCheckLimitReached(EventArgs e)
    {
        if (this.checkLimitReached != null)
        {
            this.checkLimitReached(this, e);
        }
    }
    private void RaiseSelectedItemsChanged(EventArgs e)
    {
        if (this.selectedItemsChanged != null)
        {
            this.selectedItemsChanged(this, e);
        }
    }

    private void RaiseFileClicked(TextEventArgs e)
    {
        if (this.fileClicked != null)
            this.fileClicked(this, e);
    }
    private void RaiseFolderClicked(TextEventArgs e)
    {
        if (this.folderClicked != null)
            this.folderClicked(this, e);
    }
    private void RaiseFolderSelected(TextEventArgs e)
    {
        if (this.folderSelected != null)
            this.folderSelected(this, e);
    }
    private void RaiseFileSelected(TextEventArgs e)
    {
        if (this.fileSelected != null)
            this.fileSelected(this, e);
    }
    private void RaiseItemLoading(TextEventArgs e)
    {
        if (this.itemLoading != null)
            this.itemLoading(this, e);
    }
    private void RaiseFolderExpanded(TextEventArgs e)
    {
        if (this.folderExpanded != null)
            this.folderExpanded(this, e);
    }
    private void RaiseFolderCollapsed(TextEventArgs e)
    {
        if (this.folderCollapsed != null)
            this.folderCollapsed(this, e);
    }
    private void RaiseFolderChecked(TextEventArgs e)
    {
        if (this.folderChecked != null)
            this.folderChecked(this, e);
    }
    private void RaiseFolderUnchecked(TextEventArgs e)
    {
        if (this.folderUnchecked != null)
            this.folderUnchecked(this, e);
    }

    #endregion

    #endregion
    #region .. Additional ..

    /// <summary>
    /// Hover tips are shown only while the ShowObjectTips option is on. A null item hides any open
    /// tip and shows nothing new.
    /// </summary>
    public void ShowItemTips(PathNode item)
    {
        // When tips are turned off, an open tip is also left as it is.
        if (!this.ShowObjectTips())
            return;

        this.HideItemTips();

        List<ListEntry> tips = new List<ListEntry>();

        if (item != null)
        {
            // File tips show the name, parent folder, formatted size, type label and last write
            // time. Folder tips show the name, parent and creation time. Drive tips show the name,
            // type and, when it is not empty, the volume label.
            if (item is FileEntry)
            {
                FileEntry file = item as FileEntry;
                tips.Add(new ListEntry(CursorResources.GetFileNameLabel(), file.GetName()));
                tips.Add(new ListEntry(CursorResources.GetLocationLabel(), file.GetParent().GetFullPath(), true));
                tips.Add(new ListEntry(CursorResources.GetSizeLabel(), DisplayFormatter.FormatSize(file.Size())));
                tips.Add(new ListEntry(CursorResources.GetTypeLabel(), FileTypeLabels.GetFileTypeLabel(file.Extension(), CursorResources.GetUnknownTypeLabel())));
                tips.Add(new ListEntry(CursorResources.GetModifiedLabel(), file.LastWriteTime().ToString()));
            }
            else if (item is FolderEntry)
            {
                FolderEntry folder = item as FolderEntry;
                tips.Add(new ListEntry(CursorResources.GetFolderNameLabel(), folder.GetName()));
                tips.Add(new ListEntry(CursorResources.GetLocationLabel(), folder.GetParent().GetFullPath(), true));
                tips.Add(new ListEntry(CursorResources.GetCreatedLabel(), folder.GetCreationTime().ToString()));
            }
            else if (item is DriveFolder)
            {
                DriveFolder drive = item as DriveFolder;
                tips.Add(new ListEntry(CursorResources.GetDriveLabel(), drive.GetName()));
                tips.Add(new ListEntry(CursorResources.GetTypeLabel(), drive.GetDriveTypeName()));
                if (!string.IsNullOrEmpty(drive.GetLabel()))
                {
                    tips.Add(new ListEntry(CursorResources.GetVolumeLabel(), drive.GetLabel()));
                }
            }

            if (this.tipPopup == null)
            {
                this.tipPopup = new TipPopupForm();
            }

            this.tipPopup.SetTips(tips);
            // The popup is bounded by the canvas in screen coordinates and owned by the top-level
            // form. It appears when its show timer fires, not at once.
            this.tipPopup.SetTipBounds(this.RectangleToScreen(this.GetCanvas().ClientRectangle));
            this.tipPopup.SetOwnerForm(this.TopLevelControl as Form);
            this.tipPopup.RestartShowTimer();
        }
    }
    public void HideItemTips()
    {
        if (this.tipPopup != null)
        {
            this.tipPopup.StopShowTimer();
            this.tipPopup.Hide();
        }
    }

    public FileFilter GetFilter()
    {
        return this.filter;
    }
    public void SetFilter(FileFilter value)
    {
        this.filter = value;
    }

    /// <summary>
    /// On each 250 ms tick during a drag, a pointer within 30 pixels of the top or bottom scrolls
    /// by twice the scroll bar's small change. For example, with a SmallChange of 10 it moves 20
    /// pixels per tick. The viewport is moved only when the scroll value actually changed.
    /// </summary>
    private void OnScrollTimerTick(object sender, EventArgs e)
    {
        if (!this.isDragActive)
            return;

        Point point = this.PointToClient(Control.MousePosition);
        if (point.Y < 30)
        {
            if (UiHelper.AdjustScrollValue(this.GetVerticalScrollBar(), -this.GetVerticalScrollBar().SmallChange * 2))
            {
                this.SetViewportY(this.GetVerticalScrollBar().Value);
            }
            this.InvalidateCanvas();
        }
        else if (point.Y > (this.GetViewportHeight() - 30))
        {
            if (UiHelper.AdjustScrollValue(this.GetVerticalScrollBar(), this.GetVerticalScrollBar().SmallChange * 2))
            {
                this.SetViewportY(this.GetVerticalScrollBar().Value);
            }
            this.InvalidateCanvas();
        }
    }

    /// <summary>
    /// No drag box is recorded when the press misses every item, or lands on a column header,
    /// expand box or check box. Pressing with anything other than the left button, or with a drive
    /// among the selection, has the same result. Drives can therefore never be dragged.
    /// </summary>
    private void BeginDragTracking(MouseButtons buttons, int x, int y)
    {
        this.dragBox = Rectangle.Empty;

        this.dropTarget = null;

        this.isDragActive = false;

        HitTestInfo hit = default(HitTestInfo);
        if (!this.GetRootNodes().HitTestItems(x + this.GetViewportX(), y + this.GetViewportY(), ref hit))
            return;
        if ((hit.Column != null) || hit.OnExpandBox || hit.OnCheckBox)
            return;

        if ((buttons & MouseButtons.Left) != MouseButtons.Left)
        {
            return;
        }

        foreach (ItemBase item in this.GetSelectedItems())
        {
            if (item.GetTag() is DriveFolder)
            {
                return;
            }
        }

        Size dragSize = SystemInformation.DragSize;
        // The box is centered on the press. For example, a 4x4 system drag size at (100, 50) gives
        // a box from (98, 48) to (102, 52).
        this.dragBox = new Rectangle(new Point(x - (dragSize.Width / 2), y - (dragSize.Height / 2)), dragSize);
    }
    private void StartDragIfMoved(MouseButtons buttons, int x, int y)
    {
        if ((buttons & MouseButtons.Left) != MouseButtons.Left)
        {
            return;
        }

        // A drag starts only from a press that recorded a box, and only once the pointer leaves
        // it. Small jitters during a click therefore never start a drag.
        if (this.dragBox != Rectangle.Empty)
        {
            if (!this.dragBox.Contains(x, y))
            {
                string[] paths = this.GetSelectedPaths();
                if (!Helpers.IsNullOrEmpty(paths))
                {
                    this.HideItemTips();

                    // DoDragDrop blocks until the drag finishes; the flag holds during it, and the
                    // drop or the leaving clears it.
                    this.isDragActive = true;

                    this.DoDragDrop(new DataObject(DataFormats.FileDrop, paths), (DragDropEffects.Copy | DragDropEffects.Move));
                }
            }
        }
    }
    /// <summary>
    /// EndDrag returns every drag-related field to idle and removes any drop highlight.
    /// </summary>
    private void EndDrag()
    {
        this.isDragActive = false;

        this.scrollTimer.Enabled = false;

        this.dragBox = Rectangle.Empty;

        if (this.dropTarget != null)
        {
            this.dropTarget.SetDropHighlight(false);
            this.dropTarget = null;

            this.InvalidateCanvas();
        }
    }

    /// <summary>
    /// OnDragEnter only marks the drag active. OnDragOver sets the allowed effect on each move.
    /// </summary>
    protected override void OnDragEnter(DragEventArgs e)
    {
        this.isDragActive = true;
    }
    protected override void OnDragLeave(EventArgs e)
    {
        this.isDragActive = false;

        this.scrollTimer.Enabled = false;

        if (this.dropTarget != null)
        {
            this.dropTarget.SetDropHighlight(false);
            this.dropTarget = null;

            this.InvalidateCanvas();
        }
    }
    /// <summary>
    /// State is cleared before the drop is handled. A file that accepts the dropped items receives
    /// them directly. Otherwise the target is the folder under the pointer, or the folder of the
    /// file under the pointer.
    /// </summary>
    protected override void OnDragDrop(DragEventArgs e)
    {
        this.EndDrag();

        string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);
        if (Helpers.IsNullOrEmpty(paths))
        {
            return;
        }

        Point point = this.PointToClient(new Point(e.X, e.Y));

        HitTestInfo hit = default(HitTestInfo);
        if (!this.GetRootNodes().HitTestItems(point.X + this.GetViewportX(), point.Y + this.GetViewportY(), ref hit))
            return;

        string targetFolder = null;

        if (hit.Leaf != null)
        {
            FileEntry file = hit.Leaf.GetTag() as FileEntry;

            DragDropEffects effect = FileTransfer.GetDropEffect(paths, file.GetFullPath());
            if (((effect & DragDropEffects.Copy) == DragDropEffects.Copy) || ((effect & DragDropEffects.Move) == DragDropEffects.Move))
            {
                FileTransfer.DropOnFile(paths, file.GetFullPath());
                return;
            }

            targetFolder = (hit.Leaf.GetParentNode().GetTag() as PathNode).GetFullPath();
        }
        else if (hit.Node != null)
        {
            targetFolder = (hit.Node.GetTag() as PathNode).GetFullPath();
        }

        if (string.IsNullOrEmpty(targetFolder))
        {
            return;
        }

        // sameFolder is true when the first dropped path is the target itself or lies directly in
        // it. Copies pass it to CopyFiles, and moves are skipped in that case. For example, moving
        // C:\A\x.txt onto C:\A does nothing.
        bool sameFolder = (string.Compare(paths[0], targetFolder, true) == 0);
        if (!sameFolder)
        {
            sameFolder = (string.Compare(Path.GetDirectoryName(paths[0]), targetFolder, true) == 0);
        }

        // Pending UI messages are handled before the copy or move starts.
        Application.DoEvents();

        if (e.Effect == DragDropEffects.Copy)
        {
            FileTransfer.CopyFiles(Program.GetMainForm(), paths, targetFolder, sameFolder);
        }
        else if (e.Effect == DragDropEffects.Move)
        {
            if (sameFolder == false)
            {
                FileTransfer.MoveFiles(Program.GetMainForm(), paths, targetFolder, false);
            }
        }
    }
    /// <summary>
    /// OnDragOver is called on every pointer move during a drag. It enables edge scrolling, chooses
    /// the effect and moves the drop highlight. Only file-drop data is accepted.
    /// </summary>
    protected override void OnDragOver(DragEventArgs e)
    {
        if (!e.Data.GetDataPresent(DataFormats.FileDrop, false))
        {
            e.Effect = DragDropEffects.None;
            return;
        }

        string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);

        Point point = this.PointToClient(new Point(e.X, e.Y));

        this.scrollTimer.Enabled = (point.Y < 30) || (point.Y > (this.GetViewportHeight() - 30));

        HitTestInfo hit = default(HitTestInfo);
        if (!this.GetRootNodes().HitTestItems(point.X + this.GetViewportX(), point.Y + this.GetViewportY(), ref hit))
        {
            e.Effect = DragDropEffects.None;

            if (this.dropTarget != null)
            {
                this.dropTarget.SetDropHighlight(false);
                this.dropTarget = null;

                this.InvalidateCanvas();
            }

            return;
        }

        if (hit.Leaf != null)
        {
            // Staying over the same highlighted leaf keeps the effect already set.
            if (this.dropTarget == hit.Leaf)
                return;

            FileEntry file = hit.Leaf.GetTag() as FileEntry;
            // A file cannot be a drop target for itself. The comparison uses the equality comparer
            // that SharedComparer supplies.
            if (paths.Contains(file.GetFullPath(), SharedComparer.GetInstance()))
            {
                e.Effect = DragDropEffects.None;

                if (this.dropTarget != null)
                {
                    this.dropTarget.SetDropHighlight(false);
                    this.dropTarget = null;

                    this.InvalidateCanvas();
                }

                return;
            }

            // A file can take the drop only when the transfer helper allows a copy or move onto
            // it. Otherwise the leaf is ignored and its folder is tested below.
            DragDropEffects effect = FileTransfer.GetDropEffect(paths, file.GetFullPath());
            if (((effect & DragDropEffects.Copy) == DragDropEffects.Copy) || ((effect & DragDropEffects.Move) == DragDropEffects.Move))
            {
                if (this.dropTarget != null)
                {
                    this.dropTarget.SetDropHighlight(false);
                }

                this.dropTarget = hit.Leaf;
                this.dropTarget.SetDropHighlight(true);

                this.InvalidateCanvas();
                e.Effect = effect;
                return;
            }
        }

        if (hit.Node != null)
        {
            // KeyState bit 4 is the Shift key and bit 8 is the Ctrl key during an OLE drag. Mono's
            // drag leaves KeyState 0, so the keyboard is asked as well.
            bool shiftPressed = (e.KeyState & 4) == 4 || (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
            bool controlPressed = (e.KeyState & 8) == 8 || (Control.ModifierKeys & Keys.Control) == Keys.Control;
            string sourceRoot = Path.GetPathRoot(paths[0]);
            string targetFolder = (hit.Node.GetTag() as PathNode).GetFullPath();
            string targetRoot = Path.GetPathRoot(targetFolder);
            // Between different roots, the default is Copy and Shift makes it Move. On the same
            // root, the default is Move and Ctrl makes it Copy. For example, C:\A\x.txt dragged to
            // D:\B copies unless Shift is held.
            if (string.Compare(sourceRoot, targetRoot, true) != 0)
            {
                e.Effect = shiftPressed ? DragDropEffects.Move : DragDropEffects.Copy;
            }
            else if (controlPressed)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.Move;
            }

            // Refuses to drop a folder into itself or into one of its own descendants. The
            // trailing separator, on both, keeps "C:\A" from matching a target such as "C:\AB" and
            // lets "C:\A" match itself. The test is a case-insensitive substring match on the whole
            // target path.
            bool isInsideSource = false;
            // Worked example: dragging C:\A onto C:\A\B compares "c:\a\b\" with "c:\a\", which
            // contains it, so the drop is refused. Onto C:\AB, "c:\ab\" does not contain "c:\a\",
            // so the drop is allowed.
            foreach (string path in paths)
            {
                if (FileSystemHelper.WithTrailingSeparator(targetFolder).ToLower().Contains(FileSystemHelper.WithTrailingSeparator(path).ToLower()))
                {
                    isInsideSource = true;
                    break;
                }
            }
            if(isInsideSource) {
                    e.Effect = DragDropEffects.None;
                return;
            }

            // && binds tighter than ||, so a target is accepted when it is neither the first path
            // nor its parent folder, or when the effect is Copy. For example, a Move of C:\A\x.txt
            // onto C:\A is refused, while Ctrl makes it a Copy and it is accepted.
            if ((string.Compare(paths[0], targetFolder, true) != 0)
                && (string.Compare(Path.GetDirectoryName(paths[0]), targetFolder, true) != 0)
                || (e.Effect == DragDropEffects.Copy))
            {
                // The highlight is redrawn only when the target changes.
                if (this.dropTarget != hit.Node)
                {
                    if (this.dropTarget != null)
                    {
                        this.dropTarget.SetDropHighlight(false);
                    }

                    this.dropTarget = hit.Node;

                    this.dropTarget.SetDropHighlight(true);

                    this.InvalidateCanvas();
                }

                return;
            }
            else
            {
                e.Effect = DragDropEffects.None;

                if (this.dropTarget != null)
                {
                    this.dropTarget.SetDropHighlight(false);
                    this.dropTarget = null;

                    this.InvalidateCanvas();
                }

                return;
            }
        }
    }

    /// <summary>
    /// Проверить, есть ли в буфере обмена файлы
    /// </summary>
    public bool CanPaste()
    {
        return FileClipboard.CanPaste();
    }

    /// <summary>
    /// Cut and copy put the selected paths on the file clipboard. A null selection is passed on as
    /// it is.
    /// </summary>
    public void CutSelectedItems()
    {
        FileClipboard.CutFiles(this.GetSelectedPaths());
    }
    public void CopySelectedItems()
    {
        FileClipboard.CopyFiles(this.GetSelectedPaths());
    }
    /// <summary>
    /// Pasting goes into the selected folder, or into the folder of the selected file. Without a
    /// focused selection, nothing happens.
    /// </summary>
    public void PasteItems()
    {
        if (this.IsFocusedItemSelected())
        {
            string targetFolder = null;
            if (this.GetSelectedLeaf() != null)
            {
                targetFolder = (this.GetSelectedItem().GetParentNode().GetTag() as PathNode).GetFullPath();
            }
            else
            {
                targetFolder = (this.GetSelectedItem().GetTag() as PathNode).GetFullPath();
            }

            FileClipboard.PasteFiles(targetFolder, this.TopLevelControl as Form);
        }
    }

    #endregion
}
