/*
 * Drives the centre configuration window through its phone list and its background images,
 * checking the grid, the database and the events the test server receives. Preparar resets the
 * centre's agenda rows (those with no IDPersona) and rewrites the general configuration before
 * each test. Abrir builds a container wired to this instance's ServidorPrueba, so the events sent
 * on save can be counted. Modal dialogs and the file chooser are answered by responses registered
 * before the click that opens them. Pulsar asserts that a panel button is enabled before pressing
 * it, as a user would need.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BD;
using Eventos;
using Modulo_HerramientasServidor;
using PAComun.Clases;
using PAComun.Clases.Areas.NewSistemaCodificaciones.Eventos;
using PGNucleo;
using Xunit;
using static Tests.Utilidades;

namespace Tests
{
    /// <summary>
    /// Configuración del centro (apartado 4004): la agenda de teléfonos del centro y los fondos
    /// </summary>
    [Collection("BD")]
    public class PruebasCentro
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test starts with its own
        /// server and an empty event list.
        /// </summary>
        readonly ServidorPrueba _Servidor = new ServidorPrueba();

        #region Utilidades
        /// <summary>Deja la agenda del centro con estos teléfonos ("telefono:nombre") y sin fondos.</summary>
        static void Preparar(params string[] telefonos)
        {
            using (BDDataContext dc = new BDDataContext())
            {
                // Only rows with no IDPersona belong to the centre agenda; a person's phones are
                // left alone.
                dc.PAC_TelefonoAgendas.DeleteAllOnSubmit(dc.PAC_TelefonoAgendas.Where(t => t.IDPersona == null));
                // Each entry is split at ':' into phone and name, so "600:Ana" gives Telefono 600
                // and Nombre Ana; an entry without ':' makes the [1] index throw
                // IndexOutOfRangeException.
                dc.PAC_TelefonoAgendas.InsertAllOnSubmit(telefonos.Select(t => new PAC_TelefonoAgenda { Telefono = t.Split(':')[0], Nombre = t.Split(':')[1] }));
                dc.SubmitChanges();
            }
            // Rewrites the general configuration before any window loads it, so each test starts
            // from that state.
            new PGConfiguracionNucleo().EscribirEnBD(PGConfiguracion.TipoConfiguracion.General, 1);
        }

        static string[] EnBD()
        {
            // AsEnumerable moves the concatenation and the ordering into memory; the result is
            // sorted, so comparisons do not depend on database order.
            using (BDDataContext dc = new BDDataContext())
                return dc.PAC_TelefonoAgendas.Where(t => t.IDPersona == null).AsEnumerable().Select(t => t.Telefono + ":" + t.Nombre).OrderBy(t => t).ToArray();
        }

        FConfiguracionCentro Abrir()
        {
            FContenedorCliente contenedor = Utilidades.CrearContenedor();
            // Set before the window opens so the events it sends on save land in
            // _Servidor.Eventos.
            contenedor.Servidor = _Servidor;
            return Utilidades.Abrir<FConfiguracionCentro>(4004, contenedor);
        }

        static DataGridView Grid(Form f)
        {
            return Control<DataGridView>(f, "_gridTelefonosCentro");
        }

        static string[] Filas(Form f)
        {
            // Pairs the first two cells of each row as "telefono:nombre", in grid order, matching
            // the format Preparar takes.
            return Grid(f).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + ":" + r.Cells[1].Value).ToArray();
        }

        /// <summary>Selecciona la fila y pulsa el botón del panel de teléfonos, que el usuario solo puede pulsar si está activo.</summary>
        static void Pulsar(Form f, string boton, int fila = -1)
        {
            // A negative fila keeps the current cell; otherwise that row becomes current, which is
            // the row edit and delete act on.
            if (fila >= 0) Grid(f).CurrentCell = Grid(f).Rows[fila].Cells[0];
            // The button name is the failure message, so a disabled button fails the test by name
            // instead of the click silently doing nothing.
            Assert.True(Control<ToolStrip>(Control<PGControlPanelGestion>(f, "_panelTelefonosCentro"), "_Barra").Items[boton].Enabled, boton);
            Boton(f, "_panelTelefonosCentro", boton);
        }

        static GestorClase Gestor(Form dialogo)
        {
            // The modal dialog hosts a GestorClase whose indexer returns a field by name, with its
            // Valor and Error.
            return (GestorClase)((PGDialogoModal)dialogo).Control;
        }

        /// <summary>Escribe teléfono y nombre en el diálogo de la entrada y lo acepta.</summary>
        static Action<Form> Rellenar(string telefono, string nombre)
        {
            // Both fields are set before accepting, so validation sees the pair together.
            return d => { Gestor(d)["Telefono"].Valor = telefono; Gestor(d)["Nombre"].Valor = nombre; Utilidades.Pulsar("_BAceptar")(d); };
        }

        /// <summary>Contesta el selector de ficheros con esa ruta.</summary>
        static void ElegirFichero(string ruta)
        {
            Utilidades.Responder("", d =>
            {
                // Deja terminar las miniaturas del selector de Mono: cerrarlo con ellas en curso lo bloquea
                for (int i = 0; i < 25; i++) { Application.DoEvents(); Thread.Sleep(20); }
                // The file name box is the only ComboBox with DropDown style, and the Open button
                // is found by its text; Single throws if either is missing or repeated.
                d.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = ruta;
                d.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
            });
        }
        #endregion

        [Fact]
        public void NuevoEditarYBorrarTelefonosYGuardar()
        {
            // 600 and 700 are the centre's entries; the person's 900 added next must not show in
            // the grid or in EnBD.
            Preparar("600:Ana", "700:Luis");
            using (BDDataContext dc = new BDDataContext())
            {
                // Los teléfonos de una persona no son de la agenda del centro
                PAC_Persona persona = new PAC_Persona { NombreCompleto = "Persona" };
                dc.PAC_Personas.InsertOnSubmit(persona);
                dc.SubmitChanges();
                dc.PAC_TelefonoAgendas.InsertOnSubmit(new PAC_TelefonoAgenda { Telefono = "900", Nombre = "Persona", IDPersona = persona.ID });
                dc.SubmitChanges();
            }
            using (FConfiguracionCentro f = Abrir())
            {
                Assert.Equal(new[] { "600:Ana", "700:Luis" }, Filas(f));
                Utilidades.Responder("PGDialogoModal", Rellenar("800", "Eva"));
                // The new entry 800 Eva is appended as row 2.
                Pulsar(f, "_BNuevo");
                // Una entrada sin guardar no se edita
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BAceptar"));
                // Row 2 is the unsaved 800 Eva; the warning that appears is accepted and no edit
                // dialog opens.
                Pulsar(f, "_BEditar", 2);
                // Una entrada conserva su nombre
                Utilidades.Responder("PGDialogoModal", Rellenar("601", "Ana"));
                // Row 0 is 600 Ana; keeping the name Ana is accepted, so the duplicate check does
                // not count the entry being edited.
                Pulsar(f, "_BEditar", 0);
                // Borrar pregunta antes
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BNo"));
                // Answering No leaves all three rows in place.
                Pulsar(f, "_BEliminar", 1);
                Assert.Equal(new[] { "601:Ana", "700:Luis", "800:Eva" }, Filas(f));
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                // Yes removes row 1, 700 Luis.
                Pulsar(f, "_BEliminar", 1);
                // Nothing is sent to the server before saving.
                Assert.Empty(_Servidor.Eventos);

                f.OnBotonGuardar();
                Utilidades.SinRespuestasPendientes();
                // EnBD reads only centre rows, so the person's 900 does not appear.
                Assert.Equal(new[] { "601:Ana", "800:Eva" }, EnBD());
                // Saving sends exactly one agenda event, of type ModificacionCentro, and leaves no
                // pending changes.
                Assert.Equal(PAEvento_AgendaModificada.TipoAgendaModificada.ModificacionCentro, ((PAEvento_AgendaModificada)_Servidor.Eventos.Single()).Tipo);
                Assert.False(f.HayDatosModificados());
            }
        }

        [Fact]
        public void LosObligatoriosYRepetidosSeMarcanEnSuCampoYElDialogoSigueAbierto()
        {
            Preparar("600:Ana", "700:Luis");
            using (FConfiguracionCentro f = Abrir())
            {
                List<string> errores = new List<string>();
                // Each handler first records the errors left on the fields by the previous
                // Aceptar, since a rejected dialog stays open and the next registered response
                // acts on it.
                Action<Form> anotar = d => errores.Add(Gestor(d)["Telefono"].Error + "|" + Gestor(d)["Nombre"].Error);
                // Accepting the empty new entry yields Campo obligatorio on both fields, recorded
                // by the next handler as the first entry.
                Utilidades.Responder("PGDialogoModal", Utilidades.Pulsar("_BAceptar"));
                // Against 600 Ana and 700 Luis: 600 Otro repeats a phone, 900 Luis repeats a name
                // and 700 Ana repeats both, giving the second to fourth entries; the handler at
                // 361 records that last pair and cancels.
                Utilidades.Responder("PGDialogoModal", d => { anotar(d); Rellenar("600", "Otro")(d); });
                Utilidades.Responder("PGDialogoModal", d => { anotar(d); Rellenar("900", "Luis")(d); });
                Utilidades.Responder("PGDialogoModal", d => { anotar(d); Rellenar("700", "Ana")(d); });
                Utilidades.Responder("PGDialogoModal", d => { anotar(d); Utilidades.Pulsar("_BCancelar")(d); });
                Pulsar(f, "_BNuevo");
                // Una edición rechazada y cancelada no cambia la entrada
                Utilidades.Responder("PGDialogoModal", Rellenar("600", "Luis"));
                Utilidades.Responder("PGDialogoModal", d => { anotar(d); Utilidades.Pulsar("_BCancelar")(d); });
                Pulsar(f, "_BEditar", 0);
                Utilidades.SinRespuestasPendientes();

                string tel = "Ya existe una entrada en la agenda con ese teléfono", nom = "Ya existe una entrada en la agenda con ese nombre";
                Assert.Equal(new[] { "Campo obligatorio|Campo obligatorio", tel + "|", "|" + nom, tel + "|" + nom, "|" + nom }, errores);
                // Neither the rejected new entry nor the cancelled edit changed the grid, so
                // saving keeps the original two entries.
                Assert.Equal(2, Filas(f).Length);
                Assert.False(f.HayDatosModificados());
                f.OnBotonGuardar();
                Assert.Equal(new[] { "600:Ana", "700:Luis" }, EnBD());
            }
        }

        [Fact]
        public void ActualizarPreguntaSiHayCambiosYVuelveALeerLaAgenda()
        {
            Preparar("600:Ana");
            using (FConfiguracionCentro f = Abrir())
            {
                // Added straight to the database after the window has loaded, so only a reread can
                // show it.
                using (BDDataContext dc = new BDDataContext())
                {
                    dc.PAC_TelefonoAgendas.InsertOnSubmit(new PAC_TelefonoAgenda { Telefono = "700", Nombre = "Luis" });
                    dc.SubmitChanges();
                }
                Utilidades.Responder("PGDialogoModal", Rellenar("800", "Eva"));
                Pulsar(f, "_BNuevo");
                // No keeps the local rows, including the unsaved 800 Eva, without rereading.
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BNo"));
                f.OnBotonActualizar();
                Assert.Equal(new[] { "600:Ana", "800:Eva" }, Filas(f));
                // Yes drops the unsaved entry and rereads the agenda, which now includes 700 Luis.
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                f.OnBotonActualizar();
                Utilidades.SinRespuestasPendientes();
                Assert.Equal(new[] { "600:Ana", "700:Luis" }, Filas(f));
            }
        }

        [Fact]
        public void ElegirYQuitarElFondoYGuardar()
        {
            Preparar();
            // A unique temporary folder holding a 400 by 100 PNG, removed in finally whether the
            // test passes or not.
            string carpeta = Path.Combine(Path.GetTempPath(), "PruebasCentro" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            string fichero = Path.Combine(carpeta, "fondo.png");
            using (Bitmap imagen = new Bitmap(400, 100)) imagen.Save(fichero, ImageFormat.Png);
            try
            {
                using (FConfiguracionCentro f = Abrir())
                {
                    PictureBox cuadro = Control<PictureBox>(f, "cuadroImagenFondo");
                    // The chooser answer is registered before the click, because the click opens
                    // the chooser modally.
                    ElegirFichero(fichero);
                    Control<Button>(f, "BotonExaminarImagenFondo").PerformClick();
                    Assert.Equal(fichero, Control<TextBox>(f, "cajaTextoRutaImagenFondo").Text);
                    // The picture box shows the image scaled to its own size.
                    Assert.Equal(cuadro.Size, cuadro.Image.Size);

                    f.OnBotonGuardar();
                    int id = PGConfiguracionNucleo.DeBD().IDImagenFondoPantallaCentro;
                    using (BDDataContext dc = new BDDataContext())
                        Assert.Equal(new Size(400, 100), PAComun.ExtensionBD.LeerImagen(dc.PAC_Imagens.Single(i => i.ID == id)).Size);
                    Assert.Equal(0, PGConfiguracionNucleo.DeBD().IDImagenSalvaPantallaCentro);
                    // The first save sends one background notification.
                    Assert.Equal(PAEvento_NotificacionCambio.TipoNotificacion.FondoPantallaYSalvapantalla, ((PAEvento_NotificacionCambio)_Servidor.Eventos.Single()).Tipo);
                    // Al recargar se muestra la guardada
                    Assert.Equal(cuadro.Size, cuadro.Image.Size);

                    // Quitarlo y deshacer lo deja como estaba
                    Control<Button>(f, "BotonEliminarFondo").PerformClick();
                    // Registered after the removal click, so this Yes answers the prompt raised by
                    // OnBotonDeshacer, which restores the saved image.
                    Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                    f.OnBotonDeshacer();
                    Assert.Equal(cuadro.Size, cuadro.Image.Size);
                    // Nothing changed since the last save, so the background ID stays the same
                    // and, as the final count shows, no notification is sent.
                    f.OnBotonGuardar();
                    Assert.Equal(id, PGConfiguracionNucleo.DeBD().IDImagenFondoPantallaCentro);

                    // Quitarlo y elegir otro antes de guardar guarda el nuevo
                    Control<Button>(f, "BotonEliminarFondo").PerformClick();
                    ElegirFichero(fichero);
                    Control<Button>(f, "BotonExaminarImagenFondo").PerformClick();
                    // The old image row is deleted and the new image is stored under another ID.
                    f.OnBotonGuardar();
                    int nuevo = PGConfiguracionNucleo.DeBD().IDImagenFondoPantallaCentro;
                    using (BDDataContext dc = new BDDataContext())
                    {
                        Assert.False(dc.PAC_Imagens.Any(i => i.ID == id));
                        Assert.True(dc.PAC_Imagens.Any(i => i.ID == nuevo));
                    }

                    Control<Button>(f, "BotonEliminarFondo").PerformClick();
                    // With no background, the box shows a 16 by 16 image and the path box is
                    // empty.
                    Assert.Equal(new Size(16, 16), cuadro.Image.Size);
                    Assert.Equal("", Control<TextBox>(f, "cajaTextoRutaImagenFondo").Text);
                    f.OnBotonGuardar();
                    Utilidades.SinRespuestasPendientes();
                    Assert.Equal(0, PGConfiguracionNucleo.DeBD().IDImagenFondoPantallaCentro);
                    using (BDDataContext dc = new BDDataContext()) Assert.False(dc.PAC_Imagens.Any(i => i.ID == nuevo));
                    // Three notifications, from the saves that set, replaced and removed the
                    // background; the save after undo sent none.
                    Assert.Equal(3, _Servidor.Eventos.OfType<PAEvento_NotificacionCambio>().Count());
                }
            }
            finally
            {
                Directory.Delete(carpeta, true);
            }
        }

        [Fact]
        public void UnaImagenQueNoSeLeeSoloSeRegistra()
        {
            Preparar();
            // A .png file whose content is text, so reading it as an image fails.
            string fichero = Path.Combine(Path.GetTempPath(), "PruebasCentro" + Guid.NewGuid().ToString("N") + ".png");
            File.WriteAllText(fichero, "no es una imagen");
            try
            {
                using (FConfiguracionCentro f = Abrir())
                {
                    // The log size before the attempt, with a missing log counted as 0; growth
                    // afterwards shows the failure was logged.
                    long antes = File.Exists(PGLog.Fichero) ? new FileInfo(PGLog.Fichero).Length : 0;
                    // Tab 1 holds the screensaver controls.
                    Control<TabControl>(f, "contenedosPestanasFondos").SelectedIndex = 1;
                    ElegirFichero(fichero);
                    Control<Button>(f, "BotonExaminarImagenSalvapantalla").PerformClick();
                    Utilidades.SinRespuestasPendientes();
                    Assert.True(new FileInfo(PGLog.Fichero).Length > antes);
                    // The failed image leaves the path empty and the window unmodified.
                    Assert.Equal("", Control<TextBox>(f, "cajaTextoRutaSalvapantalla").Text);
                    Assert.False(f.HayDatosModificados());
                }
            }
            finally
            {
                File.Delete(fichero);
            }
        }
    }
}
