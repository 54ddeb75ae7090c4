using System.Drawing;
using System.Drawing.Drawing2D;

internal sealed class RenderPalette
{

   private NodeTreeView owner;


   private SolidBrush textBrush;


   private SolidBrush backBrush;


   private SolidBrush borderBrush;


   private SolidBrush highlightBrush;


   private SolidBrush shadowBrush;


   private Pen linePen;


   private Pen dashedPen;


   private Pen accentPen;

   public RenderPalette(NodeTreeView owner)
   {
      this.owner = owner;
   }

   /// <summary>
   /// Derives a shade from the system Control colour: brightness is moved by 15% of itself, upward
   /// unless that would reach 1.0. For example, 0.9 becomes 0.765 and 0.5 becomes 0.575, while pure
   /// black becomes 0.15.
   /// </summary>
   private Color GetControlShadeColor()
   {
      Color control = SystemColors.Control;
      double brightness = (double)control.GetBrightness();
      double num = 0.0;
      if (brightness == 0.0)
      {
         num = 0.15;
      }
      else
      {
         double num2 = brightness * 0.15;
         num = ((brightness + num2 < 1.0) ? (brightness + num2) : (brightness - num2));
      }
      // GetHue returns degrees, so dividing by 360 scales the hue into the 0..1 range.
      double hue = (double)(control.GetHue() / 360f);
      double saturation = (double)control.GetSaturation();
      return GdiNative.FromHsl(hue, saturation, num);
   }

   /// <summary>
   /// Every call allocates new GDI objects, so ReleaseResources must run before each repeated call
   /// or the earlier handles leak.
   /// </summary>
   public void CreateResources()
   {
      // The text brush is built from the owner's second back colour, not a text colour.
      this.textBrush = new SolidBrush(this.owner.GetBackColor2());
      this.backBrush = new SolidBrush(this.owner.GetHoverBackColor());
      this.borderBrush = new SolidBrush(this.owner.GetDropTargetBackColor());
      this.highlightBrush = new SolidBrush(this.owner.GetSelectionBackColor());
      this.shadowBrush = new SolidBrush(this.GetControlShadeColor());
      this.linePen = new Pen(this.owner.GetGridColor());
      this.dashedPen = new Pen(this.owner.GetGridColor());
      // Despite its name, this pen draws solid lines.
      this.dashedPen.DashStyle = DashStyle.Solid;
      this.accentPen = new Pen(this.owner.GetSelectionBackColor());
   }

   /// <summary>
   /// Calling this twice, or before CreateResources, throws because the fields are already null.
   /// </summary>
   public void ReleaseResources()
   {
      this.textBrush.Dispose();
      this.backBrush.Dispose();
      this.borderBrush.Dispose();
      this.highlightBrush.Dispose();
      this.shadowBrush.Dispose();
      this.linePen.Dispose();
      this.dashedPen.Dispose();
      this.accentPen.Dispose();
      // Clearing the fields makes any use after release fail immediately instead of drawing with
      // disposed objects.
      this.textBrush = null;
      this.backBrush = null;
      this.borderBrush = null;
      this.highlightBrush = null;
      this.shadowBrush = null;
      this.linePen = null;
      this.dashedPen = null;
      this.accentPen = null;
   }

   public Brush GetTextBrush()
   {
      return this.textBrush;
   }

   public Brush GetBackBrush()
   {
      return this.backBrush;
   }

   public Brush GetBorderBrush()
   {
      return this.borderBrush;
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

   public Pen GetDashedPen()
   {
      return this.dashedPen;
   }

   public Pen GetAccentPen()
   {
      return this.accentPen;
   }
}
