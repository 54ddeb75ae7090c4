static class DiscBurner
{
    static ICDBurn CreateBurner()
    {
        ICDBurn burner = null;
        // The shell burner is created by CLSID at run time; a null result means the class is not
        // registered on this system, and so does a CLSID text that is no GUID here.
        System.Guid burnerClsid;
        if (!System.Guid.TryParse(ResourceStrings.GetString(102191491), out burnerClsid))
            return null;
        System.Type type = System.Type.GetTypeFromCLSID(burnerClsid);
        if (type != null)
        {
            burner = (ICDBurn)System.Activator.CreateInstance(type);
        }
        return burner;
    }
    /// <summary>
    /// 取得光盘刻录驱动器盘符。 Empty when there is no burner or no recordable drive, so the Send To
    /// menu and the folder watcher, which compare it with a drive letter, also work without one.
    /// </summary>
    public static string GetRecorderDrive()
    {
        ICDBurn burner = CreateBurner();
        if (burner == null)
            return string.Empty;
        int hasRecorder = 0;
        burner.RecordableDrivePresent(ref hasRecorder);
        if (hasRecorder == 0)
        {
            System.Runtime.InteropServices.Marshal.ReleaseComObject(burner);
            return string.Empty;
        }
        // Four characters are enough for a root such as "E:\"; only the first letter is returned.
        System.Text.StringBuilder drive = new System.Text.StringBuilder(4);
        uint hresult = burner.GetRecorderDriveLetter(drive, 4);
        // Released before the failure below is thrown.
        System.Runtime.InteropServices.Marshal.ReleaseComObject(burner);
        if (hresult != 0)
        {
            throw new System.Exception(ResourceStrings.GetString(102191445) + (BurnResult)hresult);
        }
        return StringHelper.Left(drive.ToString(), 1);
    }
    public static BurnResult BurnDisc(System.IntPtr hWnd)
    {
        ICDBurn burner = CreateBurner();
        if (burner == null)
            throw new System.Exception(ResourceStrings.GetString(102191466));
        // Burn returns an HRESULT as int; the uint cast keeps failure codes such as 0x8004020D
        // matching the enum.
        BurnResult result = (BurnResult)(uint)burner.Burn(hWnd);
        System.Runtime.InteropServices.Marshal.ReleaseComObject(burner);
        return result;
    }
    /// <summary>
    /// Values are HRESULTs: 0 and 1 are success codes, the rest are failures.
    /// </summary>
    public enum BurnResult : uint
    {
        Ok = 0,
        False = 1,
        PropertiesIgnored = 0x80040200,
        BufferTooSmall = 0x80040201,
        NotOpened = 0x8004020B,
        NotInitialized = 0x8004020C,
        UserAbort = 0x8004020D,
        Generic = 0x8004020E,
        MediumNotPresent = 0x8004020F,
        MediumInvalidType = 0x80040210,
        DeviceNoProperties = 0x80040211,
        DeviceNotAccessible = 0x80040212,
        DeviceNotPresent = 0x80040213,
        DeviceInvalidType = 0x80040214,
        InitializeWrite = 0x80040215,
        InitializeEndWrite = 0x80040216,
        FileSystem = 0x80040217,
        FileAccess = 0x80040218,
        DiskInfo = 0x80040219,
        TrackNotOpen = 0x8004021A,
        TrackOpen = 0x8004021B,
        DiskFull = 0x8004021C,
        BadJolietName = 0x8004021D,
        InvalidImage = 0x8004021E,
        NoActiveFormat = 0x8004021F,
        NoActiveRecorder = 0x80040220,
        WrongFormat = 0x80040221,
        AlreadyOpen = 0x80040222,
        WrongDisk = 0x80040223,
        FileExists = 0x80040224,
        StashInUse = 0x80040225,
        DeviceStillInUse = 0x80040226,
        LossOfStreaming = 0x80040227,
        CompressedStash = 0x80040228,
        EncryptedStash = 0x80040229,
        NotEnoughDiskForStash = 0x8004022A,
        RemovableStash = 0x8004022B,
        CannotWriteToMedia = 0x8004022C,
        TrackNotBigEnough = 0x8004022D,
        BootImageAndNonBlankDisk = 0x8004022E,
    }
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.Guid("3d73a659-e5d0-4d42-afc0-5121ba425c8d")]
    private interface ICDBurn
    {
        // Each method returns its HRESULT as the value, so a failure or a cancel is not thrown.
        [System.Runtime.InteropServices.PreserveSig]
        uint GetRecorderDriveLetter(System.Text.StringBuilder pszDrive, uint cch);
        [System.Runtime.InteropServices.PreserveSig]
        int Burn(System.IntPtr hWnd);
        [System.Runtime.InteropServices.PreserveSig]
        int RecordableDrivePresent(ref int iHasRecorder);
    }
}
