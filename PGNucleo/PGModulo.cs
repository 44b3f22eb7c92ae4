using System;
using System.Collections.Generic;
using System.Drawing;

namespace PGNucleo
{
    /// <summary>
    /// Módulo de la aplicación: el cliente lo encuentra, lo coloca en su sección y muestra sus apartados.
    /// </summary>
    public abstract class PGModulo
    {
        #region Propiedades
        public abstract int ID { get; }
        public abstract String Nombre { get; }
        public abstract String NombreFicheroManual { get; }
        public abstract String Descripcion { get; }
        public abstract Image Imagen { get; }
        public abstract int Posicion { get; }
        public abstract int IDSeccion { get; }
        protected abstract List<PGApartado> ListaApartados { get; }
        protected abstract List<PGVistaInforme> ListaVistasInforme { get; }
        public abstract bool RequiereLicencia { get; }

        // Lectura para el cliente
        public List<PGApartado> Apartados => ListaApartados;
        #endregion
    }
}
