using System.Drawing;
using System.IO;
using Xunit;

// The program's Windows calls, answered here by stubs/win32 through App.exe.config.
public class Win32StubTests
{
	[Fact]
	public void PathCallsReturnThePathAsItIs()
	{
		string path = Path.Combine(Path.GetTempPath(), "dé x.txt");
		Assert.Equal(path, FileSystemHelper.GetShortPath(path));
		Assert.Equal(path, FileSystemHelper.GetLongPath(path));
	}

	[Fact]
	public void WindowsFolderIsAnExistingFolder()
	{
		Assert.True(Directory.Exists(FileSystemHelper.GetWindowsFolderPath()));
	}

	[Fact]
	public void IniValueIsReadFromItsSection()
	{
		string ini = Path.GetTempFileName();
		try
		{
			File.WriteAllText(ini, "[Other]\r\nName=no\r\n[Names]\r\n Näme = \"yés\" \r\n");
			Assert.Equal("yés", NativeMethods.ReadIniValue(ini, "names", "NäME"));
			Assert.Equal("", NativeMethods.ReadIniValue(ini, "Names", "Missing"));
			Assert.Equal("", NativeMethods.ReadIniValue(ini + ".none", "Names", "Name"));
		}
		finally
		{
			File.Delete(ini);
		}
	}

	[Fact]
	public void SystemImageListIsMissingSoIconsAreBlank()
	{
		ShellImageList list = new ShellImageList(ImageListSize.Small);
		Assert.Equal(Size.Empty, list.GetItemSize());
		list.Dispose();
	}
}
