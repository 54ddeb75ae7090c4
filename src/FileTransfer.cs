using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Shell file operations, icons, special folders and change notifications.
/// </summary>
/// <remarks>
/// The Windows shell is not here. File operations are done with System.IO; what only the shell
/// has (system icons, drop handlers on files, the "choose program" dialog, change notifications)
/// is a plain stand-in that reports nothing.
/// </remarks>
internal static class FileTransfer
{
	//Shell special folders
	public enum FolderKind
	{
		ApplicationData,
		CDBurnArea,
		CommonApplicationData,
		CommonProgramFiles,
		CommonTemplates,
		Cookies,
		Desktop,
		Documents,
		Favorites,
		Fonts,
		History,
		LocalApplicationData,
		MyMusic,
		MyPictures,
		MyVideos,
		ProgramFiles,
		Programs,
		Recent,
		SendTo,
		StartMenu,
		Startup,
		Templates,
		TemporaryInternetFiles,
		WindowsSystem
	}

	//Shell change events
	public enum ShellChangeEvent
	{
		None,
		DriveAdd,
		DriveRemoved,
		MediaInserted,
		MediaRemoved,
		RenameFolder
	}

	// The name the shell gives a new folder.
	const string NewFolderName = "New Folder";

	#region File operations

	/// <summary>
	/// Copies files and folders (with their contents) into the target folder. A name that is
	/// already taken there is refused with a warning, or, with renameOnCollision, given a free
	/// name such as "name (2).ext".
	/// </summary>
	public static void Copy(Form owner, string[] files, string target, bool renameOnCollision)
	{
		Transfer(files, target, renameOnCollision, CopyEntry);
	}

	/// <summary>
	/// Moves files and folders into the target folder; a taken name is handled as in Copy.
	/// </summary>
	public static void Move(Form owner, string[] files, string target, bool renameOnCollision)
	{
		Transfer(files, target, renameOnCollision, MoveEntry);
	}

	private static void Transfer(string[] files, string target, bool renameOnCollision, Action<string, string> transferEntry)
	{
		foreach (string source in files)
		{
			string destination = GetDestination(source, target, renameOnCollision);

			if (destination == null) continue;

			try
			{
				transferEntry(FileSystemHelper.NormalizeDirectoryPath(source), destination);
			}
			catch (Exception x)
			{
				MessageHelper.ShowWarning(String.Format(CursorResources.WriteErrorFormat(), destination, x.Message));
			}
		}
	}

	public static void CopyFiles(Form owner, string[] paths, string targetFolder, bool renameOnCollision)
	{
		Copy(owner, paths, targetFolder, renameOnCollision);
	}

	public static void MoveFiles(Form owner, string[] paths, string targetFolder, bool renameOnCollision)
	{
		Move(owner, paths, targetFolder, renameOnCollision);
	}

	/// <summary>
	/// With recycle the entries go to the desktop's trash (the freedesktop.org trash in the user's
	/// data folder); otherwise they are deleted for good.
	/// </summary>
	public static void Delete(MainForm owner, string[] entries, bool recycle)
	{
		foreach (string entry in entries)
		{
			try
			{
				if (recycle)
					MoveToTrash(FileSystemHelper.NormalizeDirectoryPath(entry));
				else
					DeleteEntry(entry);
			}
			catch (Exception x)
			{
				MessageHelper.ShowWarning(String.Format(CursorResources.WriteErrorFormat(), entry, x.Message));
			}
		}
	}

	public static bool Rename(MainForm owner, string path, string newPath)
	{
		if (path == newPath) return false;

		if (Exists(newPath))
		{
			MessageHelper.ShowWarning(String.Format(CursorResources.AlreadyExistsFormat(), newPath));
			return false;
		}

		try
		{
			if (Directory.Exists(path))
				Directory.Move(path, newPath);
			else
				File.Move(path, newPath);

			return true;
		}
		catch (Exception x)
		{
			MessageHelper.ShowWarning(String.Format(CursorResources.WriteErrorFormat(), newPath, x.Message));
			return false;
		}
	}

	/// <summary>
	/// Creates an empty file; an existing one is left alone with a warning.
	/// </summary>
	public static bool CreateFile(MainForm owner, string fileName)
	{
		if (Exists(fileName))
		{
			MessageHelper.ShowWarning(String.Format(CursorResources.AlreadyExistsFormat(), fileName));
			return false;
		}

		try
		{
			File.Create(fileName).Dispose();
			return true;
		}
		catch (Exception x)
		{
			MessageHelper.ShowWarning(String.Format(CursorResources.WriteErrorFormat(), fileName, x.Message));
			return false;
		}
	}

	/// <summary>
	/// Creates a new folder inside the given folder, under the shell's default name made unique.
	/// </summary>
	public static void CreateNewFolder(string path)
	{
		string folder = GetFreeName(Path.Combine(path, NewFolderName));

		try
		{
			Directory.CreateDirectory(folder);
		}
		catch (Exception x)
		{
			MessageHelper.ShowWarning(String.Format(CursorResources.WriteErrorFormat(), folder, x.Message));
		}
	}

