using System;
using System.Collections.Generic;
using System.Text;

namespace PGNucleo
{
    /// <summary>
    /// Texto de una celda: un título, una descripción y una lista de apartados "etiqueta: valor".
    /// Lo dibuja PGDataGridViewColumn_Extra.
    /// </summary>
    public class PGTextoCompuesto
    {
        /// <summary>
        /// Una línea del texto; Icono es la clave de un icono opcional.
        /// </summary>
        public class Apartado
        {
            public string Icono { get; set; }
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
            Apartados.Add(new Apartado { Icono = icono, Etiqueta = etiqueta, Valor = valor });
        }

        /// <summary>
        /// Texto plano: título, descripción y una línea por apartado.
        /// </summary>
        public override string ToString()
        {
            StringBuilder texto = new StringBuilder();
            if (!String.IsNullOrEmpty(Titulo)) texto.AppendLine(Titulo);
            if (!String.IsNullOrEmpty(Descripcion)) texto.AppendLine(Descripcion);
            foreach (Apartado apartado in Apartados)
            {
                texto.AppendLine(String.IsNullOrEmpty(apartado.Etiqueta) ? apartado.Valor : apartado.Etiqueta + ": " + apartado.Valor);
            }
            return texto.ToString().TrimEnd();
        }
        #endregion
    }
}
