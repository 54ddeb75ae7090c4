using System.IO;
using System.Windows.Forms;
using Xunit;

// Start-up as Program.Main joins it: Initialize, the main window with the drive tree, close and save.
public class StartupTests
{
	[Fact]
	public void MainWindowShowsTheDriveTreeAndSavesItsSettingsOnClose()
	{
		Program.Initialize();
		MainForm form = Program.GetMainForm();
		string settings = Program.GetLicenseManager().GetDefaultFilePath();
		if (File.Exists(settings)) File.Delete(settings);

		form.Show();
		Application.DoEvents();
		Assert.NotNull(form.FileBrowser.FindNode(Path.GetPathRoot(Path.GetTempPath())));
		TestWindows.StopMonitor(form.FileBrowser);
		form.Close();
		Application.DoEvents();

		Assert.True(File.Exists(settings));
	}
}
