/*
 * Exercises the incident list action and the modal search dialogs against the shared test
 * database. Insertar seeds one worker, two resource types, one resource, two incident types and
 * three incidents, at most once per process. Listado runs the action, and ConVisor hands the
 * report viewer it opens to a test callback, rethrowing any failure from that callback on the test
 * thread. Each callback reads the result grid through Rejilla and IDs. Filtrar sets one filter,
 * searches, clears the filter and keeps only the seeded IDs, so several searches can run one after
 * another in the same open viewer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Arranque;
using BD;
using Modulo_GestionRecursos;
using PGNucleo;
using Xunit;
using static Tests.Utilidades;

namespace Tests
{
    /// <summary>
    /// El buscador: la acción Listado de incidencias (apartado 4002) y los diálogos de búsqueda del contenedor
    /// </summary>
    [Collection("BD")]
    public class PruebasBuscador
    {
        // Incidencias de la prueba: 7701 finalizada por Ana (enero), 7702 abierta sin recurso (marzo), 7703 abierta (febrero)
        static readonly int[] Mias = { 7701, 7702, 7703 };
        /// <summary>
        /// Set before the inserts run, so Insertar does its work at most once per process even
        /// though several tests call it; the rows then stay in the database for every later test in
        /// this class.
        /// </summary>
        static bool _Insertadas;

        /// <summary>
        /// Seeds fixed rows with explicit IDs 7701 to 7703 and dates in 1999. Incident 7702 has
        /// neither resource nor finisher, which lets the tests check rows whose joined columns are
        /// empty.
        /// </summary>
        static void Insertar()
        {
            if (_Insertadas) return;
            _Insertadas = true;
            using (BDDataContext dc = new BDDataContext())
            {
                // Ana Buscador is both a person and a worker under the same ID, so incident 7701
                // can name her as its finisher.
                dc.ExecuteCommand("INSERT INTO PAC_Persona (ID, NombreCompleto) VALUES ({0}, {1}); INSERT INTO TRA_Trabajador (ID) VALUES ({0})", 7701, "Ana Buscador");
                dc.ExecuteCommand("INSERT INTO REC_TipoRecurso (ID, Nombre, Instalable) VALUES ({0}, {1}, {4}), ({2}, {3}, {4})", 7701, "Pulsador", 7702, "Sensor", false);
                dc.ExecuteCommand("INSERT INTO REC_Recurso (ID, IDTipoRecurso, IDTipoEstadoRecurso, NSerie) VALUES ({0}, {0}, {1}, {2})", 7701, -1, "PB-1");
                dc.ExecuteCommand("INSERT INTO REC_TipoIncidencia (ID, Nombre) VALUES ({0}, {1}), ({2}, {3})", 7701, "Batería baja", 7702, "Sin conexión");
                // 7701: started 10 January and finished 12 January by worker 7701, on resource
                // 7701 with incident type 7701.
                dc.ExecuteCommand("INSERT INTO REC_Incidencia (ID, FechaInicio, FechaUltimoMensaje, Contador, IDTrabajadorFinalizador, FechaFinalizacion, Observaciones, IDRecurso, IDTipoIncidencia) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8})",
                    7701, new DateTime(1999, 1, 10, 8, 0, 0), new DateTime(1999, 1, 11), 2, 7701, new DateTime(1999, 1, 12), "revisada", 7701, 7701);
                // 7702: started 5 March at 10:30, with no resource, no finisher and no last
                // message date, so its joined columns come back as DBNull.
                dc.ExecuteCommand("INSERT INTO REC_Incidencia (ID, FechaInicio, Contador, Observaciones, IDTipoIncidencia) VALUES ({0}, {1}, {2}, {3}, {4})", 7702, new DateTime(1999, 3, 5, 10, 30, 0), 1, "pendiente", 7702);
                // 7703: started 20 February and still open, on resource 7701 with incident type
                // 7702.
                dc.ExecuteCommand("INSERT INTO REC_Incidencia (ID, FechaInicio, FechaUltimoMensaje, Contador, IDRecurso, IDTipoIncidencia) VALUES ({0}, {1}, {2}, {3}, {4}, {5})", 7703, new DateTime(1999, 2, 20, 9, 0, 0), new DateTime(1999, 2, 21), 3, 7701, 7702);
            }
        }

        /// <summary>
        /// Abre el visor modal con abrir y le aplica accion cuando se muestra; lo que falle dentro se relanza aquí
        /// </summary>
        static void ConVisor(Action abrir, Action<Form> accion)
        {
            // Filled inside the viewer callback and read after abrir returns; being captured by
            // the lambda is what carries the failure out of the modal loop.
            ExceptionDispatchInfo error = null;
            Utilidades.Responder("PGVisorInformes", f =>
            {
                // Closing the form on failure lets the modal call inside abrir return instead of
                // leaving the test blocked; ExceptionDispatchInfo keeps the original stack trace
                // for the rethrow.
                try { accion(f); }
                catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); f.Close(); }
            });
            // Must come after Responder, since abrir blocks on the modal viewer until the callback
            // closes it.
            abrir();
            Utilidades.SinRespuestasPendientes();
            // Rethrown only after SinRespuestasPendientes has run, so an assertion that fails
            // inside the callback surfaces as the test's own failure.
            error?.Throw();
        }

        /// <summary>
        /// Seeds the data, then runs the one action registered for section 4002 on a new container;
        /// Single throws if there are none or several.
        /// </summary>
        static void Listado(Action<Form> accion)
        {
            Insertar();
            Anfitrion anfitrion = Utilidades.Anfitrion;
            ConVisor(() => anfitrion.EjecutarAccion(anfitrion.Acciones.Single(a => a.IDApartado == 4002), Utilidades.CrearContenedor(), null), accion);
        }

        static DataGridView Rejilla(Form f)
        {
            return Control<DataGridView>(f, "_DGVResultados");
        }

        static List<int> IDs(Form f)
        {
            // Reads the ID column of the DataRowView bound to each row, in display order, so the
            // grid must be bound to a DataTable or DataView; Convert.ToInt32 accepts whatever
            // numeric type the column holds.
            return Rejilla(f).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(((DataRowView)r.DataBoundItem)["ID"])).ToList();
        }

        /// <summary>
        /// Busca con el filtro puesto por poner y devuelve las incidencias de la prueba halladas; luego lo quita
        /// </summary>
        static int[] Filtrar(Form f, Action poner, Action quitar)
        {
            poner();
            Utilidades.Pulsar("_BBuscar")(f);
            // Clearing right after the search leaves the form unfiltered for the next Filtrar call
            // in the same viewer.
            quitar();
            // The database can hold incidents from other tests, so the result is narrowed to Mias
            // and sorted, which makes it independent of grid order.
            return IDs(f).Intersect(Mias).OrderBy(x => x).ToArray();
        }

        static void Elegir(ComboBox combo, object valor)
        {
            // Picks the ParCombo whose Valor equals valor by Equals, so the boxed value must match
            // in both type and value; Single throws when no entry or more than one entry matches.
            combo.SelectedItem = combo.Items.Cast<ParCombo>().Single(p => Equals(p.Valor, valor));
        }

        [Fact]
        public void ElListadoMuestraTodasLasIncidenciasDeLaMasReciente()
        {
            // Collected inside the callback and asserted only after ConVisor returns.
            List<int> ids = null;
            List<string> columnas = null;
            DataRowView abierta = null;
            string personaFinalizada = null, personaAbierta = null;
            Listado(f =>
            {
                DataGridView rejilla = Rejilla(f);
                ids = IDs(f);
                // Visible columns in DisplayIndex order, named by their DataPropertyName, so the
                // assertion checks both which columns show and their order.
                columnas = rejilla.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Select(c => c.DataPropertyName).ToList();
                abierta = (DataRowView)rejilla.Rows[ids.IndexOf(7702)].DataBoundItem;
                // Moving the current cell to a row updates the info label, which is read right
                // after; 7701 gives its finisher's name, and 7702, which has no finisher, gives an
                // empty string.
                rejilla.CurrentCell = rejilla.Rows[ids.IndexOf(7701)].Cells["NSerie"];
                personaFinalizada = Control<Label>(f, "_LInformacion").Text;
                rejilla.CurrentCell = rejilla.Rows[ids.IndexOf(7702)].Cells["NSerie"];
                personaAbierta = Control<Label>(f, "_LInformacion").Text;
                // Cancel closes the viewer so the modal call in ConVisor returns.
                Utilidades.Pulsar("_BCancelar")(f);
            });
            // Buscado al abrir, sin filtros, de la más reciente a la más antigua
            Assert.Equal(new[] { 7702, 7703, 7701 }, ids.Intersect(Mias));
            Assert.Equal(new[] { "NombreTipoRecurso", "NSerie", "FechaInicio", "Nombre", "Observaciones", "Contador", "FechaUltimoMensaje", "FechaFinalizacion", "NombreCompleto" }, columnas);
            // La que nadie finalizó sigue en la lista, sin trabajador ni recurso
            Assert.Equal(DBNull.Value, abierta["NombreCompleto"]);
            Assert.Equal(DBNull.Value, abierta["NSerie"]);
            Assert.Equal("Ana Buscador", personaFinalizada);
            Assert.Equal("", personaAbierta);
        }

        [Fact]
        public void CadaCampoDeBusquedaAcotaElListado()
        {
            var hallado = new Dictionary<string, int[]>();
            Listado(f =>
            {
                DateTimePicker desde = Control<DateTimePicker>(f, "FechaInicio_Desde"), hasta = Control<DateTimePicker>(f, "FechaInicio_Hasta");
                ComboBox tipoRecurso = Control<ComboBox>(f, "IDTipoRecurso"), tipoIncidencia = Control<ComboBox>(f, "IDTipoIncidencia"), finalizada = Control<ComboBox>(f, "IDTrabajadorFinalizador");
                TextBox trabajador = Control<TextBox>(f, "NombreCompleto");
                // "Hasta" incluye todo su día
                hallado["fechas"] = Filtrar(f, () => { desde.Value = new DateTime(1999, 2, 1); hasta.Value = new DateTime(1999, 3, 5); desde.Checked = hasta.Checked = true; }, () => desde.Checked = hasta.Checked = false);
                // Resource type 7701 matches 7701 and 7703, both on resource 7701; 7702 has no
                // resource. Resetting to index 0 is what the later sinFiltro search relies on to
                // list all three.
                hallado["tipoRecurso"] = Filtrar(f, () => Elegir(tipoRecurso, 7701), () => tipoRecurso.SelectedIndex = 0);
                hallado["tipoIncidencia"] = Filtrar(f, () => Elegir(tipoIncidencia, 7702), () => tipoIncidencia.SelectedIndex = 0);
                // True keeps only incidents with a finisher (7701); false keeps only those without
                // one (7702 and 7703).
                hallado["finalizadaSi"] = Filtrar(f, () => Elegir(finalizada, true), () => finalizada.SelectedIndex = 0);
                hallado["finalizadaNo"] = Filtrar(f, () => Elegir(finalizada, false), () => finalizada.SelectedIndex = 0);
                // The lower-case fragment still matches Ana Buscador, the only finisher on these
                // rows, so only 7701 is found.
                hallado["trabajador"] = Filtrar(f, () => trabajador.Text = "buscad", () => trabajador.Text = "");
                hallado["sinFiltro"] = Filtrar(f, () => { }, () => { });
                Utilidades.Pulsar("_BAceptar")(f);
            });
            Assert.Equal(new[] { 7702, 7703 }, hallado["fechas"]);
            Assert.Equal(new[] { 7701, 7703 }, hallado["tipoRecurso"]);
            Assert.Equal(new[] { 7702, 7703 }, hallado["tipoIncidencia"]);
            Assert.Equal(new[] { 7701 }, hallado["finalizadaSi"]);
            Assert.Equal(new[] { 7702, 7703 }, hallado["finalizadaNo"]);
            Assert.Equal(new[] { 7701 }, hallado["trabajador"]);
            Assert.Equal(Mias, hallado["sinFiltro"]);
        }

        /// <summary>
        /// A blank 32 by 32 PNG used as the icon bytes of one row; the other rows have none.
        /// </summary>
        static byte[] Icono()
        {
            using (Bitmap imagen = new Bitmap(32, 32))
            using (MemoryStream flujo = new MemoryStream())
            {
                imagen.Save(flujo, ImageFormat.Png);
                return flujo.ToArray();
            }
        }

        [Fact]
        public void LaBusquedaModalDevuelveLosIDsElegidosYNadaAlCancelar()
        {
            Insertar();
            FContenedorCliente contenedor = Utilidades.CrearContenedor();
            // Las columnas que FConfiguracionZonas pasa (BuscarInstalarRecursos)
            var recursos = new[]
            {
                new { ID = 11, Icono32 = new Binary(Icono()), Nombre = "Pulsador", NSerie = "B-2", Descripcion = "Baño", IDTipoRecurso = 7701, IDTipoEstadoRecurso = -1, TipoEstadoRecurso = "Activo", NombreZona = (string)null },
                new { ID = 12, Icono32 = (Binary)null, Nombre = "Sensor", NSerie = "A-1", Descripcion = "Pasillo", IDTipoRecurso = 7702, IDTipoEstadoRecurso = -1, TipoEstadoRecurso = "Activo", NombreZona = "Planta 1" },
                new { ID = 13, Icono32 = (Binary)null, Nombre = "Pulsador", NSerie = "C-3", Descripcion = "Salón", IDTipoRecurso = 7701, IDTipoEstadoRecurso = -1, TipoEstadoRecurso = "Activo", NombreZona = null as string },
            };
            // The three anonymous objects need the same property names, order and types for the
            // implicit array to compile, which is why the null zones are typed as string. The
            // resulting DataTable is named RecursosInstalables.
            DataTable tabla = BDDataContext.LINQToDataTable("RecursosInstalables", recursos);
            // cancelados starts non-null so that the later Assert.Null proves the cancelled search
            // assigned null.
            List<int> varios = null, porTipo = null, porTexto = null, cancelados = new List<int>();
            int? uno = null;
            object[] iconos = null;

            // Ordenados por nº de serie: 12, 11, 13
            ConVisor(() => varios = contenedor.BuscarElementosModal(BuscadoresRecursos.DarBuscadorRecursosInstalables(tabla)), f =>
            {
                // Row 0 is 12 (A-1, no icon) and row 1 is 11 (B-2, with icon), which is why the
                // icon assertions expect null and then an Image.
                DataGridView rejilla = Rejilla(f);
                iconos = new[] { rejilla.Rows[0].Cells["Icono32"].FormattedValue, rejilla.Rows[1].Cells["Icono32"].FormattedValue };
                rejilla.ClearSelection();
                // Rows 1 and 2 are 11 and 13, the IDs the multi-select search returns.
                rejilla.Rows[1].Selected = rejilla.Rows[2].Selected = true;
                Utilidades.Pulsar("_BAceptar")(f);
            });
            // Cancelling the same search must yield null, not an empty list.
            ConVisor(() => cancelados = contenedor.BuscarElementosModal(BuscadoresRecursos.DarBuscadorRecursosInstalables(tabla)), Utilidades.Pulsar("_BCancelar"));
            ConVisor(() => uno = contenedor.BuscarElementoModal(BuscadoresRecursos.DarBuscadorRecursosPadre(tabla)), f =>
            {
                Elegir(Control<ComboBox>(f, "IDTipoRecurso"), 7701);
                Utilidades.Pulsar("_BBuscar")(f);
                porTipo = IDs(f);
                // The type filter stays set, so the text search narrows 11 and 13 down to 13,
                // whose Descripcion Salón matches SAL despite the difference in case.
                Control<TextBox>(f, "Descripcion").Text = "SAL";
                Utilidades.Pulsar("_BBuscar")(f);
                porTexto = IDs(f);
                // Accepting with 13 as the only row makes BuscarElementoModal return 13.
                Utilidades.Pulsar("_BAceptar")(f);
            });

            Assert.Equal(new[] { 11, 13 }, varios);
            // El icono se ve como imagen; sin icono, nada
            Assert.Null(iconos[0]);
            Assert.IsAssignableFrom<Image>(iconos[1]);
            Assert.Null(cancelados);
            Assert.Equal(new[] { 11, 13 }, porTipo);
            Assert.Equal(new[] { 13 }, porTexto);
            Assert.Equal(13, uno);
        }
    }
}
