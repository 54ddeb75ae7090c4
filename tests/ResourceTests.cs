using System.Windows.Forms;
using Xunit;

// The program's embedded resources: named texts, images and cursors, and the hidden-key texts.
public class ResourceTests
{
	[Fact]
	public void NamedTextLoads()
	{
		Assert.False(string.IsNullOrEmpty(ResourceText.FileMenu()));
		Assert.Contains("{0}", CursorResources.WriteErrorFormat());
	}

	[Fact]
	public void ImageAndCursorLoad()
	{
		using (System.Drawing.Image image = CursorResources.OpenPathImage())
			Assert.True(image.Width > 0 && image.Height > 0);
		using (Cursor cursor = UiHelper.LoadCursor(CursorResources.cdy()))
			Assert.True(cursor.Size.Width > 0);
	}

	[Fact]
	public void TextUnderAHiddenKeyIsNotInvented()
	{
		Assert.Null(ResourceText.GetText001());
	}
}
