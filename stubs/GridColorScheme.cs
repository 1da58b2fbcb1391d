// Replacement for MapWinGIS's grid colour scheme types and the map enums (a Windows COM library).
using System.Collections.Generic;

namespace MapWinGIS
{
    /// <summary>
    /// These enums carry only the members this program uses; the MapWinGIS enums have more, and
    /// their numeric values need not match.
    /// </summary>
    public enum ColoringType
    {
        Random,
    }

    public enum GradientModel
    {
        Linear,
    }

    public enum tkTileProvider
    {
        ProviderNone,
    }

    public enum tkFileOpenStrategy
    {
        fosRgbImage,
        fosVectorLayer,
    }

    public enum tkRedrawType
    {
        RedrawSkipDataLayers,
    }

    public enum tkLockMode
    {
        lmLock,
        lmUnlock,
    }

    public class GridColorBreak
    {
        public string Caption { get; set; }
        public double LowValue { get; set; }
        public double HighValue { get; set; }
        /// <summary>
        /// OLE colour (0x00BBGGRR).
        /// </summary>
        public uint LowColor { get; set; }
        public uint HighColor { get; set; }
        public ColoringType ColoringType { get; set; }
        public GradientModel GradientModel { get; set; }
    }

    public class GridColorScheme
    {
        private List<GridColorBreak> m_breaks = new List<GridColorBreak>();

        public int NumBreaks
        {
            get { return m_breaks.Count; }
        }

        public void InsertBreak(GridColorBreak BrkInfo)
        {
            m_breaks.Add(BrkInfo);
        }

        public GridColorBreak get_Break(int Index)
        {
            return m_breaks[Index];
        }
    }
}
