using System;
using System.Data;
using PGNucleo.Clases.Areas.PGBuscador;

namespace Modulo_GestionRecursos
{
    /// <summary>
    /// Buscadores de recursos sobre tablas ya cargadas
    /// </summary>
    public static class BuscadoresRecursos
    {
        /// <summary>
        /// Buscador de recursos instalables (tabla "RecursosInstalables")
        /// </summary>
        public static PGConfigBuscador DarBuscadorRecursosInstalables(DataTable tabla)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Buscador de recursos a los que asociar otro (tabla "RecursosAsociables")
        /// </summary>
        public static PGConfigBuscador DarBuscadorRecursosPadre(DataTable tabla)
        {
            throw new NotImplementedException();
        }
    }
}