	/// <summary>
	/// Copies into a folder or drive. Another target (a program or shortcut in the Send To folder)
	/// is a drop on a file, which only the shell handles.
	/// </summary>
	public static void SendTo(string[] entries, string target)
	{
		if (Directory.Exists(target))
			Copy(null, entries, target, false);
		else
			DropOnFile(entries, target);
	}

	#endregion

	#region Opening

	/// <summary>
	/// Starts the item with the desktop's default program, here through xdg-open. Without
	/// xdg-open nothing happens.
	/// </summary>
	public static void Open(string path)
	{
		ProcessStartInfo info = new ProcessStartInfo("xdg-open", "\"" + path + "\"");
		info.UseShellExecute = false;

		try
		{
			Process.Start(info).Dispose();
		}
		catch (Win32Exception)
		{
		}
	}

	public static void OpenItems(IntPtr ownerHandle, string[] paths)
	{
		foreach (string path in paths)
			Open(path);
	}

	/// <summary>
	/// Stand-in: the "choose program" (Open With) dialog is the Windows shell's; there is none
	/// here, so nothing happens.
	/// </summary>
	public static void ChooseProgram(string path)
	{
	}

	/// <summary>
	/// Stand-in: files accept drops only through Windows shell drop handlers, so no file accepts
	/// one here.
	/// </summary>
	public static DragDropEffects GetDropEffect(string[] paths, string targetFile)
	{
		return DragDropEffects.None;
	}

	/// <summary>
	/// Stand-in: see GetDropEffect.
	/// </summary>
	public static void DropOnFile(string[] paths, string targetFile)
	{
	}

	#endregion

	#region Folders, names and icons

