/*
 * Edits one notification rule in two panels: _GCConfiguracion binds the rule's own fields, and
 * _GCAcciones binds its action configuration, which is stored inside the rule and read from it
 * separately. DC and Regla must be set before Load, which fills both combo lists from DC and then
 * binds both panels. Validar checks both panels without changing Regla. LeerDatosDeControles
 * copies the edits back into Regla, and it writes the action configuration only if that panel
 * changed.
 */
using BD;
using ComponentFactory.Krypton.Toolkit;
using PAComun;
using PAComun.Clases;
using PGNucleo;
using static PGNucleo.GestorClase;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Modulo_HerramientasServidor
{
    public partial class FReglaIncidencias : KryptonForm
    {
        /// <summary>
        /// EscribirDatosEnControles queries this for both combo lists, so it must be set before the
        /// form loads.
        /// </summary>
        public BDDataContext DC { set; get; }
        /// <summary>
        /// Becomes the data source of _GCConfiguracion and holds the stored action configuration,
        /// so it must be non-null by Load.
        /// </summary>
        public REC_ReglaNotificacion Regla { set; get; }

        public FReglaIncidencias()
        {
            InitializeComponent();
        }

        private void FReglaIncidencias_Load(object sender, EventArgs e)
        {

            _GCConfiguracion["IDTipoIncidencia"].Etiqueta = Properties.Resources.Acciones_Apartado_TipoDeIncidencia;
            _GCConfiguracion["IDTipoIncidencia"].TextoAyuda = Properties.Resources.FReglaIncidencias_EstaReglaAplicaraCuandoSeProduzcaUnaIncidencia_Etc;

            _GCConfiguracion["IDTipoRecurso"].Etiqueta = Properties.Resources.Acciones_Apartado_TipoDeRecurso;
            _GCConfiguracion["IDTipoRecurso"].TextoAyuda = Properties.Resources.FReglaIncidencias_EstaReglaAplicaraCuandoSeProduzcaUnaInciTipoRec_Etc;

            // The labels are set first and the data written after, so the combos already have
            // their lists when the ID values are shown.
            EscribirDatosEnControles();
        }

        #region PUBLICAS

        public bool Validar()
        {
            if (!_GCConfiguracion.ValidarCampos())
                return false;

            // The actions are read into their own object (not the rule) so Validar checks what was edited
            _GCAcciones.LeerDatosDeControles();
            ConfiguracionAccionesNotificacion conf = _GCAcciones.Objeto as ConfiguracionAccionesNotificacion;

            try
            {
                // Any exception from the check is shown to the user with its message and becomes
                // false, so callers only get a bool.
                conf.Validar();
            }
            catch (Exception e)
            {
                PGMessageBox.Avisar(Properties.Resources.FReglaIncidencias_SeHaDetectadoUnErrorEnLaRegla + ": " + e.Message);
                return false;
            }

            return true;
        }

        public void LeerDatosDeControles()
        {
            _GCConfiguracion.LeerDatosDeControles();

            _GCAcciones.LeerDatosDeControles();

            // If the actions were not edited, the stored configuration in Regla is left exactly as
            // it was.
            if (_GCAcciones.DatosModificados)
            {
                try
                {
                    Regla.EscribirConfiguracion(_GCAcciones.Objeto as ConfiguracionAccionesNotificacion);

                }
                catch (Exception e)
                {
                    PGMessageBox.Avisar(Properties.Resources.FReglaIncidencias_SeHaProducidoUnErrorGuardandoLaConfiguracionDe_Etc + ": " + e.Message);

                    // If writing fails, the stored configuration is cleared, and the next load
                    // falls back to a new default instance.
                    Regla.Configuracion = null;
                }
            }


        }
        #endregion

        #region PRIVADAS
        private void EscribirDatosEnControles()
        {
            (_GCConfiguracion["IDTipoRecurso"] as CampoCombo).SetDataSource(Buscadores.GetListaTiposRecurso(DC).OrderBy(x => x.Referencia).ToList(), "Referencia", "ID");
            (_GCConfiguracion["IDTipoIncidencia"] as CampoCombo).SetDataSource(DC.REC_TipoIncidencias.OrderBy(x => x.Nombre).ToList(), "Nombre", "ID");

            _GCConfiguracion.OrigenDatos = new OrigenDatos_Objeto(typeof(REC_ReglaNotificacion), Regla);
            _GCConfiguracion.EscribirDatosEnControles();

            ConfiguracionAccionesNotificacion conf;

            try
            {
                // A configuration that cannot be read is treated like a missing one, so the form
                // still opens with defaults.
                conf = Regla.LeerConfiguracion();
            }
            catch (Exception) { conf = null; }

            if (conf == null)
                conf = PGObjetoSerializableXML.CrearInstancia("ConfiguracionAccionesNotificacion") as ConfiguracionAccionesNotificacion;

            _GCAcciones.OrigenDatos = new OrigenDatos_Objeto(typeof(ConfiguracionAccionesNotificacion), conf);
            // The designer gives _GCAcciones no fields, so its fields are built here after the
            // data source is assigned.
            _GCAcciones.RegenerarConfiguracionDefecto();

            _GCAcciones.EscribirDatosEnControles();
        }
        #endregion
    }
}
