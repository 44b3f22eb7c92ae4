using System.Drawing;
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

        #region Variables
        private readonly Label _LNombre = new Label { Name = "_LNombre", Location = new Point(3, 9), Size = new Size(240, 18) };
        private readonly Label _LEstado = new Label { Name = "_LEstado", Location = new Point(246, 9), Size = new Size(90, 18) };
        private readonly Button _BIniciar = new Button { Name = "_BIniciar", Text = "Iniciar", Location = new Point(340, 4), Enabled = false };
        private readonly Button _BFinalizar = new Button { Name = "_BFinalizar", Text = "Finalizar", Location = new Point(420, 4), Enabled = false };
        private readonly Button _BAbortar = new Button { Name = "_BAbortar", Text = "Abortar", Location = new Point(500, 4), Enabled = false };
        // El último informe decía que la configuración estaba modificada
        private bool _ConfiguracionModificada;
        #endregion

        public PGControlServicio()
        {
            Size = new Size(580, 34);
            Controls.AddRange(new Control[] { _LNombre, _LEstado, _BIniciar, _BFinalizar, _BAbortar });
            _BIniciar.Click += (s, e) => OnBotonIniciar?.Invoke(this);
            _BFinalizar.Click += (s, e) => OnBotonFinalizar?.Invoke(this);
            _BAbortar.Click += (s, e) => OnBotonAbortar?.Invoke(this);
        }

        #region Propiedades
        public PGInfoServicio InfoServicio { get; set; }
        #endregion

        #region Metodos
        public void Actualizar(PGInfoServicio info)
        {
            InfoServicio = info;
            _LNombre.Text = info.Nombre;
            _LEstado.Text = info.Estado.ToString();
            _BIniciar.Enabled = info.Estado == PGServicio.TipoEstadoServicio.Inactivo;
            _BFinalizar.Enabled = info.Estado == PGServicio.TipoEstadoServicio.Activo;
            // Se puede abortar un servicio activo o que no termina su transición
            _BAbortar.Enabled = info.Estado != PGServicio.TipoEstadoServicio.Inactivo && info.Estado != PGServicio.TipoEstadoServicio.Abortando;

            // Se avisa una vez por cambio, hasta que un informe diga que ya se aplicó
            bool avisar = info.ConfiguracionModificada && !_ConfiguracionModificada;
            _ConfiguracionModificada = info.ConfiguracionModificada;
            if (avisar) OnConfiguracionModificada?.Invoke(this);
        }
        #endregion
    }
}
