// Stand-in for the MWLite legend control (MWLite.Symbology.LegendControl.Legend), which lists a map's layers.
// It holds the settings the program gives it and draws nothing.
using System.Drawing;
using System.Windows.Forms;

namespace MWLite.Symbology.LegendControl
{
    public class Legend : Control
    {
        public object Map { get; set; }
        public Color SelectedColor { get; set; }
        public int SelectedLayer { get; set; }
        public bool ShowGroupFolders { get; set; }
        public bool ShowLabels { get; set; }
    }
}
