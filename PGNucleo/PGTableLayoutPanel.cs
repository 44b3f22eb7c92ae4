using System.Windows.Forms;

namespace PGNucleo
{
    /// <summary>
    /// TableLayoutPanel con doble búfer, para que no parpadee al añadir controles.
    /// </summary>
    public class PGTableLayoutPanel : TableLayoutPanel
    {
        public PGTableLayoutPanel()
        {
            DoubleBuffered = true;
        }
    }
}
