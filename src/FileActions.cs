/*
 * Carries out the file browser's commands: creating text files, folders and files from template
 * entries, and renaming, copying, moving, deleting, opening, launching, sending, ejecting and
 * making shortcuts. Most public methods read the selection from the FileBrowserView they are given
 * and return early when no folder, path or item is selected. Some then prompt the user before
 * handing the work to FileTransfer, Helpers, ShellLauncher or a native call. The class keeps no
 * state of its own. The three helpers that write files show a MessageHelper warning when the
 * target exists or writing fails, rather than throwing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

static class FileActions
{
	/// <summary>
	/// Returns true only when a folder is selected, the name dialog is confirmed and
	/// FileTransfer.CreateFile reports success. The default name is built from resource texts, and
	/// the dialog can replace it through the ref parameter.
	/// </summary>
	public static bool CreateTextDocument(FileBrowserView view)
	{
		string folder = view.GetSelectedFolderPath();

		// When no folder can be derived from the selection, no dialog is shown.
		if (String.IsNullOrEmpty(folder)) return false;

		string fileName = CursorResources.NewPrefixText() + ResourceStrings.GetString(102195186) + CursorResources.TextDocumentText();

		if (Program.PromptTextDocumentName(ref fileName) != DialogResult.OK)
			return false;

		// The new file lands in the selected folder, or in the folder that holds the selected
		// file.
		fileName = Path.Combine(folder, fileName);

		return FileTransfer.CreateFile(Program.GetMainForm(), fileName);
	}

	/// <summary>
	/// Hands the selected folder straight to FileTransfer.CreateNewFolder with no prompt here; an
	/// empty path ends the call.
	/// </summary>
	public static void CreateFolder(FileBrowserView view)
	{
		string folder = view.GetSelectedFolderPath();

		if (String.IsNullOrEmpty(folder)) return;

		FileTransfer.CreateNewFolder(folder);
	}

	/// <summary>
	/// Builds a default file name from the entry's title, or from its type name when the title is
	/// empty, and then dispatches on the entry kind. Any kind not listed in the switch does nothing.
	/// </summary>
	public static void CreateFileFromTemplate(FileBrowserView view, MenuEntry entry)
	{
		string folder = view.GetSelectedFolderPath();

		if (String.IsNullOrEmpty(folder)) return;

		string fileName = String.Empty;

		if (!String.IsNullOrEmpty(entry.GetTitle()))
			fileName = entry.GetTitle() + ResourceStrings.GetString(102193039) + entry.GetExtension();
		else
			fileName = String.Concat(CursorResources.NewPrefixText(),
				ResourceStrings.GetString(102195186), entry.GetTypeName(), ResourceStrings.GetString(102193039), entry.GetExtension());

		// The user may edit the proposed name; cancelling ends the call before anything is
		// written.
		if (Program.PromptTemplateFileName(ref fileName) != DialogResult.OK)
			return;

		string destinationPath = Path.Combine(folder, fileName);

		// The entry's value is read according to its kind: a template file name, raw data or a
		// command line. Empty ignores the value.
		switch (entry.GetKind())
		{
			case NewItemKind.Empty:
				CreateEmptyFile(destinationPath);
				break;

			case NewItemKind.FileName:
				CopyTemplateFile(destinationPath, entry.GetValue().ToString());
				break;

			case NewItemKind.Data:
				CreateFromData(destinationPath, entry.GetValue());
				break;

			case NewItemKind.Command:
				RunCreateCommand(destinationPath, entry.GetValue().ToString());
				break;
		}
	}

	/// <summary>
	/// Creates a zero-length file only when nothing exists at the path. An existing file is left
	/// untouched and reported. A creation error, such as a missing folder or denied access, becomes
	/// a warning.
	/// </summary>
	private static void CreateEmptyFile(string destinationPath)
	{
		if (!File.Exists(destinationPath))
		{
			try
			{
				FileStream fileStream = File.Create(destinationPath);
				fileStream.Close();
				fileStream.Dispose();
			}
			catch (Exception x)
			{
				MessageHelper.ShowWarning(String.Format(CursorResources.WriteErrorFormat(), destinationPath, x.Message));
			}
		}
		else
		{
			MessageHelper.ShowWarning(String.Format(CursorResources.AlreadyExistsFormat(), destinationPath));
		}
	}

	/// <summary>
	/// Looks for the template in three places in turn: the user's templates folder, then the common
	/// templates folder, then a resource-named subfolder of the Windows folder. The first existing
	/// path wins. If none holds the file, the call returns silently with no warning.
	/// </summary>
	private static void CopyTemplateFile(string destinationPath, string sourceFile)
	{
		string templateDirectory = FileTransfer.GetFolderPath(FileTransfer.FolderKind.Templates);
		string sourcePath = Path.Combine(templateDirectory, sourceFile);

		if (!File.Exists(sourcePath))
		{
			templateDirectory = FileTransfer.GetFolderPath(FileTransfer.FolderKind.CommonTemplates);
			sourcePath = Path.Combine(templateDirectory, sourceFile);
		}

		if (!File.Exists(sourcePath))
			sourcePath = Path.Combine(Path.Combine(FileSystemHelper.GetWindowsFolderPath(), ResourceStrings.GetString(102195194)), sourceFile);

		if (!File.Exists(sourcePath)) return;

		// File.Copy with overwrite false would also refuse an existing target. This check reports
		// that case with the already-exists message instead of a write error.
		if (!File.Exists(destinationPath))
		{
			try
			{
				File.Copy(sourcePath, destinationPath, false);
			}
			catch (Exception x)
			{
				MessageHelper.ShowWarning(String.Format(CursorResources.WriteErrorFormat(), destinationPath, x.Message));
			}
		}
		else
		{
			MessageHelper.ShowWarning(String.Format(CursorResources.AlreadyExistsFormat(), destinationPath));
		}
	}

	/// <summary>
	/// Accepts only a byte array or a string. Strings are written as ASCII, so characters outside
	/// ASCII are replaced. Any other type leaves bytes null, and the Write call then throws into
	/// the warning handler after the empty file has already been created; the file is closed there.
	/// </summary>
	private static void CreateFromData(string destinationPath, object value)
	{
		// File.Create truncates an existing file, so this check is what keeps an existing file's
		// content from being wiped.
		if (!File.Exists(destinationPath))
		{
			FileStream fileStream = null;
			try
			{
				fileStream = File.Create(destinationPath);
				byte[] bytes = null;

				if (value is byte[])
				{
					bytes = (byte[])value;
				}
				else if (value is String)
				{
					var ascii = new System.Text.ASCIIEncoding();

					bytes = ascii.GetBytes(value.ToString());
				}

				fileStream.Write(bytes, 0, bytes.Length);
				fileStream.Close();
				fileStream.Dispose();
			}
			catch (Exception x)
			{
				if (fileStream != null) fileStream.Dispose();
				MessageHelper.ShowWarning(String.Format(CursorResources.WriteErrorFormat(), destinationPath, x.Message));
			}
		}
		else
		{
			MessageHelper.ShowWarning(String.Format(CursorResources.AlreadyExistsFormat(), destinationPath));
		}
	}

	/// <summary>
	/// Expands environment variables and then splits the command into program, arguments, verb and
	/// parameters. After placeholders in the parameters are filled with the destination path, the
	/// program runs with the arguments and parameters joined by a resource string.
	/// </summary>
	private static void RunCreateCommand(string destinationPath, string command)
	{
		command = Environment.ExpandEnvironmentVariables(command);

		string program, arguments, verb, parameters;

		CommandLine.SplitCommandLine(command, out program, out arguments, out verb, out parameters);

		// The program must either match one resource-named program, compared ignoring case, or
		// exist as a file; otherwise nothing runs.
		if (String.Compare(program, ResourceStrings.GetString(102195083), true) != 0 && !File.Exists(program))
			return;

		// A false result from placeholder replacement ends the call before any process starts.
		if (!CommandLine.ReplacePlaceholders(ref parameters, destinationPath))
			return;

		Helpers.StartProcess(program, arguments + ResourceStrings.GetString(102195186) + parameters, false, 0);
	}

	/// <summary>
	/// Returns false when the focused item is not selected, when it is a drive, or when the dialog
	/// is cancelled; otherwise returns FileTransfer.Rename's result. The new name is combined with
	/// the old path's directory, so only the last path part changes.
	/// </summary>
	public static bool RenameItem(FileBrowserView view)
	{
		if (!view.IsFocusedItemSelected()) return false;

		if (view.GetSelectedItem().GetTag() is DriveFolder) return false;

		string path = view.GetSelectedPathOrNull();
		string name = Path.GetFileName(path);
		bool isFile = view.GetSelectedItem().GetTag() is FileEntry;

		if (Program.PromptNewName(ref name, isFile) == DialogResult.OK)
		{
			string directory = Path.GetDirectoryName(path);
			string newPath = Path.Combine(directory, name);

			return FileTransfer.Rename(Program.GetMainForm(), path, newPath);
		}

		return false;
	}

	/// <summary>
	/// Stops before any picker appears when nothing is selected or the view refuses changes to
	/// these paths. A cancelled picker gives an empty destination and ends the call.
	/// </summary>
	public static void CopyItemsTo(FileBrowserView view)
	{
		string[] entries = view.GetSelectedPaths();

		if (Helpers.IsNullOrEmpty(entries)) return;

		if (!view.CanModifyPaths(entries)) return;

		string current = view.GetFirstSelectedParentPath();
		// The picker opens at the folder that holds the first selected item.
		string destination = FileSystemHelper.BrowseForFolder(CursorResources.SelectFolderText(), false, current);

		if (String.IsNullOrEmpty(destination)) return;

		FileTransfer.Copy(Program.GetMainForm(), entries, destination, false);
	}

	/// <summary>
	/// Follows the same steps as CopyItemsTo but ends in FileTransfer.Move.
	/// </summary>
	public static void MoveItemsTo(FileBrowserView view)
	{
		string[] entries = view.GetSelectedPaths();

		if (Helpers.IsNullOrEmpty(entries)) return;

		if (!view.CanModifyPaths(entries)) return;

		string current = view.GetFirstSelectedParentPath();
		string destination = FileSystemHelper.BrowseForFolder(CursorResources.SelectFolderText(), false, current);

		if (String.IsNullOrEmpty(destination)) return;

		FileTransfer.Move(Program.GetMainForm(), entries, destination, false);
	}

	/// <summary>
	/// recycle is passed unchanged to FileTransfer.Delete, and this method asks for no confirmation
	/// itself.
	/// </summary>
	public static void DeleteItems(FileBrowserView view, bool recycle)
	{
		string[] entries = view.GetSelectedPaths();

		if (Helpers.IsNullOrEmpty(entries)) return;

		if (!view.CanModifyPaths(entries)) return;

		FileTransfer.Delete(Program.GetMainForm(), entries, recycle);
	}

	/// <summary>
	/// One selected item is opened by its path. Two or more go together to OpenItems along with the
	/// main form's window handle. With none selected, nothing happens.
	/// </summary>
	public static void OpenSelection(FileBrowserView view)
	{
		if (view.GetSelectedItems().Count == 1)
		{
			string path = view.GetSelectedPathOrNull();

			if (String.IsNullOrEmpty(path)) return;

			FileTransfer.Open(path);
			return;
		}

		if (view.GetSelectedItems().Count > 1)
			FileTransfer.OpenItems(Program.GetMainForm().Handle, view.GetSelectedPaths());
	}

	public static void ChooseProgram(FileBrowserView view)
	{
		string path = view.GetSelectedPathOrNull();

		if (String.IsNullOrEmpty(path)) return;

		FileTransfer.ChooseProgram(path);
	}

	/// <summary>
	/// On runtimes other than Mono, a failed start is not followed by any other attempt.
	/// </summary>
	public static void StartItemProcess(FileBrowserView view)
	{
		string path = view.GetSelectedPathOrNull();

		if (String.IsNullOrEmpty(path)) return;

		// Mono's shell execute starts programs only; another file goes to the desktop's default
		// program there.
		if (!Helpers.StartProcess(path, null, false, 0) && Helpers.IsMono())
			FileTransfer.Open(path);
	}

	/// <summary>
	/// When the handler uses DDE, the program is started, with a 10000 ms argument, only if extra
	/// arguments are set or no process with its name is found. Launch then runs every time, whether
	/// or not the program was started.
	/// </summary>
	public static void LaunchItem(FileBrowserView view, OpenWithHandler handler)
	{
		if (handler.UsesDde())
		{
			bool start = !String.IsNullOrEmpty(handler.ProgramArguments());

			if (!start)
			{
				// Process names carry no extension, so it is stripped before the lookup. For
				// example, a program path ending in edit.exe is looked up as EDIT.
				string processName = Path.GetFileNameWithoutExtension(handler.ProgramPath()).ToUpper();
				Process[] processes = Process.GetProcessesByName(processName);
				start = Helpers.IsNullOrEmpty(processes);
			}

			if (start)
				Helpers.StartProcess(handler.ProgramPath(), handler.ProgramArguments() + ResourceStrings.GetString(102195186) + handler.Arguments(), true, 10000);

			ShellLauncher.Launch(handler.DdeApplication(), handler.DdeTopic(), handler.DdeCommand());
			return;
		}

		// Without DDE, the program always starts, with false and 0 in place of the DDE branch's
		// true and 10000.
		Helpers.StartProcess(handler.ProgramPath(), handler.ProgramArguments() + ResourceStrings.GetString(102195186) + handler.Arguments(), false, 0);
	}

	/// <summary>
	/// Needs both a non-empty target and at least one selected path before FileTransfer.SendTo is
	/// called.
	/// </summary>
	public static void SendItemsTo(FileBrowserView view, string target)
	{
		if (String.IsNullOrEmpty(target)) return;

		string[] entries = view.GetSelectedPaths();

		if (Helpers.IsNullOrEmpty(entries)) return;

		FileTransfer.SendTo(entries, target);
	}

	/// <summary>
	/// Ejects only when the focused, selected item is a drive of type CDRom; other drives and
	/// non-drive items are ignored.
	/// </summary>
	public static void EjectDrive(FileBrowserView view)
	{
		if (!view.IsFocusedItemSelected()) return;

		if (!(view.GetSelectedItem().GetTag() is DriveFolder)) return;

		DriveFolder drive = view.GetSelectedItem().GetTag() as DriveFolder;

		if (drive.GetDriveType() == DriveType.CDRom)
			NativeMethods.EjectMedia(drive.GetFullPath());
	}

	/// <summary>
	/// Applies the same checks as EjectDrive, so it returns true exactly when EjectDrive would
	/// eject.
	/// </summary>
	public static bool IsCdDrive(FileBrowserView view)
	{
		if (!view.IsFocusedItemSelected()) return false;

		if (!(view.GetSelectedItem().GetTag() is DriveFolder)) return false;

		DriveFolder drive = view.GetSelectedItem().GetTag() as DriveFolder;

		return drive.GetDriveType() == DriveType.CDRom;
	}

	/// <summary>
	/// Opens the shortcut dialog for the full path of the selected item's tag, read as a PathNode.
	/// </summary>
	public static void CreateShortcut(FileBrowserView view)
	{
		if (!view.IsFocusedItemSelected()) return;

		ShortcutDialog.ShowShortcutDialog((view.GetSelectedItem().GetTag() as PathNode).GetFullPath());
	}
}
