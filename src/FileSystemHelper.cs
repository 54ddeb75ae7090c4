/*
 * Wraps System.IO, the Windows Forms file and folder dialogs and three kernel32 calls behind
 * static helpers for paths, drives and volumes. Most drive helpers first pass their argument
 * through WithTrailingSeparator, so that DriveInfo, root comparisons and the logical drive list
 * see the same form. The dialog helpers build, show and dispose a dialog in one call and return
 * null when it is not accepted. The kernel32 wrappers fill StringBuilder buffers and turn them
 * back into strings. They fall back to the input path when a path call returns zero, and to an
 * empty string when a drive is not ready.
 */
using System;
using System.Text;
using System.IO;

/// <summary>
/// Library of static methods for operating on files and folders.
/// </summary>
internal static class FileSystemHelper
{
	public static string WithTrailingSeparator(string value)
	{
		return StringHelper.EnsureSuffix(value, Path.DirectorySeparatorChar);
	}

	public static string NormalizeDirectoryPath(string value)
	{
		return StringHelper.TrimSuffix(value, Path.DirectorySeparatorChar);
	}

    public static bool IsDriveReady(string name)
    {
        DriveInfo di = new DriveInfo(WithTrailingSeparator(name));

        return di.IsReady;
    }

    /// <summary>
    /// Any exception while listing, such as a missing folder or denied access, counts as having no
    /// subdirectories.
    /// </summary>
    public static bool HasSubdirectories(string name)
    {
        string withSeparator = WithTrailingSeparator(name);

        bool found;

        try
        {
            found = !Helpers.IsNullOrEmpty(Directory.GetDirectories(withSeparator));
        }
        catch { found = false; }

        return found;
    }

	public static string GetVolumeLabel(string drive)
	{
		DriveInfo di = new DriveInfo(WithTrailingSeparator(drive));

		if (di.IsReady == false)
			return string.Empty;

		return di.VolumeLabel;
	}

	public static DriveType GetDriveType(string path)
	{
		// DriveInfo needs a root, so relative paths are rejected before the root is taken. A drive
		// name has no trailing separator, and the root "/" has none left at all.
		path = WithTrailingSeparator(path);
		if (Path.IsPathRooted(path) == false)
			throw new Exception("Bad");

		string root = Path.GetPathRoot(path);

		DriveInfo di = new DriveInfo(root);

		return di.DriveType;
	}

    /// <summary>
    /// The compare ignores case, so "c:\" matches a listed "C:\", and the loop stops at the first
    /// match.
    /// </summary>
    public static bool DriveExists(string drive)
    {
        bool found = false;

        drive = WithTrailingSeparator(drive);

        string[] drives = Directory.GetLogicalDrives();

        foreach (string d in drives)
        {
            if (string.Compare(d, drive, true) == 0)
            {
                found = true;
                break;
            }
        }

        return found;
    }

	#region Filename validators

    /// <summary>
    /// A name passes only if it has none of the invalid file name characters and none of the
    /// invalid path characters, so a name holding a directory separator fails.
    /// </summary>
    public static bool IsValidFileName(string fileName)
    {
        if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
            return false;

        return fileName.IndexOfAny(Path.GetInvalidPathChars()) == -1;
    }

	#endregion

	#region Prompting\Searches

	/// <summary>
	/// Opens a directory-chooser\finder.
	/// </summary>
	public static string BrowseForFolder(string description, bool showNewFolderButton, string initialPath)
	{
		System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();

		dlg.Description = StringHelper.EnsureSuffix(description, Environment.NewLine + Environment.NewLine);

        dlg.ShowNewFolderButton = showNewFolderButton;

		if (Directory.Exists(initialPath))
			dlg.SelectedPath = initialPath;

        System.Windows.Forms.DialogResult ret = dlg.ShowDialog();

        // The selection is read before Dispose and returned only when the dialog ends with OK; any
        // other result gives null.
        string selected = dlg.SelectedPath;

        dlg.Dispose();

        if (ret == System.Windows.Forms.DialogResult.OK )
            return selected;

        return null;
    }

    public static string BrowseForFile(string title, string filter, bool multiSelect, bool dereferenceLinks, string location)
    {
        System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();

        ofd.Title = title;
        ofd.Filter = filter;
        ofd.Multiselect = multiSelect;
        ofd.DereferenceLinks = dereferenceLinks;

        // Starts in the location itself if it is a folder, in its parent if it is a file, and
        // otherwise leaves the dialog's default.
        if (Directory.Exists(location))
            ofd.InitialDirectory = location;
        else if (File.Exists(location))
            ofd.InitialDirectory = Path.GetDirectoryName(location);

        System.Windows.Forms.DialogResult ret = ofd.ShowDialog();

        string fileName = ofd.FileName;

        ofd.Dispose();

        if (ret == System.Windows.Forms.DialogResult.OK)
            return fileName;

        return null;
    }

