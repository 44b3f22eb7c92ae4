/*
 * Client window that monitors the server's services and sends commands to them. A 5-second timer,
 * the Actualizar button and form load all send PGEvento_SolicitarInformacionServicios to the
 * server. Each PGEvento_InformacionServicios reply creates or refreshes one PGControlServicio per
 * service ID. The Iniciar, Finalizar, Abortar and configuration events from those controls are
 * sent back to the server as events carrying that control's service ID. The log panel asks the
 * server for its log, writes each received log to a local file, shows when it arrived, and can
 * open it or email it. A server restart disables the services panel until a later info event
 * reports a service as Activo or Inactivo.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.Windows.Forms;
using PGNucleo;
using Eventos;
using ComponentFactory.Krypton.Toolkit;
using System.Collections.Generic;
using PersistenciaBD;

namespace Modulo_HerramientasServidor
{
    /// <summary>
    /// Implements PGIFormulario to set the container toolbar's behaviour and PGIReceptorEventos so
    /// that the event types listed in ClasesEventoRecepcion are delivered to ProcesarEvento.
    /// </summary>
    public class FMonitorServicios : PGVentanaCliente, PGIFormulario, PGIReceptorEventos
    {
        /// <summary>
        /// Holds one entry per service ID seen so far; entries are added together with
        /// _TLServicios.Controls in ProcesarEvento, so both stay in the same order.
        /// </summary>
        private List<PGControlServicio> _ControlesServicio = new List<PGControlServicio>();
        /// <summary>
        /// Set by _BReiniciarServidor_Click and cleared by the first service reported as Activo or
        /// Inactivo after that.
        /// </summary>
        private bool _ReiniciandoServidor;
        /// <summary>
        /// Decoded text of the last received log; it stays null until the first PGEvento_EnviarLog
        /// arrives, and the view and email buttons check for that.
        /// </summary>
        private string _LogRecibido;
        /// <summary>
        /// Local time the last log arrived; when it has no value, ActualizarGCLog shows the "not
        /// received" text.
        /// </summary>
        private DateTime? _FechaLog;
        /// <summary>
        /// Relative path, so the file lands in the process's current working directory, and each
        /// received log overwrites it.
        /// </summary>
        private string _FicheroLogServidor = @"FicheroLogServidor.txt";

        private System.ComponentModel.IContainer components;
        private KryptonHeaderGroup _HGControlServicios;
        private PGTableLayoutPanel _TLServicios;
        private PGControlServicio controlServicio1;
        private ButtonSpecHeaderGroup _BReiniciarServidor;
        private GestorClase _GCLog;
        #region ADMINISTRACION DE VENTANA
        #region Variables

        #endregion

        #region Metodos
        public FMonitorServicios()
        {
            // When PGVentana.InicializarComponentes is false, the designer fields are left unset.
            if (!PGVentana.InicializarComponentes)
                return;
            InitializeComponent();
        }

        /// <summary>
        /// Polling timer; FMonitorServicios_Load sets its interval and handler and starts it, and
        /// FormClosing stops it.
        /// </summary>
        Timer _Timer_ActualizacionServicios = new Timer();
        private void Timer_ActualizacionServicios_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while the request is sent and restarted afterwards, so the next
            // tick comes a full interval after this one.
            _Timer_ActualizacionServicios.Enabled = false;
            _Timer_ActualizacionServicios.Stop();

            this.ContenedorCliente.EnviarEventoAlServidor(new PGEvento_SolicitarInformacionServicios());

            _Timer_ActualizacionServicios.Enabled = true;
            _Timer_ActualizacionServicios.Start();
        }

        PGControlServicio ControlServicioDeIDServicio(int idServicio)
        {
            // Linear search by IDServicio; it returns null for an ID that has no control yet, and
            // ProcesarEvento then creates one.
            return _ControlesServicio.FirstOrDefault(c => c.InfoServicio.IDServicio == idServicio);
        }
        #endregion
        #endregion
        #region FUNCIONALIDAD EXTENDIDA DE VENTANA
        #region Propiedades virtuales

        /// <summary>
        /// Single-instance window; Actualizar is the only toolbar button reported as active.
        /// </summary>
        public bool PermitirMultiplesInstancias { get { return false; } }
        public bool BotonNuevoActivo { get { return false; } }
        public bool BotonBuscarActivo { get { return false; } }
        public bool BotonGuardarActivo { get { return false; } }
        public bool BotonEliminarActivo { get { return false; } }
        public bool BotonActualizarActivo { get { return true; } }
        public bool BotonDeshacerActivo { get { return false; } }
        public bool BotonImprimirActivo { get { return false; } }
        #endregion

        #region Metodos virtuales

        public void OnBotonNuevo() {}
        public void OnBotonBuscar() {}
        public void OnBotonGuardar() {}
        public void OnBotonEliminar() {}
        public void OnBotonActualizar() {
            ContenedorCliente.EnviarEventoAlServidor(new PGEvento_SolicitarInformacionServicios());
        }

        public void OnBotonDeshacer() {
            // Sends the same service information request as OnBotonActualizar.
            ContenedorCliente.EnviarEventoAlServidor(new PGEvento_SolicitarInformacionServicios());
        }

        public void OnBotonImprimir() {}
        #endregion
        #endregion
        #region CLASES IRECEPTOR
        #region Propiedades
        List<Type> PGIReceptorEventos.ClasesEventoRecepcion
        {
            get
            {
                // A new list is built on each read; only these two event types reach
                // ProcesarEvento.
                return new List<Type>
                    {
                        typeof(PGEvento_InformacionServicios),
                        typeof(PGEvento_EnviarLog)
                    };
            }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// The two type checks are independent, so an event is handled by whichever branch matches
        /// its type.
        /// </summary>
        void PGIReceptorEventos.ProcesarEvento(PGEvento evento)
        {
            if (evento is PGEvento_InformacionServicios)
            {
                foreach (PGInfoServicio infoServicio in (evento as PGEvento_InformacionServicios).InfoServicios)
                {
                    #region Habilitar ventana cuando se ha reiniciado el servidor
                    if (_ReiniciandoServidor)
                    {
                        // While a restart is pending, the first service in state Activo or
                        // Inactivo ends the wait; any other state keeps the panel disabled until a
                        // later event.
                        if (infoServicio.Estado == PGServicio.TipoEstadoServicio.Activo || infoServicio.Estado == PGServicio.TipoEstadoServicio.Inactivo)
                        {
                            _ReiniciandoServidor = false;
                            _HGControlServicios.Enabled = true;
                            _HGControlServicios.ValuesPrimary.Heading = Properties.Resources.FMonitorServicios_ControlDeServiciosDelServidor;
                        }
                    }
                    #endregion

                    PGControlServicio control = ControlServicioDeIDServicio(infoServicio.IDServicio);

                    // Unknown IDs get a new control, and its four events are wired to the handlers
                    // below before it is added to both the layout and the list.
                    if (control == null)
                    {
                        control = new PGControlServicio();
                        control.OnBotonIniciar += control_OnBotonIniciar;
                        control.OnBotonFinalizar += control_OnBotonFinalizar;
                        control.OnBotonAbortar += control_OnBotonAbortar;
                        control.OnConfiguracionModificada += control_OnConfiguracionModificada;

                        _TLServicios.Controls.Add(control);
                        _ControlesServicio.Add(control);
                    }

                    // Runs for new and existing controls alike, so InfoServicio is set before any
                    // button handler reads it.
                    control.Actualizar(infoServicio);
                }
            }

            if (evento is PGEvento_EnviarLog)
            {
                PGEvento_EnviarLog eventoLog = evento as PGEvento_EnviarLog;
                _FechaLog = DateTime.Now;
                // The log bytes are decoded as UTF-7 text.
                _LogRecibido = System.Text.Encoding.UTF7.GetString(eventoLog.Log);

                // File.CreateText creates the file or truncates an existing one, so only the
                // latest log is kept on disk.
                StreamWriter archivoLogServidor = File.CreateText(_FicheroLogServidor);
                archivoLogServidor.Write(_LogRecibido);
                archivoLogServidor.Close();
                ActualizarGCLog();
            }
        }

        void control_OnConfiguracionModificada(object sender)
        {
            // Nothing is sent if the user declines; otherwise a restart request is sent for the
            // sender's service.
            if (!PGMessageBox.Preguntar(Properties.Resources.FMonitorServicios_LaConfiguracionDelServicioHaSidoModificadaYNoSeAplicaraHastaQueElServicioSeaReiniciado, "Configuración Modificada")) return;
            PGEvento_ReiniciarServicio eventoReinicio = new PGEvento_ReiniciarServicio();
            eventoReinicio.IDServicio = (sender as PGControlServicio).InfoServicio.IDServicio;
            ContenedorCliente.EnviarEventoAlServidor(eventoReinicio);
        }

        void control_OnBotonAbortar(object sender)
        {
            // Each button handler reads the service ID from the sending PGControlServicio and
            // sends the matching event for that one service.
            PGEvento_AbortarServicio eventoAbortar = new PGEvento_AbortarServicio();
            eventoAbortar.IDServicio = (sender as PGControlServicio).InfoServicio.IDServicio;
            ContenedorCliente.EnviarEventoAlServidor(eventoAbortar);
        }

        void control_OnBotonFinalizar(object sender)
        {
            PGEvento_FinalizarServicio eventoFinalizar = new PGEvento_FinalizarServicio();
            eventoFinalizar.IDServicio = (sender as PGControlServicio).InfoServicio.IDServicio;
            ContenedorCliente.EnviarEventoAlServidor(eventoFinalizar);
        }

        void control_OnBotonIniciar(object sender)
        {
            PGEvento_IniciarServicio eventoIniciar = new PGEvento_IniciarServicio();
            eventoIniciar.IDServicio = (sender as PGControlServicio).InfoServicio.IDServicio;
            ContenedorCliente.EnviarEventoAlServidor(eventoIniciar);
        }

        bool PGIReceptorEventos.RequiereConexionConServidor { get { return true; } }
        #endregion
        #endregion

        private void ActualizarGCLog()
        {
            // Example: before any log arrives the field shows the "not received" text in
            // parentheses; after a log arrives it shows _FechaLog formatted with the current
            // culture.
            if (!_FechaLog.HasValue)
            {
                this._GCLog["FechaRecepcion"].Valor = "(" + Properties.Resources.FMonitorServicios_LogNoRecibido + ")";
                return;
            }

            this._GCLog["FechaRecepcion"].Valor = _FechaLog.Value.ToString();
        }

        private void FMonitorServicios_Load(object sender, EventArgs e)
        {
            // Removing the designer's placeholder controlServicio1 means the table only shows
            // services the server reports.
            _TLServicios.Controls.Clear();

            _Timer_ActualizacionServicios.Enabled = true;
            // 5000 ms between service information requests.
            _Timer_ActualizacionServicios.Interval = 5000;
            _Timer_ActualizacionServicios.Tick += new EventHandler(Timer_ActualizacionServicios_Tick);
            _Timer_ActualizacionServicios.Start();

            // The immediate request fills the list without waiting for the first tick, and
            // ActualizarGCLog shows that no log has been received yet.
            OnBotonActualizar();
            ActualizarGCLog();
        }

        private void _BReiniciarServidor_Click(object sender, EventArgs e)
        {
            if (!PGMessageBox.Preguntar(Properties.Resources.FMonitorServicios_PuedeQueAlgunasVentanasAbiertas, "Confirmación")) return;
            
            // The timer keeps polling after this, and those replies are what let ProcesarEvento
            // re-enable the panel.
            ContenedorCliente.EnviarEventoAlServidor(new PGEvento_ReiniciarServidor());

            _ReiniciandoServidor = true;
            _HGControlServicios.Enabled = false;
            _HGControlServicios.ValuesPrimary.Heading = Properties.Resources.FMonitorServicios_ElServidorSeEstaReiniciandoEsperePorFavor + "..";
        }

        private void FMonitorServicios_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping polling here means no more requests are sent once the window is closing.
            _Timer_ActualizacionServicios.Enabled = false;
            _Timer_ActualizacionServicios.Stop();
        }

        private void _GCLog_BotonClick(object sender, GestorClase.CampoBoton campo, EventArgs e)
        {
            // Buttons are told apart by the Nombre values given to the fields in
            // InitializeComponent.
            if (campo.Nombre == "BotonSolicitarLog")
            {
                ContenedorCliente.EnviarEventoAlServidor(new PGEvento_SolicitarLog());
            }

            if (campo.Nombre == "BotonVisualizarLog")
            {
                if (_LogRecibido == null)
                {
                    PGMessageBox.Avisar(Properties.Resources.FMonitorServicios_NoSeHaRecibidoElLogDelServidor, Properties.Resources.FMonitorServicios_NoSePuedeVisualizarElLog);
                    return;
                }
                // Opens the local log file with the shell's default handler for that file.
                System.Diagnostics.Process.Start(_FicheroLogServidor);
            }

            if (campo.Nombre == "BotonEnviarEmail")
            {
                if (_LogRecibido == null)
                {
                    PGMessageBox.Avisar(Properties.Resources.FMonitorServicios_NoSeHaRecibidoElLogDelServidor, Properties.Resources.FMonitorServicios_NoSePuedeEnviarElLog);
                    return;
                }
                string mensaje = PGDialogoModal.PedirTexto(Properties.Resources.FMonitorServicios_EnviarEmailConElLogDelServidor, Properties.Resources.FMonitorServicios_SiLoDeseaPuedeEscribirInformacionAdicionalParaElInformeDeEnvio, Properties.Resources.Acciones_Apartado_Observaciones, "");
                // A null result from the dialog ends the handler without sending anything.
                if (mensaje == null) return;
                // The body is the user's text, then the PGNotificador header, a newline and the
                // full log.
                ContenedorCliente.EnviarEmailNotificacion(Properties.Resources.FMonitorServicios_LogDeServidor, mensaje + PGNotificador.GenerarCabecera("LOG SERVIDOR")+"\n"+_LogRecibido);

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: PanelCategoria1 holds the services header group with the restart
        /// button, and PanelCategoria2 holds the log GestorClase, whose field names are the ones
        /// used in _GCLog_BotonClick and ActualizarGCLog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMonitorServicios));
            GestorClase.CampoEtiqueta campoEtiqueta1 = new GestorClase.CampoEtiqueta();
            GestorClase.CampoBoton campoBoton1 = new GestorClase.CampoBoton();
            GestorClase.CampoBoton campoBoton2 = new GestorClase.CampoBoton();
            GestorClase.CampoBoton campoBoton3 = new GestorClase.CampoBoton();
            PGVentana.PGCategoriaVentana pgCategoriaVentana1 = new PGVentana.PGCategoriaVentana();
            PGVentana.PGCategoriaVentana pgCategoriaVentana2 = new PGVentana.PGCategoriaVentana();
            this._TLServicios = new PGTableLayoutPanel();
            this.controlServicio1 = new PGControlServicio();
            this._HGControlServicios = new KryptonHeaderGroup();
            this._BReiniciarServidor = new ButtonSpecHeaderGroup();
            this._GCLog = new GestorClase();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria1)).BeginInit();
            this.PanelCategoria1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria2)).BeginInit();
            this.PanelCategoria2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._PanelFondo)).BeginInit();
            this._TLServicios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._HGControlServicios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._HGControlServicios.Panel)).BeginInit();
            this._HGControlServicios.Panel.SuspendLayout();
            this._HGControlServicios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._GCLog)).BeginInit();
            this.SuspendLayout();
            // 
            // PanelCategoria1
            // 
            this.PanelCategoria1.Controls.Add(this._HGControlServicios);
            // 
            // PanelCategoria2
            // 
            this.PanelCategoria2.Controls.Add(this._GCLog);
            // 
            // _TLServicios
            // 
            resources.ApplyResources(this._TLServicios, "_TLServicios");
            this._TLServicios.BackColor = System.Drawing.Color.Transparent;
            this._TLServicios.Controls.Add(this.controlServicio1, 0, 0);
            this._TLServicios.Name = "_TLServicios";
            // 
            // controlServicio1
            // 
            this.controlServicio1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.controlServicio1, "controlServicio1");
            this.controlServicio1.InfoServicio = null;
            this.controlServicio1.Name = "controlServicio1";
            // 
            // _HGControlServicios
            // 
            this._HGControlServicios.AllowButtonSpecToolTips = true;
            this._HGControlServicios.ButtonSpecs.AddRange(new ButtonSpecHeaderGroup[] {
            this._BReiniciarServidor});
            resources.ApplyResources(this._HGControlServicios, "_HGControlServicios");
            this._HGControlServicios.GroupBorderStyle = PaletteBorderStyle.ButtonLowProfile;
            this._HGControlServicios.HeaderStylePrimary = HeaderStyle.Custom2;
            this._HGControlServicios.HeaderVisibleSecondary = false;
            this._HGControlServicios.Name = "_HGControlServicios";
            this._HGControlServicios.Panel.Controls.Add(this._TLServicios);
            this._HGControlServicios.ValuesPrimary.Heading = resources.GetString("_HGControlServicios.ValuesPrimary.Heading");
            this._HGControlServicios.ValuesPrimary.Image = null;
            // 
            // _BReiniciarServidor
            // 
            resources.ApplyResources(this._BReiniciarServidor, "_BReiniciarServidor");
            this._BReiniciarServidor.UniqueName = "4E23AABDA4D142894E23AABDA4D14289";
            this._BReiniciarServidor.Click += new System.EventHandler(this._BReiniciarServidor_Click);
            // 
            // _GCLog
            // 
            this._GCLog.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this._GCLog.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(campoEtiqueta1, "campoEtiqueta1");
            campoEtiqueta1.MostrarCampoValor = true;
            campoEtiqueta1.Nombre = "FechaRecepcion";
            campoEtiqueta1.SeparacionVertical = 3;
            campoEtiqueta1.Tag = null;
            campoEtiqueta1.ValorInicial = null;
            resources.ApplyResources(campoBoton1, "campoBoton1");
            campoBoton1.Nombre = "BotonSolicitarLog";
            campoBoton1.SeparacionVertical = 3;
            campoBoton1.Tag = null;
            resources.ApplyResources(campoBoton2, "campoBoton2");
            campoBoton2.Nombre = "BotonVisualizarLog";
            campoBoton2.SeparacionVertical = 3;
            campoBoton2.Tag = null;
            resources.ApplyResources(campoBoton3, "campoBoton3");
            campoBoton3.Nombre = "BotonEnviarEmail";
            campoBoton3.SeparacionVertical = 3;
            campoBoton3.Tag = null;
            this._GCLog.Configuracion.Add(campoEtiqueta1);
            this._GCLog.Configuracion.Add(campoBoton1);
            this._GCLog.Configuracion.Add(campoBoton2);
            this._GCLog.Configuracion.Add(campoBoton3);
            this._GCLog.ImagenCabecera = null;
            resources.ApplyResources(this._GCLog, "_GCLog");
            this._GCLog.MostrarCabecera = true;
            this._GCLog.MostrarColumnaChecks = false;
            this._GCLog.Name = "_GCLog";
            this._GCLog.OrigenDatos = null;
            this._GCLog.SeparacionCabecera = 13;
            this._GCLog.SeparacionVertical = 3;
            this._GCLog.SoloLectura = false;
            this._GCLog.BotonClick += new GestorClase.Delegate_BotonClick(this._GCLog_BotonClick);
            // 
            // FMonitorServicios
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            pgCategoriaVentana1.Descripcion = null;
            pgCategoriaVentana1.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana1.NumPanel = 0;
            pgCategoriaVentana1.Panel = this.PanelCategoria1;
            pgCategoriaVentana1.SoloLectura = false;
            resources.ApplyResources(pgCategoriaVentana1, "pgCategoriaVentana1");
            resources.ApplyResources(pgCategoriaVentana2, "pgCategoriaVentana2");
            pgCategoriaVentana2.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana2.NumPanel = 1;
            pgCategoriaVentana2.Panel = this.PanelCategoria2;
            pgCategoriaVentana2.SoloLectura = false;
            this.Categorias.Add(pgCategoriaVentana1);
            this.Categorias.Add(pgCategoriaVentana2);
            this.Name = "FMonitorServicios";
            this.Load += new System.EventHandler(this.FMonitorServicios_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FMonitorServicios_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria1)).EndInit();
            this.PanelCategoria1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria2)).EndInit();
            this.PanelCategoria2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._PanelFondo)).EndInit();
            this._TLServicios.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._HGControlServicios.Panel)).EndInit();
            this._HGControlServicios.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._HGControlServicios)).EndInit();
            this._HGControlServicios.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._GCLog)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
