/*
 * Turns a file extension into a display label for its file type and caches each label for the life
 * of the process. The label is the registry's type description when one exists; otherwise it is
 * built from the upper-cased extension and the fallback text. The first call for an extension
 * fixes its label, so a later call with different fallback text gets the cached one.
 */
using System;
using System.Collections.Generic;

static class FileTypeLabels
{
	/// <summary>
	/// Keyed by the lower-cased extension with its prefix trimmed, so case variants of one
	/// extension share an entry.
	/// </summary>
	private static Dictionary<string, string> labelsByExtension = new Dictionary<string, string>();

	public static string GetFileTypeLabel(string extension, string fallbackText)
	{
		// A default text is used when fallbackText is empty.
		if (String.IsNullOrEmpty(fallbackText)) fallbackText = ResourceStrings.GetString(102195108);

		if (String.IsNullOrEmpty(extension)) return fallbackText;

		extension = StringHelper.TrimPrefix(extension, ResourceStrings.GetString(102193039));

		string lowerKey = extension.ToLower();

		if (labelsByExtension.ContainsKey(lowerKey))
			return labelsByExtension[lowerKey];

		string description = FindTypeDescription(extension);

		string label = (String.IsNullOrEmpty(description)) ? extension.ToUpper() + ResourceStrings.GetString(102195186) + fallbackText + ResourceStrings.GetString(102195113) + extension + ResourceStrings.GetString(102195123) : description;

		labelsByExtension.Add(lowerKey, label);

		return label;
	}

	/// <summary>
	/// Reads the extension's class name under one registry key, then that class's default value
	/// under another. Returns null when either value is missing or empty.
	/// </summary>
	private static string FindTypeDescription(string extension)
	{
		// Mono here has no Windows registry content: no description, and the stand-in key text is no registry root.
		if (Helpers.IsMono()) return null;

		string className = (string)Microsoft.Win32.Registry.GetValue(ResourceStrings.GetString(102195131) + extension.ToLower(), null, null);

		if (String.IsNullOrEmpty(className)) return null;

		string description = (string)Microsoft.Win32.Registry.GetValue(ResourceStrings.GetString(102195037) + className, null, null);

		if (String.IsNullOrEmpty(description)) return null;

		return description;
	}
}