    /// <summary>
    /// Returns only the title, without folder or extension. With notes.txt and "notes 1.txt"
    /// present, attempt "notes" and extension "txt" try "notes", then "notes 1", then "notes 2",
    /// which is returned. The loop runs until a free name is found.
    /// </summary>
    public static string GetUniqueFileName(string path, string attempt, string extension)
    {
        // The dot is added when missing, so "txt" and ".txt" give the same names.
        extension = StringHelper.EnsurePrefix(extension, ".");

        string title = attempt;

        string combined = Path.Combine(path, title + extension);

        int i = 1;

        while (File.Exists(combined))
        {
            title = attempt + " " + i.ToString();

            combined = Path.Combine(path, title + extension);

            ++i;
        }

        return title;
    }

    /// <summary>
    /// After the separator is added, the value is compared with its own root ignoring case. "C:\"
    /// equals its root, while "C:\Temp\" has root "C:\" and is not a root.
    /// </summary>
    public static bool IsDriveRoot(string value)
    {
        value = WithTrailingSeparator(value);

        return string.Compare(value, Path.GetPathRoot(value), true) == 0;
    }

	#endregion

    #region kernel32

    // http://www.pinvoke.net/default.aspx/kernel32.GetWindowsDirectory

    [System.Runtime.InteropServices.DllImport("kernel32", SetLastError = true)]
    public static extern UInt32 GetWindowsDirectory(StringBuilder lpBuffer, UInt32 uSize);

    public static string GetWindowsFolderPath()
    {
        // Allocates a 260-character buffer that the call fills with the folder path.
        StringBuilder sb = new StringBuilder(260);
        GetWindowsDirectory(sb, 260);

        return sb.ToString();
    }

    /// <summary>
    /// http://www.pinvoke.net/default.aspx/kernel32.GetVolumeInformation
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32.dll")]
    static extern long GetVolumeInformation(
        string root,
        StringBuilder label,
        UInt32 capacity,
        ref UInt32 serialNumber,
        ref UInt32 maxFilenameSize,
        ref UInt32 flags,
        StringBuilder fsName,
        UInt32 fsCapacity);

    /// <summary>
    /// http://www.pinvoke.net/default.aspx/kernel32.GetVolumeInformation
    /// </summary>
    public static string GetVolumeSerial(string path)
    {
        if (IsDriveReady(path) == false)
            return string.Empty;

        UInt32 serial = 0;

        UInt32 max = 0;

        StringBuilder lbl = new StringBuilder(256);

        UInt32 flags = 0;

        StringBuilder fsName = new StringBuilder(256);

        // Only the first character of the path is kept and ":\" appended, so "D:\Data" queries the
        // root "D:\". The label and file system name buffers are filled but not returned.
        path = StringHelper.Left(path, 1);

        path = StringHelper.EnsureSuffix(path, @":\");

        GetVolumeInformation(path, lbl, (UInt32)lbl.Capacity, ref serial, ref max, ref flags, fsName, (UInt32)fsName.Capacity);

        // The serial number is returned as a decimal string.
        return Convert.ToString(serial);
    }

    /// <summary>
    /// http://www.pinvoke.net/default.aspx/kernel32.GetShortPathName
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
    static extern int GetShortPathName(
       [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]string path,
       [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]StringBuilder shortPath,
       int shortPathLength);

    /// <summary>
    /// http://www.pinvoke.net/default.aspx/kernel32.GetShortPathName
    /// </summary>
    public static string GetShortPath(string longFileName)
    {
        // The "\\?\" prefix lets the call take paths up to the 32767-character limit that the
        // buffer is sized for.
        string prefix = @"\\?\";

        longFileName = prefix + longFileName;

        StringBuilder sb = new StringBuilder(32767);

        int ret = GetShortPathName(longFileName, sb, sb.Capacity);

        // A path that is missing or relative has no short form: it is returned as given.
        if (ret == 0)
            return StringHelper.TrimPrefix(longFileName, prefix);

        // The prefix is stripped from the result, so callers get back a plain path.
        return StringHelper.TrimPrefix(sb.ToString(), prefix);
    }

    /// <summary>
    /// http://www.pinvoke.net/default.aspx/kernel32.GetLongPathName
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
    static extern int GetLongPathName(
       [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] string path,
       [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] StringBuilder longPath,
       int longPathLength);

    /// <summary>
    /// http://www.pinvoke.net/default.aspx/kernel32.GetLongPathName
    /// </summary>
    public static string GetLongPath(string shortFileName)
    {
        string prefix = @"\\?\";

        StringBuilder sb = new StringBuilder(32767);

        int ret = GetLongPathName(prefix + shortFileName, sb, sb.Capacity);

        // A zero return means the call failed, and the short name is returned as given, without
        // the prefix.
        if (ret == 0)
            return shortFileName;

        return StringHelper.TrimPrefix(sb.ToString(), prefix);
    }
    #endregion
}
