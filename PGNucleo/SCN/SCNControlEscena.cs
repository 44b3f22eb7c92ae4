using System.Windows.Forms;

namespace PGNucleo.SCN
{
    /// <summary>
    /// Control que muestra una SCNEscena.
    /// </summary>
    public class SCNControlEscena : UserControl
    {
        #region Propiedades
        public SCNEscena Escena { get; } = new SCNEscena();
        #endregion
    }
}
