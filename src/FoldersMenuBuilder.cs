/*
 * Fills a context menu with entries for standard Windows folders and reports the chosen folder's
 * path to subscribers. AddFolderItems calls the base RemoveAddedItems first, then adds one item
 * per folder, each with a display name from Strings, a path and an icon. The path is stored as the
 * item's tag. When the base class calls OnItemSelected with that tag, the path is wrapped in a
 * TextEventArgs and passed to every handler registered through AddHandler.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal sealed class FoldersMenuBuilder : ContextMenuBuilderBase {
    /// <summary>
    /// Multicast delegate holding all registered handlers. It is null when none are registered,
    /// which RaiseItemSelected checks before invoking.
    /// </summary>
    private ItemEventHandler itemSelected;

    public FoldersMenuBuilder(ContextMenuStrip contextMenuStrip) : base(contextMenuStrip) {
    }

    /// <summary>
    /// Synchronized locks on this instance, so concurrent AddHandler and RemoveHandler calls cannot
    /// lose each other's update to the combined delegate.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddHandler(ItemEventHandler value) {
        // When the field is null, Delegate.Combine just returns value, so the first registration
        // needs no special case.
        itemSelected = (ItemEventHandler)Delegate.Combine(itemSelected, value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveHandler(ItemEventHandler value) {
        // Delegate.Remove drops the last matching occurrence. If the handler was never added the
        // field is unchanged, and removing the only handler sets it back to null.
        itemSelected = (ItemEventHandler)Delegate.Remove(itemSelected, value);
    }

    public void AddFolderItems() {
        // Runs before any AddFolder call, so the base class acts on its existing items before this
        // call adds new ones.
        RemoveAddedItems();
        // Most entries pass a FolderKind, so the icon is chosen by folder kind rather than looked
        // up from the path.
        AddFolder(Strings.GetDesktopName(), Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), FileTransfer.FolderKind.Desktop);
        AddFolder(Strings.GetFavoritesName(), Environment.GetFolderPath(Environment.SpecialFolder.Favorites), FileTransfer.FolderKind.Favorites);
        AddFolder(Strings.GetDocumentsName(), Environment.GetFolderPath(Environment.SpecialFolder.Personal), FileTransfer.FolderKind.Documents);
        AddFolder(Strings.GetMyPicturesName(), Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), FileTransfer.FolderKind.MyPictures);
        AddFolder(Strings.GetMyMusicName(), Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), FileTransfer.FolderKind.MyMusic);
        // My Videos, Fonts and the CD burning area get their path from FileTransfer.GetFolderPath
        // instead of Environment.GetFolderPath, but still use the kind overload for the icon.
        AddFolder(Strings.GetMyVideosName(), FileTransfer.GetFolderPath(FileTransfer.FolderKind.MyVideos), FileTransfer.FolderKind.MyVideos);
        AddFolder(Strings.GetRecentName(), Environment.GetFolderPath(Environment.SpecialFolder.Recent), FileTransfer.FolderKind.Recent);
        // Windows and Temp have no FolderKind, so the path overload is used and the icon is looked
        // up from the path itself.
        AddFolder(Strings.GetWindowsName(), FileSystemHelper.GetWindowsFolderPath());
        AddFolder(Strings.GetSystemName(), Environment.GetFolderPath(Environment.SpecialFolder.System), FileTransfer.FolderKind.WindowsSystem);
        AddFolder(Strings.GetFontsName(), FileTransfer.GetFolderPath(FileTransfer.FolderKind.Fonts), FileTransfer.FolderKind.Fonts);
        AddFolder(Strings.GetProgramFilesName(), Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), FileTransfer.FolderKind.ProgramFiles);
        AddFolder(Strings.GetCommonProgramFilesName(), Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), FileTransfer.FolderKind.CommonProgramFiles);
        AddFolder(Strings.GetApplicationDataName(), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), FileTransfer.FolderKind.ApplicationData);
        AddFolder(Strings.GetLocalApplicationDataName(), Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), FileTransfer.FolderKind.LocalApplicationData);
        AddFolder(Strings.GetCommonApplicationDataName(), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), FileTransfer.FolderKind.CommonApplicationData);
        AddFolder(Strings.GetCookiesName(), Environment.GetFolderPath(Environment.SpecialFolder.Cookies), FileTransfer.FolderKind.Cookies);
        AddFolder(Strings.GetTemporaryInternetFilesName(), Environment.GetFolderPath(Environment.SpecialFolder.InternetCache), FileTransfer.FolderKind.TemporaryInternetFiles);
        AddFolder(Strings.GetHistoryName(), Environment.GetFolderPath(Environment.SpecialFolder.History), FileTransfer.FolderKind.History);
        AddFolder(Strings.GetStartMenuName(), Environment.GetFolderPath(Environment.SpecialFolder.StartMenu), FileTransfer.FolderKind.StartMenu);
        AddFolder(Strings.GetStartupName(), Environment.GetFolderPath(Environment.SpecialFolder.Startup), FileTransfer.FolderKind.Startup);
        AddFolder(Strings.GetProgramsName(), Environment.GetFolderPath(Environment.SpecialFolder.Programs), FileTransfer.FolderKind.Programs);
        AddFolder(Strings.GetSendToName(), Environment.GetFolderPath(Environment.SpecialFolder.SendTo), FileTransfer.FolderKind.SendTo);
        AddFolder(Strings.GetTemplatesName(), Environment.GetFolderPath(Environment.SpecialFolder.Templates), FileTransfer.FolderKind.Templates);
        AddFolder(Strings.GetCDBurnAreaName(), FileTransfer.GetFolderPath(FileTransfer.FolderKind.CDBurnArea), FileTransfer.FolderKind.CDBurnArea);
        // Path.GetTempPath returns a path ending in a directory separator, unlike the Environment
        // folder paths above, and subscribers receive this string as it is.
        AddFolder(Strings.GetTempName(), Path.GetTempPath());
    }

    /// <summary>
    /// The path doubles as the item's tag, so OnItemSelected receives it as the tag argument.
    /// </summary>
    private void AddFolder(string folderName, string folderPath) {
        Bitmap icon = FileTransfer.GetIcon(folderPath, false, false);
        AddMenuItem(folderName, folderPath, icon, folderPath, null);
    }

    /// <summary>
    /// Differs from the path overload only in how the icon is found. The path is still used both as
    /// the item's value and as its tag.
    /// </summary>
    private void AddFolder(string folderName, string folderPath, FileTransfer.FolderKind folderKind) {
        Bitmap icon = FileTransfer.GetIcon(folderKind, false, false);
        AddMenuItem(folderName, folderPath, icon, folderPath, null);
    }

    /// <summary>
    /// Relies on the tag's ToString returning the folder path passed to AddMenuItem.
    /// </summary>
    protected override void OnItemSelected(object tag) {
        RaiseItemSelected(new TextEventArgs(tag.ToString()));
    }

    /// <summary>
    /// Invokes every registered handler with this builder as sender. With no handlers registered,
    /// the selection goes nowhere.
    /// </summary>
    private void RaiseItemSelected(TextEventArgs e) {
        if (itemSelected != null) {
            itemSelected(this, e);
        }
    }
}
