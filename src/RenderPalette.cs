/*
 * Builds the brushes and pens the tree view paints with from its owner's colours and hands them
 * out through getters. CreateResources must run before any getter is used. ReleaseResources
 * disposes every object and sets each field to null, so the getters return null until
 * CreateResources runs again.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

internal sealed class RenderPalette
{

   private NodeTreeView owner;


   private SolidBrush itemBackBrush;


   private SolidBrush headerBackBrush;


   private SolidBrush tilesBackBrush;


   private SolidBrush highlightBrush;


   private SolidBrush shadowBrush;


   private Pen linePen;


   private Pen connectorPen;


   private Pen accentPen;

   public RenderPalette(NodeTreeView owner)
   {
      this.owner = owner;
   }

   /// <summary>
   /// Derives a shade of the system control colour by raising its brightness by 15% of itself, or
   /// by lowering it that much when raising would reach 1. Example: 0.5 gives 0.575 and 0.95 gives
   /// 0.8075. Pure black (0) takes 0.15 instead, since 15% of zero would change nothing.
   /// </summary>
   private Color GetControlShadeColor()
   {
      Color control = SystemColors.Control;
      double brightness = control.GetBrightness();
      double shade = 0.0;
      if (brightness == 0.0)
      {
         shade = 0.15;
      }
      else
      {
         double step = brightness * 0.15;
         shade = ((brightness + step < 1.0) ? (brightness + step) : (brightness - step));
      }
      // GetHue returns degrees, which are scaled here to a 0–1 fraction; hue and saturation are
      // kept from the control colour.
      double hue = control.GetHue() / 360f;
      double saturation = control.GetSaturation();
      return GdiNative.FromHsl(hue, saturation, shade);
   }

   public void CreateResources()
   {
      this.itemBackBrush = new SolidBrush(this.owner.GetItemBackColor());
      this.headerBackBrush = new SolidBrush(this.owner.GetHeaderBackColor());
      this.tilesBackBrush = new SolidBrush(this.owner.GetTilesBackColor());
      this.highlightBrush = new SolidBrush(this.owner.GetSelectionBackColor());
      this.shadowBrush = new SolidBrush(this.GetControlShadeColor());
      this.linePen = new Pen(this.owner.GetGridColor());
      this.connectorPen = new Pen(this.owner.GetGridColor());
      // The connector pen draws solid lines.
      this.connectorPen.DashStyle = DashStyle.Solid;
      this.accentPen = new Pen(this.owner.GetSelectionBackColor());
   }

   /// <summary>
   /// Calling this before CreateResources, or twice in a row, throws NullReferenceException on the
   /// first null field.
   /// </summary>
   public void ReleaseResources()
   {
      this.itemBackBrush.Dispose();
      this.headerBackBrush.Dispose();
      this.tilesBackBrush.Dispose();
      this.highlightBrush.Dispose();
      this.shadowBrush.Dispose();
      this.linePen.Dispose();
      this.connectorPen.Dispose();
      this.accentPen.Dispose();
      this.itemBackBrush = null;
      this.headerBackBrush = null;
      this.tilesBackBrush = null;
      this.highlightBrush = null;
      this.shadowBrush = null;
      this.linePen = null;
      this.connectorPen = null;
      this.accentPen = null;
   }

   public Brush GetItemBackBrush()
   {
      return this.itemBackBrush;
   }

   public Brush GetHeaderBackBrush()
   {
      return this.headerBackBrush;
   }

   public Brush GetTilesBackBrush()
   {
      return this.tilesBackBrush;
   }

   public Brush GetHighlightBrush()
   {
      return this.highlightBrush;
   }

   public Brush GetShadowBrush()
   {
      return this.shadowBrush;
   }

   public Pen GetLinePen()
   {
      return this.linePen;
   }

   public Pen GetConnectorPen()
   {
      return this.connectorPen;
   }

   public Pen GetAccentPen()
   {
      return this.accentPen;
   }
}
