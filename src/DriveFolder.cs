/*
 * Represents a drive root in the tree. Its name is the normalized drive path, and its DriveType is
 * captured each time the path is set.
 */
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
        SetName(FileSystemHelper.NormalizeDirectoryPath(path));
        DriveInfo drive = new DriveInfo(FileSystemHelper.WithTrailingSeparator(path));
        driveType = drive.DriveType;
    }

    public string GetLabel()
    {
        return FileSystemHelper.GetVolumeLabel(GetName());
    }

    public string GetDriveTypeName()
    {
        // Slots follow DriveType numbering, Unknown 0 through Ram 6, so the enum value picks its
        // display name. Reordering the slots breaks that mapping.
        object[] typeNames = new object[7];
        typeNames[0] = CursorResources.GetUnknown();
        typeNames[1] = CursorResources.GetNoRootDirectory();
        typeNames[2] = CursorResources.GetRemovable();
        typeNames[3] = CursorResources.GetFixed();
        typeNames[4] = CursorResources.GetNetwork();
        typeNames[5] = CursorResources.GetCDRom();
        typeNames[6] = CursorResources.GetRam();
        return Helpers.GetElement((int)driveType, typeNames).ToString();
    }

    public DriveType GetDriveType()
    {
        return driveType;
    }

    public override string GetFullPath()
    {
        // Adds a trailing separator to the stored name.
        return FileSystemHelper.WithTrailingSeparator(name);
    }
}
