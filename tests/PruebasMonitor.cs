/*
 * Exercises the service monitor window opened as section 4001 in a client container. Each test
 * opens the window and acts on it by clicking buttons or calling its refresh and undo handlers. It
 * then pumps the message loop so queued container events are handled, and reads the state back
 * from labels, enabled flags and files. Every test instance gets its own temporary working
 * directory, set in the constructor and restored and removed in Dispose, so the log file the
 * monitor writes by relative name never collides between tests. Dialogs are answered by queuing
 * answers in Utilidades before the action that opens them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using ComponentFactory.Krypton.Toolkit;
using Eventos;
using Modulo_HerramientasServidor;
using PGNucleo;
using Xunit;

namespace Tests
{
    /// <summary>
    /// El monitor de servicios (apartado 4001) contra el sustituto del servidor de aplicaciones.
    /// El directorio de trabajo es una carpeta temporal, donde el monitor escribe FicheroLogServidor.txt.
    /// </summary>
    public class PruebasMonitor : IDisposable
    {
        /// <summary>
        /// One container per test instance; Dispose releases it only after the working directory
        /// has been restored.
        /// </summary>
        readonly FContenedorCliente _Contenedor = Utilidades.CrearContenedor();
        /// <summary>
        /// A new GUID in "N" form (32 hex digits, no hyphens) makes the folder name unique per
        /// instance.
        /// </summary>
        readonly string _Carpeta = Path.Combine(Path.GetTempPath(), "PruebasMonitor" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the directory that
        /// was current before the constructor switches it.
        /// </summary>
        readonly string _DirectorioAnterior = Environment.CurrentDirectory;

        public PruebasMonitor()
        {
            // The later File.ReadAllText calls use the bare name FicheroLogServidor.txt, so they
            // resolve inside this folder once it is the working directory.
            Directory.CreateDirectory(_Carpeta);
            Environment.CurrentDirectory = _Carpeta;
        }

        public void Dispose()
        {
            // Restoring first means the folder is no longer the process working directory when it
            // is deleted; the recursive delete also removes the log file and any copied
            // Servicios.xml.
            Environment.CurrentDirectory = _DirectorioAnterior;
            Directory.Delete(_Carpeta, true);
            _Contenedor.Dispose();
        }

        #region Utilidades
        FMonitorServicios Abrir()
        {
            // The window's first state arrives through queued events, so pumping before returning
            // lets callers assert on the initial labels straight away.
            FMonitorServicios ventana = Utilidades.Abrir<FMonitorServicios>(4001, _Contenedor);
            Procesar();
            return ventana;
        }

        /// <summary>Atiende los eventos que el contenedor entregó con BeginInvoke.</summary>
        static void Procesar()
        {
            // Each DoEvents call handles the messages already queued; repeating it also runs
            // messages posted while earlier ones were handled. Five passes is a fixed bound, not a
            // wait for idleness.
            for (int i = 0; i < 5; i++) Application.DoEvents();
        }

        static IEnumerable<Control> Todos(Control control)
        {
            // Depth-first pre-order: each child comes before its own descendants, and the root
            // itself is excluded. Tests compare service lists by position, so this order matters.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Todos(c)));
        }

        static List<PGControlServicio> Servicios(Form ventana)
        {
            return Todos(ventana).OfType<PGControlServicio>().ToList();
        }

        static PGControlServicio Servicio(Form ventana, int id)
        {
            // Single throws if no control, or more than one, carries that service ID, so a missing
            // or duplicated service fails the test here.
            return Servicios(ventana).Single(c => c.InfoServicio.IDServicio == id);
        }

        static string Estado(Form ventana, int id)
        {
            // The state label is looked up by its control name among the service control's direct
            // children.
            return Servicio(ventana, id).Controls["_LEstado"].Text;
        }

        static void Pulsar(Form ventana, int id, string boton)
        {
            ((Button)Servicio(ventana, id).Controls[boton]).PerformClick();
            // Pumping after the click lets any queued handling finish before the caller reads
            // labels or buttons.
            Procesar();
        }

        static Button BotonLog(Form ventana, string texto)
        {
            // Log buttons are found by caption; Single fails if the caption is missing or shared.
            return Todos(ventana).OfType<Button>().Single(b => b.Text == texto);
        }

        static Action<Form> Aceptar(Action<string> mensaje)
        {
            // Builds a dialog answer that records "title: message" and then presses accept. For
            // example, a dialog titled "No se puede visualizar el log" showing "No se ha recibido
            // el log del servidor. Solicítelo primero" is recorded as the first warning the log
            // test expects.
            return f => { mensaje(f.Text + ": " + f.Controls.Find("_LMensaje", true).Single().Text); Utilidades.Pulsar("_BAceptar")(f); };
        }
        #endregion

        [Fact]
        public void MuestraUnControlPorServicioQueIniciaFinalizaYAbortaYRefrescaCadaCincoSegundos()
        {
            // Started before the window opens, so the elapsed time checked later covers the whole
            // life of the window's periodic refresh.
            Stopwatch reloj = Stopwatch.StartNew();
            using (FMonitorServicios ventana = Abrir())
            {
                Assert.Equal(new[] { "Servicio de notificaciones Activo", "Servicio de incidencias Inactivo", "Servicio de correo Activo" },
                    Servicios(ventana).Select(c => c.Controls["_LNombre"].Text + " " + c.Controls["_LEstado"].Text));
                // Encodes the enabled state of start, finish and abort as 1 or 0 in that order;
                // "0,1,1" for an active service means only start is disabled.
                Func<int, string> botones = id => string.Join(",", new[] { "_BIniciar", "_BFinalizar", "_BAbortar" }.Select(b => Servicio(ventana, id).Controls[b].Enabled ? "1" : "0"));
                Assert.Equal("0,1,1", botones(1));
                Assert.Equal("1,0,0", botones(2));

                // Cada orden pasa por su transición y se asienta con la petición siguiente (Actualizar, Deshacer)
                Pulsar(ventana, 2, "_BIniciar");
                // During the transition only abort stays enabled, so "0,0,1" is expected next.
                Assert.Equal("Iniciando", Estado(ventana, 2));
                Assert.Equal("0,0,1", botones(2));
                ventana.OnBotonActualizar();
                Procesar();
                Assert.Equal("Activo", Estado(ventana, 2));
                Pulsar(ventana, 2, "_BFinalizar");
                Assert.Equal("Finalizando", Estado(ventana, 2));
                ventana.OnBotonDeshacer();
                Procesar();
                Assert.Equal("Inactivo", Estado(ventana, 2));

                Pulsar(ventana, 1, "_BAbortar");
                Assert.Equal("Abortando", Estado(ventana, 1));
                // After an abort all three buttons are disabled, so nothing more can be ordered
                // until the state settles.
                Assert.Equal("0,0,0", botones(1));
                // Sin pedir nada, el temporizador lo hace a los 5 s de abrir
                while (Estado(ventana, 1) == "Abortando" && reloj.Elapsed.TotalSeconds < 8)
                {
                    // Polls every 20 ms and pumps messages so the window can handle its periodic
                    // refresh; the 8 second cap stops the loop if no refresh ever comes.
                    Thread.Sleep(20);
                    Procesar();
                }
                Assert.Equal("Inactivo", Estado(ventana, 1));
                // The lower bound of 5 s confirms the state did not settle before the refresh
                // interval; 8 matches the loop's cap.
                Assert.InRange(reloj.Elapsed.TotalSeconds, 5, 8);
                ventana.Close();
            }
        }

        [Fact]
        public void UnaConfiguracionModificadaPreguntaUnaVezYReiniciaElServicioSiSeAcepta()
        {
            // A private copy in the temp folder lets the test rewrite the service file without
            // touching the one beside the test binaries; the container's server is then replaced
            // by one reading that copy.
            string fichero = Path.Combine(_Carpeta, "Servicios.xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Servicios.xml"), fichero);
            _Contenedor.Servidor = new Servidor.ServidorAplicaciones(fichero);
            using (FMonitorServicios ventana = Abrir())
            {
                XDocument servicios = XDocument.Load(fichero);
                // Every service except ID 2 gets a changed configuration; with the three services
                // listed, services 1 and 3 become modified, which yields two prompts.
                foreach (XElement servicio in servicios.Root.Elements().Where(s => (int)s.Attribute("ID") != 2))
                    servicio.SetAttributeValue("Configuracion", "Cambiada");
                servicios.Save(fichero);

                // Queued answers are used in the order the prompts appear: the first (service 1)
                // gets Sí and restarts, the second (service 3) gets No and stays active.
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BNo"));
                ventana.OnBotonActualizar();
                Procesar();
                // As the Assert.Throws further down shows, this throws when a queued answer is
                // left unused, so it confirms both prompts appeared.
                Utilidades.SinRespuestasPendientes();
                Assert.Equal("Reiniciando", Estado(ventana, 1));
                Assert.Equal("Activo", Estado(ventana, 3));

                // El reinicio aplica la configuración; el servicio al que se dijo No no vuelve a preguntar
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                ventana.OnBotonActualizar();
                Procesar();
                // The exception means the queued Sí was never consumed: neither the restarted
                // service nor the refused one asks again.
                Assert.Throws<InvalidOperationException>(() => Utilidades.SinRespuestasPendientes());
                Assert.Equal("Activo", Estado(ventana, 1));
                // The restart clears service 1's modified flag; service 3 keeps it because it was
                // refused rather than restarted.
                Assert.False(Servicio(ventana, 1).InfoServicio.ConfiguracionModificada);
                Assert.True(Servicio(ventana, 3).InfoServicio.ConfiguracionModificada);
                ventana.Close();
            }
        }

        [Fact]
        public void ReiniciarElServidorDeshabilitaElGrupoHastaQueUnInformeMuestraActivoOInactivo()
        {
            using (FMonitorServicios ventana = Abrir())
            {
                // The header group that holds all service controls; its first button spec is the
                // one that asks to restart the server.
                KryptonHeaderGroup grupo = (KryptonHeaderGroup)ventana.Controls.Find("_HGControlServicios", true).Single();
                // Answering No to the confirmation leaves the group enabled and the service states
                // unchanged.
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BNo"));
                grupo.ButtonSpecs[0].PerformClick();
                Procesar();
                Assert.True(grupo.Enabled);
                Assert.Equal("Activo", Estado(ventana, 1));

                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                grupo.ButtonSpecs[0].PerformClick();
                Procesar();
                Utilidades.SinRespuestasPendientes();
                // While the restart is pending, the group is disabled, its heading is replaced and
                // every service shows Reiniciando.
                Assert.False(grupo.Enabled);
                Assert.Equal("El servidor se está reiniciando, espere por favor..", grupo.ValuesPrimary.Heading);
                Assert.All(Servicios(ventana), c => Assert.Equal("Reiniciando", c.Controls["_LEstado"].Text));

                // The next report with active or inactive states re-enables the group, restores
                // its heading and shows the same states as before the restart.
                ventana.OnBotonActualizar();
                Procesar();
                Assert.True(grupo.Enabled);
                Assert.Equal("Control de servicios del servidor", grupo.ValuesPrimary.Heading);
                Assert.Equal(new[] { "Activo", "Inactivo", "Activo" }, Servicios(ventana).Select(c => c.Controls["_LEstado"].Text));
                ventana.Close();
            }
        }

        [Fact]
        public void ElLogSeSolicitaSeGuardaYSeEnviaPorCorreoConUnaNota()
        {
            // Mail output goes to a folder beside the test binaries; deleting it first means the
            // absence checks and the single-file lookup depend only on this run.
            string salida = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CorreoSaliente");
            if (Directory.Exists(salida)) Directory.Delete(salida, true);
            List<string> avisos = new List<string>();
            using (FMonitorServicios ventana = Abrir())
            {
                GestorClase log = (GestorClase)ventana.Controls.Find("_GCLog", true).Single();
                // Before any request, the reception field holds placeholder text instead of a
                // date.
                Assert.Equal("(Log no recibido)", log["FechaRecepcion"].Valor);
                // One answer per warning; Aceptar records each warning's title and message in
                // avisos.
                Utilidades.Responder("PGMessageBox", Aceptar(avisos.Add));
                Utilidades.Responder("PGMessageBox", Aceptar(avisos.Add));
                BotonLog(ventana, "Visualizar log").PerformClick();
                BotonLog(ventana, "Enviar por e-mail").PerformClick();
                Assert.Equal(new[] { "No se puede visualizar el log: No se ha recibido el log del servidor. Solicítelo primero",
                    "No se puede enviar el log: No se ha recibido el log del servidor. Solicítelo primero" }, avisos);
                // Neither of the refused actions wrote any mail.
                Assert.False(Directory.Exists(salida));

                // Starting service 2 first means the requested log must list it as active.
                Pulsar(ventana, 2, "_BIniciar");
                BotonLog(ventana, "Solicitar log").PerformClick();
                Procesar();
                // DateTime.Parse throws if the field still holds the placeholder, so this line
                // asserts that the log arrived.
                DateTime.Parse((string)log["FechaRecepcion"].Valor);
                string texto = File.ReadAllText("FicheroLogServidor.txt");
                Assert.Contains("Servidor iniciado con 3 servicios", texto);
                Assert.Contains("Servicio de incidencias: Activo", texto);

                // Cancelling the note dialog aborts the send, so the output folder still does not
                // exist.
                Utilidades.Responder("PGDialogoModal", Utilidades.Pulsar("_BCancelar"));
                BotonLog(ventana, "Enviar por e-mail").PerformClick();
                Assert.False(Directory.Exists(salida));
                // The text typed into the note dialog becomes the first body text of the mail,
                // right after the subject.
                Utilidades.Responder("PGDialogoModal", f => { f.Controls.Find("_TTexto", true).Single().Text = "Revisar el reinicio"; Utilidades.Pulsar("_BAceptar")(f); });
                BotonLog(ventana, "Enviar por e-mail").PerformClick();
                Utilidades.SinRespuestasPendientes();
                // Single asserts that exactly one mail file was written.
                string correo = File.ReadAllText(Directory.GetFiles(salida).Single());
                // Mail layout checked: subject line, blank line, the note, a LOG SERVIDOR marker,
                // and the saved log text at the very end after a newline.
                Assert.StartsWith("Asunto: Log de servidor\n\nRevisar el reinicio", correo);
                Assert.Contains("LOG SERVIDOR", correo);
                Assert.EndsWith("\n" + texto, correo);
                ventana.Close();
            }
        }

        /// <summary>Ventana que recibe solo el log.</summary>
        class ReceptorLog : Form, PGIReceptorEventos
        {
            /// <summary>
            /// Each entry is the event type name plus the managed thread ID that delivered it, so
            /// the test can compare it with its own thread.
            /// </summary>
            public readonly List<string> Recibidos = new List<string>();
            /// <summary>
            /// Lists only the log event type, so service information events sent to the container
            /// are not recorded here.
            /// </summary>
            public List<Type> ClasesEventoRecepcion { get { return new List<Type> { typeof(PGEvento_EnviarLog) }; } }
            public void ProcesarEvento(PGEvento evento) { Recibidos.Add(evento.GetType().Name + " " + Thread.CurrentThread.ManagedThreadId); }
            public bool RequiereConexionConServidor { get { return true; } }
        }

        [Fact]
        public void LosEventosDelServidorLleganEnElHiloDeLaInterfazALasVentanasQueRecibenSuClase()
        {
            using (FMonitorServicios ventana = Abrir())
            using (ReceptorLog receptor = new ReceptorLog())
            {
                receptor.Show();
                PGInfoServicio nuevo = new PGInfoServicio { IDServicio = 9, Nombre = "Servicio nuevo", Estado = PGServicio.TipoEstadoServicio.Activo };
                // Both events are raised on a thread-pool thread and the test waits for it to
                // finish, so delivery has to cross back to the UI thread.
                Task.Run(() =>
                {
                    // Service ID 9 is not among the initial three, so it should add a fourth
                    // control.
                    _Contenedor.RecibirEventoDelServidor(new PGEvento_InformacionServicios { InfoServicios = { nuevo } });
                    // UTF-7 encodes plain ASCII letters as themselves, so the bytes are those of
                    // "log" and the file must read back exactly "log".
                    _Contenedor.RecibirEventoDelServidor(new PGEvento_EnviarLog { Log = System.Text.Encoding.UTF7.GetBytes("log") });
                }).Wait();
                // Nothing has arrived yet, because delivery waits for the message loop, which has
                // not been pumped since the events were sent.
                Assert.Empty(receptor.Recibidos);
                Procesar();
                // A single entry tagged with the test thread's ID: the log event reached the
                // receiver on the thread that created the windows, and the service event was
                // filtered out.
                Assert.Equal(new[] { "PGEvento_EnviarLog " + Thread.CurrentThread.ManagedThreadId }, receptor.Recibidos);
                // The service event still reached the monitor even though the receiver ignored it.
                Assert.Equal(4, Servicios(ventana).Count);
                Assert.Equal("log", File.ReadAllText("FicheroLogServidor.txt"));
                receptor.Close();
                ventana.Close();
            }
        }
    }
}
