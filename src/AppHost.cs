internal static class AppHost
{
    private static CaseSensitiveComparer instance;

    /// <summary>
    /// The default comparer is created with false before any caller can replace it.
    /// </summary>
    static AppHost()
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
