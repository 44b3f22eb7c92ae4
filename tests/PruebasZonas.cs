/*
 * Exercises the zone configuration window end to end. Each test seeds rows straight into the
 * shared database through the static helpers below, opens the window through the shared host with
 * a ServidorPrueba that records sent events, and drives the window's private controls by name and
 * by reflection. Modal dialogs raised by an action are answered by queuing responses with
 * Utilidades.Responder before that action, in the order the dialogs will appear.
 * SinRespuestasPendientes then checks that every queued response was used. Results are checked on
 * the window's controls or by rereading the database, usually after OnBotonGuardar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BD;
using Eventos;
using Modulo_HerramientasServidor;
using PAComun;
using PAComun.Clases;
using PAComun.Zonas;
using PGNucleo;
using PGNucleo.ArbolGenerico;
using PGNucleo.Controles;
using PGNucleo.SCN;
using Xunit;
using static Tests.Utilidades;

namespace Tests
{
    /// <summary>
    /// Configuración de zonas (apartado 4003): tipos de zona, árbol de zonas, planos y áreas.
    /// Cada prueba cuelga sus zonas de una zona propia bajo el centro y usa nombres únicos: la base de datos se comparte.
    /// </summary>
    [Collection("BD")]
    public class PruebasZonas
    {
        /// <summary>
        /// A fresh recorder for each test, since xUnit creates one class instance per test, so
        /// Eventos holds only what this test's window sent; the Single and Empty checks on it rely
        /// on that.
        /// </summary>
        readonly ServidorPrueba _Servidor = new ServidorPrueba();
        /// <summary>
        /// A space followed by six hex characters of a new GUID, appended to every name a test
        /// creates. Lookups by name, and the EndsWith filter after deleting zones, then never match
        /// rows left by other tests or earlier runs in the shared database.
        /// </summary>
        readonly string _S = " " + Guid.NewGuid().ToString("N").Substring(0, 6);
        /// <summary>
        /// Text of the last message box answered through Mensaje. It is written when the queued
        /// response runs inside the modal loop, so it is already set once the action that raised
        /// the box returns.
        /// </summary>
        string _Texto;

        #region Utilidades
        /// <summary>
        /// The container gets this test's recorder as its server before the window opens, so any
        /// event the window sends, from loading onwards, ends up in _Servidor.
        /// </summary>
        FConfiguracionZonas Abrir()
        {
            FContenedorCliente contenedor = Utilidades.CrearContenedor();
            contenedor.Servidor = _Servidor;
            return Utilidades.Abrir<FConfiguracionZonas>(4003, contenedor);
        }

        /// <summary>
        /// Runs one query in its own short-lived context and returns its result. Raw SQL also goes
        /// through here via ExecuteCommand, whose row count is then the result. Each call uses a
        /// new context, so it reads what has been committed at that moment.
        /// </summary>
        internal static T Leer<T>(Func<BDDataContext, T> consulta)
        {
            using (BDDataContext dc = new BDDataContext()) return consulta(dc);
        }

        /// <summary>
        /// Inserts and commits at once, returning the same object so the caller can read the ID
        /// assigned by the insert.
        /// </summary>
        static T Guardado<T>(T entidad, BDDataContext dc) where T : class
        {
            dc.GetTable<T>().InsertOnSubmit(entidad);
            dc.SubmitChanges();
            return entidad;
        }

        /// <summary>
        /// An image record built from a blank bitmap of the given size, 8 by 8 by default. Zone and
        /// resource types each get one, and the area test uses a 400 by 200 one as a zone's floor
        /// plan.
        /// </summary>
        static PAC_Imagen Imagen(int ancho = 8, int alto = 8)
        {
            PAC_Imagen imagen = new PAC_Imagen();
            imagen.EscribirImagen(new Bitmap(ancho, alto), "Prueba");
            return imagen;
        }

        /// <summary>
        /// Creates a type with plan and position-on-plan enabled and its own image. With plaza set,
        /// it also creates a PLA_TipoPlaza of the same name whose IDServicioPlaza is -1. A colour,
        /// when given, is an ARGB int. Returns the new type's ID.
        /// </summary>
        internal static int Tipo(string nombre, bool plaza = false, int? color = null)
        {
            using (BDDataContext dc = new BDDataContext())
                return Guardado(new PLA_TipoZona { Nombre = nombre, TienePlano = true, TienePosicionEnPlano = true, Color = color, PAC_Imagen = Imagen(), PLA_TipoPlaza = plaza ? new PLA_TipoPlaza { Nombre = nombre, IDServicioPlaza = -1 } : null }, dc).ID;
        }

        /// <summary>
        /// Creates a zone under idPadre at the given position among its siblings, optionally with a
        /// plan image. The default parent, zone 1, is the one the tests treat as the centre at the
        /// tree root.
        /// </summary>
        internal static int Zona(string nombre, int idTipo, int idPadre = 1, int posicion = 1, PAC_Imagen plano = null)
        {
            using (BDDataContext dc = new BDDataContext())
                return Guardado(new PLA_Zona { Nombre = nombre, IDTipoZona = idTipo, IDPadre = idPadre, Posicion = posicion, PAC_Imagen = plano }, dc).ID;
        }

        /// <summary>Tipo de recurso instalable con imagen; con padre, sus recursos se asocian a uno de ese tipo</summary>
        internal static void TipoRecurso(int id, int? padre = null)
        {
            using (BDDataContext dc = new BDDataContext())
            {
                // Resource types use fixed IDs and are never deleted here. A later test or run
                // therefore finds the row and skips the whole setup, including the parent link
                // below.
                if (dc.REC_TipoRecursos.Any(x => x.ID == id)) return;
                Guardado(new REC_TipoRecurso { ID = id, Nombre = "Tipo" + id, Instalable = true, PAC_Imagen = Imagen() }, dc);
                if (padre == null) return;
                // INSERT IGNORE keeps an existing parent row, so several types can share one
                // parent. The link insert that follows has no such guard, and it is only reached
                // when the type itself was just created.
                dc.ExecuteCommand("INSERT IGNORE INTO REC_TipoRecursoPadre (IDTipoRecurso) VALUES ({0})", padre);
                dc.ExecuteCommand("INSERT INTO REC_TipoRecurso_TipoRecursoPadre (IDTipoRecurso, IDTipoRecursoPadre) VALUES ({0}, {1})", id, padre);
            }
        }

        /// <summary>
        /// One resource of the type in the given zone, or in no zone when idZona is null, with
        /// state -1 and serial S-1. That serial appears in the error text checked by the
        /// save-validation test.
        /// </summary>
        static int Recurso(int idTipo, int? idZona)
        {
            using (BDDataContext dc = new BDDataContext())
                return Guardado(new REC_Recurso { IDTipoRecurso = idTipo, IDTipoEstadoRecurso = -1, IDZona = idZona, NSerie = "S-1" }, dc).ID;
        }

        /// <summary>
        /// Flattens the tree depth first, each node before its children, by recursing on Nodes. The
        /// sequence is lazy, so it reflects the tree as it is when enumerated.
        /// </summary>
        static IEnumerable<TreeNode> Todos(TreeNodeCollection nodos)
        {
            return nodos.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Todos(n.Nodes)));
        }

        internal static TreeNode Nodo(Control v, int id)
        {
            // Single throws if no node, or more than one node, holds the zone with that ID. The
            // cast assumes every node in the tree is tagged with a PLA_Zona.
            return Todos(Control<TreeView>(v, "_Arbol").Nodes).Single(n => ((PLA_Zona)n.Tag).ID == id);
        }

        /// <summary>
        /// The generic tree control whose NodoSeleccionado accepts the TreeView nodes that Nodo
        /// finds; selection is set and read through it.
        /// </summary>
        static PGArbolGenerico Arbol(Control v) { return Control<PGArbolGenerico>(v, "_ArbolZonas"); }

        /// <summary>
        /// The selected zone's field editor. Setting a field's Valor, such as Nombre or IDTipoZona,
        /// acts like a user edit: the tests then see the effect on the tree node and the zone.
        /// </summary>
        static GestorClase Campos(Control v) { return Control<GestorClase>(v, "_GCZona"); }

        /// <summary>
        /// Returns the zone the tree reports as selected after the request. This can differ from
        /// the one asked for when the window refuses to leave the current zone, as with a new zone
        /// that has no name yet.
        /// </summary>
        internal static PLA_Zona Seleccionar(Control v, int id)
        {
            Arbol(v).NodoSeleccionado = Nodo(v, id);
            return (PLA_Zona)Arbol(v).NodoSeleccionado.Tag;
        }

        internal static void Invocar(object objeto, string metodo, params object[] argumentos)
        {
            // GetMethod returns null for an unknown name, and Invoke then throws. An exception
            // raised inside the called method arrives wrapped in a TargetInvocationException.
            objeto.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(objeto, argumentos);
        }

        /// <summary>Pulsa la opción del menú contextual del árbol</summary>
        internal static void Menu(Control v, string opcion) { Invocar(v, opcion, null, EventArgs.Empty); }

        /// <summary>Selecciona la fila del tipo y pulsa el botón del panel de tipos</summary>
        static void BotonTipo(Control v, int idTipo, string boton)
        {
            DataGridView tipos = Control<DataGridView>(v, "_DGVTiposZona");
            // Making a cell of the row current selects that row, which is the row the panel's
            // buttons act on. Single throws if the type is not listed exactly once.
            tipos.CurrentCell = tipos.Rows.Cast<DataGridViewRow>().Single(r => ((PLA_TipoZona)r.Tag).ID == idTipo).Cells[1];
            Boton(v, "_PanelTiposZona", boton);
        }

        /// <summary>Contesta al diálogo del tipo de zona: aplica los cambios y acepta</summary>
        static Action<Form> DialogoTipo(Action<GestorClase> cambios)
        {
            // The changes are applied to the type's field editor before Aceptar is pressed, so the
            // window validates them as typed input. If validation fails the dialog stays open, and
            // its warning needs a further queued response.
            return f => { cambios(Control<GestorClase>(f, "_GCTipoZona")); Utilidades.Pulsar("_BAceptar")(f); };
        }

        /// <summary>Contesta a la pregunta o aviso guardando su texto</summary>
        Action<Form> Mensaje(string boton)
        {
            // The label is read before the button is pressed, while the box is still showing its
            // text.
            return f => { _Texto = Control<Label>(f, "_LMensaje").Text; Utilidades.Pulsar(boton)(f); };
        }

        /// <summary>Asocia un plano a la zona seleccionada eligiendo la imagen en FNuevoPlano, como el botón Examinar</summary>
        static void AsociarPlano(Control v, int ancho, int alto)
        {
            // Queued before the menu click because the dialog is modal. ItemNuevoPlano_Click does
            // not return until the dialog closes, and meanwhile only the timer behind Responder
            // can act on it.
            Utilidades.Responder("PGDialogoModal", f =>
            {
                // Loads a blank bitmap of the requested size into the dialog's _Imagen control
                // through its private CambiarImagen, with no file chooser involved.
                typeof(PGImportarImagen).GetMethod("CambiarImagen", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Control<PGImportarImagen>(f, "_Imagen"), new object[] { new Bitmap(ancho, alto) });
                Utilidades.Pulsar("_BAceptar")(f);
            });
            Menu(v, "ItemNuevoPlano_Click");
        }

        internal static string[] Errores(Control v)
        {
            // Lines in the window's error list in display order; the save-validation test sorts
            // them before comparing.
            return Control<ListBox>(v, "_ListaErrores").Items.Cast<string>().ToArray();
        }

        static void Raton(Control control, string evento, PointF punto)
        {
            // Calls a protected mouse handler such as OnMouseDown directly with a single
            // left-button click. The point is truncated to whole pixels, and no real mouse message
            // or capture takes place.
            typeof(Control).GetMethod(evento, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)punto.X, (int)punto.Y, 0) });
        }
        #endregion

        [Fact]
        public void CargaYTipoNuevo_ExigeImagenYCreaSuTipoDePlaza()
        {
            string nombre = "Habitación" + _S;
            using (FConfiguracionZonas v = Abrir())
            {
                DataGridView tipos = Control<DataGridView>(v, "_DGVTiposZona");
                // The data column holds a composite text. The row of the type with ID -1 must show
                // its three items as Sí, No, No.
                PGTextoCompuesto centro = (PGTextoCompuesto)tipos.Rows.Cast<DataGridViewRow>().Single(r => ((PLA_TipoZona)r.Tag).ID == -1).Cells["Datos"].Value;
                Assert.Equal(new[] { "Sí", "No", "No" }, centro.Apartados.Select(a => a.Valor));
                Assert.Equal("Centro", Arbol(v).NodoRaiz.Text);
                // The progress label counts every zone plus every resource placed in a zone. This
                // only matches because the BD collection keeps other tests from writing to the
                // database while this one runs.
                Assert.Equal(String.Format("Cargando árbol de zonas ({0} elementos a cargar)", Leer(dc => dc.PLA_Zonas.Count() + dc.REC_Recursos.Count(r => r.IDZona != null))), Control<Label>(v.ContenedorCliente, "_LProgreso").Text);

                // Answers the new-type dialog by naming the type and ticking TienePlaza; the new
                // row is the grid's last one even before saving.
                Utilidades.Responder("PGDialogoModal", DialogoTipo(gc => { gc["Nombre"].Valor = nombre; gc["TienePlaza"].Valor = true; }));
                Boton(v, "_PanelTiposZona", "_BNuevo");
                Utilidades.SinRespuestasPendientes();
                Assert.Equal(nombre, ((PLA_TipoZona)tipos.Rows[tipos.Rows.Count - 1].Tag).Nombre);
                // After saving, the type has an image even though none was chosen, and it has a
                // plaza type whose IDServicioPlaza is -1.
                v.OnBotonGuardar();
                PLA_TipoZona tipo = Leer(dc => dc.PLA_TipoZonas.Single(t => t.Nombre == nombre));
                Assert.NotNull(tipo.IDImagen);
                Assert.Equal(-1, Leer(dc => dc.GetTable<PLA_TipoPlaza>().Single(t => t.ID == tipo.IDTipoPlaza).IDServicioPlaza));

                // Sin imagen, su aviso, y el diálogo sigue abierto
                Utilidades.Responder("PGDialogoModal", f => { Utilidades.Pulsar("_BQuitar")(f); Utilidades.Pulsar("_BAceptar")(f); });
                // Three responses in order: the edit dialog removes the image and accepts, the
                // warning is recorded and closed, and the dialog, still open, is cancelled. Had
                // the dialog closed, the third response would find no PGDialogoModal and
                // SinRespuestasPendientes would fail.
                Utilidades.Responder("PGMessageBox", Mensaje("_BAceptar"));
                Utilidades.Responder("PGDialogoModal", Utilidades.Pulsar("_BCancelar"));
                BotonTipo(v, tipo.ID, "_BEditar");
                Utilidades.SinRespuestasPendientes();
                Assert.Equal("Es obligatorio asociar una imagen al tipo de zona", _Texto);
            }
        }

        [Fact]
        public void EditarTipo_TienePlazaCreaLasPlazasDeSusZonasYDesmarcarlaPreguntaYLasElimina()
        {
            int tipo = Tipo("Cama" + _S);
            // Two zones of the same type, one nested in the other; only the inner one is checked.
            int zona = Zona("Cama 1" + _S, tipo, Zona("Sala" + _S, tipo));
            using (FConfiguracionZonas v = Abrir())
            {
                Utilidades.Responder("PGDialogoModal", DialogoTipo(gc => gc["TienePlaza"].Valor = true));
                BotonTipo(v, tipo, "_BEditar");
                v.OnBotonGuardar();
                // Turning TienePlaza on and saving gives the zone a plaza named after the zone.
                int? plaza = Leer(dc => dc.PLA_Zonas.Single(z => z.ID == zona).IDPlaza);
                Assert.Equal("Cama 1" + _S, Leer(dc => dc.GetTable<PLA_Plaza>().Single(p => p.ID == plaza).Nombre));

                // Turning it off asks first because plazas exist. Answering Sí and saving clears
                // the zone's IDPlaza and deletes both the plaza and the plaza type.
                Utilidades.Responder("PGDialogoModal", DialogoTipo(gc => gc["TienePlaza"].Valor = false));
                Utilidades.Responder("PGMessageBox", Mensaje("_BSi"));
                BotonTipo(v, tipo, "_BEditar");
                v.OnBotonGuardar();
                Utilidades.SinRespuestasPendientes();
                Assert.StartsWith("Existen plazas de este tipo de zona", _Texto);
                Assert.Null(Leer(dc => dc.PLA_Zonas.Single(z => z.ID == zona).IDPlaza));
                Assert.False(Leer(dc => dc.GetTable<PLA_Plaza>().Any(p => p.ID == plaza) || dc.GetTable<PLA_TipoPlaza>().Any(t => t.Nombre == "Cama" + _S)));
            }
        }

        [Fact]
        public void EliminarTipo_PreguntaMasSiEstaEnUsoYEliminaAntesSusZonas()
        {
            int libre = Tipo("Libre" + _S), enUso = Tipo("En uso" + _S);
            int zona = Zona("Zona en uso" + _S, enUso);
            using (FConfiguracionZonas v = Abrir())
            {
                // A type with no zones asks only once; answering No leaves it in place, as the
                // final check confirms.
                Utilidades.Responder("PGMessageBox", Mensaje("_BNo"));
                BotonTipo(v, libre, "_BEliminar");
                Assert.Equal("¿Desea continuar y eliminar el tipo de zona?", _Texto);

                // A type in use raises three boxes in turn: the in-use question whose text is
                // kept, a second question, and a closing notice. Saving then removes the type
                // together with its zone.
                Utilidades.Responder("PGMessageBox", Mensaje("_BSi"));
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BAceptar"));
                BotonTipo(v, enUso, "_BEliminar");
                Utilidades.SinRespuestasPendientes();
                Assert.StartsWith("El tipo de zona está en uso", _Texto);
                v.OnBotonGuardar();
                Assert.False(Leer(dc => dc.PLA_TipoZonas.Any(t => t.ID == enUso) || dc.PLA_Zonas.Any(z => z.ID == zona)));
                Assert.True(Leer(dc => dc.PLA_TipoZonas.Any(t => t.ID == libre)));
            }
        }

        [Fact]
        public void ZonaNueva_TomaElTipoYSePuedeRenombrarYCambiarDeTipoConSuPlaza()
        {
            int planta = Tipo("Planta" + _S), cama = Tipo("Cama" + _S, plaza: true);
            int padre = Zona("Planta" + _S, planta);
            using (FConfiguracionZonas v = Abrir())
            {
                // A new zone under a parent with no children takes the parent's type and becomes
                // the selection.
                Seleccionar(v, padre);
                Boton(v, "_PanelArbolZonas", "_BNuevo");
                PLA_Zona nueva = (PLA_Zona)Arbol(v).NodoSeleccionado.Tag;
                Assert.Equal(new[] { planta, padre }, new[] { nueva.PLA_TipoZona.ID, nueva.IDPadrePLA_Zona.ID });
                // Sin nombre no se puede cambiar de zona
                Arbol(v).NodoSeleccionado = Nodo(v, padre);
                Assert.Same(nueva, Arbol(v).NodoSeleccionado.Tag);
                // Renaming updates the node text at once. Switching to the plaza type gives the
                // unsaved zone a plaza in memory.
                Campos(v)["Nombre"].Valor = "Nueva" + _S;
                Campos(v)["IDTipoZona"].Valor = cama;
                Assert.Equal("Nueva" + _S, Arbol(v).NodoSeleccionado.Text);
                Assert.NotNull(nueva.PLA_Plaza);

                // La siguiente toma el tipo de la primera hija
                Seleccionar(v, padre);
                // The second child is named before saving, since an unnamed zone keeps the
                // selection and would block the save's later checks.
                Boton(v, "_PanelArbolZonas", "_BNuevo");
                Campos(v)["Nombre"].Valor = "Otra" + _S;
                Assert.Equal(cama, ((PLA_Zona)Arbol(v).NodoSeleccionado.Tag).PLA_TipoZona.ID);
                v.OnBotonGuardar();

                // Children read back in position order: both have the plaza type, and only the
                // first is checked for a plaza.
                var hijas = Leer(dc => dc.PLA_Zonas.Where(z => z.IDPadre == padre).OrderBy(z => z.Posicion).Select(z => new { z.ID, z.Nombre, z.IDTipoZona, z.IDPlaza }).ToList());
                Assert.Equal(new[] { "Nueva" + _S, "Otra" + _S }, hijas.Select(z => z.Nombre));
                Assert.All(hijas, z => Assert.Equal(cama, z.IDTipoZona));
                Assert.NotNull(hijas[0].IDPlaza);
                // Se notifica el cambio de zonas al servidor
                PAEvento_NotificacionCambio evento = _Servidor.Eventos.OfType<PAEvento_NotificacionCambio>().Single();
                Assert.Equal(PAEvento_NotificacionCambio.TipoNotificacion.ZonasModificadas, evento.Tipo);
            }
        }

        [Fact]
        public void EliminarZona_PreguntaPorTarificacionesYRecursosYNoElCentro()
        {
            int tipo = Tipo("Tipo" + _S);
            int padre = Zona("Padre" + _S, tipo);
            // Two children of Padre. The first has a charge record and a resource directly in it;
            // the second has a resource only in its own child zone.
            int conLlamadas = Zona("Con llamadas" + _S, tipo, padre), conRecursos = Zona("Con recursos" + _S, tipo, padre, 2);
            TipoRecurso(-801);
            int guardado = Recurso(-801, conLlamadas), eliminado = Recurso(-801, Zona("Hija" + _S, tipo, conRecursos));
            // A raw insert of a charge row for the zone, leaving every other column at its
            // default.
            Leer(dc => dc.ExecuteCommand("INSERT INTO TAR_Tarificacion (IDZona) VALUES ({0})", conLlamadas));
            using (FConfiguracionZonas v = Abrir())
            {
                // Zone 1 is refused with a notice and stays selected.
                Seleccionar(v, 1);
                Utilidades.Responder("PGMessageBox", Mensaje("_BAceptar"));
                Boton(v, "_PanelArbolZonas", "_BEliminar");
                Assert.StartsWith("La zona que representa el centro no se puede eliminar", _Texto);

                Seleccionar(v, conLlamadas);
                // The resource grid lists the one resource placed in the selected zone.
                Assert.Equal(1, Control<DataGridView>(v, "_DGVRecursos").Rows.Count);
                // Four boxes in order: a first question, the charges question whose text is kept,
                // a third answered No, and a final notice. The final checks show that, after the
                // No, the zone's resource survives with no zone.
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                Utilidades.Responder("PGMessageBox", Mensaje("_BSi"));
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BNo"));
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BAceptar"));
                Boton(v, "_PanelArbolZonas", "_BEliminar");
                Assert.Equal("La zona que desea eliminar tiene asociadas llamadas tarificadas. ¿Desea continuar?", _Texto);

                Seleccionar(v, conRecursos);
                // Answering Sí to both questions for the zone whose resource sits in a child zone
                // deletes that resource along with the zones, and the selection moves to Padre.
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BAceptar"));
                Boton(v, "_PanelArbolZonas", "_BEliminar");
                Utilidades.SinRespuestasPendientes();
                Assert.Same(Nodo(v, padre), Arbol(v).NodoSeleccionado);
                v.OnBotonGuardar();
            }
            // After saving, Padre is the only zone left with this test's suffix.
            Assert.Equal(new[] { padre }, Leer(dc => dc.PLA_Zonas.Where(z => z.Nombre.EndsWith(_S)).Select(z => z.ID).ToArray()));
            Assert.Null(Leer(dc => dc.REC_Recursos.Single(r => r.ID == guardado).IDZona));
            Assert.False(Leer(dc => dc.REC_Recursos.Any(r => r.ID == eliminado)));
        }

        [Fact]
        public void Arbol_SubirBajarYArrastrarSeGuardanYLaZonaVirtualNoSeMueve()
        {
            int tipo = Tipo("Tipo" + _S);
            int padre = Zona("Padre" + _S, tipo);
            int a = Zona("A" + _S, tipo, padre, 1), b = Zona("B" + _S, tipo, padre, 2), c = Zona("C" + _S, tipo, padre, 3);
            using (FConfiguracionZonas v = Abrir())
            {
                // Trace from A1 B2 C3: raising C gives A1 C2 B3, lowering A gives C1 A2 B3, and
                // dropping B on A makes B A's only child. Padre is left with C at position 1 and A
                // at position 2.
                Seleccionar(v, c);
                Boton(v, "_PanelArbolZonas", "_BSubir");
                Seleccionar(v, a);
                Boton(v, "_PanelArbolZonas", "_BBajar");
                Soltar(v, b, a);
                // The zone with ID -2 is dropped on Padre, yet its parent stays zone 1 after
                // saving. The selection stays on B, the last node moved.
                Soltar(v, -2, padre);
                Assert.Same(Nodo(v, b), Arbol(v).NodoSeleccionado);
                v.OnBotonGuardar();
            }
            // zona/padre/posición
            Assert.Equal(new[] { a + "/" + padre + "/2", b + "/" + a + "/1", c + "/" + padre + "/1" }, Leer(dc => dc.PLA_Zonas.Where(z => z.ID == a || z.ID == b || z.ID == c).OrderBy(z => z.ID).AsEnumerable().Select(z => z.ID + "/" + z.IDPadre + "/" + z.Posicion).ToArray()));
            Assert.Equal(1, Leer(dc => dc.PLA_Zonas.Single(z => z.ID == -2).IDPadre));
        }

        /// <summary>Arrastra el nodo de la zona origen y lo suelta sobre el de la zona destino</summary>
        static void Soltar(Control v, int origen, int destino)
        {
            TreeView arbol = Control<TreeView>(v, "_Arbol");
            TreeNode nodo = Nodo(v, destino);
            // EnsureVisible comes first so the node's Bounds are real. The drop point, 2 pixels
            // inside those bounds, is converted to screen coordinates because DragEventArgs
            // carries screen positions.
            nodo.EnsureVisible();
            Point punto = arbol.PointToScreen(new Point(nodo.Bounds.X + 2, nodo.Bounds.Y + 2));
            // The dragged data is the origin node itself, offered and requested as a Move, passed
            // straight to the protected OnDragDrop.
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(arbol, new object[] { new DragEventArgs(new DataObject(Nodo(v, origen)), 0, punto.X, punto.Y, DragDropEffects.Move, DragDropEffects.Move) });
        }

        [Fact]
        public void Plano_SeAsociaConSuTituloYSeEliminaSalvoElDelCentro()
        {
            int tipo = Tipo("Tipo" + _S);
            int zona = Zona("Con plano" + _S, tipo, Zona("Padre" + _S, tipo));
            using (FConfiguracionZonas v = Abrir())
            {
                PAVisorPlano visor = Control<PAVisorPlano>(v, "_VisorPlanos");
                // Zone 1 gets a new plan. Deleting its plan asks once (Sí), then refuses with a
                // notice whose text is kept.
                Seleccionar(v, 1);
                AsociarPlano(v, 300, 200);
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                Utilidades.Responder("PGMessageBox", Mensaje("_BAceptar"));
                Menu(v, "ItemEliminarPlano_Click");
                Assert.Equal("El plano asociado a la zona Centro no se puede eliminar", _Texto);

                Seleccionar(v, zona);
                // A zone without its own plan shows the centre's plan in the viewer.
                Assert.Equal("Plano: Centro", visor.TituloVisor);
                AsociarPlano(v, 200, 100);
                // After a plan is associated, the viewer's current plan zone is the selected zone
                // itself, and reselecting updates the title to that zone's name.
                Assert.Same(Seleccionar(v, zona), visor.BDZonaPlanoActual);
                Seleccionar(v, 1);
                Seleccionar(v, zona);
                Assert.Equal("Plano: Con plano" + _S, visor.TituloVisor);
                v.OnBotonGuardar();
                // After saving, zones 1, -2 and the test's zone all have an image.
                Assert.Equal(3, Leer(dc => dc.PLA_Zonas.Count(z => (z.ID == 1 || z.ID == -2 || z.ID == zona) && z.IDImagen != null)));
                int? imagen = Leer(dc => dc.PLA_Zonas.Single(z => z.ID == zona).IDImagen);

                Seleccionar(v, zona);
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                // One confirmation removes the zone's plan and the viewer falls back to zone 1.
                // Saving clears IDImagen and deletes the image row.
                Menu(v, "ItemEliminarPlano_Click");
                Utilidades.SinRespuestasPendientes();
                Assert.Equal(1, visor.BDZonaPlanoActual.ID);
                v.OnBotonGuardar();
                Assert.False(Leer(dc => dc.PLA_Zonas.Single(z => z.ID == zona).IDImagen != null || dc.PAC_Imagens.Any(i => i.ID == imagen)));
            }
        }

        [Fact]
        public void Area_SeCreaSePulsaSeArrastraYSeElimina()
        {
            int tipo = Tipo("Tipo" + _S);
            int planta = Zona("Planta" + _S, tipo, Zona("Padre" + _S, tipo), plano: Imagen(400, 200));
            int sala = Zona("Sala" + _S, tipo, planta), sinAreas = Tipo("Sin áreas" + _S);
            // The second type is switched off for plan positions by raw SQL, because Tipo always
            // creates types with it on.
            Leer(dc => dc.ExecuteCommand("UPDATE PLA_TipoZona SET TienePosicionEnPlano = {0} WHERE ID = {1}", false, sinAreas));
            using (FConfiguracionZonas v = Abrir())
            {
                SCNControlEscena escena = Control<PAVisorPlano>(v, "_VisorPlanos").ControlEscena;
                PLA_Zona zona = Seleccionar(v, sala);
                Menu(v, "ItemNuevaZonaPlano_Click");
                RectangleF area = zona.LeerConfiguracion().Area;
                // The new area is the middle third of the 400 by 200 plan both ways: x and width
                // 400/3 ≈ 133.3, y and height 200/3 ≈ 66.7.
                Assert.Equal(new RectangleF(400 / 3f, 200 / 3f, 400 / 3f, 200 / 3f), area);
                // Rehusar un tipo sin áreas deja la zona y su campo en el tipo que tenía
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BNo"));
                // The refusal is answered No, so the editor's value reverts to the original type.
                Campos(v)["IDTipoZona"].Valor = sinAreas;
                Assert.Equal(tipo, Campos(v)["IDTipoZona"].Valor);

                // Pulsar el área la selecciona en el árbol; arrastrarla la mueve
                Seleccionar(v, planta);
                // The test assumes the plan is drawn scaled to fit with its aspect kept and no
                // offset. For example, a 600 by 400 control gives min(1.5, 2) = 1.5, and the area
                // centre (200, 100) lands at (300, 150).
                float escala = Math.Min(escena.ClientSize.Width / 400f, escena.ClientSize.Height / 200f);
                PointF centro = new PointF((area.X + area.Width / 2) * escala, (area.Y + area.Height / 2) * escala);
                // Pressing inside the area while the plan's zone is selected moves the tree
                // selection to the area's zone.
                Raton(escena, "OnMouseDown", centro);
                Assert.Same(zona, Arbol(v).NodoSeleccionado.Tag);
                Raton(escena, "OnMouseMove", new PointF(centro.X + 20, centro.Y));
                Raton(escena, "OnMouseUp", new PointF(centro.X + 20, centro.Y));
                v.OnBotonGuardar();
                float x = Leer(dc => dc.PLA_Zonas.Single(z => z.ID == sala).LeerConfiguracion().Area.X);
                // A 20-pixel drag moves the area by 20/escala plan units. The range allows one
                // pixel of rounding from the int conversion in Raton.
                Assert.InRange(x - area.X, 19 / escala, 21 / escala);

                zona = Seleccionar(v, sala);
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                // Deleting the area asks once. The scene is then empty, and after saving the zone
                // is no longer a plan object.
                Menu(v, "ItemEliminarZonaDePlano_Click");
                Utilidades.SinRespuestasPendientes();
                Assert.Empty(escena.Escena.Objetos);
                v.OnBotonGuardar();
                Assert.False(Leer(dc => dc.PLA_Zonas.Single(z => z.ID == sala).EsObjetoDePlano));
            }
        }

        [Fact]
        public void Guardar_MuestraNombresRepetidosHijasConYSinPlanoYRecursosSinPadre()
        {
            int tipo = Tipo("Tipo" + _S);
            int padre = Zona("Padre" + _S, tipo);
            int a = Zona("A" + _S, tipo, padre), b = Zona("B" + _S, tipo, padre, 2);
            TipoRecurso(-801);
            // Type -802 gets -801 as parent, so its resources must be linked to one of that type.
            // The resource created next has no such link, which the second save reports.
            TipoRecurso(-802, -801);
            int recurso = Recurso(-802, a);
            try
            {
                using (FConfiguracionZonas v = Abrir())
                {
                    Seleccionar(v, b);
                    AsociarPlano(v, 100, 100);
                    Seleccionar(v, a);
                    // Giving A the name B, together with B's new plan, makes the first save fail
                    // with two errors, sorted here before comparing.
                    Campos(v)["Nombre"].Valor = "B" + _S;
                    v.OnBotonGuardar();
                    Assert.Equal(new[] { "Las subzonas de Padre" + _S + " deben tener todas plano o ninguna", "Nombre de zona repetido: B" + _S }, Errores(v).OrderBy(e => e));

                    // With the name restored and B's plan removed, the only error left is the
                    // unlinked resource.
                    Campos(v)["Nombre"].Valor = "A" + _S;
                    Seleccionar(v, b);
                    Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                    Menu(v, "ItemEliminarPlano_Click");
                    v.OnBotonGuardar();
                    Assert.Equal(new[] { "El recurso Tipo-802 S-1 de la zona A" + _S + " no está asociado a ningún recurso" }, Errores(v));
                    // Neither save went through, so no notification was sent.
                    Assert.Empty(_Servidor.Eventos);
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the unlinked resource does not remain in
                // the shared database.
                Leer(dc => dc.ExecuteCommand("DELETE FROM REC_Recurso WHERE ID = {0}", recurso));
            }
        }

        [Fact]
        public void ColoresDeClasificacion_SiguenLaVistaYSinRecursoDeClasificacionSeBorran()
        {
            int zona = Zona("Roja" + _S, Tipo("Rojo" + _S, color: Color.Red.ToArgb()));
            // Deletes every resource of type -75 and plants a colour code of 5 for the zone. The
            // two counts are added only so the lambda returns a value for Leer.
            Leer(dc => dc.ExecuteCommand("DELETE FROM REC_Recurso WHERE IDTipoRecurso = {0}", -75) + dc.ExecuteCommand("INSERT INTO LAV_CodigoColor (IDZona, Color) VALUES ({0}, {1})", zona, 5));
            // Built directly, not opened through the host, because only
            // ActualizarZonasColorClasificacion is used.
            using (FConfiguracionZonas v = new FConfiguracionZonas())
            {
                // Runs the update in a fresh context and commits it; the 0 only gives Leer a
                // result.
                Action actualizar = () => Leer(dc => { v.ActualizarZonasColorClasificacion(dc); dc.SubmitChanges(); return 0; });
                actualizar();
                // With no resource of type -75, the update deletes every colour code, including
                // the one just planted.
                Assert.False(Leer(dc => dc.LAV_CodigoColors.Any()));

                TipoRecurso(-75);
                Recurso(-75, null);
                // With such a resource present, the codes are rebuilt: the zone gets its type's
                // red, and there is one code per row of VLAV_ColorZonas.
                actualizar();
                Assert.Equal(Color.Red.ToArgb(), Leer(dc => dc.LAV_CodigoColors.Single(c => c.IDZona == zona).Color));
                Assert.Equal(Leer(dc => dc.VLAV_ColorZonas.Count()), Leer(dc => dc.LAV_CodigoColors.Count()));
            }
        }

        [Fact]
        public void Arbol_ClicIzquierdoYTeclasDeCopiarYPegar()
        {
            // El clic izquierdo selecciona la zona y muestra su menú; Ctrl+C y Ctrl+V en el árbol la copian y pegan junto a ella
            int tipo = Tipo("Tipo" + _S);
            int padre = Zona("Padre" + _S, tipo), zona = Zona("Sala" + _S, tipo, padre);
            using (FConfiguracionZonas v = Abrir())
            {
                TreeView vista = Control<TreeView>(v, "_Arbol");
                // OnNodeMouseClick is protected on TreeView, so a left click on the zone's node is
                // raised through reflection.
                typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vista, new object[] { new TreeNodeMouseClickEventArgs(Nodo(v, zona), MouseButtons.Left, 1, 0, 0) });
                Assert.Same(Nodo(v, zona), Arbol(v).NodoSeleccionado);
                foreach (Keys tecla in new[] { Keys.C, Keys.V })
                {
                    // Each key goes through both KeyDown and KeyUp with the same args, and the
                    // window must mark them handled.
                    KeyEventArgs e = new KeyEventArgs(Keys.Control | tecla);
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vista, new object[] { e });
                    typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vista, new object[] { e });
                    Assert.True(e.Handled);
                }
                // The paste adds a copy beside the zone, so Padre now has two children.
                Assert.Equal(2, Nodo(v, padre).Nodes.Count);
            }
        }
    }
}
