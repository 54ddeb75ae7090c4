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

    internal static string ErrorMessage01()
    {
        return LoadManager().GetString("ValueMissing", resourceCulture);
    }

    internal static string ErrorMessage02()
    {
        return LoadManager().GetString("NumberExpected", resourceCulture);
    }

    internal static string ErrorMessage03()
    {
        return LoadManager().GetString("NumbersOnly", resourceCulture);
    }

    internal static string ErrorMessage04()
    {
        return LoadManager().GetString("Colour", resourceCulture);
    }

    internal static string ErrorMessage05()
    {
        return LoadManager().GetString("Grey", resourceCulture);
    }

    internal static string ErrorMessage06()
    {
        return LoadManager().GetString("Black", resourceCulture);
    }

    internal static string ErrorMessage07()
    {
        return LoadManager().GetString("White", resourceCulture);
    }

    internal static string ErrorMessage08()
    {
        return LoadManager().GetString("Blue", resourceCulture);
    }

    internal static string ErrorMessage09()
    {
        return LoadManager().GetString("Red", resourceCulture);
    }

    internal static string ErrorMessage10()
    {
        return LoadManager().GetString("ExceptionMBConflict", resourceCulture);
    }

    internal static string ErrorMessage11()
    {
        return LoadManager().GetString("ExceptionMBMissing", resourceCulture);
    }

    internal static string ErrorMessage12()
    {
        return LoadManager().GetString("ExceptionMBCorrupt", resourceCulture);
    }

    internal static string ErrorMessage13()
    {
        return LoadManager().GetString("BadChar", resourceCulture);
    }

    internal static string ErrorMessage14()
    {
        return LoadManager().GetString("NoData", resourceCulture);
    }

    internal static string ErrorMessage15()
    {
        return LoadManager().GetString("IllegalMod", resourceCulture);
    }

    internal static string ErrorMessage16()
    {
        return LoadManager().GetString("IllegalFor", resourceCulture);
    }
}
