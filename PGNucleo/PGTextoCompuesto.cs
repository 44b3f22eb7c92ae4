using System.Collections.Generic;

namespace PGNucleo
{
    /// <summary>
    /// Texto de una celda: un título, una descripción y una lista de apartados "etiqueta: valor".
    /// Lo dibuja PGDataGridViewColumn_Extra.
    /// </summary>
    public class PGTextoCompuesto
    {
        /// <summary>
        /// Una línea del texto
        /// </summary>
        public class Apartado
        {
            public string Etiqueta { get; set; }
            public string Valor { get; set; }
        }

        public PGTextoCompuesto()
        {
        }

        public PGTextoCompuesto(string titulo)
        {
            Titulo = titulo;
        }

        public PGTextoCompuesto(string titulo, string descripcion)
        {
            Titulo = titulo;
            Descripcion = descripcion;
        }

        #region Propiedades
        public string Titulo { get; set; }
        public string Descripcion { get; set; }
        public List<Apartado> Apartados { get; } = new List<Apartado>();
        #endregion

        #region Metodos
        public void AñadirApartado(string icono, string etiqueta, string valor)
        {
            Apartados.Add(new Apartado { Etiqueta = etiqueta, Valor = valor });
        }

        #endregion
    }
}
