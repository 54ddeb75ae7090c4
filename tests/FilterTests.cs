using System;
using System.IO;
using System.Reflection;
using MultiViewTree.Configuration;
using Xunit;

// The folder view's file filters (FileFilter.IsIncluded) and their list (FilterEntryCollection),
// kept in the settings file.
public class FilterTests : IDisposable
{
	readonly string root = Path.Combine(Path.GetTempPath(), "ff-" + Guid.NewGuid().ToString("N"));

	public FilterTests()
	{
		Directory.CreateDirectory(root);
	}

	public void Dispose()
	{
		Directory.Delete(root, true);
	}

	string MakeFile(string name)
	{
		string path = Path.Combine(root, name);
		File.WriteAllText(path, "x");
		return path;
	}

	[Fact]
	public void FilterWithValuesDropsOtherExtensionsButNotFolders()
	{
		FileFilter filter = new FileFilter("f", new[] { "JPG" });
		Assert.False(FileFilter.IsIncluded(MakeFile("a.txt"), filter, null));
		Assert.False(FileFilter.IsIncluded(MakeFile("noext"), filter, false));
		Assert.True(FileFilter.IsIncluded(root, filter, null));
		Assert.True(FileFilter.IsIncluded(MakeFile("b.txt"), new FileFilter("all", null), null));
	}

	[Fact]
	public void HiddenItemsShowOnlyWhenTheFilterShowsHiddenAndSystem()
	{
		string hidden = MakeFile(".hidden");
		string hiddenDir = Directory.CreateDirectory(Path.Combine(root, ".dir")).FullName;
		Assert.Equal(FileAttributes.Hidden, File.GetAttributes(hidden) & FileAttributes.Hidden);

		FileFilter filter = new FileFilter("f", null);
		Assert.False(FileFilter.IsIncluded(hidden, filter, null));
		Assert.False(FileFilter.IsIncluded(hiddenDir, filter, null));
		Assert.True(FileFilter.IsIncluded(MakeFile("shown"), filter, null));

		filter.SetExcluded(true);
		Assert.True(FileFilter.IsIncluded(hidden, filter, null));
		Assert.True(FileFilter.IsIncluded(hiddenDir, filter, true));
	}

	[Fact]
	public void FirstDefaultFilterIsTheDefaultSelectedFilter()
	{
		FilterEntryCollection filters = new FilterEntryCollection();
		filters.LoadDefaults();
		string defaultName = new BrowserSettingsSection().FilterName;
		Assert.Same(filters.GetItem(0), filters.FindByName(defaultName.ToUpper()));
		Assert.Null(filters.GetItem(0).GetValues());
		Assert.True(filters.GetItem(0).IsExcluded());
		Assert.False(filters.GetItem(1).IsExcluded());
	}

	[Fact]
	public void FiltersSurviveTheSettingsFile()
	{
		FieldInfo field = typeof(Program).GetField("settingsFile", BindingFlags.NonPublic | BindingFlags.Static);
		object before = field.GetValue(null);
		string path = Path.Combine(root, "settings.config");
		try
		{
			AppSettingsFile file = new AppSettingsFile();
			file.SetConfigFilePath(path);
			file.RecreateConfiguration();
			field.SetValue(null, file);

			FilterEntryCollection filters = new FilterEntryCollection();
			filters.Add(new FileFilter("Pictures", new[] { "jpg", "PNG" }));
			FileFilter everything = new FileFilter("Everything", null);
			everything.SetExcluded(true);
			filters.Add(everything);
			filters.SaveToConfiguration();
			filters.SaveToConfiguration(); // replaces, does not append
			file.SaveConfiguration();

			AppSettingsFile reopened = new AppSettingsFile();
			reopened.SetConfigFilePath(path);
			reopened.OpenConfiguration();
			field.SetValue(null, reopened);
			FilterEntryCollection loaded = new FilterEntryCollection();
			loaded.LoadFromConfiguration();

			Assert.Equal(2, loaded.Count);
			Assert.Equal("Pictures", loaded.GetItem(0).Name);
			Assert.Equal(new[] { "jpg", "PNG" }, loaded.GetItem(0).GetValues());
			Assert.False(loaded.GetItem(0).IsExcluded());
			Assert.Equal("Everything", loaded.GetItem(1).Name);
			Assert.Null(loaded.GetItem(1).GetValues());
			Assert.True(loaded.GetItem(1).IsExcluded());
		}
		finally
		{
			field.SetValue(null, before);
		}
	}
}
