using System;
using System.Collections.Generic;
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
            public RecursoConfiguracion(REC_Recurso recurso)
            {
                Recurso = recurso;
                Configuracion = recurso.LeerConfiguracion();
            }

            public REC_Recurso Recurso { get; private set; }
            public ConfiguracionRecursosXML.ConfiguracionRecursoXML Configuracion { get; set; }
        }

        #region Validaciones
        public static void ValidarConfiguracion(BDDataContext dc, RecursoConfiguracion recursoConfiguracion, PLA_Zona zona, bool instalando, REC_Recurso recursoPadre, List<RecursoConfiguracion> listaRecursos)
        {
            throw new NotImplementedException();
        }

        public static void ValidarConfiguracion(BDDataContext dc, REC_Recurso recurso, PLA_Zona zona, bool instalando, REC_Recurso recursoPadre)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Indica si el recurso se puede instalar en zonas del tipo dado
        /// </summary>
        public static bool ValidarRestriccionInstalacionEnZona(REC_Recurso recurso, int idTipoZona)
        {
            throw new NotImplementedException();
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
