// Stand-in for the MapWinGIS map control (AxMapWinGIS.AxMap, an ActiveX renderer). It keeps the list of layers
// that the program adds and draws nothing.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MapWinGIS;

namespace AxMapWinGIS
{
    public class AxMap : Control, ISupportInitialize
    {
        private List<string> m_layers = new List<string>();

        public AxHost.State OcxState { get; set; }
        public tkTileProvider TileProvider { get; set; }

        public string VersionNumber
        {
            get { return typeof(AxMap).Assembly.GetName().Version.ToString(); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void RemoveAllLayers()
        {
            m_layers.Clear();
        }

        /// <summary>
        /// Returns the new layer's handle, its place in the list.
        /// </summary>
        public int AddLayerFromFilename(string Filename, tkFileOpenStrategy openStrategy, bool visible)
        {
            m_layers.Add(Filename);
            return m_layers.Count - 1;
        }

        public void set_ShapeLayerDrawFill(int LayerHandle, bool pVal)
        {
        }

        public void Redraw2(tkRedrawType RedrawType)
        {
        }

        public void LockWindow(tkLockMode LockMode)
        {
        }

        public bool SetImageLayerColorScheme(int LayerHandle, object ColorScheme)
        {
            return true;
        }

        public bool MoveLayerTop(int InitialPosition)
        {
            return true;
        }

        public void ZoomToLayer(int LayerHandle)
        {
        }
    }
}
