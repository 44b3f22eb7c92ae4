using System.Collections;
using System.Drawing;

namespace PGNucleo
{
    /// <summary>
    /// Base de las clases de entidad de los módulos (Entidad_Recurso…): su icono y sus diálogos. El contenedor las busca
    /// por su nombre (ClaseDeEntidad) y las abre por su tipo
    /// </summary>
    public abstract class PGEntidad
    {
        #region Metodos
        /// <summary>
        /// Imagen de la clase de entidad
        /// </summary>
        public abstract Image Icono { get; }

        /// <summary>
        /// Diálogo de creación: la entidad se guarda en un contexto propio. Su ID, o null si se cancela
        /// </summary>
        public abstract int? CrearModal();

        /// <summary>
        /// Abre la entidad (también sin guardar, por el ID temporal que tenga en la lista de la ventana de zonas) sobre el
        /// contexto de esa ventana; null si se cancela
        /// </summary>
        public abstract object AbrirModalDesdeArbolZonas(int idEntidad, BD.BDDataContext dc, IList listaRecursos);
        #endregion
    }
}
