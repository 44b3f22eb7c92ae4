using System;

namespace PGNucleo.Clases.Areas.PGBuscador
{
    /// <summary>
    /// Campo por el que se filtra una búsqueda.
    /// </summary>
    public abstract class PGCampoBusqueda
    {
        public enum TipoOperadorCampoBusqueda
        {
            EsNulo
        }

        protected PGCampoBusqueda(string campo, string etiqueta)
        {
            Campo = campo;
            Etiqueta = etiqueta;
        }

        #region Propiedades
        public string Campo { get; set; }
        public string Etiqueta { get; set; }
        public string Descripcion { get; set; }
        #endregion

        #region Metodos
        public static PGCampoBusqueda InsertarDescripcion(PGCampoBusqueda campo, string descripcion)
        {
            campo.Descripcion = descripcion;
            return campo;
        }
        #endregion
    }

    /// <summary>
    /// Rango de fechas (desde, hasta).
    /// </summary>
    public class PGCampoBusqueda_RangoFecha : PGCampoBusqueda
    {
        public PGCampoBusqueda_RangoFecha(string campo, string etiqueta) : base(campo, etiqueta) { }
    }

    /// <summary>
    /// Valores de la tabla de la entidad Tipo: se muestra ValorVisible y se filtra por ValorMiembro.
    /// </summary>
    public class PGCampoBusqueda_ComboBox : PGCampoBusqueda
    {
        public PGCampoBusqueda_ComboBox(string campo, string etiqueta, Type Tipo = null, string ValorMiembro = null, string ValorVisible = null)
            : base(campo, etiqueta)
        {
            this.Tipo = Tipo;
            this.ValorMiembro = ValorMiembro;
            this.ValorVisible = ValorVisible;
        }

        public Type Tipo { get; set; }
        public string ValorMiembro { get; set; }
        public string ValorVisible { get; set; }
    }

    /// <summary>
    /// Sí/No: "Sí" aplica el operador sobre el campo y Invertir lo niega (EsNulo invertido es IS NOT NULL).
    /// </summary>
    public class PGCampoBusqueda_SiNo : PGCampoBusqueda
    {
        public PGCampoBusqueda_SiNo(string campo, string etiqueta, object valor, TipoOperadorCampoBusqueda operador, bool invertir)
            : base(campo, etiqueta)
        {
            Valor = valor;
            Operador = operador;
            Invertir = invertir;
        }

        public object Valor { get; set; }
        public TipoOperadorCampoBusqueda Operador { get; set; }
        public bool Invertir { get; set; }
    }

    /// <summary>
    /// Texto contenido en el campo.
    /// </summary>
    public class PGCampoBusqueda_Cadena : PGCampoBusqueda
    {
        public PGCampoBusqueda_Cadena(string campo, string etiqueta) : base(campo, etiqueta) { }
    }
}
