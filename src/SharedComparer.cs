/// <summary>
/// Holds one shared CaseSensitiveComparer, built with false in the static constructor and
/// replaceable through SetInstance.
/// </summary>
internal static class SharedComparer
{
    private static CaseSensitiveComparer instance;

    static SharedComparer()
    {
        SetInstance(new CaseSensitiveComparer(false));
    }

    public static CaseSensitiveComparer GetInstance()
    {
        return instance;
    }

    public static void SetInstance(CaseSensitiveComparer value)
    {
        instance = value;
    }
}
