/*
 * Draws a checked toolstrip item with a pressed toolbar-button background when visual styles are
 * available, and with a sunken 3D border otherwise.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

internal sealed class ToolStripCheckRenderer : ToolStripSystemRenderer
{
	public ToolStripCheckRenderer()
	{
	}
	
	protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
	{
		Rectangle containerBounds = GdiNative.Inflate(e.ImageRectangle, 2, 2);
		if (ToolStripManager.VisualStylesEnabled && VisualStyleRenderer.IsSupported)
		{
			VisualStyleRenderer theme = new VisualStyleRenderer(VisualStyleElement.ToolBar.Button.Checked);
			theme.DrawBackground(e.Graphics, containerBounds);
		}
		else
			ControlPaint.DrawBorder3D(e.Graphics, containerBounds, Border3DStyle.SunkenOuter);
		
		// The default check mark is added only when the item has no image, so an item's image
		// stands in for the mark.
		if (e.Item.Image == null)
			base.OnRenderItemCheck(e);
	}
}
