using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BD;

namespace PGNucleo.Clases.Areas.PGBuscador
{
    /// <summary>
    /// Configuración de un buscador: campos de búsqueda, campos de resultado y opciones.
    /// </summary>
    public abstract class PGConfigBuscador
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

            /// <summary>
            /// Lo que se muestra de la entidad con ese ID (Persona: su nombre); nada si no hay ID
            /// </summary>
            internal string DarInformacion(object id)
            {
                if (id is DBNull) return "";
                int clave = Convert.ToInt32(id);
                using (BDDataContext dc = new BDDataContext())
                {
                    return dc.PAC_Personas.Where(p => p.ID == clave).Select(p => p.NombreCompleto).FirstOrDefault();
                }
            }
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

        #region Metodos
        /// <summary>
        /// Las filas que cumplen las condiciones de los campos de búsqueda
        /// </summary>
        internal abstract DataTable Buscar();
        #endregion
    }
}
