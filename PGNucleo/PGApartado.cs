using System;
using System.Drawing;

namespace PGNucleo
{
    /// <summary>
    /// Apartado de un módulo: una entrada del cliente que abre la ventana de ClaseFormulario.
    /// </summary>
    public class PGApartado
    {
        #region Propiedades
        public int ID { get; set; }
        public Image Imagen { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public int Posicion { get; set; }
        public Type ClaseFormulario { get; set; }
        #endregion
    }
}
