/*
 * Builds a fixed set of 9x9 toolbar bitmaps drawn in system colors and hands out the shared
 * instances through static getters. InitializeColors must run first: it copies the colors and then
 * draws every icon, and until then each getter returns null. Each icon is a one-pixel frame with a
 * small glyph inside. The plus, minus and chevron icons come in a normal and a hot variant that
 * differ only in color. DisposeIcons frees the whole set and nulls the fields.
 */
using System;
using System.Drawing;


internal static class ToolIcons
{
    private static Bitmap plusIcon = null;

    private static Bitmap plusHotIcon = null;

    private static Bitmap minusIcon = null;

    private static Bitmap minusHotIcon = null;

    private static Bitmap chevronDownIcon = null;

    private static Bitmap chevronDownHotIcon = null;

    private static Bitmap chevronUpIcon = null;

    private static Bitmap chevronUpHotIcon = null;

    private static Bitmap arrowUpIcon = null;

    private static Bitmap arrowDownIcon = null;

    private static Bitmap disabledIcon = null;

    private static Bitmap blankIcon = null;

    /// <summary>
    /// Read only while CreateImages draws, so the finished bitmaps do not follow later system color
    /// changes.
    /// </summary>
    private static Color hotColor;

    private static Color normalColor;

    private static Color grayColor;
    
    /// <summary>
    /// The colors are set before CreateImages because every drawing method reads them.
    /// </summary>
    public static void InitializeColors()
    {
        hotColor = SystemColors.ActiveCaptionText;
        normalColor = SystemColors.ControlText;
        grayColor = SystemColors.GrayText;

        // Create default icons control panel images.

        CreateImages();
    }

    /// <summary>
    /// Expects every icon to exist, so it belongs after InitializeColors. A null field makes it
    /// throw before the remaining icons are freed. Nulling the fields afterwards makes getters
    /// return null rather than a disposed bitmap.
    /// </summary>
    public static void DisposeIcons()
    {
        // General.

        plusIcon.Dispose();
        plusHotIcon.Dispose();
        minusIcon.Dispose();
        minusHotIcon.Dispose();
        chevronDownIcon.Dispose();
        chevronDownHotIcon.Dispose();
        chevronUpIcon.Dispose();
        chevronUpHotIcon.Dispose();
        arrowUpIcon.Dispose();
        arrowDownIcon.Dispose();
        disabledIcon.Dispose();
        blankIcon.Dispose();

        plusIcon = null;
        plusHotIcon = null;
        minusIcon = null;
        minusHotIcon = null;
        chevronDownIcon = null;
        chevronDownHotIcon = null;
        chevronUpIcon = null;
        chevronUpHotIcon = null;
        arrowUpIcon = null;
        arrowDownIcon = null;
        disabledIcon = null;
        blankIcon = null;
    }
    
    /// <summary>
    /// Each hot icon is drawn by the same routine as its normal one, with the hot color swapped in.
    /// </summary>
    private static void CreateImages()
    {
        // Set control panel images.

        plusIcon = CreatePlusImage(false);
        plusHotIcon = CreatePlusImage(true);
        minusIcon = CreateMinusImage(false);
        minusHotIcon = CreateMinusImage(true);
        chevronDownIcon = CreateChevronDownImage(false);
        chevronDownHotIcon = CreateChevronDownImage(true);
        chevronUpIcon = CreateChevronUpImage(false);
        chevronUpHotIcon = CreateChevronUpImage(true);
        arrowUpIcon = CreateArrowUpImage();
        arrowDownIcon = CreateArrowDownImage();
        disabledIcon = CreateDisabledImage();
        blankIcon = CreateBlankImage();
    }

    /// <summary>
    /// DrawRectangle with width and height 8 outlines pixels 0 through 8, the full edge of the 9x9
    /// bitmap. The two 5-pixel lines crossing at (4,4) form the plus, and unpainted pixels stay
    /// transparent.
    /// </summary>
    private static Bitmap CreatePlusImage(Boolean hot)
    {
        Bitmap imageStandard = new Bitmap(9, 9);




        // Create control panel image.

        using (Graphics graphics = Graphics.FromImage(imageStandard))
        {
            Pen pen = new Pen(hot ? hotColor : normalColor);

            graphics.DrawRectangle(pen, 0, 0, 8, 8);

            graphics.DrawLine(pen, 2, 4, 6, 4);
            graphics.DrawLine(pen, 4, 2, 4, 6);

            pen.Dispose();
        }

        return imageStandard;
    }

    /// <summary>
    /// Same frame as the plus icon, with only the horizontal bar.
    /// </summary>
    private static Bitmap CreateMinusImage(Boolean hot)
    {
        Bitmap imageStandard = new Bitmap(9, 9);




        // Create control panel image.

        using (Graphics graphics = Graphics.FromImage(imageStandard))
        {
            Pen pen = new Pen(hot ? hotColor : normalColor);

            graphics.DrawRectangle(pen, 0, 0, 8, 8);

            graphics.DrawLine(pen, 2, 4, 6, 4);

            pen.Dispose();
        }

        return imageStandard;
    }

