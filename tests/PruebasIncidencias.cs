/*
 * Tests the system incidents window: finishing incidents, which records the worker when saved, and
 * the list of notification rules with its new, edit, delete and reorder buttons. The constructor
 * runs before each test; it makes sure resource and incident type 6001 exist and removes every
 * notification rule. Each test therefore starts with no rules, or with the ones InsertarReglas
 * writes in order. Dialogs are answered by responses registered before the button that opens them.
 * Stored data is read back after OnBotonGuardar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BD;
using Modulo_HerramientasServidor;
using PAComun;
using PAComun.Clases;
using PGNucleo;
using PGNucleo.Controles;
using Xunit;
using static Tests.Utilidades;

namespace Tests
{
    /// <summary>
    /// Incidencias del sistema (apartado 4002): finalizar incidencias y las reglas de notificación
    /// </summary>
    [Collection("BD")]
    public class PruebasIncidencias
    {
        /// <summary>
        /// Used as the ID of both the resource type and the incident type the tests create.
        /// </summary>
        const int IDTipo = 6001;

        public PruebasIncidencias()
        {
            // Tipos que usan las pruebas y ninguna regla de notificación
            using (BDDataContext dc = new BDDataContext())
            {
                // Only the resource type is checked; both rows are inserted together, so one
                // stands for the other.
                if (!dc.REC_TipoRecursos.Any(x => x.ID == IDTipo))
                {
                    dc.REC_TipoRecursos.InsertOnSubmit(new REC_TipoRecurso { ID = IDTipo, Nombre = "Lector", Referencia = "LEC-6" });
                    dc.REC_TipoIncidencias.InsertOnSubmit(new REC_TipoIncidencia { ID = IDTipo, Nombre = "Sin conexión" });
                }
                // Every rule is deleted, not only those of these tests, so rule counts and Orden
                // start from scratch.
                dc.REC_ReglaNotificacions.DeleteAllOnSubmit(dc.REC_ReglaNotificacions);
                dc.SubmitChanges();
            }
        }

        #region Utilidades
        static FIncidenciasSistema Abrir(bool permisoEliminar = true, int idUsuario = 1)
        {
            // idUsuario picks the user the window acts as; permisoEliminar decides whether the
            // incidents panel allows finishing.
            return Utilidades.Abrir<FIncidenciasSistema>(4002, Utilidades.CrearContenedor(idUsuario, permisoEliminar));
        }

        static PGDataGridEnPanel Reglas(FIncidenciasSistema ventana)
        {
            return Control<PGDataGridEnPanel>(ventana, "_DGVNotificaciones");
        }

        static PGTextoCompuesto Texto(DataGridViewRow fila, string columna)
        {
            // The condition and action cells hold a PGTextoCompuesto whose Apartados each carry a
            // label and a value.
            return (PGTextoCompuesto)fila.Cells[columna].Value;
        }

        static void Seleccionar(DataGridView dgv, int fila)
        {
            // Makes the row current through its first cell; edit and delete act on that row.
            dgv.CurrentCell = dgv.Rows[fila].Cells[0];
        }

        /// <summary>Rellena el diálogo de la regla: campos de las condiciones y de las acciones</summary>
        static Action<Form> Rellenar(int? idTipoIncidencia, bool correo, string destinatarios)
        {
            return f =>
            {
                Control regla = ((PGDialogoModal)f).Control;
                // The resource type field is left as the dialog shows it: empty for a new rule,
                // and the stored 6001 when editing.
                Control<GestorClase>(regla, "_GCConfiguracion")["IDTipoIncidencia"].Valor = idTipoIncidencia;
                GestorClase acciones = Control<GestorClase>(regla, "_GCAcciones");
                acciones["EnviarCorreo"].Valor = correo;
                acciones["DestinatariosCorreo"].Valor = destinatarios;
                // Pulsado después de la respuesta: un aviso al aceptar necesita su propia respuesta
                f.BeginInvoke(new Action(() => Utilidades.Pulsar("_BAceptar")(f)));
            };
        }

        static REC_ReglaNotificacion[] ReglasGuardadas()
        {
            using (BDDataContext dc = new BDDataContext())
            {
                // Ordered by Orden so callers can check the saved order.
                return dc.REC_ReglaNotificacions.OrderBy(x => x.Orden).ToArray();
            }
        }

        static void InsertarReglas(params string[] destinatarios)
        {
            using (BDDataContext dc = new BDDataContext())
            {
                for (int i = 0; i < destinatarios.Length; i++)
                {
                    // Orden runs 1, 2, 3 in argument order; every rule is for resource type 6001
                    // with no incident type.
                    REC_ReglaNotificacion regla = new REC_ReglaNotificacion { Orden = i + 1, IDTipoRecurso = IDTipo };
                    // The actions are stored through EscribirConfiguracion and read back with
                    // LeerConfiguracion.
                    regla.EscribirConfiguracion(new ConfiguracionAccionesNotificacion { EnviarCorreo = true, DestinatariosCorreo = destinatarios[i] });
                    dc.REC_ReglaNotificacions.InsertOnSubmit(regla);
                }
                dc.SubmitChanges();
            }
        }
        #endregion

        [Fact]
        public void FinalizarIncidenciasLasQuitaYAlGuardarFirmaElTrabajador()
        {
            int[] ids;
            int idTrabajador;
            using (BDDataContext dc = new BDDataContext())
            {
                PAC_Persona persona = new PAC_Persona { NombreCompleto = "Ana" };
                dc.PAC_Personas.InsertOnSubmit(persona);
                dc.SubmitChanges();
                // The worker shares the person's ID and is linked to user 66, the user the window
                // is opened as, so that person is the expected finisher.
                dc.TRA_Trabajadors.InsertOnSubmit(new TRA_Trabajador { ID = persona.ID, IDUsuario = 66 });
                REC_Recurso recurso = new REC_Recurso { IDTipoRecurso = IDTipo, IDTipoEstadoRecurso = -1, NSerie = "S-66" };
                // Two incidents a year ahead and a minute apart, so they sort before any other
                // incident; the second has Contador 2 and is the most recent. Linking REC_Recurso
                // inserts the resource in the same submit.
                REC_Incidencia[] incidencias = Enumerable.Range(0, 2).Select(i => new REC_Incidencia { REC_Recurso = recurso, IDTipoIncidencia = IDTipo, Contador = i + 1, FechaInicio = DateTime.Now.AddYears(1).AddMinutes(i) }).ToArray();
                dc.REC_Incidencias.InsertAllOnSubmit(incidencias);
                dc.SubmitChanges();
                // IDs are read after SubmitChanges, once the database has assigned them.
                ids = incidencias.Select(x => x.ID).ToArray();
                idTrabajador = persona.ID;
            }

            using (FIncidenciasSistema ventana = Abrir(idUsuario: 66))
            {
                DataGridView dgv = Control<DataGridView>(ventana, "_DGVIncidencias");
                // La más reciente primero, con los datos del recurso
                Assert.Equal(ids[1], ((REC_Incidencia)dgv.Rows[0].Tag).ID);
                // Row 0 shows the resource's NSerie as Nombre, the type's Referencia as Tipo, the
                // incident type name, and Contador 2.
                Assert.Equal(new object[] { "S-66", "LEC-6", "Sin conexión", 2 }, new[] { "Nombre", "Tipo", "TipoIncidencia", "Contador" }.Select(c => dgv.Rows[0].Cells[c].Value));

                dgv.ClearSelection();
                dgv.Rows[0].Selected = dgv.Rows[1].Selected = true;
                // Yes confirms finishing, and Aceptar closes the message that follows.
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BAceptar"));
                Boton(ventana, "_PanelIncidencias", "_BEliminar");
                Utilidades.SinRespuestasPendientes();
                // Finished incidents leave the grid at once, but the database is written only on
                // save.
                Assert.DoesNotContain(dgv.Rows.Cast<DataGridViewRow>(), r => ids.Contains(((REC_Incidencia)r.Tag).ID));

                ventana.OnBotonGuardar();
            }
            using (BDDataContext dc = new BDDataContext())
            {
                // Both incidents now have a finishing date and the worker tied to user 66.
                Assert.All(dc.REC_Incidencias.Where(x => ids.Contains(x.ID)).ToList(), x =>
                {
                    Assert.NotNull(x.FechaFinalizacion);
                    Assert.Equal(idTrabajador, x.IDTrabajadorFinalizador);
                });
            }
        }

        [Fact]
        public void ElPermisoDeEliminarDecideSiSePuedenFinalizarIncidencias()
        {
            // A window is opened and disposed for each value, so each permission gets a fresh
            // window.
            foreach (bool permiso in new[] { false, true })
                using (FIncidenciasSistema ventana = Abrir(permisoEliminar: permiso))
                    Assert.Equal(permiso, Control<PGControlPanelGestion>(ventana, "_PanelIncidencias").BotonEliminarEnabled);
        }

        [Fact]
        public void UnaReglaNuevaSeMuestraYSeGuarda()
        {
            using (FIncidenciasSistema ventana = Abrir())
            {
                // A new rule for incident type 6001 that emails one address.
                Utilidades.Responder("PGDialogoModal", Rellenar(IDTipo, true, "jefe@centro.es"));
                Boton(ventana, "_PanelNotificaciones", "_BNuevo");
                Utilidades.SinRespuestasPendientes();

                DataGridViewRow fila = Reglas(ventana).Rows.Cast<DataGridViewRow>().Single();
                // The resource type was left empty and is shown as Cualquiera.
                Assert.Equal(new[] { "Tipo de recurso: Cualquiera", "Tipo de incidencia: Sin conexión" }, Texto(fila, "Col_Condicion").Apartados.Select(a => a.Etiqueta + ": " + a.Valor));
                Assert.Equal("Enviar correo a jefe@centro.es", Texto(fila, "Col_Acciones").Apartados.Single().Valor);
                ventana.OnBotonGuardar();
            }
            REC_ReglaNotificacion guardada = ReglasGuardadas().Single();
            // The first rule saved gets Orden 1, and no resource type is stored.
            Assert.Equal(1, guardada.Orden);
            Assert.Null(guardada.IDTipoRecurso);
            Assert.Equal(IDTipo, guardada.IDTipoIncidencia);
            Assert.Equal("jefe@centro.es", guardada.LeerConfiguracion().DestinatariosCorreo);
        }

        [Fact]
        public void EditarUnaReglaCambiaSusCondicionesYAcciones()
        {
            InsertarReglas("a@centro.es");
            using (FIncidenciasSistema ventana = Abrir())
            {
                Seleccionar(Reglas(ventana), 0);
                // The incident type is cleared and the recipient is changed; the resource type
                // keeps 6001.
                Utilidades.Responder("PGDialogoModal", Rellenar(null, true, "b@centro.es"));
                Boton(ventana, "_PanelNotificaciones", "_BEditar");
                Utilidades.SinRespuestasPendientes();
                Assert.Contains("b@centro.es", Texto(Reglas(ventana).Rows[0], "Col_Acciones").Apartados.Single().Valor);
                ventana.OnBotonGuardar();
            }
            REC_ReglaNotificacion guardada = ReglasGuardadas().Single();
            Assert.Null(guardada.IDTipoIncidencia);
            Assert.Equal(IDTipo, guardada.IDTipoRecurso);
            Assert.Equal("b@centro.es", guardada.LeerConfiguracion().DestinatariosCorreo);
        }

        [Fact]
        public void UnasAccionesNoValidasAvisanYDejanElDialogoAbiertoYCancelarNoCambiaLaRegla()
        {
            InsertarReglas("a@centro.es");
            using (FIncidenciasSistema ventana = Abrir())
            {
                Seleccionar(Reglas(ventana), 0);
                List<string> mensajes = new List<string>();
                // Each round fills in invalid recipients. The deferred Aceptar raises a warning,
                // answered by the next PGMessageBox response, and the dialog stays open for the
                // next PGDialogoModal response.
                foreach (string destinatarios in new[] { "a@centro.es;jefe", "" })
                {
                    Utilidades.Responder("PGDialogoModal", Rellenar(IDTipo, true, destinatarios));
                    Utilidades.Responder("PGMessageBox", f => { mensajes.Add(f.Controls["_LMensaje"].Text); Utilidades.Pulsar("_BAceptar")(f); });
                }
                // The last response cancels the dialog that is still open.
                Utilidades.Responder("PGDialogoModal", Utilidades.Pulsar("_BCancelar"));
                Boton(ventana, "_PanelNotificaciones", "_BEditar");
                Utilidades.SinRespuestasPendientes();

                Assert.Contains("'jefe' no es válida", mensajes[0]);
                Assert.Contains("Falta la dirección de correo", mensajes[1]);
                // The rule in the grid keeps its recipient and its empty incident type, although
                // 6001 was entered in both rounds, and nothing is marked modified.
                REC_ReglaNotificacion regla = (REC_ReglaNotificacion)Reglas(ventana).Rows[0].Tag;
                Assert.Equal("a@centro.es", regla.LeerConfiguracion().DestinatariosCorreo);
                Assert.Null(regla.IDTipoIncidencia);
                Assert.False(ventana.HayDatosModificados());
            }
        }

        [Fact]
        public void EliminarPreguntaYQuitaLaRegla()
        {
            InsertarReglas("a@centro.es", "b@centro.es");
            using (FIncidenciasSistema ventana = Abrir())
            {
                Seleccionar(Reglas(ventana), 0);
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BNo"));
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                Boton(ventana, "_PanelNotificaciones", "_BEliminar");
                Assert.Equal(2, Reglas(ventana).RowCount);
                Boton(ventana, "_PanelNotificaciones", "_BEliminar");
                Utilidades.SinRespuestasPendientes();
                ventana.OnBotonGuardar();
            }
            Assert.Equal("b@centro.es", ReglasGuardadas().Single().LeerConfiguracion().DestinatariosCorreo);
        }

        [Fact]
        public void SubirYBajarCambianElOrdenQueSeGuarda()
        {
            InsertarReglas("a@centro.es", "b@centro.es", "c@centro.es");
            using (FIncidenciasSistema ventana = Abrir())
            {
                // Starting from a, b, c with a current: up does nothing, two downs give b, c, a,
                // and the third down does nothing.
                Seleccionar(Reglas(ventana), 0);
                Boton(ventana, "_PanelNotificaciones", "_BSubir");  // ya es la primera
                Boton(ventana, "_PanelNotificaciones", "_BBajar");
                Boton(ventana, "_PanelNotificaciones", "_BBajar");
                Boton(ventana, "_PanelNotificaciones", "_BBajar");  // ya es la última
                Reglas(ventana).ClearSelection();
                Reglas(ventana).Rows[1].Selected = true;
                // Selecting row 1, c, and moving it up gives c, b, a.
                Boton(ventana, "_PanelNotificaciones", "_BSubir");
                ventana.OnBotonGuardar();
            }
            Assert.Equal(new[] { "c@centro.es", "b@centro.es", "a@centro.es" }, ReglasGuardadas().Select(x => x.LeerConfiguracion().DestinatariosCorreo));
            // Saving renumbers Orden 1 to 3 in the new order.
            Assert.Equal(new[] { 1, 2, 3 }, ReglasGuardadas().Select(x => x.Orden));
        }
    }
}
