/*
 * Looks up localized texts, images, an icon and raw byte blobs by key in one resource table. It
 * goes through a single ResourceManager that is created on first use and kept in a static field.
 * Every accessor goes back to that manager on each call. Strings come from GetString, so the
 * current UI culture and its fallback decide the text. Images and the icon are rebuilt from stored
 * bytes into a new object each time, and the byte accessors hand back the stored array
 * unconverted. Only the manager itself is cached, so no call order is required: whichever accessor
 * runs first creates it.
 */
using System.Drawing;
using System.IO;
using System.Resources;

/// <summary>
/// Resource accessors over CursorResources.resx (embedded as CursorResources.resources): texts,
/// menu and toolbar images, the application icon and four cursors. Images, icon and cursors are
/// kept in the table as file bytes (System.Byte[]) and built here; all of them are blank
/// placeholders.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode()]
internal static class CursorResources {
    
    /// <summary>
    /// Null until the first accessor runs; GetResourceManager fills it once, and every later lookup
    /// reuses the same instance and the resource sets it has already loaded.
    /// </summary>
    private static ResourceManager resourceMan;
    
    /// <summary>
    /// Every other member reaches the table through here, so this is the only place the table's
    /// location is fixed. A wrong base name does not fail here; it surfaces as
    /// MissingManifestResourceException on the first lookup.
    /// </summary>
    internal static ResourceManager GetResourceManager() {
        if (object.ReferenceEquals(resourceMan, null)) {
            // The base name has no namespace prefix, so it has to match a manifest resource named
            // CursorResources.resources at the root of this assembly.
            ResourceManager temp = new ResourceManager("CursorResources", typeof(CursorResources).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }
    
    /// <summary>
    /// Shared by the image, icon and byte accessors. GetObject returns the stored object and the
    /// cast expects a byte array, so an entry of any other type throws InvalidCastException, and a
    /// missing key gives null.
    /// </summary>
    private static byte[] GetBytes(string name) {
        return (byte[])GetResourceManager().GetObject(name);
    }
    
    /// <summary>
    /// A new bitmap on each call; it keeps reading from its own stream, which stays open.
    /// </summary>
    private static Image GetImage(string name) {
        // Each call decodes the bytes again into a separate Bitmap, so two calls for the same name
        // never return the same object, and each caller owns the one it got. A missing name passes
        // null to MemoryStream, which throws ArgumentNullException.
        return new Bitmap(new MemoryStream(GetBytes(name)));
    }
    
    /// <summary>
    /// The method name and the resource key are the same text here and in the other accessors.
    /// Renaming a method does not change which entry it reads, and renaming a key in the table
    /// requires editing the string literal.
    /// </summary>
    internal static Image ActualSizeImage() {
        return GetImage("ActualSizeImage");
    }
    
    /// <summary>
    /// GetString returns null when the key is absent from the current culture and all its
    /// fallbacks, so a missing text reaches callers as null rather than as an exception.
    /// </summary>
    internal static string AllFilesText() {
        return GetResourceManager().GetString("AllFilesText");
    }
    
    /// <summary>
    /// Returned with any placeholders unfilled; a caller that formats it has to supply the
    /// arguments.
    /// </summary>
    internal static string AlreadyExistsFormat() {
        return GetResourceManager().GetString("AlreadyExistsFormat");
    }
    
    /// <summary>
    /// Builds a new Icon from the stored bytes on each call, as GetImage does for bitmaps, so forms
    /// that each call it get separate objects.
    /// </summary>
    internal static Icon AppIcon() {
        return new Icon(new MemoryStream(GetBytes("AppIcon")));
    }
    
    internal static string ArchiveMark() {
        return GetResourceManager().GetString("ArchiveMark");
    }
    
    /// <summary>
    /// Returns the text stored under the key bff, looked up again on each call through the shared
    /// manager; the other short keys down to bhs work the same way.
    /// </summary>
    internal static string bff() {
        return GetResourceManager().GetString("bff");
    }
    
    internal static string bfg() {
        return GetResourceManager().GetString("bfg");
    }
    
    internal static string bfi() {
        return GetResourceManager().GetString("bfi");
    }
    
    internal static string bfk() {
        return GetResourceManager().GetString("bfk");
    }
    
    /// <summary>
    /// The tests format this text with NameValidationText as its only argument and expect the
    /// result as the message the filter editor shows for a blank name.
    /// </summary>
    internal static string bho() {
        return GetResourceManager().GetString("bho");
    }
    
    internal static string bhs() {
        return GetResourceManager().GetString("bhs");
    }
    
    /// <summary>
    /// Some texts are exposed as properties and others as methods, but both read the table on every
    /// access. Neither form caches a value, so a change of UI culture shows on the next read.
    /// </summary>
    internal static string BrowseFileFilter {
        get { return GetResourceManager().GetString("BrowseFileFilter"); }
    }
    
    internal static string BrowseFileTitle {
        get { return GetResourceManager().GetString("BrowseFileTitle"); }
    }
    
    internal static string BrowseFileToolTip {
        get { return GetResourceManager().GetString("BrowseFileToolTip"); }
    }
    
    internal static string BrowseFolderTitle {
        get { return GetResourceManager().GetString("BrowseFolderTitle"); }
    }
    
    internal static string BrowseFolderToolTip {
        get { return GetResourceManager().GetString("BrowseFolderToolTip"); }
    }
    
    /// <summary>
    /// Unlike the Image accessors, cdw, cdy, cea and cec return the stored array itself without
    /// building anything from it, leaving any conversion to the caller.
    /// </summary>
    internal static byte[] cdw() {
        return GetBytes("cdw");
    }
    
    internal static byte[] cdy() {
        return GetBytes("cdy");
    }
    
    internal static byte[] cea() {
        return GetBytes("cea");
    }
    
    internal static byte[] cec() {
        return GetBytes("cec");
    }
    
    internal static Image CheckAllImage() {
        return GetImage("CheckAllImage");
    }
    
    /// <summary>
    /// Each of the attribute marks (this one, ArchiveMark, EncryptedMark, HiddenMark, ReadOnlyMark
    /// and SystemMark) is a separate key. A missing one yields null for that mark alone, while the
    /// others still resolve.
    /// </summary>
    internal static string CompressedMark() {
        return GetResourceManager().GetString("CompressedMark");
    }
    
    internal static string DateSorterName {
        get { return GetResourceManager().GetString("DateSorterName"); }
    }
    
    /// <summary>
    /// ShortcutDialog sets this as the label of its desktop option after its designer code has run,
    /// so this text replaces the one the designer set.
    /// </summary>
    internal static string DesktopText() {
        return GetResourceManager().GetString("DesktopText");
    }
    
    internal static Image DetailsModeImage() {
        return GetImage("DetailsModeImage");
    }
    
    internal static Image DragMode1Image() {
        return GetImage("DragMode1Image");
    }
    
    internal static Image DragMode2Image() {
        return GetImage("DragMode2Image");
    }
    
    internal static Image DragMode3Image() {
        return GetImage("DragMode3Image");
    }
    
    internal static string DuplicateNameText {
        get { return GetResourceManager().GetString("DuplicateNameText"); }
    }
    
    internal static Image EditItemImage() {
        return GetImage("EditItemImage");
    }
    
    internal static string EncryptedMark() {
        return GetResourceManager().GetString("EncryptedMark");
    }
    
    internal static string EntryEditorTitle {
        get { return GetResourceManager().GetString("EntryEditorTitle"); }
    }
    
    internal static string ExcludeLabel {
        get { return GetResourceManager().GetString("ExcludeLabel"); }
    }
    
    internal static string FileDialogHint() {
        return GetResourceManager().GetString("FileDialogHint");
    }
    
    internal static string FileDialogTitle() {
        return GetResourceManager().GetString("FileDialogTitle");
    }
    
    internal static string FileNamePrompt() {
        return GetResourceManager().GetString("FileNamePrompt");
    }
    
    internal static string FilterDialogDelete {
        get { return GetResourceManager().GetString("FilterDialogDelete"); }
    }
    
    internal static string FilterDialogEdit {
        get { return GetResourceManager().GetString("FilterDialogEdit"); }
    }
    
    internal static string FilterDialogNameHeader {
        get { return GetResourceManager().GetString("FilterDialogNameHeader"); }
    }
    
    internal static string FilterDialogNew {
        get { return GetResourceManager().GetString("FilterDialogNew"); }
    }
    
    internal static string FilterDialogTitle {
        get { return GetResourceManager().GetString("FilterDialogTitle"); }
    }
    
    internal static Image FilterImage() {
        return GetImage("FilterImage");
    }
    
    internal static Image FilterLabelImage() {
        return GetImage("FilterLabelImage");
    }
    
    /// <summary>
    /// The tests format this with a filter name as the argument and expect it as the question shown
    /// before a filter is deleted.
    /// </summary>
    internal static string FilterScopeDeleteConfirmation {
        get { return GetResourceManager().GetString("FilterScopeDeleteConfirmation"); }
    }
    
    internal static Image FitToHeightImage() {
        return GetImage("FitToHeightImage");
    }
    
    internal static Image FitToWidthImage() {
        return GetImage("FitToWidthImage");
    }
    
    internal static Image FlipHorizontalImage() {
        return GetImage("FlipHorizontalImage");
    }
    
    internal static Image FlipVerticalImage() {
        return GetImage("FlipVerticalImage");
    }
    
    internal static string FloatingWindowName() {
        return GetResourceManager().GetString("FloatingWindowName");
    }
    
    internal static Image FullScreenImage() {
        return GetImage("FullScreenImage");
    }
    
    internal static string GenericCancelCaption {
        get { return GetResourceManager().GetString("GenericCancelCaption"); }
    }
    
    internal static string GenericOKCaption {
        get { return GetResourceManager().GetString("GenericOKCaption"); }
    }
    
    internal static string GetAddTooltip() {
        return GetResourceManager().GetString("GetAddTooltip");
    }
    
    internal static string GetAvailableCaption() {
        return GetResourceManager().GetString("GetAvailableCaption");
    }
    
    internal static string GetCaption() {
        return GetResourceManager().GetString("GetCaption");
    }
    
    internal static string GetCDRom() {
        return GetResourceManager().GetString("GetCDRom");
    }
    
    internal static string GetCreatedLabel() {
        return GetResourceManager().GetString("GetCreatedLabel");
    }
    
    internal static string GetDefaultCaption() {
        return GetResourceManager().GetString("GetDefaultCaption");
    }
    
    /// <summary>
    /// The six default filter names are six separate keys. Nothing here enumerates them, so adding
    /// a seventh needs both a table entry and a new accessor.
    /// </summary>
    internal static string GetDefaultFilterName1() {
        return GetResourceManager().GetString("GetDefaultFilterName1");
    }
    
    internal static string GetDefaultFilterName2() {
        return GetResourceManager().GetString("GetDefaultFilterName2");
    }
    
    internal static string GetDefaultFilterName3() {
        return GetResourceManager().GetString("GetDefaultFilterName3");
    }
    
    internal static string GetDefaultFilterName4() {
        return GetResourceManager().GetString("GetDefaultFilterName4");
    }
    
    internal static string GetDefaultFilterName5() {
        return GetResourceManager().GetString("GetDefaultFilterName5");
    }
    
    internal static string GetDefaultFilterName6() {
        return GetResourceManager().GetString("GetDefaultFilterName6");
    }
    
    internal static string GetDriveLabel() {
        return GetResourceManager().GetString("GetDriveLabel");
    }
    
    internal static string GetFileNameLabel() {
        return GetResourceManager().GetString("GetFileNameLabel");
    }
    
    internal static string GetFixed() {
        return GetResourceManager().GetString("GetFixed");
    }
    
    internal static string GetFolderNameLabel() {
        return GetResourceManager().GetString("GetFolderNameLabel");
    }
    
    internal static string GetInvalidValueText() {
        return GetResourceManager().GetString("GetInvalidValueText");
    }
    
    internal static string GetLocationLabel() {
        return GetResourceManager().GetString("GetLocationLabel");
    }
    
    internal static string GetModifiedLabel() {
        return GetResourceManager().GetString("GetModifiedLabel");
    }
    
    internal static string GetMoveDownCaption() {
        return GetResourceManager().GetString("GetMoveDownCaption");
    }
    
    internal static string GetMoveUpCaption() {
        return GetResourceManager().GetString("GetMoveUpCaption");
    }
    
    internal static string GetNetwork() {
        return GetResourceManager().GetString("GetNetwork");
    }
    
    internal static string GetNo() {
        return GetResourceManager().GetString("GetNo");
    }
    
    internal static string GetNoRootDirectory() {
        return GetResourceManager().GetString("GetNoRootDirectory");
    }
    
    internal static string GetPickerTitle() {
        return GetResourceManager().GetString("GetPickerTitle");
    }
    
    internal static string GetProblemToRecoverEntries() {
        return GetResourceManager().GetString("GetProblemToRecoverEntries");
    }
    
    internal static string GetRam() {
        return GetResourceManager().GetString("GetRam");
    }
    
    internal static string GetRemovable() {
        return GetResourceManager().GetString("GetRemovable");
    }
    
    internal static string GetRemoveTooltip() {
        return GetResourceManager().GetString("GetRemoveTooltip");
    }
    
    internal static string GetSelectedCaption() {
        return GetResourceManager().GetString("GetSelectedCaption");
    }
    
    internal static string GetSizeLabel() {
        return GetResourceManager().GetString("GetSizeLabel");
    }
    
    /// <summary>
    /// The four size suffixes are plain texts; choosing among B, Kb, Mb and Gb by size is left to
    /// whoever calls them.
    /// </summary>
    internal static string GetSizeSuffixB() {
        return GetResourceManager().GetString("GetSizeSuffixB");
    }
    
    internal static string GetSizeSuffixGb() {
        return GetResourceManager().GetString("GetSizeSuffixGb");
    }
    
    internal static string GetSizeSuffixKb() {
        return GetResourceManager().GetString("GetSizeSuffixKb");
    }
    
    internal static string GetSizeSuffixMb() {
        return GetResourceManager().GetString("GetSizeSuffixMb");
    }
    
    internal static string GetTypeLabel() {
        return GetResourceManager().GetString("GetTypeLabel");
    }
    
    internal static string GetUnknown() {
        return GetResourceManager().GetString("GetUnknown");
    }
    
    internal static string GetUnknownTypeLabel() {
        return GetResourceManager().GetString("GetUnknownTypeLabel");
    }
    
    internal static string GetValueOutOfRangeText() {
        return GetResourceManager().GetString("GetValueOutOfRangeText");
    }
    
    internal static string GetVolumeLabel() {
        return GetResourceManager().GetString("GetVolumeLabel");
    }
    
    internal static string GetWarning() {
        return GetResourceManager().GetString("GetWarning");
    }
    
    internal static string GetWidthCaption() {
        return GetResourceManager().GetString("GetWidthCaption");
    }
    
    internal static string GetYes() {
        return GetResourceManager().GetString("GetYes");
    }
    
    internal static Image GoToImage() {
        return GetImage("GoToImage");
    }
    
    internal static string HiddenMark() {
        return GetResourceManager().GetString("HiddenMark");
    }
    
    internal static Image ImageSizeImage() {
        return GetImage("ImageSizeImage");
    }
    
    internal static string InsideFolderText() {
        return GetResourceManager().GetString("InsideFolderText");
    }
    
    /// <summary>
    /// In the tests this is formatted with ValuesText as the argument, and the result is the
    /// message expected when a filter's values contain a character such as a slash.
    /// </summary>
    internal static string InvalidValueFormat {
        get { return GetResourceManager().GetString("InvalidValueFormat"); }
    }
    
    internal static Image ListModeImage() {
        return GetImage("ListModeImage");
    }
    
    internal static string NameDialogHint() {
        return GetResourceManager().GetString("NameDialogHint");
    }
    
    internal static string NameDialogTitle() {
        return GetResourceManager().GetString("NameDialogTitle");
    }
    
    internal static string NameLabel {
        get { return GetResourceManager().GetString("NameLabel"); }
    }
    
    internal static string NameSorterName {
        get { return GetResourceManager().GetString("NameSorterName"); }
    }
    
    internal static string NameText() {
        return GetResourceManager().GetString("NameText");
    }
    
    internal static string NameThenIdSorterName {
        get { return GetResourceManager().GetString("NameThenIdSorterName"); }
    }
    
    internal static string NameValidationText {
        get { return GetResourceManager().GetString("NameValidationText"); }
    }
    
    internal static string NewPrefixText() {
        return GetResourceManager().GetString("NewPrefixText");
    }
    
    internal static Image NextImage() {
        return GetImage("NextImage");
    }
    
    internal static Image NextSiblingImage() {
        return GetImage("NextSiblingImage");
    }
    
    internal static string OpenNamePrompt() {
        return GetResourceManager().GetString("OpenNamePrompt");
    }
    
    internal static Image OpenPathImage() {
        return GetImage("OpenPathImage");
    }
    
    internal static Image OpenSelectionImage() {
        return GetImage("OpenSelectionImage");
    }
    
    internal static Image OverviewImage() {
        return GetImage("OverviewImage");
    }
    
    internal static string PathLabel {
        get { return GetResourceManager().GetString("PathLabel"); }
    }
    
    internal static string PathPickerTitle {
        get { return GetResourceManager().GetString("PathPickerTitle"); }
    }
    
    internal static string PathValidationText {
        get { return GetResourceManager().GetString("PathValidationText"); }
    }
    
    internal static Image PositionImage() {
        return GetImage("PositionImage");
    }
    
    internal static Image PreviousImage() {
        return GetImage("PreviousImage");
    }
    
    internal static Image PreviousSiblingImage() {
        return GetImage("PreviousSiblingImage");
    }
    
    internal static Image PropertiesImage() {
        return GetImage("PropertiesImage");
    }
    
    internal static string ReadOnlyMark() {
        return GetResourceManager().GetString("ReadOnlyMark");
    }
    
    internal static Image RefreshImage() {
        return GetImage("RefreshImage");
    }
    
    internal static Image RotateLeftImage() {
        return GetImage("RotateLeftImage");
    }
    
    internal static Image RotateRightImage() {
        return GetImage("RotateRightImage");
    }
    
    internal static string SameFolderText() {
        return GetResourceManager().GetString("SameFolderText");
    }
    
    internal static Image SaveAsImage() {
        return GetImage("SaveAsImage");
    }
    
    internal static string SaveNamePrompt() {
        return GetResourceManager().GetString("SaveNamePrompt");
    }
    
    internal static string SaveSettingsError() {
        return GetResourceManager().GetString("SaveSettingsError");
    }
    
    internal static string SelectFolderText() {
        return GetResourceManager().GetString("SelectFolderText");
    }
    
    internal static string ShortcutLocationText() {
        return GetResourceManager().GetString("ShortcutLocationText");
    }
    
    internal static string ShortcutNameText() {
        return GetResourceManager().GetString("ShortcutNameText");
    }
    
    internal static string ShortcutSuffixText() {
        return GetResourceManager().GetString("ShortcutSuffixText");
    }
    
    internal static string ShortcutTitleText() {
        return GetResourceManager().GetString("ShortcutTitleText");
    }
    
    internal static string SizeSorterName {
        get { return GetResourceManager().GetString("SizeSorterName"); }
    }
    
    internal static Image StopImage() {
        return GetImage("StopImage");
    }
    
    internal static string SystemMark() {
        return GetResourceManager().GetString("SystemMark");
    }
    
    internal static string TextDocumentText() {
        return GetResourceManager().GetString("TextDocumentText");
    }
    
    internal static Image UncheckAllImage() {
        return GetImage("UncheckAllImage");
    }
    
    internal static string UnknownFileType {
        get { return GetResourceManager().GetString("UnknownFileType"); }
    }
    
    internal static Image UpImage() {
        return GetImage("UpImage");
    }
    
    internal static string ValuesLabel {
        get { return GetResourceManager().GetString("ValuesLabel"); }
    }
    
    internal static string ValuesText {
        get { return GetResourceManager().GetString("ValuesText"); }
    }
    
    internal static Image ViewerImage() {
        return GetImage("ViewerImage");
    }
    
    /// <summary>
    /// ShortcutDialog passes the link path as the first argument and the exception message as the
    /// second, so placeholders {0} and {1} can be filled; a higher index would make string.Format
    /// throw FormatException.
    /// </summary>
    internal static string WriteErrorFormat() {
        return GetResourceManager().GetString("WriteErrorFormat");
    }
    
    /// <summary>
    /// Like every image accessor here, this returns a Bitmap or throws. A missing key fails in
    /// MemoryStream, and bytes in an unsupported image format make the Bitmap constructor throw
    /// ArgumentException.
    /// </summary>
    internal static Image ZoomToFitImage() {
        return GetImage("ZoomToFitImage");
    }
}
