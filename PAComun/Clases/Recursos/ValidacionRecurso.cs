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
            throw new NotImplementedException();
        }
        #endregion
    }
}
