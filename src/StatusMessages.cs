using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCode]
internal sealed class StatusMessages
{
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal StatusMessages()
    {
    }

    internal static ResourceManager LoadManager()
    {
        if (object.ReferenceEquals(resourceMan, null))
        {
            ResourceManager manager = new ResourceManager("da.Strings", typeof(StatusMessages).Assembly);
            resourceMan = manager;
        }
        return resourceMan;
    }

    internal static CultureInfo Culture()
    {
        return resourceCulture;
    }

    internal static void SetCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }

    internal static string Cancel()
    {
        return LoadManager().GetString("ValueMissing", resourceCulture);
    }

    internal static string Retry()
    {
        return LoadManager().GetString("NumberExpected", resourceCulture);
    }

    internal static string Abort()
    {
        return LoadManager().GetString("NumbersOnly", resourceCulture);
    }

    internal static string OK()
    {
        return LoadManager().GetString("Colour", resourceCulture);
    }

    internal static string AboutTitle()
    {
        return LoadManager().GetString("Grey", resourceCulture);
    }

    internal static string ProgramErrorTitle()
    {
        return LoadManager().GetString("Black", resourceCulture);
    }

    internal static string ZoomTitle()
    {
        return LoadManager().GetString("White", resourceCulture);
    }

    internal static string SortOrder()
    {
        return LoadManager().GetString("Blue", resourceCulture);
    }

    internal static string SortBy()
    {
        return LoadManager().GetString("Red", resourceCulture);
    }

    internal static string ZoomLabel()
    {
        return LoadManager().GetString("ExceptionMBConflict", resourceCulture);
    }

    internal static string Ascending()
    {
        return LoadManager().GetString("ExceptionMBMissing", resourceCulture);
    }

    internal static string Descending()
    {
        return LoadManager().GetString("ExceptionMBCorrupt", resourceCulture);
    }

    internal static string UnicodeNotEnabled()
    {
        return LoadManager().GetString("BadChar", resourceCulture);
    }

    internal static string UnicodeEnabled()
    {
        return LoadManager().GetString("NoData", resourceCulture);
    }

    internal static string ProgramErrorMessage()
    {
        return LoadManager().GetString("IllegalMod", resourceCulture);
    }

    internal static string Version()
    {
        return LoadManager().GetString("IllegalFor", resourceCulture);
    }
}
