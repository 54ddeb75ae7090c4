using System.Globalization;
using System.CodeDom.Compiler;

using System.Diagnostics;
using System.Reflection;
using System.Resources;

[DebuggerNonUserCode()]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
internal sealed class Strings {
    #region Fields

    private static ResourceManager resourceManager;
    private static CultureInfo resourceCulture;
    #endregion

    #region Constructors

    internal Strings() {
    }
    #endregion

    #region Properties

    internal static ResourceManager GetResourceManager() {
        if (object.ReferenceEquals(resourceManager, null)) {
            ResourceManager manager = new ResourceManager(ResourceStrings.GetString(102193005), typeof(Strings).Assembly);
            resourceManager = manager;
        }
        return resourceManager;
    }

    internal static CultureInfo GetResourceCulture() {
        return resourceCulture;
    }

    internal static void SetResourceCulture(CultureInfo culture) {
        resourceCulture = culture;
    }
    #endregion

    #region Methods

    internal static string GetApplicationDataName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192912), resourceCulture);
    }

    internal static string GetCDBurnAreaName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192942), resourceCulture);
    }

    internal static string GetCommonApplicationDataName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192958), resourceCulture);
    }

    internal static string GetCommonProgramFilesName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192338), resourceCulture);
    }

    internal static string GetCookiesName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192373), resourceCulture);
    }

    internal static string GetDesktopName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192379), resourceCulture);
    }

    internal static string GetFavoritesName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192265), resourceCulture);
    }

    internal static string GetFontsName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192281), resourceCulture);
    }

    internal static string GetHistoryName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192301), resourceCulture);
    }

    internal static string GetTemporaryInternetFilesName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192307), resourceCulture);
    }

    internal static string GetLocalApplicationDataName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192207), resourceCulture);
    }

    internal static string GetDocumentsName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192224), resourceCulture);
    }

    internal static string GetMyMusicName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192242), resourceCulture);
    }

    internal static string GetMyPicturesName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192128), resourceCulture);
    }

    internal static string GetMyVideosName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192147), resourceCulture);
    }

    internal static string GetProgramFilesName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192160), resourceCulture);
    }

    internal static string GetProgramsName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192189), resourceCulture);
    }

    internal static string GetRecentName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192578), resourceCulture);
    }

    internal static string GetSendToName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192593), resourceCulture);
    }

    internal static string GetStartMenuName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192612), resourceCulture);
    }

    internal static string GetStartupName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192628), resourceCulture);
    }

    internal static string GetSystemName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192634), resourceCulture);
    }

    internal static string GetTempName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192521), resourceCulture);
    }

    internal static string GetTemplatesName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192530), resourceCulture);
    }

    internal static string GetWindowsName() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192546), resourceCulture);
    }
    #endregion
}
