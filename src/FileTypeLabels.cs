using System;
using System.Collections.Generic;

/// <summary>
/// Caches file-type labels per lower-cased extension for the lifetime of the process. Registry
/// changes made after the first lookup are not seen.
/// </summary>
static class FileTypeLabels
{
	private static Dictionary<string, string> dicLinkHotkeyTable = new Dictionary<string, string>();

	public static string GetFileTypeLabel(string extension, string destinationFullPath)
	{
		// A fallback text is used when destinationFullPath is empty.
		if (String.IsNullOrEmpty(destinationFullPath)) destinationFullPath = ResourceStrings.GetString(102195108);

		if (String.IsNullOrEmpty(extension)) return destinationFullPath;

		// A leading prefix string is trimmed from the extension before any lookup.
		extension = StringHelper.TrimPrefix(extension, ResourceStrings.GetString(102193039));

		string lowerKey = extension.ToLower();

		if (dicLinkHotkeyTable.ContainsKey(lowerKey))
			return dicLinkHotkeyTable[lowerKey];

		string resultTemplateHotkey = FindTemplateHotkey(extension);

		// When the registry gives no description, a label is composed from the upper-cased
		// extension and the fallback text.
		string hotkey = (String.IsNullOrEmpty(resultTemplateHotkey)) ? extension.ToUpper() + ResourceStrings.GetString(102195186) + destinationFullPath + ResourceStrings.GetString(102195113) + extension + ResourceStrings.GetString(102195123) : resultTemplateHotkey;

		dicLinkHotkeyTable.Add(lowerKey, hotkey);

		return hotkey;
	}

	/// <summary>
	/// A two-step registry lookup: the extension maps to a class name, and the class name maps to
	/// its description. Returns null if either step is empty.
	/// </summary>
	private static string FindTemplateHotkey(string extension)
	{
		// Mono here has no Windows registry content: no description, and the stand-in key text is no registry root.
		if (Helpers.IsMono()) return null;

		string key = ResourceStrings.GetString(102195131);

		string value = (string)Microsoft.Win32.Registry.GetValue(key + extension.ToLower(), null, null);

		if (String.IsNullOrEmpty(value)) return null;

		string format = ResourceStrings.GetString(102195037);

		string regKey = (string)Microsoft.Win32.Registry.GetValue(format + value, null, null);

		if (String.IsNullOrEmpty(regKey)) return null;

		return regKey;
	}
}
