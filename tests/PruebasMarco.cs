using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BD;
using Modulo_HerramientasServidor;
using PAComun;
using PAComun.Clases.Areas.NewSistemaCodificaciones.AgendaTelefonica.PATelefonoAgendaTelefonica;
using PGNucleo;
using Xunit;

namespace Tests
{
    /// <summary>
    /// El marco (issue 4): las reglas de GestorClase, el ciclo de guardado de PGVentanaConfiguracion y PGDialogoModal
    /// </summary>
    [Collection("BD")]
    public class PruebasMarco
    {
        #region Utilidades
        static T Control<T>(Control raiz, string nombre) where T : Control
        {
            return (T)raiz.Controls.Find(nombre, true).Single();
        }

        /// <summary>
        /// Ventana de configuración que anota los pasos del ciclo: ninguna del módulo deja ver su orden
        /// </summary>
        class VentanaPasos : PGVentanaConfiguracion, PGIFormularioConfiguracion
        {
            public readonly List<string> Pasos = new List<string>();
            public bool ControlesValidos = true, Modificados;
            public List<string> Errores;

            public void Cargar() { Pasos.Add("Cargar"); }
            public void CargarTrasDescartarCambiosOActualizar() { Pasos.Add("CargarTras"); }
            public void EscribirDatosEnControles() { Pasos.Add("Escribir"); }
            public bool ValidarControles() { Pasos.Add("ValidarControles"); return ControlesValidos; }
            public void LeerDatosDeControles() { Pasos.Add("Leer"); }
            public void Guardar() { Pasos.Add("Guardar"); }
            public bool HayDatosModificados() { return Modificados; }

            /// <summary>Como FConfiguracionZonas: comienza un progreso y lo deja abierto</summary>
            public void Validar()
            {
                Pasos.Add("Validar");
                ContenedorCliente.ComenzarProgresoAccion("Validando");
                if (Errores != null) throw new Excepcion_ListaErrores(Errores);
            }

            public string[] Tomar()
            {
                string[] pasos = Pasos.ToArray();
                Pasos.Clear();
                return pasos;
            }
        }

        class Plaza
        {
            public int? Tipo { get; set; }
            public int Cantidad { get; set; }
        }
        #endregion

        [Fact]
        public void ElCicloDeGuardadoSigueSuOrdenYSeDetieneAnteLosErrores()
        {
            using (FContenedorCliente contenedor = new FContenedorCliente())
            using (VentanaPasos ventana = new VentanaPasos { ContenedorCliente = contenedor })
            {
                contenedor.Show();
                ventana.Show();
                Panel errores = Control<Panel>(ventana, "_PanelErrores");
                Panel progreso = Control<Panel>(contenedor, "_PanelProgreso");
                Assert.Equal(new[] { "Cargar", "Escribir" }, ventana.Tomar());

                ventana.ControlesValidos = false;
                Assert.False(ventana.GuardarCambios());
                Assert.Equal(new[] { "ValidarControles" }, ventana.Tomar());

                ventana.ControlesValidos = true;
                ventana.Errores = new List<string> { "Nombre repetido: Sala", "Hijos con plano mixtos" };
                ventana.OnBotonGuardar();
                Assert.Equal(new[] { "ValidarControles", "Leer", "Validar" }, ventana.Tomar());
                Assert.True(errores.Visible);
                Assert.Equal(ventana.Errores, Control<ListBox>(ventana, "_ListaErrores").Items.Cast<string>());
                Assert.False(progreso.Visible);

                ventana.Errores = null;
                ventana.OnBotonGuardar();
                Assert.Equal(new[] { "ValidarControles", "Leer", "Validar", "Guardar", "Cargar", "CargarTras", "Escribir" }, ventana.Tomar());
                Assert.False(errores.Visible);
                Assert.False(progreso.Visible);

                // Con cambios se pregunta antes de descartarlos
                ventana.Modificados = true;
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BNo"));
                ventana.OnBotonDeshacer();
                Assert.Empty(ventana.Tomar());
                Utilidades.Responder("PGMessageBox", Utilidades.Pulsar("_BSi"));
                ventana.OnBotonActualizar();
                Utilidades.SinRespuestasPendientes();
                Assert.Equal(new[] { "Cargar", "CargarTras", "Escribir" }, ventana.Tomar());
            }
        }

