/*
 * Turns image files into Image objects, choosing the decoder from the lowercased file extension.
 * LoadImage returns the full image, or null for an empty path. LoadThumbnail picks one of four
 * ways to read the file (the GDI loader, an icon converted to a bitmap, Image.FromFile, or a
 * read-only stream), shrinks the result with CreateThumbnail and returns null on any exception.
 * IsImageFile accepts eleven extension strings.
 */
using System;
using System.Text;
using System.Drawing;
using System.IO;

internal static class ImageLoader
{
	public static Image LoadImage(string path)
	{
		Image image = null;
		if (!string.IsNullOrEmpty(path))
		{
			// Lowercasing makes the extension match regardless of the file name's case.
			string extension = Path.GetExtension(path).ToLower();
			if (extension == ResourceStrings.GetString(102191833))
			{
				image = GdiNative.LoadImageFile(path);
			}
			else
			{
				image = Image.FromFile(path);
			}
		}
		return image;
	}

	public static Image LoadThumbnail(string key, string path, DateTime timestamp, int size)
	{
		FileStream stream = null;
		try
		{
			Image image = null;
			string extension = Path.GetExtension(path).ToLower();
			if (string.IsNullOrEmpty(extension))
			{
				// A file with no extension returns null without being opened.
				return null;
			}
			// The prefix is trimmed so the extension compares with the same constants as
			// IsImageFile.
			extension = StringHelper.TrimPrefix(extension, ResourceStrings.GetString(102193039));
			if (extension == ResourceStrings.GetString(102191833))
			{
				image = GdiNative.LoadImageFile(path);
			}
			else if (extension == ResourceStrings.GetString(102191745))
			{
				using (Icon icon = new Icon(path))
					image = icon.ToBitmap();
			}
			else if (extension == ResourceStrings.GetString(102191861) || extension == ResourceStrings.GetString(102191795))
			{
				image = Image.FromFile(path);
			}
			else
			{
				stream = new FileStream(path, FileMode.Open, FileAccess.Read);
				// GDI+ needs the stream open while the image is in use, so it is closed only after
				// the thumbnail is made.
				image = Image.FromStream(stream, false, false);
			}
			Image thumbnail = GdiNative.CreateThumbnail(image, size, true);
			// CreateThumbnail can return the same object; disposing only a distinct source keeps
			// the returned thumbnail alive.
			if (image != thumbnail)
			{
				image.Dispose();
			}
			if (stream != null)
			{
				stream.Close();
			}
			return thumbnail;
		}
		catch
		{
			// A file that is no image leaves its stream open here: it is closed.
			if (stream != null)
			{
				stream.Close();
			}
			return null;
		}
	}

	public static bool IsImageFile(string path)
	{
		string extension = Path.GetExtension(path).ToLower();
		if (string.IsNullOrEmpty(extension))
		{
			return false;
		}
		extension = StringHelper.TrimPrefix(extension, ResourceStrings.GetString(102193039));
		return extension == ResourceStrings.GetString(102191831)
			|| extension == ResourceStrings.GetString(102191833)
			|| extension == ResourceStrings.GetString(102191843)
			|| extension == ResourceStrings.GetString(102191861)
			|| extension == ResourceStrings.GetString(102191871)
			|| extension == ResourceStrings.GetString(102191745)
			|| extension == ResourceStrings.GetString(102191755)
			|| extension == ResourceStrings.GetString(102191773)
			|| extension == ResourceStrings.GetString(102191783)
			|| extension == ResourceStrings.GetString(102191785)
			|| extension == ResourceStrings.GetString(102191795);
	}
}
