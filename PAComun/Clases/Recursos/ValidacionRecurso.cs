using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using BD;
using PGNucleo;

namespace PAComun.Clases.Recursos
{
    /// <summary>
    /// Reglas de validación de la configuración e instalación de recursos. Los errores se lanzan como excepciones
    /// </summary>
    public class ValidacionRecurso
    {
        /// <summary>
        /// Un recurso junto con su configuración en memoria
        /// </summary>
        public class RecursoConfiguracion
        {
            /// <summary>
            /// Toma la configuración guardada en el recurso; si no tiene, se le supone una configuración base vacía
            /// </summary>
            public RecursoConfiguracion(REC_Recurso recurso)
            {
                Recurso = recurso;
                Configuracion = recurso.LeerConfiguracion() ?? new ConfiguracionRecursosXML.ConfiguracionRecursoXML { IdRecurso = recurso.ID, Supuesta = true };
            }

            public REC_Recurso Recurso { get; private set; }
            public ConfiguracionRecursosXML.ConfiguracionRecursoXML Configuracion { get; set; }
        }

        #region Validaciones
        /// <summary>
        /// Valida el recurso con su configuración en la zona y con el padre dados (null: sin padre). Al instalar o asociar
        /// (instalando) la restricción de tipo de zona la comprueba quien instala; al revisar una instalación hecha, también ésta.
        /// Además, su nombre (tipo y nº de serie) no puede repetirse en otro recurso de la lista
        /// </summary>
        public static void ValidarConfiguracion(BDDataContext dc, RecursoConfiguracion recursoConfiguracion, PLA_Zona zona, bool instalando, REC_Recurso recursoPadre, List<RecursoConfiguracion> listaRecursos)
        {
            REC_Recurso recurso = recursoConfiguracion.Recurso;
            ValidarConfiguracion(dc, recurso, zona, instalando, recursoPadre);
            if (listaRecursos.Any(x => x.Recurso != recurso && x.Recurso.PLA_Zona != null && x.Recurso.IDTipoRecurso == recurso.IDTipoRecurso && x.Recurso.NSerie == recurso.NSerie))
            {
                throw new Exception(String.Format("Nombre de recurso repetido: {0}", recurso.Nombre));
            }
        }

        /// <summary>
        /// Valida el recurso en la zona: su tipo es instalable y, con padre, se puede asociar a él (el tipo del padre admite
        /// hijos y es uno de sus tipos padre, y el padre está instalado)
        /// </summary>
        public static void ValidarConfiguracion(BDDataContext dc, REC_Recurso recurso, PLA_Zona zona, bool instalando, REC_Recurso recursoPadre)
        {
            if (!recurso.REC_TipoRecurso.Instalable)
            {
                throw new Exception(String.Format("El recurso {0} no es instalable", recurso.Nombre));
            }
            if (!instalando && !ValidarRestriccionInstalacionEnZona(recurso, zona.IDTipoZona))
            {
                throw new Exception(recurso.Nombre + ": " + PAComun.Properties.Resources.ElRecursoNoSePuedeInstalarEnZonasDeEsteTipo);
            }
            if (recursoPadre == null)
            {
                return;
            }
            if (recursoPadre == recurso || recursoPadre.REC_TipoRecurso.PermiteRecursosHijos != true || !recurso.REC_TipoRecurso.ListaTiposRecursoPadre.Contains(recursoPadre.REC_TipoRecurso))
            {
                throw new Exception(String.Format("El recurso {0} no se puede asociar al recurso {1}", recurso.Nombre, recursoPadre.Nombre));
            }
            if (recursoPadre.PLA_Zona == null)
            {
                throw new Exception(String.Format("El recurso {0} no está instalado", recursoPadre.Nombre));
            }
        }

        /// <summary>
        /// Indica si el recurso se puede instalar en zonas del tipo dado: su tipo de recurso no tiene tipos de zona
        /// permitidos (REC_TipoRecurso_TipoZona), o ese tipo es uno de ellos
        /// </summary>
        public static bool ValidarRestriccionInstalacionEnZona(REC_Recurso recurso, int idTipoZona)
        {
            EntitySet<REC_TipoRecurso_TipoZona> permitidos = recurso.REC_TipoRecurso.REC_TipoRecurso_TipoZonas;
            return permitidos.Count == 0 || permitidos.Any(x => x.IDTipoZona == idTipoZona);
        }

        /// <summary>
        /// Valida la configuración de todos los recursos y devuelve los errores encontrados
        /// </summary>
        public static List<string> ValidarConfiguracionTodosRecursos(List<RecursoConfiguracion> listaRecursos, FContenedorCliente contenedor)
        {
            List<string> errores = new List<string>();
            int contador = 0;
            foreach (RecursoConfiguracion rc in listaRecursos)
            {
                contenedor.ActualizarProgresoAccion(100 * contador++ / listaRecursos.Count);
                if (rc.Recurso.PLA_Zona == null)
                {
                    continue;
                }
                try
                {
                    // Cada recurso instalado, con su zona y su padre actuales
                    ValidarConfiguracion(null, rc, rc.Recurso.PLA_Zona, false, rc.Recurso.IDRecursoPadreREC_Recurso, listaRecursos);
                }
                catch (Exception e)
                {
                    errores.Add(e.Message);
                }
            }
            return errores;
        }
        #endregion
    }
}
