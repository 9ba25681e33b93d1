using System.Windows.Forms;
using AxShockwaveFlashObjects;

namespace GlobeSpotterAPI
{
    /// <summary>
    /// The control a host application puts on its form; it shows the viewer's Flash control,
    /// docked to fill it.
    /// </summary>
    public class GlobeSpotterGUI : UserControl
    {
        internal GlobeSpotterGUI(AxShockwaveFlash flash)
        {
            flash.Dock = DockStyle.Fill;
            Controls.Add(flash);
        }
    }
}
