/*
 * Appends one break to a MapWinGIS grid colour scheme, converting both System.Drawing colours into
 * the OLE numbers the break stores.
 */
using System.Drawing;
using MapWinGIS;

namespace HMS.MW4.COMMON
{
    public static class clsColor
    {
        /// <summary>
        /// Adds one break with the given caption, bounds and colours to the scheme.
        /// </summary>
        public static void SetGridColorBreakProperty(GridColorScheme gcs, string strCaption, double dblLowValue, double dblHighValue,
            Color lowColor, Color highColor, ColoringType coloringType, GradientModel gradientModel)
        {
            GridColorBreak brk = new GridColorBreak();
            brk.Caption = strCaption;
            brk.LowValue = dblLowValue;
            brk.HighValue = dblHighValue;
            // ToOle puts red in the low byte, so Color.Red becomes 0x0000FF; the int result is
            // cast to uint for the break's colour property.
            brk.LowColor = (uint)ColorTranslator.ToOle(lowColor);
            brk.HighColor = (uint)ColorTranslator.ToOle(highColor);
            brk.ColoringType = coloringType;
            brk.GradientModel = gradientModel;
            gcs.InsertBreak(brk);
        }
    }
}
