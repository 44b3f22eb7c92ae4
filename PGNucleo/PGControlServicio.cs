using System;
using System.Windows.Forms;
using Eventos;

namespace PGNucleo
{
    /// <summary>
    /// Ficha de un servicio del servidor en el monitor: su estado y los botones para iniciarlo,
    /// finalizarlo o abortarlo.
    /// </summary>
    public class PGControlServicio : UserControl
    {
        #region Eventos
        public delegate void Delegate_AccionServicio(object sender);

        public event Delegate_AccionServicio OnBotonIniciar;
        public event Delegate_AccionServicio OnBotonFinalizar;
        public event Delegate_AccionServicio OnBotonAbortar;
        public event Delegate_AccionServicio OnConfiguracionModificada;
        #endregion

        #region Propiedades
        public PGInfoServicio InfoServicio { get; set; }
        #endregion

        #region Metodos
        public void Actualizar(PGInfoServicio info)
        {
            // Issue 5: mostrar el estado del servicio
            throw new NotImplementedException();
        }
        #endregion
    }
}