	/// <summary>
	/// The folder as the runtime knows it, or a plain folder of that name in the local application
	/// data folder where it knows none.
	/// </summary>
	public static string GetFolderPath(FolderKind kind)
	{
		Environment.SpecialFolder folder;

		switch (kind)
		{
			case FolderKind.ApplicationData: folder = Environment.SpecialFolder.ApplicationData; break;
			case FolderKind.CDBurnArea: folder = Environment.SpecialFolder.CDBurning; break;
			case FolderKind.CommonApplicationData: folder = Environment.SpecialFolder.CommonApplicationData; break;
			case FolderKind.CommonProgramFiles: folder = Environment.SpecialFolder.CommonProgramFiles; break;
			case FolderKind.CommonTemplates: folder = Environment.SpecialFolder.CommonTemplates; break;
			case FolderKind.Cookies: folder = Environment.SpecialFolder.Cookies; break;
			case FolderKind.Desktop: folder = Environment.SpecialFolder.DesktopDirectory; break;
			case FolderKind.Documents: folder = Environment.SpecialFolder.Personal; break;
			case FolderKind.Favorites: folder = Environment.SpecialFolder.Favorites; break;
			case FolderKind.Fonts: folder = Environment.SpecialFolder.Fonts; break;
			case FolderKind.History: folder = Environment.SpecialFolder.History; break;
			case FolderKind.LocalApplicationData: folder = Environment.SpecialFolder.LocalApplicationData; break;
			case FolderKind.MyMusic: folder = Environment.SpecialFolder.MyMusic; break;
			case FolderKind.MyPictures: folder = Environment.SpecialFolder.MyPictures; break;
			case FolderKind.MyVideos: folder = Environment.SpecialFolder.MyVideos; break;
			case FolderKind.ProgramFiles: folder = Environment.SpecialFolder.ProgramFiles; break;
			case FolderKind.Programs: folder = Environment.SpecialFolder.Programs; break;
			case FolderKind.Recent: folder = Environment.SpecialFolder.Recent; break;
			case FolderKind.SendTo: folder = Environment.SpecialFolder.SendTo; break;
			case FolderKind.StartMenu: folder = Environment.SpecialFolder.StartMenu; break;
			case FolderKind.Startup: folder = Environment.SpecialFolder.Startup; break;
			case FolderKind.Templates: folder = Environment.SpecialFolder.Templates; break;
			case FolderKind.TemporaryInternetFiles: folder = Environment.SpecialFolder.InternetCache; break;
			default: folder = Environment.SpecialFolder.System; break;
		}

		string path = Environment.GetFolderPath(folder);

		if (String.IsNullOrEmpty(path))
		{
			path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), kind.ToString());
			Directory.CreateDirectory(path);
		}
		// Windows always has a desktop folder; here a missing one is created.
		else if (kind == FolderKind.Desktop)
			Directory.CreateDirectory(path);

		return path;
	}

	/// <summary>
	/// The shell's name of a drive; here that is its mount point, as it is.
	/// </summary>
	public static string GetDisplayName(string path)
	{
		return FileSystemHelper.WithTrailingSeparator(path);
	}

	/// <summary>
	/// Stand-in: there is no system image list here, so no item has an icon index.
	/// </summary>
	public static bool GetIconIndices(string path, bool largeIcons, bool openIcon, out int imageIndex, out int overlayIndex)
	{
		imageIndex = -1;
		overlayIndex = -1;
		return false;
	}

	// Stand-ins: the shell's icons are not here; the menus show their items without an image.

	public static Bitmap GetIcon(string path, bool largeIcon, bool openIcon)
	{
		return null;
	}

	public static Bitmap GetIcon(FolderKind kind, bool largeIcon, bool openIcon)
	{
		return null;
	}

	public static Image GetFileIcon(string path, bool largeIcon, bool openIcon)
	{
		return null;
	}

	public static Image GetAssociatedIcon(string extension, bool largeIcon)
	{
		return null;
	}

	#endregion

	#region Change notifications

	/// <summary>
	/// Stand-in: there are no shell change notifications here; nothing is registered.
	/// </summary>
	public static uint RegisterChangeNotify(IntPtr hwnd, FolderKind root, bool recursive)
	{
		return 0;
	}

	public static void DeregisterChangeNotify(uint registrationId)
	{
	}

	public static void ExtractShellHookInfo(IntPtr wParam, IntPtr lParam, out ShellChangeEvent ev, out string path1, out string path2)
	{
		ev = ShellChangeEvent.None;
		path1 = null;
		path2 = null;
	}

	#endregion

	#region Helpers

	static bool Exists(string path)
	{
		return File.Exists(path) || Directory.Exists(path);
	}

	/// <summary>
	/// The path an entry gets in the target folder, or null (after the warning) when the name is
	/// taken and may not be changed.
	/// </summary>
	static string GetDestination(string source, string target, bool renameOnCollision)
	{
		string destination = Path.Combine(target, Path.GetFileName(FileSystemHelper.NormalizeDirectoryPath(source)));

		if (!Exists(destination)) return destination;

		if (renameOnCollision) return GetFreeName(destination);

		MessageHelper.ShowWarning(String.Format(CursorResources.AlreadyExistsFormat(), destination));
		return null;
	}

	/// <summary>
	/// The path itself when it is free, otherwise the first free "name (n).ext" beside it.
	/// </summary>
	static string GetFreeName(string path)
	{
		string folder = Path.GetDirectoryName(path);
		string name = Path.GetFileNameWithoutExtension(path);
		string extension = Path.GetExtension(path);
		string result = path;

		for (int n = 2; Exists(result); n++)
			result = Path.Combine(folder, name + " (" + n + ")" + extension);

		return result;
	}

	static void CopyEntry(string source, string destination)
	{
		if (Directory.Exists(source))
		{
			// The whole tree is listed before anything is created, so a folder copied into
			// itself does not copy its own copy.
			string[] folders = Directory.GetDirectories(source, "*", SearchOption.AllDirectories);
			string[] files = Directory.GetFiles(source, "*", SearchOption.AllDirectories);

			Directory.CreateDirectory(destination);

			foreach (string folder in folders)
				Directory.CreateDirectory(destination + folder.Substring(source.Length));

			foreach (string file in files)
				File.Copy(file, destination + file.Substring(source.Length));
		}
		else
		{
			File.Copy(source, destination);
		}
	}

	static void MoveEntry(string source, string destination)
	{
		try
		{
			if (Directory.Exists(source))
				Directory.Move(source, destination);
			else
				File.Move(source, destination);
		}
		catch (IOException)
		{
			// A rename cannot cross file systems; there the entry is copied and the original
			// deleted. A folder moved into itself keeps the error.
			if (destination.StartsWith(source + Path.DirectorySeparatorChar) || !Exists(source)) throw;

			CopyEntry(source, destination);
			DeleteEntry(source);
		}
	}

	static void DeleteEntry(string path)
	{
		if (Directory.Exists(path))
			Directory.Delete(path, true);
		else
			File.Delete(path);
	}

	/// <summary>
	/// The entry goes to Trash/files, and a Trash/info/NAME.trashinfo records where it came from.
	/// </summary>
	static void MoveToTrash(string path)
	{
		string trash = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Trash");
		string destination = GetFreeName(Path.Combine(Path.Combine(trash, "files"), Path.GetFileName(path)));
		string info = Path.Combine(Path.Combine(trash, "info"), Path.GetFileName(destination) + ".trashinfo");

		Directory.CreateDirectory(Path.GetDirectoryName(destination));
		Directory.CreateDirectory(Path.GetDirectoryName(info));
		File.WriteAllText(info, "[Trash Info]\nPath=" + Uri.EscapeUriString(Path.GetFullPath(path)) +
			"\nDeletionDate=" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "\n");
		MoveEntry(path, destination);
	}

	#endregion
}
