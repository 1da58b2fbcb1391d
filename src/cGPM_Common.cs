/*
 * Builds a grid colour scheme for rainfall classes.
 */
using System;

namespace VelveVio
{
    static class cGPM_Common
    {

        /// <summary>
        /// Creates one transparent break, then iClassValidCount shaded breaks, then one open-ended
        /// blue break.
        /// </summary>
        public static MapWinGIS.GridColorScheme makeGCS(int iClassValidCount, int intStep_mm)
        {
            MapWinGIS.GridColorScheme gcs = new MapWinGIS.GridColorScheme();

            HMS.MW4.COMMON.clsColor.SetGridColorBreakProperty(gcs,
                "No Rainfall", -1d, 0d, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent,
                MapWinGIS.ColoringType.Random, MapWinGIS.GradientModel.Linear);

            // Break bounds are ten times the values shown in the labels.
            int intM = 10;
            //local class
            for (int i = 0; i < iClassValidCount; i++)
            {
                // Scales i across 0 to 255; for example, with 5 classes and i = 2 this gives 102,
                // so the colour is (153, 153, 255).
                double start = i * 255d / iClassValidCount;
                int i16_start = Convert.ToInt16(start);

                // The colour is opaque, going from white at i = 0 toward blue as i rises.
                System.Drawing.Color def_color = System.Drawing.Color.FromArgb(255, (255 - i16_start), (255 - i16_start), 255); //R G B n(A) (alpha) 
                // For example, with a step of 10 and i = 2, the label is "20 < x ≤ 30" and the
                // bounds are 200 to 300.
                int intBrkValueStart = i * intStep_mm;
                string strValue = string.Format("{0} < x ≤ {1}", intBrkValueStart, intBrkValueStart + intStep_mm);
                HMS.MW4.COMMON.clsColor.SetGridColorBreakProperty(gcs,
                    strValue, intBrkValueStart * intM, (intBrkValueStart + intStep_mm) * intM, def_color, def_color,
                    MapWinGIS.ColoringType.Random, MapWinGIS.GradientModel.Linear);
            }

            // Covers everything above the last class; with 5 classes and a step of 10, it runs
            // from 500 to 1000400. With zero classes the loop is skipped and this break starts at
            // 0.
            HMS.MW4.COMMON.clsColor.SetGridColorBreakProperty(gcs,
                string.Format("{0} < x", iClassValidCount * intStep_mm), iClassValidCount * intStep_mm * intM, (iClassValidCount + 9999) * intStep_mm * intM, System.Drawing.Color.Blue, System.Drawing.Color.Blue,
                MapWinGIS.ColoringType.Random, MapWinGIS.GradientModel.Linear);
            return gcs;
            
        }
    }
}
