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

    internal static string GetText01() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192912), resourceCulture);
    }

    internal static string GetText02() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192942), resourceCulture);
    }

    internal static string GetText03() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192958), resourceCulture);
    }

    internal static string GetText04() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192338), resourceCulture);
    }

    internal static string GetText05() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192373), resourceCulture);
    }

    internal static string GetText06() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192379), resourceCulture);
    }

    internal static string GetText07() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192265), resourceCulture);
    }

    internal static string GetText08() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192281), resourceCulture);
    }

    internal static string GetText09() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192301), resourceCulture);
    }

    internal static string GetText10() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192307), resourceCulture);
    }

    internal static string GetText11() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192207), resourceCulture);
    }

    internal static string GetText12() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192224), resourceCulture);
    }

    internal static string GetText13() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192242), resourceCulture);
    }

    internal static string GetText14() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192128), resourceCulture);
    }

    internal static string GetText15() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192147), resourceCulture);
    }

    internal static string GetText16() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192160), resourceCulture);
    }

    internal static string GetText17() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192189), resourceCulture);
    }

    internal static string GetText18() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192578), resourceCulture);
    }

    internal static string GetText19() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192593), resourceCulture);
    }

    internal static string GetText20() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192612), resourceCulture);
    }

    internal static string GetText21() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192628), resourceCulture);
    }

    internal static string GetText22() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192634), resourceCulture);
    }

    internal static string GetText23() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192521), resourceCulture);
    }

    internal static string GetText24() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192530), resourceCulture);
    }

    internal static string GetText25() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102192546), resourceCulture);
    }
    #endregion
}
