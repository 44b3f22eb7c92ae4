using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BD;
using PAComun;
using PAComun.Clases;
using PGNucleo;
using static PAComun.Clases.Recursos.ValidacionRecurso;
using static PGNucleo.GestorClase;

namespace Modulo_GestionRecursos
{
    /// <summary>
    /// Entidad "recurso" del módulo de gestión de recursos (el contenedor abre su ficha por este tipo): tipo, nº de serie,
    /// descripción y estado, y en la ventana de zonas también su configuración
    /// </summary>
    public class Entidad_Recurso : PGEntidad
    {
        #region PGEntidad
        public override Image Icono
        {
            get { return PAComun.Properties.Resources.Alarma; }
        }

        /// <summary>
        /// Crea el recurso en su propio contexto y lo guarda; su ID, o null si se cancela
        /// </summary>
        public override int? CrearModal()
        {
            using (BDDataContext dc = new BDDataContext())
            using (PGDialogoModal dialogo = new PGDialogoModal())
            {
                REC_Recurso recurso = new REC_Recurso();
                GestorClase gc = CrearGestorRecurso(dc, recurso, true);
                dialogo.OnAceptar += sender => gc.ValidarCampos();
                if (!dialogo.Mostrar("Nuevo recurso", "", gc))
                {
                    return null;
                }
                LeerGestorRecurso(dc, gc, recurso);
                dc.REC_Recursos.InsertOnSubmit(recurso);
                dc.SubmitChanges();
                return recurso.ID;
            }
        }

        /// <summary>
        /// Abre el recurso de la lista de la ventana de zonas (o de su contexto) con su configuración. Se edita una copia de
        /// la configuración: al aceptar se escribe en el recurso y se devuelve; al cancelar no cambia nada y devuelve null
        /// </summary>
        public override object AbrirModalDesdeArbolZonas(int idEntidad, BDDataContext dc, IList listaRecursos)
        {
            RecursoConfiguracion rc = listaRecursos.Cast<RecursoConfiguracion>().FirstOrDefault(x => x.Recurso.ID == idEntidad);
            REC_Recurso recurso = rc != null ? rc.Recurso : dc.REC_Recursos.First(x => x.ID == idEntidad);
            ConfiguracionRecursosXML.ConfiguracionRecursoXML conf = rc != null && rc.Configuracion != null
                ? (ConfiguracionRecursosXML.ConfiguracionRecursoXML)PGObjetoSerializableXML.DeserializarXML(rc.Configuracion.SerializarXML())
                : recurso.LeerConfiguracion() ?? new ConfiguracionRecursosXML.ConfiguracionRecursoXML();
            if (idEntidad > 0)
            {
                conf.IdRecurso = idEntidad;
            }

            GestorClase gc = CrearGestorRecurso(dc, recurso, false);
            GestorClase gcConfiguracion = new GestorClase { Name = "_GCConfiguracion", MostrarCabecera = false, Dock = DockStyle.Fill };
            gcConfiguracion.OrigenDatos = new OrigenDatos_Objeto(conf.GetType(), conf);
            gcConfiguracion.RegenerarConfiguracionDefecto();
            gc.Dock = DockStyle.Top;
            gc.Height = gc.GetPreferredSize(new Size(400, 0)).Height;
            Panel panel = new Panel { Name = "_PanelRecurso", Size = new Size(400, gc.Height) };
            if (gcConfiguracion.Configuracion.Count > 0)
            {
                panel.Height += gcConfiguracion.GetPreferredSize(new Size(400, 0)).Height;
                panel.Controls.Add(gcConfiguracion);
            }
            panel.Controls.Add(gc);

            using (PGDialogoModal dialogo = new PGDialogoModal())
            {
                dialogo.OnAceptar += sender => gc.ValidarCampos() && gcConfiguracion.ValidarCampos();
                if (!dialogo.Mostrar(recurso.Nombre, "Datos y configuración del recurso", panel))
                {
                    return null;
                }
            }
            LeerGestorRecurso(dc, gc, recurso);
            gcConfiguracion.LeerDatosDeControles();
            recurso.EscribirConfiguracion(conf);
            return conf;
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Campos del recurso: tipo (solo al crearlo), nº de serie, descripción y estado
        /// </summary>
        private static GestorClase CrearGestorRecurso(BDDataContext dc, REC_Recurso recurso, bool nuevo)
        {
            GestorClase gc = new GestorClase { Name = "_GCRecurso", MostrarCabecera = false };
            CampoCombo tipo = new CampoCombo { Nombre = "IDTipoRecurso", Etiqueta = "Tipo de recurso", Obligatorio = true, EnOrigenDatos = true, SoloLectura = !nuevo };
            CampoCombo estado = new CampoCombo { Nombre = "IDTipoEstadoRecurso", Etiqueta = "Estado", Obligatorio = true };
            gc.Configuracion.Add(tipo);
            gc.Configuracion.Add(new CampoTexto { Nombre = "NSerie", Etiqueta = "Nº de serie", Obligatorio = true, Tamano = 50, EnOrigenDatos = true });
            gc.Configuracion.Add(new CampoTexto { Nombre = "Descripcion", Etiqueta = "Descripción", Tamano = 255, EnOrigenDatos = true });
            gc.Configuracion.Add(estado);
            tipo.SetDataSource(dc.REC_TipoRecursos.OrderBy(x => x.Nombre).ToList(), "Nombre", "ID");
            var estados = dc.REC_TipoEstadoRecursos.OrderBy(x => x.ID).ToList();
            estado.SetDataSource(estados, "Nombre", "ID");
            gc.OrigenDatos = new OrigenDatos_Objeto(typeof(REC_Recurso), recurso);
            gc.EscribirDatosEnControles();
            // Un recurso nuevo empieza en el estado de ID -1, o en el primero si no existe
            REC_TipoEstadoRecurso inicial = estados.FirstOrDefault(x => x.ID == -1) ?? estados.FirstOrDefault();
            estado.Valor = nuevo ? inicial?.ID : recurso.IDTipoEstadoRecurso;
            return gc;
        }

        /// <summary>
        /// Lleva los campos al recurso; el estado por su asociación, que puede estar ya cargada
        /// </summary>
        private static void LeerGestorRecurso(BDDataContext dc, GestorClase gc, REC_Recurso recurso)
        {
            gc.LeerDatosDeControles();
            int idEstado = (int)gc["IDTipoEstadoRecurso"].Valor;
            if (recurso.REC_TipoEstadoRecurso == null || recurso.IDTipoEstadoRecurso != idEstado)
            {
                recurso.REC_TipoEstadoRecurso = dc.REC_TipoEstadoRecursos.First(x => x.ID == idEstado);
            }
        }
        #endregion
    }
}
