using System;
using System.Drawing;

namespace PGNucleo
{
    /// <summary>
    /// Sección del cliente; agrupa los módulos cuyo IDSeccion es su ID.
    /// </summary>
    public abstract class PGSeccion
    {
        #region Propiedades
        public abstract int ID { get; }
        public abstract String Nombre { get; }
        public abstract String Descripcion { get; }
        public abstract Image Imagen { get; }
        public abstract int Posicion { get; }
        #endregion
    }
}
