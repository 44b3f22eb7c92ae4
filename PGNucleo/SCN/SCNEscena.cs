using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace PGNucleo.SCN
{
    /// <summary>
    /// Escena 2D: una imagen de fondo y objetos rectangulares sobre ella, en coordenadas de la imagen.
    /// </summary>
    public class SCNEscena
    {
        /// <summary>
        /// Selección de varios objetos a la vez; con Ninguno se elige un objeto con cada clic
        /// </summary>
        public enum TipoModoSeleccionObjetos
        {
            Ninguno
        }

        #region Propiedades
        public TipoModoSeleccionObjetos ModoSeleccion { get; set; }
        public Image Fondo { get; set; }
        public List<SCNObjeto> Objetos { get; } = new List<SCNObjeto>();
        public SCNObjeto ObjetoSeleccionado { get; set; }
        #endregion

        /// <summary>
        /// Objeto de más arriba en el punto, o null
        /// </summary>
        public SCNObjeto ObjetoEn(PointF punto)
        {
            return Objetos.LastOrDefault(o => o.Area.Contains(punto));
        }
    }

    /// <summary>
    /// Rectángulo de la escena con su texto y color; Tag es el objeto que representa
    /// </summary>
    public class SCNObjeto
    {
        public RectangleF Area { get; set; }
        public string Texto { get; set; }
        public Color Color { get; set; }
        public object Tag { get; set; }
    }
}
