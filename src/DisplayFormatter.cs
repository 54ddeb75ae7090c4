using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

/// <summary>
/// Utility string class.
/// </summary>
sealed class DisplayFormatter {
    /// <summary>
    /// Get byte-size string
    /// </summary>
    /// <param name="length">bytes</param>
    /// <returns>dimension formatted byte size</returns>
    public static string FormatSize(long length) {
        // Picks the largest unit whose value is at least 1, with one decimal and the current
        // culture. Examples: 1536 gives "1.5" KB, 1023 gives "1023" B. Zero and negative lengths
        // fall through to bytes.
        float size=length / 1024f / 1024f / 1024f;
        if(size >= 1) {
            return size.ToString("F1") + " " + CursorResources.GetSizeSuffixGb();
        }
        size = length / 1024f / 1024f;
        if(size >= 1) {
            return size.ToString("F1") + " " + CursorResources.GetSizeSuffixMb();
        }
        size = length / 1024f;
        if(size >= 1) {
            return size.ToString("F1") + " " + CursorResources.GetSizeSuffixKb();
        }
        // Byte counts are shown as whole numbers without a decimal.
        return length.ToString() + " " + CursorResources.GetSizeSuffixB();
    }

    /// <summary>
    /// Get boolean string
    /// </summary>
    /// <param name="enabled">enable</param>
    /// <returns>boolean</returns>
    public static string FormatBool(bool enabled) {
        return enabled ? CursorResources.GetYes() : CursorResources.GetNo();
    }

    /// <summary>
    /// Set TextFormatFlags
    /// </summary>
    /// <param name="alignment">align</param>
    /// <param name="flags">flags</param>
    public static void ApplyAlignment(HeaderStyle alignment, ref TextFormatFlags flags) {
        // Any other style leaves the flags unchanged, which gives the default left alignment.
        // Flags are combined with OR, never cleared.
        switch(alignment) {
        case HeaderStyle.Center:{
            flags = flags | TextFormatFlags.HorizontalCenter;
            break;
        }
        case HeaderStyle.Right:{
            flags = flags | TextFormatFlags.Right;
            break;
        }
        }
    }

    public static string GetDriveKey(string path) {
        // A drive that is not ready yields an empty label, and its serial is never queried.
        if(!FileSystemHelper.IsDriveReady(path)) {
            return String.Empty;
        }

        // The label starts with the first character of the path only (the drive letter; a root
        // separator is dropped, as the label names the store files). The serial is added when it
        // is non-empty and differs from the resource string.
        string description=StringHelper.Left(path, 1).Trim(System.IO.Path.DirectorySeparatorChar);

        string serial = FileSystemHelper.GetVolumeSerial(path);
        if(!String.IsNullOrEmpty(serial) && serial != ResourceStrings.GetString(102193850)) {
            description += " - " + serial;
        }
        return description;
    }

    /// <summary>
    /// Get string value logic
    /// </summary>
    /// <param name="key"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string ReadRegistryValue(RegistryKey key, string name) {
        string result=Helpers.GetRegistryString(key, name);
        // A missing or empty value returns early, so GetValueKind is only called for values that
        // have text.
        if(String.IsNullOrEmpty(result)) {
            return String.Empty;
        }
        // The expand flag is passed on so that environment variables are expanded only for values
        // stored as REG_EXPAND_SZ.
        bool isExpandString = key.GetValueKind(name) == RegistryValueKind.ExpandString;
        return NativeMethods.ResolveStringResource(result, isExpandString);
    }
}
