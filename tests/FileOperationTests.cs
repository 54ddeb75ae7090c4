using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

// File operations as the menus run them (FileTransfer, FileClipboard, ShortcutFile) and the
// image paths behind thumbnails and the store (ImageLoader, BinaryCodec).
public class FileOperationTests : IDisposable
{
	readonly string root = Path.Combine(Path.GetTempPath(), "fo-" + Guid.NewGuid().ToString("N"));

	public FileOperationTests()
	{
		Directory.CreateDirectory(root);
	}

	public void Dispose()
	{
		Directory.Delete(root, true);
	}

	string MakeFile(string relative, string text)
	{
		string path = Path.Combine(root, relative);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, text);
		return path;
	}

	[Fact]
	public void CopyTakesFilesAndFolderTreesAndRenamesOnCollision()
	{
		string file = MakeFile("a.txt", "one");
		MakeFile(Path.Combine("dir", "sub", "b.txt"), "two");
		string target = Directory.CreateDirectory(Path.Combine(root, "to")).FullName;
		string[] sources = { file, Path.Combine(root, "dir") };

		FileTransfer.Copy(null, sources, target, false);
		FileTransfer.Copy(null, sources, target, true);

		Assert.Equal("one", File.ReadAllText(Path.Combine(target, "a.txt")));
		Assert.Equal("one", File.ReadAllText(Path.Combine(target, "a (2).txt")));
		Assert.Equal("two", File.ReadAllText(Path.Combine(target, "dir", "sub", "b.txt")));
		Assert.Equal("two", File.ReadAllText(Path.Combine(target, "dir (2)", "sub", "b.txt")));
		Assert.True(File.Exists(file));
	}

	[Fact]
	public void MoveTakesAFileAndAFolderAway()
	{
		string file = MakeFile("a.txt", "one");
		MakeFile(Path.Combine("dir", "b.txt"), "two");
		string target = Directory.CreateDirectory(Path.Combine(root, "to")).FullName;

		FileTransfer.Move(null, new[] { file, Path.Combine(root, "dir") + Path.DirectorySeparatorChar }, target, false);

		Assert.False(File.Exists(file));
		Assert.False(Directory.Exists(Path.Combine(root, "dir")));
		Assert.Equal("one", File.ReadAllText(Path.Combine(target, "a.txt")));
		Assert.Equal("two", File.ReadAllText(Path.Combine(target, "dir", "b.txt")));
	}

	// Mono's clipboard hands back the closed marker stream that CopyFiles stored.
	[Fact]
	public void PastedCopyFromTheClipboardLandsInTheFolder()
	{
		string file = MakeFile("a.txt", "one");
		string target = Directory.CreateDirectory(Path.Combine(root, "to")).FullName;

		FileClipboard.CopyFiles(new[] { file });
		Assert.True(FileClipboard.CanPaste());
		FileClipboard.PasteFiles(target, null);
		FileClipboard.PasteFiles(target, null); // a copy is pasted again under a free name

		Assert.True(File.Exists(file));
		Assert.Equal("one", File.ReadAllText(Path.Combine(target, "a.txt")));
		Assert.Equal("one", File.ReadAllText(Path.Combine(target, "a (2).txt")));
	}

	[Fact]
	public void RenameDeleteAndCreate()
	{
		string file = MakeFile("a.txt", "one");
		string renamed = Path.Combine(root, "b.txt");
		string folder = MakeFile(Path.Combine("dir", "c.txt"), "x");

		Assert.False(FileTransfer.Rename(null, file, file));
		Assert.True(FileTransfer.Rename(null, file, renamed));
		Assert.Equal("one", File.ReadAllText(renamed));

		FileTransfer.Delete(null, new[] { renamed, Path.GetDirectoryName(folder) }, false);
		Assert.False(File.Exists(renamed));
		Assert.False(Directory.Exists(Path.GetDirectoryName(folder)));

		string created = Path.Combine(root, "new.txt");
		Assert.True(FileTransfer.CreateFile(null, created));
		Assert.Equal(0, new FileInfo(created).Length);

		FileTransfer.CreateDirectory(root);
		FileTransfer.CreateDirectory(root);
		Assert.True(Directory.Exists(Path.Combine(root, "New Folder")));
		Assert.True(Directory.Exists(Path.Combine(root, "New Folder (2)")));
	}

	[Fact]
	public void ShortcutHasTheLinkHeaderAndARelativeTarget()
	{
		string target = MakeFile("t.txt", "abc");
		string link = Path.Combine(root, "t.lnk");
		ShortcutFile shortcut = new ShortcutFile();
		shortcut.SetTargetPath(target);
		shortcut.SetWorkingDirectory(root);
		shortcut.SetLinkPath(link);
		shortcut.Save();

		byte[] data = File.ReadAllBytes(link);
		Assert.Equal(0x4C, BitConverter.ToInt32(data, 0));
		byte[] clsid = new byte[16];
		Array.Copy(data, 4, clsid, 0, 16);
		Assert.Equal(new Guid("00021401-0000-0000-C000-000000000046"), new Guid(clsid));
		Assert.Equal(0x08 | 0x10 | 0x80, BitConverter.ToInt32(data, 20)); // relative path, working dir, unicode
		Assert.Equal(3, BitConverter.ToInt32(data, 52)); // target size
		string relative = "." + Path.DirectorySeparatorChar + "t.txt";
		Assert.Equal(relative.Length, BitConverter.ToUInt16(data, 76));
		Assert.Equal(relative, System.Text.Encoding.Unicode.GetString(data, 78, relative.Length * 2));
	}

	[Fact]
	public void ThumbnailKeepsAspectAndFitsTheSquare()
	{
		string path = Path.Combine(root, "p.png");
		using (Bitmap b = new Bitmap(200, 100))
			b.Save(path, ImageFormat.Png);

		using (Image thumb = ImageLoader.LoadThumbnail("k", path, DateTime.Now, 50))
			Assert.Equal(new Size(50, 25), thumb.Size);

		using (Bitmap small = new Bitmap(20, 40))
			Assert.Same(small, GdiNative.CreateThumbnail(small, 50, true));
		Assert.Null(ImageLoader.LoadThumbnail("k", MakeFile("bad.png", "not an image"), DateTime.Now, 50));
	}

	[Fact]
	public void CachedThumbnailSurvivesTheStoreCodec()
	{
		CacheItem item = new CacheItem();
		item.SetTimestamp(new DateTime(2020, 1, 2, 3, 4, 5));
		item.SetThumbnail(new Bitmap(3, 2));
		item.GetThumbnail().SetPixel(2, 1, Color.FromArgb(255, 10, 20, 30));
		byte[] data = item.Serialize();

		CacheItem read = new CacheItem();
		read.SetData(data);
		Assert.Equal(item.GetTimestamp(), read.GetTimestamp());
		Assert.Equal(new Size(3, 2), read.GetThumbnail().Size);
		Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), read.GetThumbnail().GetPixel(2, 1).ToArgb());

		data[11] = 0x7F; // a bitmap length beyond the buffer
		Assert.Throws<InvalidDataException>(() => read.SetData(data));
	}
}
