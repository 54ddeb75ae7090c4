using System;

/// <summary>
/// Shell file operations, icons, special folders and change notifications.
/// </summary>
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
}
