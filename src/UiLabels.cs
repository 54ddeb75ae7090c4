/*
 * Gives typed access to localised label texts: each static accessor fetches one string by key from
 * a single shared ResourceManager, in the culture set by SetCulture.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

/// <summary>
/// Resource accessors for the "da.Visualiser" table; the names follow the texts, not the keys
/// shown, so look up the key before reusing a label.
/// </summary>
[DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
internal sealed class UiLabels
{
    /// <summary>
    /// Built on first use by LoadManager and kept for the life of the process.
    /// </summary>
    private static ResourceManager resourceMan;
    /// <summary>
    /// Null until SetCulture is called, and while null, ResourceManager uses the current UI culture
    /// of the calling thread.
    /// </summary>
    private static CultureInfo resourceCulture;

    /// <summary>
    /// All members are static, so an instance carries nothing.
    /// </summary>
    internal UiLabels()
    {
    }

    internal static ResourceManager LoadManager()
    {
        // The manager is built on the first lookup and reused afterwards, so later lookups share
        // its cached resource sets.
        if (object.ReferenceEquals(resourceMan, null))
        {
            // Texts are looked up under the base name "da.Visualiser" in the assembly that holds
            // this class.
            ResourceManager manager = new ResourceManager("da.Visualiser", typeof(UiLabels).Assembly);
            resourceMan = manager;
        }
        return resourceMan;
    }

    internal static CultureInfo Culture()
    {
        return resourceCulture;
    }

    /// <summary>
    /// Takes effect on the next lookup because accessors keep no results; setting null goes back to
    /// the thread's UI culture.
    /// </summary>
    internal static void SetCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }

    /// <summary>
    /// GetString returns null when the resources load but lack the key, so a mistyped key shows up
    /// as a missing label rather than as an exception.
    /// </summary>
    internal static string ProfessionalAppearance()
    {
        return LoadManager().GetString("Cancel", resourceCulture);
    }

    internal static string SystemAppearance()
    {
        return LoadManager().GetString("CodePage", resourceCulture);
    }

    /// <summary>
    /// CodePages and the CodePage key read by SystemAppearance differ by one letter and are
    /// separate entries.
    /// </summary>
    internal static string ClearFolderSettings()
    {
        return LoadManager().GetString("CodePages", resourceCulture);
    }

    internal static string CenterImage()
    {
        return LoadManager().GetString("ES", resourceCulture);
    }

    internal static string LimitFitZoomToActualSize()
    {
        return LoadManager().GetString("EW", resourceCulture);
    }

    internal static string RememberFolderSettingsForLocalDisks()
    {
        return LoadManager().GetString("EyeOpen", resourceCulture);
    }

    internal static string RememberFolderSettingsForNetworkDisks()
    {
        return LoadManager().GetString("Grid", resourceCulture);
    }

    internal static string RememberFolderSettingsForRemovableDisks()
    {
        return LoadManager().GetString("Rename", resourceCulture);
    }

    internal static string ShowObjectTips()
    {
        return LoadManager().GetString("About", resourceCulture);
    }

    internal static string ShowScrollBars()
    {
        return LoadManager().GetString("About2", resourceCulture);
    }

    /// <summary>
    /// About2 and About3 are keys of their own, distinct from the About key read by ShowObjectTips.
    /// </summary>
    internal static string InDetailsMode()
    {
        return LoadManager().GetString("About3", resourceCulture);
    }

    internal static string InListMode()
    {
        return LoadManager().GetString("Print", resourceCulture);
    }

    internal static string OptionsTitle()
    {
        return LoadManager().GetString("BMDestination", resourceCulture);
    }

    internal static string HorizontalItemCount()
    {
        return LoadManager().GetString("BMEmpty", resourceCulture);
    }

    internal static string ImageSize()
    {
        return LoadManager().GetString("BMFirstByte", resourceCulture);
    }

    internal static string InitialZoom()
    {
        return LoadManager().GetString("BMFirstCol", resourceCulture);
    }

    internal static string ShowThumbnails()
    {
        return LoadManager().GetString("BMFormatNotRecognised", resourceCulture);
    }

    internal static string AppearanceModeLabel()
    {
        return LoadManager().GetString("BMInvalidPath", resourceCulture);
    }

    internal static string ImageSizeForFiles()
    {
        return LoadManager().GetString("BMLastByte", resourceCulture);
    }

    internal static string InitialViewMode()
    {
        return LoadManager().GetString("BMLastCol", resourceCulture);
    }

    internal static string ImageSizeForFolders()
    {
        return LoadManager().GetString("BMNoFileName", resourceCulture);
    }

    internal static string ItemDockWidth()
    {
        return LoadManager().GetString("BMSource", resourceCulture);
    }

    internal static string FolderSettingsCleared()
    {
        return LoadManager().GetString("BMCustom", resourceCulture);
    }

    internal static string FolderSettingsPage()
    {
        return LoadManager().GetString("ConfigFile", resourceCulture);
    }

    internal static string ListingPage()
    {
        return LoadManager().GetString("ConfigNotFound", resourceCulture);
    }

    internal static string ImagesPage()
    {
        return LoadManager().GetString("ConfigInvalid", resourceCulture);
    }

    internal static string ImageViewPage()
    {
        return LoadManager().GetString("ConfigRestore", resourceCulture);
    }

    /// <summary>
    /// Each accessor maps to exactly one key, and no two accessors in this class share a key.
    /// </summary>
    internal static string Automatic()
    {
        return LoadManager().GetString("ConfigManual", resourceCulture);
    }

    internal static string Fixed()
    {
        return LoadManager().GetString("ConfigRestoreDefs", resourceCulture);
    }

    internal static string ActualSize()
    {
        return LoadManager().GetString("ConfigBackup", resourceCulture);
    }

    internal static string Custom()
    {
        return LoadManager().GetString("ConfigCaption", resourceCulture);
    }

    /// <summary>
    /// ConfigInvalid2 is a different key from ConfigInvalid, which ImagesPage reads.
    /// </summary>
    internal static string ZoomToFit()
    {
        return LoadManager().GetString("ConfigInvalid2", resourceCulture);
    }

    internal static string FitToHeight()
    {
        return LoadManager().GetString("ConfigBackupFailed", resourceCulture);
    }

    internal static string FitToWidth()
    {
        return LoadManager().GetString("OSComplete", resourceCulture);
    }

    internal static string DetailsMode()
    {
        return LoadManager().GetString("OSValid", resourceCulture);
    }

    /// <summary>
    /// ListMode and InListMode read different keys, NoMatch and Print, so their texts can differ.
    /// </summary>
    internal static string ListMode()
    {
        return LoadManager().GetString("NoMatch", resourceCulture);
    }
}
