/*
 * Tests the zone configuration window opened as section 4003 against the database. Each test seeds
 * zone types, zones, resource types and resources, opens the window and selects a zone. It then
 * drives the resource panel, context menu items and dialogs through queued answers, saves, and
 * reads the rows back to check installation, parent links, names and configuration. Seeding and
 * reading helpers come from PruebasZonas and Utilidades through static imports. A random letter
 * suffix per instance keeps each test's names apart in the shared database, and the last test
 * calls the validation routines directly instead of going through the window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BD;
using Modulo_HerramientasServidor;
using PAComun;
using PAComun.Clases;
using PGNucleo;
using Xunit;
using static PAComun.Clases.Recursos.ValidacionRecurso;
using static Tests.PruebasZonas;
using static Tests.Utilidades;

namespace Tests
{
    /// <summary>
    /// Configuración de zonas (apartado 4003): los recursos de las zonas, y copiar y pegar recursos y zonas.
    /// Tipos de recurso -9xx; nombres de zona con un sufijo sin cifras (los nombres de las copias se renumeran).
    /// </summary>
    [Collection("BD")]
    public class PruebasRecursos
    {
        /// <summary>
        /// A space plus six lowercase letters: each hex character c of a new GUID becomes 'a' + c %
        /// 26. For example, '0' (48) gives 48 % 26 = 22, 'w', and 'a' (97) gives 19, 't'. Hex
        /// digits only map to a–f and t–z this way, never to a digit, so renumbering copy names
        /// cannot touch the suffix.
        /// </summary>
        readonly string _S = " " + new string(Guid.NewGuid().ToString("N").Select(c => (char)('a' + c % 26)).Take(6).ToArray());
        /// <summary>
        /// Text of the last message box answered through Mensaje; tests assert on it after the
        /// dialogs have closed.
        /// </summary>
        string _Texto;

        #region Utilidades
        static FConfiguracionZonas Abrir()
        {
            // Each call builds a new client container for the window.
            return Utilidades.Abrir<FConfiguracionZonas>(4003, Utilidades.CrearContenedor());
        }

        /// <summary>
        /// Inserts a resource row directly with state -1 and returns the ID that SubmitChanges
        /// fills in on the entity. A null zone leaves the resource uninstalled, as the uninstall
        /// test's checks on IDZona show.
        /// </summary>
        static int Recurso(int idTipo, int? idZona, string nSerie, int? padre = null, string descripcion = null, string configuracion = null)
        {
            using (BDDataContext dc = new BDDataContext())
            {
                REC_Recurso r = new REC_Recurso { IDTipoRecurso = idTipo, IDTipoEstadoRecurso = -1, IDZona = idZona, NSerie = nSerie, IDRecursoPadre = padre, Descripcion = descripcion, Configuracion = configuracion };
                dc.REC_Recursos.InsertOnSubmit(r);
                dc.SubmitChanges();
                return r.ID;
            }
        }

        /// <summary>
        /// Reads the row back through Leer, so assertions look at what the window saved.
        /// </summary>
        static REC_Recurso Leido(int id) { return Leer(dc => dc.REC_Recursos.Single(r => r.ID == id)); }

        /// <summary>Hace fila actual la del recurso en la rejilla de recursos</summary>
        static void Fila(Control v, int id)
        {
            // Rows carry their REC_Recurso in Tag; the row is matched by ID and its second cell is
            // made current, which makes it the row the panel buttons act on.
            DataGridView dgv = Control<DataGridView>(v, "_DGVRecursos");
            dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().Single(r => ((REC_Recurso)r.Tag).ID == id).Cells[1];
        }

        /// <summary>Elige esas filas en el buscador y acepta</summary>
        static Action<Form> Elegir(params int[] ids)
        {
            return f =>
            {
                // Selection is cleared first so that only the requested rows end up selected; rows
                // are matched by the ID column of the bound DataRowView, and IDs absent from the
                // results simply select nothing.
                DataGridView dgv = Control<DataGridView>(f, "_DGVResultados");
                dgv.ClearSelection();
                foreach (DataGridViewRow fila in dgv.Rows)
                    fila.Selected = ids.Contains(Convert.ToInt32(((DataRowView)fila.DataBoundItem)["ID"]));
                Utilidades.Pulsar("_BAceptar")(f);
            };
        }

        /// <summary>Contesta al diálogo del recurso: aplica los cambios en sus campos y pulsa el botón</summary>
        static Action<Form> Ficha(Action<GestorClase> cambios, string boton = "_BAceptar")
        {
            // The GestorClase named _GCRecurso holds the dialog's fields; the changes are applied
            // to it before the button is pressed, which defaults to accept.
            return f => { cambios(Control<GestorClase>(f, "_GCRecurso")); Utilidades.Pulsar(boton)(f); };
        }

        Action<Form> Mensaje(string boton)
        {
            // Captures the message before pressing, because the label belongs to the dialog that
            // the button closes.
            return f => { _Texto = Control<Label>(f, "_LMensaje").Text; Utilidades.Pulsar(boton)(f); };
        }

        static int Filas(Control v) { return Control<DataGridView>(v, "_DGVRecursos").Rows.Count; }
        #endregion

        [Fact]
        public void Instalar_VariosDesdeElBuscadorConUnErrorPorRecurso()
        {
            // Resource type -902 is linked only to the other zone type, so installing it in a zone
            // of type tipo must fail with its own error while -901 and the terminal succeed.
            int tipo = Tipo("Sala" + _S), otro = Tipo("Otro" + _S);
            int zona = Zona("Sala" + _S, tipo);
            TipoRecurso(-901);
            TipoRecurso(-902);
            Leer(dc => dc.ExecuteCommand("INSERT INTO REC_TipoRecurso_TipoZona (IDTipoRecurso, IDTipoZona) VALUES ({0}, {1})", -902, otro));
            TipoRecurso(-905);
            // -906 is registered with -905 as second argument; resources of type -906 then end up
            // with a -905 terminal as parent.
            TipoRecurso(-906, -905);
            int a = Recurso(-901, null, "A" + _S), b = Recurso(-902, null, "B" + _S);
            // Un terminal toma como hijos los recursos de la zona que esperan uno
            int terminal = Recurso(-905, null, "T" + _S, configuracion: new ConfiguracionRecursosXML.Terminal().SerializarXML()), hijo = Recurso(-906, zona, "H" + _S);
            using (FConfiguracionZonas v = Abrir())
            {
                Seleccionar(v, zona);
                // Answers are queued before the button is clicked: the search picks a, b and the
                // terminal, and the single message box records the error for b.
                Utilidades.Responder("PGVisorInformes", Elegir(a, b, terminal));
                Utilidades.Responder("PGMessageBox", Mensaje("_BAceptar"));
                Boton(v, "_PanelRecursos", "_BNuevo");
                Utilidades.SinRespuestasPendientes();
                Assert.Contains("B" + _S, _Texto);
                Assert.Contains("El recurso no se puede instalar en zonas de este tipo", _Texto);
                // Three rows: a, the terminal, and the child that was already in the zone; b was
                // rejected.
                Assert.Equal(3, Filas(v));
                v.OnBotonGuardar();
                Assert.Empty(Errores(v));
            }
            // After saving, a and the terminal are in the zone, b stays uninstalled, and the child
            // now hangs from the terminal.
            Assert.Equal(new int?[] { zona, null, zona, terminal }, new[] { Leido(a).IDZona, Leido(b).IDZona, Leido(terminal).IDZona, Leido(hijo).IDRecursoPadre });
            // An installed resource gets a description built from its type name and the zone name.
            Assert.Equal("Tipo-901 en Sala" + _S, Leido(a).Descripcion);
        }

        [Fact]
        public void CrearEInstalar_GuardaElRecursoYUnTipoNoInstalableLoElimina()
        {
            int zona = Zona("Sala" + _S, Tipo("Sala" + _S));
            TipoRecurso(-903);
            TipoRecurso(-904);
            // Marking -904 as not installable makes the second creation fail after the resource
            // has been created.
            Leer(dc => dc.ExecuteCommand("UPDATE REC_TipoRecurso SET Instalable = {0} WHERE ID = {1}", false, -904));
            using (FConfiguracionZonas v = Abrir())
            {
                Seleccionar(v, zona);
                // The first menu click is answered with cancel and creates nothing.
                Utilidades.Responder("PGDialogoModal", Utilidades.Pulsar("_BCancelar"));
                Menu(v, "ItemCrearInstalarRecurso_Click");
                // Sin nº de serie el diálogo sigue abierto
                Utilidades.Responder("PGDialogoModal", Ficha(gc => gc["IDTipoRecurso"].Valor = -903));
                Utilidades.Responder("PGDialogoModal", Ficha(gc => gc["NSerie"].Valor = "C" + _S));
                // This single click consumes both queued answers: the second supplies the serial
                // missing from the first, and only then does one row appear.
                Menu(v, "ItemCrearInstalarRecurso_Click");
                Assert.Equal(1, Filas(v));

                Utilidades.Responder("PGDialogoModal", Ficha(gc => { gc["IDTipoRecurso"].Valor = -904; gc["NSerie"].Valor = "D" + _S; }));
                Utilidades.Responder("PGMessageBox", Mensaje("_BAceptar"));
                Menu(v, "ItemCrearInstalarRecurso_Click");
                Utilidades.SinRespuestasPendientes();
                // The message shows the created resource was rejected; after saving, no row with
                // serial D exists, while C is stored with type -903, the zone and state -1.
                Assert.Equal("El recurso creado no es instalable", _Texto);
                v.OnBotonGuardar();
                Assert.Empty(Errores(v));
            }
            REC_Recurso creado = Leer(dc => dc.REC_Recursos.Single(r => r.NSerie == "C" + _S));
            Assert.Equal(new int?[] { -903, zona, -1 }, new int?[] { creado.IDTipoRecurso, creado.IDZona, creado.IDTipoEstadoRecurso });
            Assert.False(Leer(dc => dc.REC_Recursos.Any(r => r.NSerie == "D" + _S)));
        }

        [Fact]
        public void DesinstalarYEliminar_ConSusHijosYRespetandoSePuedeEliminar()
        {
            int zona = Zona("Sala" + _S, Tipo("Sala" + _S));
            TipoRecurso(-905);
            TipoRecurso(-906, -905);
            int terminal = Recurso(-905, zona, "T" + _S);
            int hijo = Recurso(-906, zona, "H" + _S, terminal);
            int conIncidencias = Recurso(-905, zona, "I" + _S);
            // An incident row is what makes this resource non-deletable; the validation test shows
            // SePuedeEliminar returning false for a resource with one.
            Leer(dc => dc.ExecuteCommand("INSERT INTO REC_Incidencia (FechaInicio, Contador, IDRecurso) VALUES (NOW(), {0}, {1})", 1, conIncidencias));
            using (FConfiguracionZonas v = Abrir())
            {
                Seleccionar(v, zona);
                // Desinstalar el terminal sin eliminarlo; sus hijos se desinstalan y eliminan
                Fila(v, terminal);
                // The four answers are used in the order the delete action asks; the result
                // checked after saving (terminal kept but uninstalled, child deleted) depends on
                // the No in second place.
                foreach (string boton in new[] { "_BSi", "_BNo", "_BSi", "_BSi" })
                    Utilidades.Responder("PGMessageBox", Utilidades.Pulsar(boton));
                Boton(v, "_PanelRecursos", "_BEliminar");
                // Eliminar uno con incidencias: se queda desinstalado
                Fila(v, conIncidencias);
                // Two confirmations, then the notice that the resource cannot be deleted, whose
                // text is kept in _Texto.
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                Utilidades.Responder("PGMessageBox", Mensaje("_BAceptar"));
                Boton(v, "_PanelRecursos", "_BEliminar");
                Utilidades.SinRespuestasPendientes();
                Assert.Equal("El recurso Tipo-905 I" + _S + " no se puede eliminar del sistema. Permanecerá desinstalado", _Texto);
                // The terminal, its child and the resource with incidents have all left the zone's
                // grid.
                Assert.Equal(0, Filas(v));
                v.OnBotonGuardar();
                Assert.Empty(Errores(v));
            }
            // The terminal and the resource with incidents survive with no zone; the child row is
            // gone.
            Assert.Null(Leido(terminal).IDZona);
            Assert.Null(Leido(conIncidencias).IDZona);
            Assert.False(Leer(dc => dc.REC_Recursos.Any(r => r.ID == hijo)));
        }

        [Fact]
        public void Editar_AceptarGuardaDatosYConfiguracionYCancelarLosDeja()
        {
            int zona = Zona("Sala" + _S, Tipo("Sala" + _S));
            TipoRecurso(-901);
            int recurso = Recurso(-901, zona, "E" + _S);
            using (FConfiguracionZonas v = Abrir())
            {
                Seleccionar(v, zona);
                Fila(v, recurso);
                // Cancelar deja el recurso como se cargó, también sin configuración
                Utilidades.Responder("PGDialogoModal", Ficha(gc => gc["Descripcion"].Valor = "Otra", "_BCancelar"));
                Boton(v, "_PanelRecursos", "_BEditar");
                // Cancelling leaves the window with nothing to save.
                Assert.False(v.HayDatosModificados());
                Utilidades.Responder("PGDialogoModal", Ficha(gc => gc["Descripcion"].Valor = "Nueva"));
                Boton(v, "_PanelRecursos", "_BEditar");
                Utilidades.SinRespuestasPendientes();
                v.OnBotonGuardar();
                Assert.Empty(Errores(v));
            }
            REC_Recurso r = Leido(recurso);
            Assert.Equal("Nueva", r.Descripcion);
            // The saved configuration carries the resource's own ID, even though the resource was
            // created without any configuration.
            Assert.Equal(recurso, r.LeerConfiguracion().IdRecurso);
        }

        [Fact]
        public void Asociar_AlTerminalRecomendadoOAlElegidoEnElBuscador()
        {
            int planta = Zona("Planta" + _S, Tipo("Planta" + _S));
            int zona = Zona("Sala" + _S, Tipo("Sala" + _S), planta);
            TipoRecurso(-905);
            TipoRecurso(-906, -905);
            // Two terminals in the parent zone; the final assertion shows the default answer
            // associates with the first one.
            int recomendado = Recurso(-905, planta, "T" + _S), otro = Recurso(-905, planta, "U" + _S);
            int a = Recurso(-906, zona, "A" + _S), b = Recurso(-906, zona, "B" + _S);
            using (FConfiguracionZonas v = Abrir())
            {
                Seleccionar(v, zona);
                Fila(v, a);
                // Accepting the association dialog unchanged associates a with the recommended
                // terminal.
                Utilidades.Responder("PGDialogoModal", Utilidades.Pulsar("_BAceptar"));
                Boton(v, "_PanelRecursos", "_BExtra1");
                Fila(v, b);
                // Setting Elegir to 2 sends the dialog to the search, where the other terminal is
                // chosen.
                Utilidades.Responder("PGDialogoModal", f => { Control<Panel>(f, "_PanelControl").Controls.OfType<GestorClase>().Single()["Elegir"].Valor = 2; Utilidades.Pulsar("_BAceptar")(f); });
                Utilidades.Responder("PGVisorInformes", Elegir(otro));
                Boton(v, "_PanelRecursos", "_BExtra1");
                Utilidades.SinRespuestasPendientes();
                v.OnBotonGuardar();
                Assert.Empty(Errores(v));
            }
            Assert.Equal(new int?[] { recomendado, otro }, new[] { Leido(a).IDRecursoPadre, Leido(b).IDRecursoPadre });
        }

        [Fact]
        public void CopiarYPegarRecurso_ConSuConfiguracionYNombreRenumerado()
        {
            int tipo = Tipo("Sala" + _S);
            // "Sala 1" and "Sala 2" carry numbers while "Aseo" carries none, to see how a pasted
            // resource is named when there is nothing to renumber.
            int origen = Zona("Sala 1" + _S, tipo), destino = Zona("Sala 2" + _S, tipo), sinNumero = Zona("Aseo" + _S, tipo);
            TipoRecurso(-901);
            // A configuration that references resource 7 checks that referenced IDs are copied
            // unchanged.
            ConfiguracionRecursosXML.ConfiguracionRecursoXML conf = new ConfiguracionRecursosXML.ConfiguracionRecursoXML { IDsRecursos = { 7 } };
            int recurso = Recurso(-901, origen, "P-1" + _S, descripcion: "Puesto 1", configuracion: conf.SerializarXML());
            using (FConfiguracionZonas v = Abrir())
            {
                Seleccionar(v, origen);
                Fila(v, recurso);
                Menu(v, "ItemCopiarRecurso_Click");
                // Each paste opens a configuration dialog that is accepted; the target zone then
                // holds one row.
                foreach (int zona in new[] { destino, sinNumero })
                {
                    Seleccionar(v, zona);
                    Utilidades.Responder("PGDialogoModal", Utilidades.Pulsar("_BAceptar"));
                    Menu(v, "ItemPegarRecurso_Click");
                    Assert.Equal(1, Filas(v));
                }
                // Cancelar la configuración deshace la copia
                Utilidades.Responder("PGDialogoModal", Utilidades.Pulsar("_BCancelar"));
                Utilidades.Responder("PGMessageBox", Mensaje("_BAceptar"));
                Menu(v, "ItemPegarRecurso_Click");
                Utilidades.SinRespuestasPendientes();
                Assert.Equal("Acción cancelada por el usuario. El recurso no se creará", _Texto);
                v.OnBotonGuardar();
                Assert.Empty(Errores(v));
            }
            REC_Recurso copia = Leer(dc => dc.REC_Recursos.Single(r => r.IDZona == destino));
            // The 1 in the serial and description is replaced by the 2 of the destination zone
            // name: "P-1" becomes "P-2" and "Puesto 1" becomes "Puesto 2".
            Assert.Equal(new[] { "P-2" + _S, "Puesto 2" }, new[] { copia.NSerie, copia.Descripcion });
            Assert.Equal(new[] { 7 }, copia.LeerConfiguracion().IDsRecursos);
            // The copy's configuration is re-keyed to the copy's own ID.
            Assert.Equal(copia.ID, copia.LeerConfiguracion().IdRecurso);
            // With no number in the zone name, the serial becomes the type name plus the zone
            // name, and the description stays as copied.
            Assert.Equal(new[] { "Tipo-901 en Aseo" + _S, "Puesto 1" }, Leer(dc => dc.REC_Recursos.Where(r => r.IDZona == sinNumero).AsEnumerable().Select(r => new[] { r.NSerie, r.Descripcion }).Single()));
        }

        [Fact]
        public void CopiarYPegarZona_ConSusRecursosSusPadresYSusReferenciasYNoEnSiMisma()
        {
            int tipo = Tipo("Sala" + _S);
            int planta = Zona("Planta" + _S, tipo);
            int sala = Zona("Sala 1" + _S, tipo, planta), hija = Zona("Cama 1" + _S, tipo, sala);
            TipoRecurso(-905);
            TipoRecurso(-906, -905);
            TipoRecurso(-500);
            // The tree is planta > sala > hija; the child resource in hija hangs from the terminal
            // in sala, and resource X references the terminal and the unrelated ID 7 in its
            // configuration.
            int terminal = Recurso(-905, sala, "T-1" + _S);
            int hijo = Recurso(-906, hija, "H-1" + _S, terminal);
            string conf = new ConfiguracionRecursosXML.ConfiguracionRecursoXML { IDsRecursos = { terminal, 7 } }.SerializarXML();
            Recurso(-500, sala, "X-1" + _S, configuracion: conf);
            using (FConfiguracionZonas v = Abrir())
            {
                // En sí misma o en una subzona no se pega
                Seleccionar(v, planta);
                // Copying planta and pasting with sala selected is rejected, because sala is a
                // subzone of the copied zone.
                Menu(v, "ItemCopiarZona_Click");
                Seleccionar(v, sala);
                Utilidades.Responder("PGMessageBox", Mensaje("_BAceptar"));
                Menu(v, "ItemPegarZona_Click");
                Utilidades.SinRespuestasPendientes();
                Assert.Equal("No se puede copiar la zona Planta" + _S + ": la zona destino no puede ser la zona origen ni una de sus subzonas", _Texto);

                // Copying sala and pasting with sala selected creates a second child of planta
                // next to it, as the node count shows.
                Seleccionar(v, sala);
                Menu(v, "ItemCopiarZona_Click");
                Menu(v, "ItemPegarZona_Click");
                Assert.Equal(2, Nodo(v, planta).Nodes.Count);
                v.OnBotonGuardar();
                Assert.Empty(Errores(v));
            }
            // The pasted zone is the child of planta that is not sala.
            PLA_Zona nueva = Leer(dc => dc.PLA_Zonas.Single(z => z.IDPadre == planta && z.ID != sala));
            PLA_Zona nuevaHija = Leer(dc => dc.PLA_Zonas.Single(z => z.IDPadre == nueva.ID));
            // Both copied zone names are renumbered from 1 to 2.
            Assert.Equal(new[] { "Sala 2" + _S, "Cama 2" + _S }, new[] { nueva.Nombre, nuevaHija.Nombre });
            List<REC_Recurso> copias = Leer(dc => dc.REC_Recursos.Where(r => r.IDZona == nueva.ID || r.IDZona == nuevaHija.ID).OrderBy(r => r.NSerie).ToList());
            // Ordered by serial, the copies are H, T, X. The copied child points to the copied
            // terminal. X's configuration has the terminal's ID replaced by the copy's, while 7,
            // which is not a copied resource, is left as is.
            Assert.Equal(new[] { "H-2" + _S, "T-2" + _S, "X-2" + _S }, copias.Select(r => r.NSerie));
            Assert.Equal(copias[1].ID, copias[0].IDRecursoPadre);
            Assert.Equal(new[] { copias[1].ID, 7 }, copias[2].LeerConfiguracion().IDsRecursos);
        }

        [Fact]
        public void Validacion_TipoInstalableZonaPermitidaPadreNombreRepetidoYSePuedeEliminar()
        {
            int tipo = Tipo("Sala" + _S), otro = Tipo("Otro" + _S);
            int zona = Zona("Sala" + _S, tipo);
            TipoRecurso(-905);
            TipoRecurso(-908, -905);
            TipoRecurso(-907);
            // Each ExecuteCommand returns a row count; adding the two counts lets both commands
            // run inside a single Leer expression.
            Leer(dc => dc.ExecuteCommand("UPDATE REC_TipoRecurso SET Instalable = {0} WHERE ID = {1}", false, -907) + dc.ExecuteCommand("INSERT INTO REC_TipoRecurso_TipoZona (IDTipoRecurso, IDTipoZona) VALUES ({0}, {1})", -908, otro));
            // The terminal is installed and suelto is not; hijo and repetido share the serial H so
            // that a duplicate name can be produced.
            int terminal = Recurso(-905, zona, "T" + _S), suelto = Recurso(-905, null, "S" + _S);
            int hijo = Recurso(-908, zona, "H" + _S), repetido = Recurso(-908, zona, "H" + _S), noInstalable = Recurso(-907, zona, "N" + _S);
            Leer(dc => dc.ExecuteCommand("INSERT INTO REC_Incidencia (FechaInicio, Contador, IDRecurso) VALUES (NOW(), {0}, {1})", 1, suelto));
            // Los recursos sin padre que quedaran instalados harían fallar la validación de otras pruebas
            try
            {
                Validar(tipo, otro, zona, terminal, suelto, hijo, repetido, noInstalable);
            }
            finally
            {
                // Only the incident and the three resources named here are removed; the terminal
                // and suelto stay in the database.
                Leer(dc => dc.ExecuteCommand("DELETE FROM REC_Incidencia WHERE IDRecurso = {0}", suelto) + dc.ExecuteCommand("DELETE FROM REC_Recurso WHERE ID IN ({0}, {1}, {2})", hijo, repetido, noInstalable));
            }
        }

        void Validar(int tipo, int otro, int zona, int terminal, int suelto, int hijo, int repetido, int noInstalable)
        {
            using (BDDataContext dc = new BDDataContext())
            {
                // Each call to r runs a fresh query in this context.
                Func<int, REC_Recurso> r = id => dc.REC_Recursos.Single(x => x.ID == id);
                PLA_Zona z = dc.PLA_Zonas.Single(x => x.ID == zona);
                // The zone-type restriction passes for the terminal in tipo and fails for -908
                // there, but passes for -908 in otro, the zone type linked to it.
                Assert.True(ValidarRestriccionInstalacionEnZona(r(terminal), tipo));
                Assert.False(ValidarRestriccionInstalacionEnZona(r(hijo), tipo));
                Assert.True(ValidarRestriccionInstalacionEnZona(r(hijo), otro));
                // With true as the fourth argument, hijo validates in the tipo zone with the
                // terminal as parent, although the type restriction above fails; passing false
                // surfaces that restriction error, as checked below.
                ValidarConfiguracion(dc, r(hijo), z, true, r(terminal));
                // Failures come as exceptions whose messages name the resource: not installable, a
                // parent of the same type (repetido is also -908), and a parent that is not
                // installed (suelto has no zone).
                Assert.Equal("El recurso Tipo-907 N" + _S + " no es instalable", Assert.ThrowsAny<Exception>(() => ValidarConfiguracion(dc, r(noInstalable), z, true, null)).Message);
                Assert.Equal("El recurso Tipo-908 H" + _S + " no se puede asociar al recurso Tipo-908 H" + _S, Assert.ThrowsAny<Exception>(() => ValidarConfiguracion(dc, r(hijo), z, true, r(repetido))).Message);
                Assert.Equal("El recurso Tipo-905 S" + _S + " no está instalado", Assert.ThrowsAny<Exception>(() => ValidarConfiguracion(dc, r(hijo), z, true, r(suelto))).Message);
                Assert.Contains("no se puede instalar en zonas de este tipo", Assert.ThrowsAny<Exception>(() => ValidarConfiguracion(dc, r(hijo), z, false, r(terminal))).Message);
                // Validating against a list that holds two resources with the same type and serial
                // reports the duplicated name.
                List<RecursoConfiguracion> lista = new[] { hijo, repetido }.Select(id => new RecursoConfiguracion(r(id))).ToList();
                Assert.Equal("Nombre de recurso repetido: Tipo-908 H" + _S, Assert.ThrowsAny<Exception>(() => ValidarConfiguracion(dc, lista[0], z, true, r(terminal), lista)).Message);
                // The incident inserted on suelto makes it non-deletable; the terminal has none.
                Assert.Equal(new[] { true, false }, new[] { r(terminal).SePuedeEliminar(), r(suelto).SePuedeEliminar() });
            }
        }
    }
}
