using System;
using System.Drawing;
using System.IO;
using System.Text;

/// <summary>
/// A Windows shortcut (.lnk) file, written in the Shell Link binary format [MS-SHLLINK]: the
/// 76-byte header, then the relative path to the target and the working directory as StringData,
/// then the terminal block.
/// </summary>
internal sealed class ShortcutFile : IDisposable
{
	// LinkFlags
	const int HasRelativePath = 0x08;
	const int HasWorkingDir = 0x10;
	const int IsUnicode = 0x80;

	// FileAttributes of the target
	const int FileAttributeDirectory = 0x10;
	const int FileAttributeArchive = 0x20;

	const int ShowNormal = 1;

	static readonly Guid LinkClsid = new Guid("00021401-0000-0000-C000-000000000046");

	string linkPath;
	string targetPath;
	string workingDirectory;

	public ShortcutFile()
	{
	}

	/// <summary>
	/// An existing shortcut; only its path is kept.
	/// </summary>
	public ShortcutFile(string path)
	{
		this.linkPath = path;
	}

	/// <summary>
	/// Stand-in: the shortcut's icon comes from the Windows shell, which is not here.
	/// </summary>
	public Image GetIcon(bool largeIcon)
	{
		return null;
	}

	public void SetWorkingDirectory(string dir)
	{
		this.workingDirectory = dir;
	}

	public void SetTargetPath(string path)
	{
		this.targetPath = path;
	}

	public void SetLinkPath(string lnkPath)
	{
		this.linkPath = lnkPath;
	}

	public string GetLinkPath()
	{
		return this.linkPath;
	}

	public void Save()
	{
		int flags = HasRelativePath | IsUnicode;

		if (!String.IsNullOrEmpty(this.workingDirectory))
			flags |= HasWorkingDir;

		FileSystemInfo target = Directory.Exists(this.targetPath) ? (FileSystemInfo)new DirectoryInfo(this.targetPath) : new FileInfo(this.targetPath);
		bool isFolder = target is DirectoryInfo;

		using (BinaryWriter writer = new BinaryWriter(File.Create(this.linkPath)))
		{
			// ShellLinkHeader
			writer.Write(0x4C);
			writer.Write(LinkClsid.ToByteArray());
			writer.Write(flags);
			writer.Write(isFolder ? FileAttributeDirectory : FileAttributeArchive);
			writer.Write(target.Exists ? target.CreationTimeUtc.ToFileTimeUtc() : 0L);
			writer.Write(target.Exists ? target.LastAccessTimeUtc.ToFileTimeUtc() : 0L);
			writer.Write(target.Exists ? target.LastWriteTimeUtc.ToFileTimeUtc() : 0L);
			writer.Write(target.Exists && !isFolder ? (uint)((FileInfo)target).Length : 0u);
			writer.Write(0);                // IconIndex
			writer.Write(ShowNormal);
			writer.Write((short)0);         // HotKey
			writer.Write((short)0);         // Reserved1
			writer.Write(0);                // Reserved2
			writer.Write(0);                // Reserved3

			// StringData, in the order the format fixes
			WriteString(writer, GetRelativePath(Path.GetDirectoryName(Path.GetFullPath(this.linkPath)), Path.GetFullPath(this.targetPath)));
			if (!String.IsNullOrEmpty(this.workingDirectory))
				WriteString(writer, this.workingDirectory);

			// TerminalBlock
			writer.Write(0);
		}
	}

	public void Dispose()
	{
	}

	// A count of UTF-16 characters, then the characters, no terminator.
	static void WriteString(BinaryWriter writer, string text)
	{
		writer.Write((ushort)text.Length);
		writer.Write(Encoding.Unicode.GetBytes(text));
	}

	// The target as seen from the shortcut's folder, e.g. "./file.txt" or "../docs/file.txt".
	static string GetRelativePath(string fromFolder, string toPath)
	{
		char separator = Path.DirectorySeparatorChar;
		string[] from = fromFolder.TrimEnd(separator).Split(separator);
		string[] to = toPath.Split(separator);
		int common = 0;

		while (common < from.Length && common < to.Length - 1 && from[common] == to[common])
			common++;

		StringBuilder result = new StringBuilder();

		if (common == from.Length)
			result.Append('.').Append(separator);

		for (int i = common; i < from.Length; i++)
			result.Append("..").Append(separator);

		result.Append(String.Join(separator.ToString(), to, common, to.Length - common));
		return result.ToString();
	}
}
