using System.Collections.Generic;

namespace PGNucleo.Clases.Areas.PGBuscador
{
    /// <summary>
    /// Configuración de un buscador: campos de búsqueda, campos de resultado y opciones.
    /// </summary>
    public class PGConfigBuscador
    {
        #region Tipos
        /// <summary>
        /// Enlaza cada fila del resultado con la información personalizada de una entidad.
        /// </summary>
        public class AccesoInfoPersonalizada
        {
            public enum EntidadInfoPersonalizada
            {
                Persona
            }

            public EntidadInfoPersonalizada Entidad { get; set; }
            // Campo del resultado con el ID de la entidad
            public string CampoID { get; set; }
        }
        #endregion

        #region Propiedades
        public string Titulo { get; set; }
        public string Descripcion { get; set; }
        public List<PGCampoBusqueda> CamposBusqueda { get; } = new List<PGCampoBusqueda>();
        public List<PGCampoResultado> CamposResultado { get; } = new List<PGCampoResultado>();
        public string CampoID { get; set; }
        public bool BusquedaPorCamposActiva { get; set; }
        public bool BusquedaPorCamposVisible { get; set; }
        public bool PermitirSeleccionMultiple { get; set; }
        public string CampoOrden { get; set; }
        public bool OrdenarAscendente { get; set; } = true;
        public bool BuscarAlIniciar { get; set; }
        public AccesoInfoPersonalizada InformacionPersonalizada { get; set; }
        #endregion
    }
}
