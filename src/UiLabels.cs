using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

/// <summary>
/// Resource accessors for the "da.Visualiser" table; the numbered names map to the keys shown, so
/// look up the key before reusing a label.
/// </summary>
[DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
internal sealed class UiLabels
{
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal UiLabels()
    {
    }

    /// <summary>
    /// The manager is created lazily on first use and cached; creation is not locked, so concurrent
    /// first calls may each build one, and the last one assigned is kept.
    /// </summary>
    internal static ResourceManager LoadManager()
    {
        if (object.ReferenceEquals(resourceMan, null))
        {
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
    /// Null means the current UI culture is used for lookups.
    /// </summary>
    internal static void SetCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }

    /// <summary>
    /// Each accessor returns null when the key is missing from every culture's resources.
    /// </summary>
    internal static string UiLabel01()
    {
        return LoadManager().GetString("Cancel", resourceCulture);
    }

    internal static string UiLabel02()
    {
        return LoadManager().GetString("CodePage", resourceCulture);
    }

    internal static string UiLabel03()
    {
        return LoadManager().GetString("CodePages", resourceCulture);
    }

    internal static string UiLabel04()
    {
        // The keys ES and EW are lookup names only; their text lives in the resource table.
        return LoadManager().GetString("ES", resourceCulture);
    }

    internal static string UiLabel05()
    {
        return LoadManager().GetString("EW", resourceCulture);
    }

    internal static string UiLabel06()
    {
        return LoadManager().GetString("EyeOpen", resourceCulture);
    }

    internal static string UiLabel07()
    {
        return LoadManager().GetString("Grid", resourceCulture);
    }

    internal static string UiLabel08()
    {
        return LoadManager().GetString("Rename", resourceCulture);
    }

    /// <summary>
    /// The About, About2 and About3 keys are separate entries and are not combined here.
    /// </summary>
    internal static string UiLabel09()
    {
        return LoadManager().GetString("About", resourceCulture);
    }

    internal static string UiLabel10()
    {
        return LoadManager().GetString("About2", resourceCulture);
    }

    internal static string UiLabel11()
    {
        return LoadManager().GetString("About3", resourceCulture);
    }

    internal static string UiLabel12()
    {
        return LoadManager().GetString("Print", resourceCulture);
    }

    internal static string UiLabel13()
    {
        // The BM* keys form one group of labels, so renaming a key requires a matching resource
        // entry or the lookup returns null.
        return LoadManager().GetString("BMDestination", resourceCulture);
    }

    internal static string UiLabel14()
    {
        return LoadManager().GetString("BMEmpty", resourceCulture);
    }

    internal static string UiLabel15()
    {
        return LoadManager().GetString("BMFirstByte", resourceCulture);
    }

    internal static string UiLabel16()
    {
        return LoadManager().GetString("BMFirstCol", resourceCulture);
    }

    internal static string UiLabel17()
    {
        return LoadManager().GetString("BMFormatNotRecognised", resourceCulture);
    }

    internal static string UiLabel18()
    {
        return LoadManager().GetString("BMInvalidPath", resourceCulture);
    }

    internal static string UiLabel19()
    {
        return LoadManager().GetString("BMLastByte", resourceCulture);
    }

    internal static string UiLabel20()
    {
        return LoadManager().GetString("BMLastCol", resourceCulture);
    }

    internal static string UiLabel21()
    {
        return LoadManager().GetString("BMNoFileName", resourceCulture);
    }

    internal static string UiLabel22()
    {
        return LoadManager().GetString("BMSource", resourceCulture);
    }

    internal static string UiLabel23()
    {
        return LoadManager().GetString("BMCustom", resourceCulture);
    }

    /// <summary>
    /// The Config* keys cover configuration-file load, restore and backup messages.
    /// </summary>
    internal static string UiLabel24()
    {
        return LoadManager().GetString("ConfigFile", resourceCulture);
    }

    internal static string UiLabel25()
    {
        return LoadManager().GetString("ConfigNotFound", resourceCulture);
    }

    internal static string UiLabel26()
    {
        return LoadManager().GetString("ConfigInvalid", resourceCulture);
    }

    internal static string UiLabel27()
    {
        return LoadManager().GetString("ConfigRestore", resourceCulture);
    }

    internal static string UiLabel28()
    {
        return LoadManager().GetString("ConfigManual", resourceCulture);
    }

    internal static string UiLabel29()
    {
        return LoadManager().GetString("ConfigRestoreDefs", resourceCulture);
    }

    internal static string UiLabel30()
    {
        return LoadManager().GetString("ConfigBackup", resourceCulture);
    }

    internal static string UiLabel31()
    {
        return LoadManager().GetString("ConfigCaption", resourceCulture);
    }

    internal static string UiLabel32()
    {
        return LoadManager().GetString("ConfigInvalid2", resourceCulture);
    }

    internal static string UiLabel33()
    {
        return LoadManager().GetString("ConfigBackupFailed", resourceCulture);
    }

    internal static string UiLabel34()
    {
        return LoadManager().GetString("OSComplete", resourceCulture);
    }

    internal static string UiLabel35()
    {
        return LoadManager().GetString("OSValid", resourceCulture);
    }

    internal static string UiLabel36()
    {
        return LoadManager().GetString("NoMatch", resourceCulture);
    }
}