        [Fact]
        public void ElDialogoDeLaAgendaNoSeCierraMientrasFaltenLosCamposObligatorios()
        {
            using (FConfiguracionCentro ventana = Utilidades.Abrir<FConfiguracionCentro>(4004, Utilidades.CrearContenedor()))
            {
                GestorClase gestor = null;
                string[] errores = null;
                Utilidades.Responder("PGDialogoModal", f =>
                {
                    gestor = (GestorClase)((PGDialogoModal)f).Control;
                    Utilidades.Pulsar("_BAceptar")(f);
                });
                Utilidades.Responder("PGDialogoModal", f =>
                {
                    errores = new[] { gestor["Telefono"].Error, gestor["Nombre"].Error };
                    gestor["Telefono"].Valor = "600111222";
                    gestor["Nombre"].Valor = "Recepción";
                    Utilidades.Pulsar("_BAceptar")(f);
                });
                ((ToolStrip)Control<PGControlPanelGestion>(ventana, "_panelTelefonosCentro").Controls["_Barra"]).Items["_BNuevo"].PerformClick();
                Utilidades.SinRespuestasPendientes();

                Assert.Equal(new[] { "Campo obligatorio", "Campo obligatorio" }, errores);
                Assert.Null(gestor["Telefono"].Error);
                Assert.Null(gestor["Nombre"].Error);
                PATelefonoAgenda nuevo = Control<DataGridView>(ventana, "_gridTelefonosCentro").Rows.Cast<DataGridViewRow>()
                    .Select(r => (PATelefonoAgenda)r.Tag).Single(t => t.Telefono == "600111222");
                Assert.Equal("Recepción", nuevo.Nombre);
                // El alias (oculto) no se tocó: sigue null y no pasa a ""
                Assert.Null(nuevo.Alias);
            }
        }

        [Fact]
        public void ElTipoDeZonaRespetaElTamanoYSoloRecibeLosCamposCambiados()
        {
            PLA_TipoZona tipo = new PLA_TipoZona { Nombre = "Sala", TienePosicionEnPlano = true, Color = Color.Red.ToArgb() };
            tipo.PAC_Imagen = new PAC_Imagen();
            tipo.PAC_Imagen.EscribirImagen(new Bitmap(4, 4), "Sala");
            using (BDDataContext dc = new BDDataContext())
            using (FEditarTipoZona editor = new FEditarTipoZona { OrigenDatos = tipo, DC = dc })
            {
                // Como en FConfiguracionZonas: se muestra, se valida y se leen los controles
                editor.Show();
                GestorClase gestor = Control<GestorClase>(editor, "_GCTipoZona");
                Assert.Equal("Sala", gestor["Nombre"].Valor);
                Assert.Equal(Color.Red.ToArgb(), ((Color)gestor["Color"].Valor).ToArgb());

                gestor["Nombre"].Valor = new string('x', 51);
                Assert.False(editor.Validar());
                Assert.Contains("50", gestor["Nombre"].Error);
                gestor["Nombre"].Valor = "Sala grande";
                Assert.True(editor.Validar());
                Assert.Null(gestor["Nombre"].Error);
                editor.LeerDatosDeControles();
            }
            Assert.Equal("Sala grande", tipo.Nombre);
            Assert.Equal("Sala grande", tipo.PAC_Imagen.Nombre);
            Assert.Null(tipo.Descripcion);
            Assert.Equal(Color.Red.ToArgb(), tipo.Color);
        }

        [Fact]
        public void ElRangoDeUnNumeroYElValorDeUnComboVuelvenAlObjeto()
        {
            Plaza plaza = new Plaza { Tipo = 2, Cantidad = 5 };
            using (GestorClase gestor = new GestorClase { OrigenDatos = new GestorClase.OrigenDatos_Objeto(typeof(Plaza), plaza) })
            {
                GestorClase.CampoCombo tipo = new GestorClase.CampoCombo { Nombre = "Tipo", EnOrigenDatos = true };
                GestorClase.CampoNumero cantidad = new GestorClase.CampoNumero { Nombre = "Cantidad", EnOrigenDatos = true, Minimo = 1, Maximo = 10 };
                gestor.Configuracion.Add(tipo);
                gestor.Configuracion.Add(cantidad);
                tipo.SetDataSource(new[] { new ParCombo("Uno", 1), new ParCombo("Dos", 2) }, "Texto", "Valor");
                gestor.EscribirDatosEnControles();
                Assert.Equal(2, tipo.Valor);
                // Una lista nueva conserva el elegido
                tipo.SetDataSource(new[] { new ParCombo("Dos", 2), new ParCombo("Tres", 3) }, "Texto", "Valor");
                Assert.Equal(2, tipo.Valor);
                gestor.LeerDatosDeControles();
                Assert.False(gestor.DatosModificados);

                foreach (object fuera in new object[] { 0, 11, "seis" })
                {
                    cantidad.Valor = fuera;
                    Assert.False(gestor.ValidarCampos());
                    Assert.NotNull(cantidad.Error);
                }
                cantidad.Valor = 10;
                tipo.Valor = null;
                Assert.True(gestor.ValidarCampos());
                Assert.Null(cantidad.Error);
                gestor.LeerDatosDeControles();
                Assert.True(gestor.DatosModificados);
            }
            Assert.Null(plaza.Tipo);
            Assert.Equal(10, plaza.Cantidad);
        }
    }
}