    /// <summary>
    /// Rows of 5, 3 and 1 pixels at y 3, 4 and 5, all centred on column 4, form a triangle pointing
    /// down. The single tip pixel is set directly.
    /// </summary>
    private static Bitmap CreateChevronDownImage(Boolean hot)
    {
        Bitmap imageStandard = new Bitmap(9, 9);




        // Create control panel image.

        using (Graphics graphics = Graphics.FromImage(imageStandard))
        {
            Pen pen = new Pen(hot ? hotColor : normalColor);
            Color center = (hot ? hotColor : normalColor);
            
            graphics.DrawRectangle(pen, 0, 0, 8, 8);
            
            graphics.DrawLine(pen, 2, 3, 6, 3);
            graphics.DrawLine(pen, 3, 4, 5, 4);

            imageStandard.SetPixel(4, 5, center);

            pen.Dispose();
        }

        return imageStandard;
    }

    /// <summary>
    /// Mirror of the down chevron: 5 pixels on row 5, 3 on row 4 and the tip on row 3 point the
    /// triangle up.
    /// </summary>
    private static Bitmap CreateChevronUpImage(Boolean hot)
    {
        Bitmap imageStandard = new Bitmap(9, 9);




        // Create control panel image.

        using (Graphics graphics = Graphics.FromImage(imageStandard))
        {
            Pen pen = new Pen(hot ? hotColor : normalColor);
            Color center = (hot ? hotColor : normalColor);
            
            graphics.DrawRectangle(pen, 0, 0, 8, 8);
            
            graphics.DrawLine(pen, 2, 5, 6, 5);
            graphics.DrawLine(pen, 3, 4, 5, 4);

            imageStandard.SetPixel(4, 3, center);

            pen.Dispose();
        }

        return imageStandard;
    }

    /// <summary>
    /// Column 4 from row 2 to 6 is the shaft. Pixels (3,3),(2,4) and (5,3),(6,4) slant down from
    /// its top to form the head, and this icon has no hot variant.
    /// </summary>
    private static Bitmap CreateArrowUpImage()
    {
        Bitmap imageStandard = new Bitmap(9, 9);




        // Create control panel image.

        using (Graphics graphics = Graphics.FromImage(imageStandard))
        {
            Pen pen = new Pen(normalColor);
            
            graphics.DrawRectangle(pen, 0, 0, 8, 8);

            graphics.DrawLine(pen, 4, 2, 4, 6);

            imageStandard.SetPixel(2, 4, normalColor);
            imageStandard.SetPixel(3, 3, normalColor);

            imageStandard.SetPixel(5, 3, normalColor);
            imageStandard.SetPixel(6, 4, normalColor);

            pen.Dispose();
        }

        return imageStandard;
    }

    /// <summary>
    /// Same shaft, with (3,5),(2,4) and (5,5),(6,4) slanting up from its bottom, so the head points
    /// down.
    /// </summary>
    private static Bitmap CreateArrowDownImage()
    {
        Bitmap imageStandard = new Bitmap(9, 9);




        // Create control panel image.

        using (Graphics graphics = Graphics.FromImage(imageStandard))
        {
            Pen pen = new Pen(normalColor);
            
            graphics.DrawRectangle(pen, 0, 0, 8, 8);

            graphics.DrawLine(pen, 4, 2, 4, 6);

            imageStandard.SetPixel(2, 4, normalColor);
            imageStandard.SetPixel(3, 5, normalColor);

            imageStandard.SetPixel(5, 5, normalColor);
            imageStandard.SetPixel(6, 4, normalColor);

            pen.Dispose();
        }

        return imageStandard;
    }

    /// <summary>
    /// Frame only, in the gray text color.
    /// </summary>
    private static Bitmap CreateDisabledImage()
    {
        Bitmap imageStandard = new Bitmap(9, 9);




        // Create control panel image.

        using (Graphics graphics = Graphics.FromImage(imageStandard))
        {
            Pen pen = new Pen(grayColor);
            
            graphics.DrawRectangle(pen, 0, 0, 8, 8);

            pen.Dispose();
        }

        return imageStandard;
    }

    /// <summary>
    /// Frame only, in the normal text color, at the same size as the other icons.
    /// </summary>
    private static Bitmap CreateBlankImage()
    {
        Bitmap imageStandard = new Bitmap(9, 9);




        // Create control panel image.

        using (Graphics graphics = Graphics.FromImage(imageStandard))
        {
            Pen pen = new Pen(normalColor);

            graphics.DrawRectangle(pen, 0, 0, 8, 8);

            pen.Dispose();
        }

        return imageStandard;
    }
    
    /// <summary>
    /// Every caller gets the same bitmap from these getters, so disposal is left to DisposeIcons.
    /// </summary>
    public static Bitmap PlusIcon()
    {
        return plusIcon;
    }

    public static Bitmap PlusHotIcon()
    {
        return plusHotIcon;
    }

    public static Bitmap MinusIcon()
    {
        return minusIcon;
    }

    public static Bitmap MinusHotIcon()
    {
        return minusHotIcon;
    }

    public static Bitmap ChevronDownIcon()
    {
        return chevronDownIcon;
    }

    public static Bitmap ChevronDownHotIcon()
    {
        return chevronDownHotIcon;
    }

    public static Bitmap ChevronUpIcon()
    {
        return chevronUpIcon;
    }

    public static Bitmap ChevronUpHotIcon()
    {
        return chevronUpHotIcon;
    }

    public static Bitmap ArrowUpIcon()
    {
        return arrowUpIcon;
    }

    public static Bitmap ArrowDownIcon()
    {
        return arrowDownIcon;
    }

    public static Bitmap DisabledIcon()
    {
        return disabledIcon;
    }

    public static Bitmap BlankIcon()
    {
        return blankIcon;
    }
}
