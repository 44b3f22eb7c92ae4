using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BD;

namespace PGNucleo.Clases.Areas.PGBuscador
{
    /// <summary>
    /// Campo por el que se filtra una búsqueda. Su editor (controles con el nombre del campo) da las
    /// condiciones sobre la columna: operador SQL y valor (null si el operador no lleva valor).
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

        internal abstract Control CrearEditor();

        /// <summary>
        /// Operadores: >=, &lt;, =, LIKE (contiene el texto), IS NULL, IS NOT NULL. Sin condiciones no se filtra.
        /// </summary>
        internal abstract IEnumerable<Tuple<string, object>> Condiciones();

        /// <summary>
        /// Las condiciones evaluadas sobre el valor de una fila (buscadores sobre tablas ya cargadas)
        /// </summary>
        internal bool Cumple(object valor)
        {
            bool nulo = valor == null || valor is DBNull;
            foreach (Tuple<string, object> c in Condiciones())
            {
                bool cumple;
                switch (c.Item1)
                {
                    case "IS NULL": cumple = nulo; break;
                    case "IS NOT NULL": cumple = !nulo; break;
                    case "LIKE": cumple = !nulo && valor.ToString().IndexOf((string)c.Item2, StringComparison.OrdinalIgnoreCase) >= 0; break;
                    case "=": cumple = Equals(valor, c.Item2); break;
                    case ">=": cumple = !nulo && Comparer.Default.Compare(valor, c.Item2) >= 0; break;
                    default: cumple = !nulo && Comparer.Default.Compare(valor, c.Item2) < 0; break;
                }
                if (!cumple) return false;
            }
            return true;
        }

        /// <summary>
        /// Combo de solo lista con una primera opción vacía (sin filtro)
        /// </summary>
        protected ComboBox CrearCombo(IEnumerable<ParCombo> opciones)
        {
            ComboBox combo = new ComboBox { Name = Campo, DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
            combo.Items.Add(new ParCombo("", null));
            combo.Items.AddRange(opciones.ToArray());
            combo.SelectedIndex = 0;
            return combo;
        }
        #endregion
    }

    /// <summary>
    /// Rango de fechas (desde, hasta); cada extremo se activa con su casilla y "hasta" incluye su día.
    /// </summary>
    public class PGCampoBusqueda_RangoFecha : PGCampoBusqueda
    {
        private DateTimePicker _Desde, _Hasta;

        public PGCampoBusqueda_RangoFecha(string campo, string etiqueta) : base(campo, etiqueta) { }

        internal override Control CrearEditor()
        {
            _Desde = new DateTimePicker { Name = Campo + "_Desde", ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short, Width = 130 };
            _Hasta = new DateTimePicker { Name = Campo + "_Hasta", ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short, Width = 130 };
            FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, Margin = Padding.Empty };
            panel.Controls.Add(_Desde);
            panel.Controls.Add(_Hasta);
            return panel;
        }

        internal override IEnumerable<Tuple<string, object>> Condiciones()
        {
            if (_Desde.Checked) yield return Tuple.Create(">=", (object)_Desde.Value.Date);
            if (_Hasta.Checked) yield return Tuple.Create("<", (object)_Hasta.Value.Date.AddDays(1));
        }
    }

    /// <summary>
    /// Valores de la tabla de la entidad Tipo: se muestra ValorVisible y se filtra por ValorMiembro.
    /// </summary>
    public class PGCampoBusqueda_ComboBox : PGCampoBusqueda
    {
        private ComboBox _Combo;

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

        internal override Control CrearEditor()
        {
            using (BDDataContext dc = new BDDataContext())
            {
                _Combo = CrearCombo(dc.GetTable(Tipo).Cast<object>().ToList()
                    .Select(x => new ParCombo(Convert.ToString(Tipo.GetProperty(ValorVisible).GetValue(x, null)), Tipo.GetProperty(ValorMiembro).GetValue(x, null))));
            }
            return _Combo;
        }

        internal override IEnumerable<Tuple<string, object>> Condiciones()
        {
            object valor = ((ParCombo)_Combo.SelectedItem).Valor;
            if (valor != null) yield return Tuple.Create("=", valor);
        }
    }

    /// <summary>
    /// Sí/No: "Sí" aplica el operador sobre el campo e invertir lo niega (EsNulo invertido es IS NOT NULL); "No", lo contrario.
    /// </summary>
    public class PGCampoBusqueda_SiNo : PGCampoBusqueda
    {
        private ComboBox _Combo;
        private readonly bool _Invertir;

        public PGCampoBusqueda_SiNo(string campo, string etiqueta, object valor, TipoOperadorCampoBusqueda operador, bool invertir)
            : base(campo, etiqueta)
        {
            // EsNulo, el único operador, no usa valor
            _Invertir = invertir;
        }

        internal override Control CrearEditor()
        {
            return _Combo = CrearCombo(new[] { new ParCombo("Sí", true), new ParCombo("No", false) });
        }

        internal override IEnumerable<Tuple<string, object>> Condiciones()
        {
            object si = ((ParCombo)_Combo.SelectedItem).Valor;
            if (si != null) yield return Tuple.Create((bool)si != _Invertir ? "IS NULL" : "IS NOT NULL", (object)null);
        }
    }

    /// <summary>
    /// Texto contenido en el campo.
    /// </summary>
    public class PGCampoBusqueda_Cadena : PGCampoBusqueda
    {
        private TextBox _Texto;

        public PGCampoBusqueda_Cadena(string campo, string etiqueta) : base(campo, etiqueta) { }

        internal override Control CrearEditor()
        {
            return _Texto = new TextBox { Name = Campo, Width = 220 };
        }

        internal override IEnumerable<Tuple<string, object>> Condiciones()
        {
            if (_Texto.Text.Length > 0) yield return Tuple.Create("LIKE", (object)_Texto.Text);
        }
    }
}
