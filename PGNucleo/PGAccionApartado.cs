using System;
using System.Drawing;

namespace PGNucleo
{
    /// <summary>
    /// Acción que el cliente muestra sobre un apartado (IDApartado) y ejecuta sobre su ventana.
    /// </summary>
    public abstract class PGAccionApartado
    {
        #region Propiedades
        public abstract Int32 IDApartado { get; }
        public abstract Int32 Posicion { get; }
        public abstract String Grupo { get; }
        public abstract String Nombre { get; }
        public abstract String Descripcion { get; }
        public abstract Image Imagen { get; }
        public abstract Boolean RequiereIDEntidad { get; }
        public abstract Boolean ModificaDatos { get; }

        // Lo asigna el cliente al cargar la acción
        public FContenedorCliente ContenedorCliente { get; set; }
        public Size TamañoImagenPorDefecto { get; set; } = new Size(32, 32);
        #endregion

        #region Metodos
        public abstract void EjecutarAccion(Int32? idEntidad, PGVentanaCliente ventana);
        #endregion
    }
}
