using System.Collections.Generic;
using System.Linq;
using BD;

namespace PAComun
{
    /// <summary>
    /// Listas de entidades comunes para combos y buscadores
    /// </summary>
    public static class Buscadores
    {
        #region Recursos
        /// <summary>
        /// Tipos de recurso de la BD
        /// </summary>
        public static IEnumerable<REC_TipoRecurso> GetListaTiposRecurso(BDDataContext dc)
        {
            return dc.REC_TipoRecursos.ToList();
        }
        #endregion
    }
}
