using System.IO;

/// <summary>
/// A drive root node.
/// </summary>
internal sealed class DriveFolder : NodeContainer
{
    private DriveType driveType;

    public DriveFolder(string path)
    {
        SetPath(path);
    }

    public void SetPath(string path)
    {
        // The stored name is the normalized path, while DriveInfo is built from the raw path.
        SetName(FileSystemHelper.NormalizeDirectoryPath(path));
        DriveInfo drive = new DriveInfo(FileSystemHelper.WithTrailingSeparator(path));
        driveType = drive.DriveType;
    }

    public string GetLabel()
    {
        return FileSystemHelper.GetVolumeLabel(GetName());
    }

    public string GetVolumeDetails()
    {
        // The order matches the numeric values of DriveType, Unknown = 0 through Ram = 6, so the
        // drive type indexes the array directly.
        object[] values = new object[7];
        values[0] = CursorResources.GetUnknown();
        values[1] = CursorResources.GetNoRootDirectory();
        values[2] = CursorResources.GetRemovable();
        values[3] = CursorResources.GetFixed();
        values[4] = CursorResources.GetNetwork();
        values[5] = CursorResources.GetCDRom();
        values[6] = CursorResources.GetRam();
        return Helpers.GetElement((int)driveType, values).ToString();
    }

    public DriveType GetDriveType()
    {
        return driveType;
    }

    public override string GetFullPath()
    {
        // Drive roots always end with a separator.
        return FileSystemHelper.WithTrailingSeparator(name);
    }
}
