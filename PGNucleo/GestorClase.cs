/*
 * Lays out a two-column editor inside a scrolling control. Each visible field in Configuracion
 * becomes a row holding its label and editor, or a single spanning control for headings and
 * buttons. Any change to the list, or to a field's visibility, rebuilds every row. Bound fields
 * mirror the public property of the same name on the data source's object. Writing data snapshots
 * the value each control shows, and reading back compares against that snapshot before converting
 * to the property type. A guard on the editor and another on each field keep writes made by code
 * from raising ValorCambiado.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace PGNucleo
{
    /// <summary>
    /// Editor de un objeto: una fila (etiqueta y control) por cada Campo de Configuracion. Los campos se
    /// definen en el diseñador o se generan de las propiedades públicas de la clase del origen de datos
    /// (RegenerarConfiguracionDefecto). EscribirDatosEnControles lleva el objeto a los controles y
    /// LeerDatosDeControles devuelve al objeto solo los campos cuyo valor ha cambiado desde entonces.
    /// </summary>
    public class GestorClase : UserControl, ISupportInitialize
    {
        public delegate void Delegate_ValorCambiado(object sender, Campo campo, EventArgs e);
        public delegate void Delegate_BotonClick(object sender, CampoBoton campo, EventArgs e);

        /// <summary>
        /// Un campo ha cambiado por el usuario o al asignar su Valor desde el código (no al escribir los datos).
        /// </summary>
        public event Delegate_ValorCambiado ValorCambiado;
        /// <summary>
        /// Raised only through a CampoBoton that is attached to this editor.
        /// </summary>
        public event Delegate_BotonClick BotonClick;

        #region Origen de datos
        /// <summary>
        /// Base de los orígenes de datos (el tipo de la propiedad OrigenDatos).
        /// </summary>
        public abstract class OrigenDatosBase
        {
            /// <summary>
            /// May be null; Regenerar then falls back to the object's runtime type.
            /// </summary>
            public abstract Type Clase { get; }
            public abstract object Objeto { get; set; }
        }

        /// <summary>
        /// Un objeto y su clase; la clase puede darse por su nombre ("BD.PLA_Zona,BD").
        /// </summary>
        public class OrigenDatos_Objeto : OrigenDatosBase
        {
            /// <summary>
            /// The resolved type, or null until Clase resolves it from the stored name.
            /// </summary>
            private Type _Clase;
            private string _ClaseOrigenString;

            public OrigenDatos_Objeto()
            {
            }

            public OrigenDatos_Objeto(Type tipo, object objeto)
            {
                _Clase = tipo;
                Objeto = objeto;
            }

            public string ClaseOrigenString
            {
                // With a resolved type, rebuilds the name as the full type name, a comma and the
                // assembly's simple name; otherwise returns the stored text unchanged.
                get { return _Clase != null ? _Clase.FullName + "," + _Clase.Assembly.GetName().Name : _ClaseOrigenString; }
                // Clears the resolved type so the next read of Clase resolves the new name.
                set { _ClaseOrigenString = value; _Clase = null; }
            }

            /// <summary>
            /// Se resuelve al pedirla, así el diseñador puede asignar el nombre sin cargar la clase.
            /// </summary>
            public override Type Clase
            {
                get
                {
                    if (_Clase == null && !String.IsNullOrEmpty(_ClaseOrigenString))
                    {
                        // With throwOnError set to true, an unknown name throws on this first read
                        // instead of leaving Clase null.
                        _Clase = Type.GetType(_ClaseOrigenString, true);
                    }
                    return _Clase;
                }
            }

            /// <summary>
            /// Nothing checks that the object is an instance of Clase.
            /// </summary>
            public override object Objeto { get; set; }
        }
        #endregion

        #region Campos
        /// <summary>
        /// Base de los campos: una etiqueta y un control editor.
        /// </summary>
        public abstract class Campo
        {
            private string _Etiqueta;
            private string _TextoAyuda;
            private string _Error;
            private bool _Visible = true;
            private bool _SoloLectura;
            private object _ValorInicial;
            /// <summary>
            /// Guard for this field only; true while code writes its control, so the control's
            /// change events do not reach ValorCambiado.
            /// </summary>
            private bool _Escribiendo;
            /// <summary>
            /// ListaCampos sets this on insert and clears it on removal. While it is null, the
            /// field raises no events and shows no tips, errors or rows.
            /// </summary>
            internal GestorClase Gestor;
            /// <summary>
            /// Snapshot of Valor taken when data is written, emptied or read back;
            /// LeerDatosDeControles writes a property only when Valor differs from it.
            /// </summary>
            internal object ValorMostrado;
            internal readonly Label LEtiqueta = new Label { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top, Padding = new Padding(0, 4, 0, 0) };

            #region Propiedades
            public string Nombre { get; set; }

            [Localizable(true)]
            public string Etiqueta
            {
                get { return _Etiqueta; }
                // Fills the shared label first; subclasses then redirect the text to a check box,
                // heading or button.
                set { _Etiqueta = value; LEtiqueta.Text = value; AlCambiarEtiqueta(); }
            }

            [Localizable(true)]
            public string TextoAyuda
            {
                get { return _TextoAyuda; }
                // On a detached field the text is only stored; ListaCampos applies it on insert
                // through AplicarAyuda.
                set { _TextoAyuda = value; if (Gestor != null) Gestor.AplicarAyuda(this); }
            }

            public bool Visible
            {
                get { return _Visible; }
                // Every assignment rebuilds the whole table, even when the value does not change.
                set { _Visible = value; if (Gestor != null) Gestor.Reconstruir(); }
            }

            public bool Obligatorio { get; set; }

            public bool SoloLectura
            {
                get { return _SoloLectura; }
                // The effective value also depends on the editor's SoloLectura, so a detached
                // field uses only its own flag.
                set { _SoloLectura = value; AplicarSoloLectura(); }
            }

            /// <summary>
            /// Error que se muestra junto al campo; null lo quita.
            /// </summary>
            public string Error
            {
                get { return _Error; }
                // ErrorProvider removes the icon when given an empty string, hence the mapping
                // from null.
                set { _Error = value; if (Gestor != null) Gestor._Errores.SetError(Editor, value ?? ""); }
            }

            /// <summary>
            /// Top margin in pixels of this field's row, applied at the next Reconstruir.
            /// </summary>
            public int SeparacionVertical { get; set; } = 3;
            public object Tag { get; set; }

            /// <summary>
            /// El campo es la propiedad del mismo Nombre del objeto del origen de datos.
            /// </summary>
            public bool EnOrigenDatos { get; set; }

            /// <summary>
            /// Valor que muestra el campo hasta que se escriben datos, y al vaciarlo.
            /// </summary>
            public object ValorInicial
            {
                get { return _ValorInicial; }
                // Shows the value at once without raising ValorCambiado; VaciarCampos returns the
                // field to it.
                set { _ValorInicial = value; Escribir(value); }
            }

            public object Valor
            {
                get { return LeerValor(); }
                set
                {
                    // Compares the control's value before and after writing, so assigning a value
                    // the control already shows, such as 5 to a number field showing 5, raises
                    // nothing.
                    object anterior = LeerValor();
                    Escribir(value);
                    if (!Equals(anterior, LeerValor()) && Gestor != null) Gestor.OnValorCambiado(this);
                }
            }

            internal bool SoloLecturaEfectiva
            {
                // Read-only if either the field or its editor is.
                get { return _SoloLectura || (Gestor != null && Gestor.SoloLectura); }
            }
            #endregion

            #region Metodos
            internal abstract Control Editor { get; }

            /// <summary>
            /// true si el control ocupa toda la fila, sin etiqueta aparte.
            /// </summary>
            internal virtual bool OcupaFila { get { return false; } }

            protected abstract object LeerValor();
            protected abstract void EscribirValor(object valor);

            protected virtual void AlCambiarEtiqueta() { }

            internal virtual void AplicarSoloLectura()
            {
                // The default disables the whole editor; CampoCaja overrides this with ReadOnly so
                // the text can still be selected.
                Editor.Enabled = !SoloLecturaEfectiva;
            }

            /// <summary>
            /// Texto del error del valor actual, o null si es válido.
            /// </summary>
            internal virtual string Validar()
            {
                object valor = LeerValor();
                // Text that is empty or only spaces counts as missing, but a check box's false or
                // a colour field's Color.Empty is not null and passes.
                if (Obligatorio && (valor == null || (valor is string && String.IsNullOrWhiteSpace((string)valor))))
                {
                    return "Campo obligatorio";
                }
                return null;
            }

            /// <summary>
            /// Lleva el valor al control sin lanzar ValorCambiado.
            /// </summary>
            internal void Escribir(object valor)
            {
                SinEventos(() => EscribirValor(valor));
            }

            /// <summary>
            /// Ejecuta la acción sin que los cambios de los controles lancen ValorCambiado.
            /// </summary>
            protected void SinEventos(Action accion)
            {
                // Saves and restores the previous flag so nested calls, such as SetDataSource
                // calling EscribirValor, do not clear the guard early.
                bool anterior = _Escribiendo;
                _Escribiendo = true;
                try
                {
                    accion();
                }
                finally
                {
                    _Escribiendo = anterior;
                }
            }

            /// <summary>
            /// Lo llaman los controles cuando el usuario cambia el valor.
            /// </summary>
            protected void Cambiado()
            {
                // Two guards apply: this field's flag during its own writes, and the editor's flag
                // inside OnValorCambiado during bulk writes.
                if (!_Escribiendo && Gestor != null) Gestor.OnValorCambiado(this);
            }
            #endregion
        }

        /// <summary>
        /// Base de los campos que se editan en una caja de texto.
        /// </summary>
        public abstract class CampoCaja : Campo
        {
            /// <summary>
            /// Anchored on both sides, so the box stretches with the column that takes the
            /// remaining width.
            /// </summary>
            internal readonly TextBox Caja = new TextBox { Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };

            protected CampoCaja()
            {
                // Every keystroke raises a change.
                Caja.TextChanged += (s, e) => Cambiado();
            }

            /// <summary>
            /// Separador de los grupos de una dirección MAC.
            /// </summary>
            public char SeparadorMAC { get; set; }

            internal override Control Editor { get { return Caja; } }

            internal override void AplicarSoloLectura()
            {
                // Read-only rather than disabled, so the text can still be selected and copied.
                Caja.ReadOnly = SoloLecturaEfectiva;
            }
        }

        public class CampoTexto : CampoCaja
        {
            private int _Tamano;
            private int _Altura;

            /// <summary>
            /// Longitud máxima (0: sin límite).
            /// </summary>
            public int Tamano
            {
                get { return _Tamano; }
                // Zero or a negative value restores 32767, the TextBox default maximum length.
                set { _Tamano = value; Caja.MaxLength = value > 0 ? value : 32767; }
            }

            /// <summary>
            /// Alto de la caja cuando es multilínea.
            /// </summary>
            public int Altura
            {
                get { return _Altura; }
                // A height set while not multiline is kept and applied when MultiLinea is switched
                // on.
                set { _Altura = value; if (MultiLinea && value > 0) Caja.Height = value; }
            }

            public bool MultiLinea
            {
                get { return Caja.Multiline; }
                set
                {
                    Caja.Multiline = value;
                    Caja.ScrollBars = value ? ScrollBars.Vertical : ScrollBars.None;
                    if (value && _Altura > 0) Caja.Height = _Altura;
                }
            }

            protected override object LeerValor()
            {
                // Never null: an empty box reads as an empty string, which Convertir turns into
                // the type's default for non-string properties.
                return Caja.Text;
            }

            protected override void EscribirValor(object valor)
            {
                // Null shows as an empty box; other values are formatted with the current culture.
                Caja.Text = valor == null ? "" : Convert.ToString(valor, CultureInfo.CurrentCulture);
            }

            internal override string Validar()
            {
                string error = base.Validar();
                // MaxLength limits only typing, so text set from code can still exceed the limit
                // and is caught here.
                if (error == null && _Tamano > 0 && Caja.Text.Length > _Tamano)
                {
                    error = String.Format("El texto no puede tener más de {0} caracteres", _Tamano);
                }
                return error;
            }
        }

        /// <summary>
        /// Número; su Valor es int (o long, o decimal si no es entero), null si está vacío.
        /// </summary>
        public class CampoNumero : CampoCaja
        {
            public CampoNumero()
            {
                Caja.TextAlign = HorizontalAlignment.Right;
            }

            public decimal? Maximo { get; set; }
            public decimal? Minimo { get; set; }

            protected override object LeerValor()
            {
                string texto = Caja.Text.Trim();
                decimal numero;
                // An empty or all-space box reads as null.
                if (texto == "") return null;
                // Unparsable text is returned as the string itself, which is how Validar tells it
                // apart from a number.
                if (!Decimal.TryParse(texto, NumberStyles.Number, CultureInfo.CurrentCulture, out numero)) return texto;
                // For example, 12 gives int 12, 3000000000 gives long, and a whole value written
                // with zero decimals also becomes int. A value with a fraction, or one beyond the
                // long range, stays decimal.
                if (numero == Decimal.Truncate(numero))
                {
                    if (numero >= Int32.MinValue && numero <= Int32.MaxValue) return (int)numero;
                    if (numero >= Int64.MinValue && numero <= Int64.MaxValue) return (long)numero;
                }
                return numero;
            }

            protected override void EscribirValor(object valor)
            {
                Caja.Text = valor == null ? "" : Convert.ToString(valor, CultureInfo.CurrentCulture);
            }

            internal override string Validar()
            {
                string error = base.Validar();
                object valor = LeerValor();
                if (error != null || valor == null) return error;
                // A string here means the text could not be parsed as a number.
                if (valor is string) return "El valor no es un número";
                return null;
            }
        }

        /// <summary>
        /// Lista desplegable; su Valor es el valor (ValueMember) del elemento elegido, null si ninguno.
        /// </summary>
        public class CampoCombo : Campo
        {
            /// <summary>
            /// DropDownList allows choosing only listed items, never typing free text.
            /// </summary>
            internal readonly ComboBox Combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };

            public CampoCombo()
            {
                // A blank entry with a null value sits at index 0, so writing null selects it.
                Combo.Items.Add(new ParCombo("", null));
                Combo.SelectedIndexChanged += (s, e) => Cambiado();
            }

            public string DisplayMember { get; set; }
            public string ValueMember { get; set; }

            internal override Control Editor { get { return Combo; } }

            /// <summary>
            /// Carga los elementos de la lista; el primero, vacío, deja el campo sin valor. Se conserva el
            /// valor elegido si sigue en la lista.
            /// </summary>
            public void SetDataSource(object lista, string displayMember, string valueMember)
            {
                DisplayMember = displayMember;
                ValueMember = valueMember;
                // The pairs are built before the guarded block, so a bad list throws before the
                // items change.
                List<ParCombo> pares = Pares(lista, displayMember, valueMember);
                SinEventos(() =>
                {
                    // Clearing the items would fire SelectedIndexChanged, so this runs inside
                    // SinEventos. The old value is selected again if it is still listed; otherwise
                    // nothing stays selected and the field reads as null.
                    object actual = LeerValor();
                    Combo.Items.Clear();
                    Combo.Items.Add(new ParCombo("", null));
                    Combo.Items.AddRange(pares.ToArray());
                    EscribirValor(actual);
                });
            }

            protected override object LeerValor()
            {
                ParCombo par = Combo.SelectedItem as ParCombo;
                // SelectedItem is null when the index is -1.
                return par == null ? null : par.Valor;
            }

            protected override void EscribirValor(object valor)
            {
                int indice = -1;
                // The first match wins. Equals also checks the type, so a long 5 does not select
                // an item whose value is int 5.
                for (int i = 0; i < Combo.Items.Count && indice < 0; i++)
                {
                    if (Equals(((ParCombo)Combo.Items[i]).Valor, valor)) indice = i;
                }
                // If nothing matches, -1 clears the selection.
                Combo.SelectedIndex = indice;
            }
        }

        /// <summary>
        /// Botones de radio, uno por opción; su Valor es el de la opción marcada.
        /// </summary>
        public class CampoRadioButtons : Campo
        {
            /// <summary>
            /// The panel grows and shrinks to fit its radio buttons, one per row.
            /// </summary>
            private readonly FlowLayoutPanel _Panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false };

            internal override Control Editor { get { return _Panel; } }

            public void SetDataSource(object lista, string displayMember, string valueMember)
            {
                List<ParCombo> pares = Pares(lista, displayMember, valueMember);
                SinEventos(() =>
                {
                    object actual = LeerValor();
                    _Panel.Controls.Clear();
                    foreach (ParCombo par in pares)
                    {
                        RadioButton radio = new RadioButton { Text = par.Texto, Tag = par.Valor, AutoSize = true };
                        // CheckedChanged fires on both the radio that loses the check and the one
                        // that gains it; filtering on Checked raises one change per choice.
                        radio.CheckedChanged += (s, e) => { if (((RadioButton)s).Checked) Cambiado(); };
                        _Panel.Controls.Add(radio);
                    }
                    EscribirValor(actual);
                });
            }

            protected override object LeerValor()
            {
                // The first checked radio gives the value; with none checked the value is null.
                RadioButton marcado = _Panel.Controls.OfType<RadioButton>().FirstOrDefault(r => r.Checked);
                return marcado == null ? null : marcado.Tag;
            }

            protected override void EscribirValor(object valor)
            {
                foreach (RadioButton radio in _Panel.Controls.OfType<RadioButton>())
                {
                    // Each radio is set explicitly, so null, or a value no radio holds, leaves all
                    // of them unchecked.
                    radio.Checked = valor != null && Equals(radio.Tag, valor);
                }
            }
        }

        /// <summary>
        /// Casilla; su Valor es bool. Sin MostrarEtiqueta la etiqueta es el texto de la casilla.
        /// </summary>
        public class CampoCheck : Campo
        {
            private readonly CheckBox _Check = new CheckBox { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top };
            private bool _MostrarEtiqueta = true;

            public CampoCheck()
            {
                _Check.CheckedChanged += (s, e) => Cambiado();
            }

            public bool MostrarEtiqueta
            {
                get { return _MostrarEtiqueta; }
                set { _MostrarEtiqueta = value; AlCambiarEtiqueta(); }
            }

            internal override Control Editor { get { return _Check; } }

            protected override void AlCambiarEtiqueta()
            {
                // With MostrarEtiqueta the text goes in the label column and the box shows none;
                // without it the text moves onto the box.
                _Check.Text = _MostrarEtiqueta ? "" : Etiqueta;
                LEtiqueta.Text = _MostrarEtiqueta ? Etiqueta : "";
            }

            protected override object LeerValor()
            {
                return _Check.Checked;
            }

            protected override void EscribirValor(object valor)
            {
                // Anything that is not a boolean true, including null or a string, unchecks the
                // box.
                _Check.Checked = valor is bool && (bool)valor;
            }
        }

        /// <summary>
        /// Color: una muestra que al pulsarla abre el selector de colores. Su Valor es un Color.
        /// </summary>
        public class CampoColor : Campo
        {
            private readonly Panel _Muestra = new Panel { Size = new Size(60, 22), BorderStyle = BorderStyle.FixedSingle, Cursor = Cursors.Hand, Anchor = AnchorStyles.Left | AnchorStyles.Top };
            /// <summary>
            /// Color.Empty until a value is written or picked.
            /// </summary>
            private Color _Color;

            public CampoColor()
            {
                _Muestra.Paint += (s, e) =>
                {
                    using (SolidBrush brocha = new SolidBrush(_Color)) e.Graphics.FillRectangle(brocha, _Muestra.ClientRectangle);
                };
                _Muestra.Click += (s, e) => Elegir();
            }

            internal override Control Editor { get { return _Muestra; } }

            private void Elegir()
            {
                using (ColorDialog dialogo = new ColorDialog { Color = _Color, FullOpen = true })
                {
                    // Cancelling keeps the colour and raises nothing.
                    if (dialogo.ShowDialog(_Muestra) != DialogResult.OK) return;
                    _Color = dialogo.Color;
                }
                _Muestra.Invalidate();
                // Raised directly, because the colour was set without going through Valor.
                Cambiado();
            }

            protected override object LeerValor()
            {
                return _Color;
            }

            protected override void EscribirValor(object valor)
            {
                // Accepts a Color, an int ARGB or a string of one through Convertir. For example,
                // -16776961 (0xFF0000FF) becomes opaque blue, and null becomes Color.Empty.
                _Color = valor == null ? Color.Empty : (Color)Convertir(valor, typeof(Color));
                _Muestra.Invalidate();
            }
        }

        /// <summary>
        /// Texto de solo lectura; con MostrarCampoValor se muestra su Valor junto a la etiqueta.
        /// </summary>
        public class CampoEtiqueta : Campo
        {
            private readonly Label _LValor = new Label { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top, Padding = new Padding(0, 4, 0, 0) };
            /// <summary>
            /// Keeps the original object; the label shows only its text.
            /// </summary>
            private object _Valor;
            private bool _MostrarCampoValor = true;

            public bool MostrarCampoValor
            {
                get { return _MostrarCampoValor; }
                set { _MostrarCampoValor = value; _LValor.Visible = value; }
            }

            internal override Control Editor { get { return _LValor; } }

            protected override object LeerValor()
            {
                return _Valor;
            }

            protected override void EscribirValor(object valor)
            {
                _Valor = valor;
                // Convert.ToString of null gives an empty label.
                _LValor.Text = Convert.ToString(valor, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Rótulo: un título que separa grupos de campos.
        /// </summary>
        public class CampoRotulo : Campo
        {
            private readonly Label _LRotulo = new Label { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top };

            public CampoRotulo()
            {
                // The bold font is built from the label's default font.
                _LRotulo.Font = new Font(_LRotulo.Font, FontStyle.Bold);
            }

            internal override Control Editor { get { return _LRotulo; } }
            /// <summary>
            /// Spans both columns, with no separate label.
            /// </summary>
            internal override bool OcupaFila { get { return true; } }

            protected override void AlCambiarEtiqueta()
            {
                _LRotulo.Text = Etiqueta;
            }

            protected override object LeerValor() { return null; }
            protected override void EscribirValor(object valor) { }
        }

        /// <summary>
        /// Botón con la etiqueta como texto; al pulsarlo el gestor lanza BotonClick.
        /// </summary>
        public class CampoBoton : Campo
        {
            private readonly Button _Boton = new Button { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top };

            public CampoBoton()
            {
                // When detached, a click does nothing.
                _Boton.Click += (s, e) => { if (Gestor != null) Gestor.OnBotonClick(this, e); };
            }

            internal override Control Editor { get { return _Boton; } }
            internal override bool OcupaFila { get { return true; } }

            protected override void AlCambiarEtiqueta()
            {
                _Boton.Text = Etiqueta;
            }

            protected override object LeerValor() { return null; }
            protected override void EscribirValor(object valor) { }
        }

        /// <summary>
        /// La lista de campos; cada cambio rehace las filas del gestor.
        /// </summary>
        public class ListaCampos : Collection<Campo>
        {
            private readonly GestorClase _Gestor;

            internal ListaCampos(GestorClase gestor)
            {
                _Gestor = gestor;
            }

            protected override void InsertItem(int index, Campo item)
            {
                // Gestor is set before AplicarSoloLectura, so the field also picks up the editor's
                // read-only state.
                base.InsertItem(index, item);
                item.Gestor = _Gestor;
                item.AplicarSoloLectura();
                _Gestor.AplicarAyuda(item);
                // Skipped while the editor is initializing, so a batch of additions rebuilds once
                // at the end.
                _Gestor.Reconstruir();
            }

            protected override void RemoveItem(int index)
            {
                // Detaching first stops later writes to the field from reaching this editor.
                this[index].Gestor = null;
                base.RemoveItem(index);
                _Gestor.Reconstruir();
            }

            protected override void ClearItems()
            {
                foreach (Campo campo in this) campo.Gestor = null;
                base.ClearItems();
                _Gestor.Reconstruir();
            }
        }
        #endregion

        #region Variables
        /// <summary>
        /// Owns the tooltip and the error provider, which are disposed together.
        /// </summary>
        private readonly IContainer _Componentes = new Container();
        private readonly Label _LCabecera;
        private readonly TableLayoutPanel _Tabla;
        private readonly ToolTip _Ayuda;
        private readonly ErrorProvider _Errores;
        /// <summary>
        /// Suppresses Reconstruir between BeginInit and EndInit and while Regenerar refills the
        /// list.
        /// </summary>
        private bool _Inicializando;
        /// <summary>
        /// Guard for the whole editor; OnValorCambiado drops every change while a bulk write runs.
        /// </summary>
        private bool _Escribiendo;
        private bool _SoloLectura;
        private bool _MostrarCabecera = true;
        private int _SeparacionCabecera;
        #endregion

        public GestorClase()
        {
            AutoScroll = true;
            // Two columns: labels take their natural width and editors take the rest.
            _Tabla = new TableLayoutPanel { Name = "_Tabla", Dock = DockStyle.Top, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, ColumnCount = 2, Padding = new Padding(0, 0, 18, 3) };
            _Tabla.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _Tabla.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            _LCabecera = new Label { Name = "_LCabecera", Dock = DockStyle.Top, AutoSize = false, Height = 24, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleLeft, Visible = false };
            _LCabecera.Font = new Font(_LCabecera.Font, FontStyle.Bold);
            _Ayuda = new ToolTip(_Componentes);
            _Errores = new ErrorProvider(_Componentes) { BlinkStyle = ErrorBlinkStyle.NeverBlink, ContainerControl = this };
            Controls.Add(_Tabla);
            // Both controls dock to the top, and the one added later is docked first, so the
            // header sits above the table.
            Controls.Add(_LCabecera);
            // Created last because inserting fields calls Reconstruir, which needs the table.
            Configuracion = new ListaCampos(this);
        }

        #region Propiedades
        /// <summary>
        /// Lets the designer add fields to this existing list rather than replace it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ListaCampos Configuracion { get; private set; }

        public OrigenDatosBase OrigenDatos { get; set; }

        /// <summary>
        /// El objeto del origen de datos.
        /// </summary>
        public object Objeto
        {
            get { return OrigenDatos == null ? null : OrigenDatos.Objeto; }
        }

        /// <summary>
        /// Campo por su Nombre.
        /// </summary>
        public Campo this[string nombre]
        {
            get
            {
                // Returns the first field with that name; nothing prevents two fields from sharing
                // a name.
                Campo campo = Configuracion.FirstOrDefault(c => c.Nombre == nombre);
                if (campo == null) throw new ArgumentException("No existe el campo " + nombre, "nombre");
                return campo;
            }
        }

        /// <summary>
        /// Si LeerDatosDeControles ha escrito algún campo en el objeto desde EscribirDatosEnControles.
        /// </summary>
        public bool DatosModificados { get; private set; }

        public bool SoloLectura
        {
            get { return _SoloLectura; }
            set
            {
                _SoloLectura = value;
                // Each field computes its effective flag, so every field is told to reapply it.
                foreach (Campo campo in Configuracion) campo.AplicarSoloLectura();
            }
        }

        public bool MostrarCabecera
        {
            get { return _MostrarCabecera; }
            set { _MostrarCabecera = value; AplicarCabecera(); }
        }

        public string TextoCabecera
        {
            get { return _LCabecera.Text; }
            set { _LCabecera.Text = value; AplicarCabecera(); }
        }

        public Image ImagenCabecera
        {
            get { return _LCabecera.Image; }
            // Left padding of the image width plus 4 keeps the text off the image; a 16-pixel
            // image gives 20.
            set { _LCabecera.Image = value; _LCabecera.Padding = new Padding(value == null ? 0 : value.Width + 4, 0, 0, 0); AplicarCabecera(); }
        }

        /// <summary>
        /// Espacio bajo la cabecera.
        /// </summary>
        public int SeparacionCabecera
        {
            get { return _SeparacionCabecera; }
            // The header is 24 pixels plus the gap; a gap of 6 gives 30.
            set { _SeparacionCabecera = value; _LCabecera.Height = 24 + value; }
        }

        /// <summary>
        /// Separación de los campos que genera RegenerarConfiguracionDefecto.
        /// </summary>
        public int SeparacionVertical { get; set; } = 3;

        /// <summary>
        /// Lo fija el diseñador; el gestor no muestra columna de casillas.
        /// </summary>
        public bool MostrarColumnaChecks { get; set; }
        #endregion

        #region Configuracion
        /// <summary>
        /// Genera un campo por propiedad pública de la clase del origen de datos (respetando los atributos
        /// Browsable, DisplayName y Description) y escribe en ellos el objeto.
        /// </summary>
        public void RegenerarConfiguracionDefecto()
        {
            Regenerar(false);
        }

        /// <summary>
        /// Como RegenerarConfiguracionDefecto, sin leer atributos: la etiqueta es el nombre de la propiedad.
        /// </summary>
        public void RegenerarConfiguracionDefectoFast()
        {
            Regenerar(true);
        }

        private void Regenerar(bool rapido)
        {
            // Needs OrigenDatos, and an object when Clase is null; otherwise a
            // NullReferenceException is thrown here.
            Type clase = OrigenDatos.Clase ?? Objeto.GetType();
            // Holds back rebuilding so the Clear and each Add below do not each redraw the table.
            _Inicializando = true;
            Configuracion.Clear();
            foreach (PropertyInfo propiedad in clase.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Skips write-only properties and indexers.
                if (!propiedad.CanRead || propiedad.GetIndexParameters().Length > 0) continue;
                Campo campo = CrearCampo(propiedad.PropertyType);
                // Types with no matching field, such as enums, DateTime or Color, are left out.
                if (campo == null) continue;
                campo.Nombre = propiedad.Name;
                campo.Etiqueta = propiedad.Name;
                campo.EnOrigenDatos = true;
                campo.SeparacionVertical = SeparacionVertical;
                // Only a public setter counts, so a property with a private setter becomes
                // read-only.
                campo.SoloLectura = propiedad.GetSetMethod() == null;
                if (!rapido)
                {
                    // Only this branch honours Browsable(false); the fast variant lists hidden
                    // properties too.
                    if (!(propiedad.GetCustomAttribute<BrowsableAttribute>()?.Browsable ?? true)) continue;
                    campo.Etiqueta = propiedad.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName ?? propiedad.Name;
                    campo.TextoAyuda = propiedad.GetCustomAttribute<DescriptionAttribute>()?.Description;
                }
                Configuracion.Add(campo);
            }
            _Inicializando = false;
            Reconstruir();
            // Fills the new fields at once and takes their snapshots.
            EscribirDatosEnControles();
        }

        private static Campo CrearCampo(Type tipo)
        {
            // Unwraps Nullable, so int? gets a number field just like int.
            Type t = Nullable.GetUnderlyingType(tipo) ?? tipo;
            if (t == typeof(string)) return new CampoTexto();
            if (t == typeof(bool)) return new CampoCheck();
            if (t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte) || t == typeof(decimal) || t == typeof(double) || t == typeof(float))
            {
                return new CampoNumero();
            }
            return null;
        }
        #endregion

        #region Datos
        /// <summary>
        /// Lleva al control de cada campo del origen de datos el valor de su propiedad.
        /// </summary>
        public void EscribirDatosEnControles()
        {
            object objeto = Objeto;
            _Escribiendo = true;
            try
            {
                foreach (Campo campo in Configuracion)
                {
                    // Unbound fields, and all fields when there is no object, keep their current
                    // value but are still snapshotted.
                    PropertyInfo propiedad = campo.EnOrigenDatos && objeto != null ? Propiedad(objeto, campo.Nombre) : null;
                    if (propiedad != null) campo.Escribir(propiedad.GetValue(objeto, null));
                    // The snapshot is read back from the control, not taken from the property. A
                    // decimal 12.0 shows as 12.0 and reads back as int 12, so an untouched field
                    // matches its snapshot and is not written back.
                    campo.ValorMostrado = campo.Valor;
                }
            }
            finally
            {
                _Escribiendo = false;
            }
            DatosModificados = false;
        }

        /// <summary>
        /// Escribe en el objeto los campos cuyo valor ha cambiado desde que se mostraron.
        /// </summary>
        public void LeerDatosDeControles()
        {
            object objeto = Objeto;
            // Without an object, nothing is written and DatosModificados is unchanged.
            if (objeto == null) return;
            foreach (Campo campo in Configuracion.Where(c => c.EnOrigenDatos))
            {
                PropertyInfo propiedad = Propiedad(objeto, campo.Nombre);
                object valor = campo.Valor;
                // Skips unknown names, properties without a setter and fields whose value still
                // equals their snapshot.
                if (propiedad == null || !propiedad.CanWrite || Equals(valor, campo.ValorMostrado)) continue;
                // A conversion error throws and stops the loop; properties written before it keep
                // their new values.
                propiedad.SetValue(objeto, Convertir(valor, propiedad.PropertyType), null);
                // Moving the snapshot keeps a second call from writing the same value again.
                campo.ValorMostrado = valor;
                DatosModificados = true;
            }
        }

        /// <summary>
        /// Comprueba los campos visibles (obligatorio, tamaño, mínimo y máximo) y muestra el error de cada
        /// uno; true si no hay errores.
        /// </summary>
        public bool ValidarCampos()
        {
            bool correcto = true;
            foreach (Campo campo in Configuracion)
            {
                // Hidden fields have their error cleared and count as valid.
                campo.Error = campo.Visible ? campo.Validar() : null;
                // The non-short-circuit &= still validates every field after the first failure, so
                // each error is shown.
                correcto &= campo.Error == null;
            }
            return correcto;
        }

        public void QuitarErrores()
        {
            foreach (Campo campo in Configuracion) campo.Error = null;
        }

        /// <summary>
        /// Vuelve cada campo a su ValorInicial y quita los errores.
        /// </summary>
        public void VaciarCampos()
        {
            _Escribiendo = true;
            try
            {
                foreach (Campo campo in Configuracion)
                {
                    // Goes through Escribir, so even with the guard off no field raises a change.
                    campo.Escribir(campo.ValorInicial);
                    campo.ValorMostrado = campo.Valor;
                    campo.Error = null;
                }
            }
            finally
            {
                _Escribiendo = false;
            }
            DatosModificados = false;
        }

        private static PropertyInfo Propiedad(object objeto, string nombre)
        {
            // Filtering by name avoids the AmbiguousMatchException that GetProperty can throw when
            // a property hidden with new shares its name.
            return objeto.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(p => p.Name == nombre && p.GetIndexParameters().Length == 0);
        }

        /// <summary>
        /// Pasa el valor de un campo al tipo de la propiedad (los colores, a ARGB si la propiedad es int).
        /// </summary>
        internal static object Convertir(object valor, Type tipo)
        {
            Type t = Nullable.GetUnderlyingType(tipo) ?? tipo;
            if (valor == null || (valor is string && (string)valor == "" && t != typeof(string)))
            {
                // Null, or an empty string for a non-string type, gives the default of a plain
                // value type and null otherwise. For example, an empty string gives 0 for int and
                // null for int?.
                return t.IsValueType && Nullable.GetUnderlyingType(tipo) == null ? Activator.CreateInstance(t) : null;
            }
            // A value already of the target type is returned as is; a boxed int also fits int?
            // because the Nullable wrapper was removed above.
            if (t.IsInstanceOfType(valor)) return valor;
            if (valor is Color)
            {
                int argb = ((Color)valor).ToArgb();
                // A colour stored in a string property becomes its ARGB number written with
                // invariant digits.
                return t == typeof(string) ? argb.ToString(CultureInfo.InvariantCulture) : Convert.ChangeType(argb, t);
            }
            if (t == typeof(Color))
            {
                // The reverse of the colour case: a string is parsed with invariant digits, and
                // any other value goes through Convert.ToInt32.
                return Color.FromArgb(valor is string ? Int32.Parse((string)valor, CultureInfo.InvariantCulture) : Convert.ToInt32(valor));
            }
            // Enum.ToObject takes integral values only; a string throws ArgumentException.
            if (t.IsEnum) return Enum.ToObject(t, valor);
            // For example, int 12 becomes double 12. A decimal 2.5 from a number field becomes int
            // 2, because Convert rounds halves to the even number.
            return Convert.ChangeType(valor, t, CultureInfo.CurrentCulture);
        }

        private static List<ParCombo> Pares(object lista, string displayMember, string valueMember)
        {
            List<ParCombo> pares = new List<ParCombo>();
            // A null list throws NullReferenceException, and an object that is not enumerable
            // throws InvalidCastException.
            foreach (object elemento in (IEnumerable)lista)
            {
                pares.Add(new ParCombo(Convert.ToString(Miembro(elemento, displayMember), CultureInfo.CurrentCulture), Miembro(elemento, valueMember)));
            }
            return pares;
        }

        private static object Miembro(object elemento, string nombre)
        {
            // An empty member name uses the element itself; an unknown name finds no property and
            // throws NullReferenceException.
            return String.IsNullOrEmpty(nombre) ? elemento : Propiedad(elemento, nombre).GetValue(elemento, null);
        }
        #endregion

        #region Controles
        internal void OnValorCambiado(Campo campo)
        {
            // Changes made while the editor writes data are dropped here.
            if (!_Escribiendo && ValorCambiado != null) ValorCambiado(this, campo, EventArgs.Empty);
        }

        internal void OnBotonClick(CampoBoton campo, EventArgs e)
        {
            if (BotonClick != null) BotonClick(this, campo, e);
        }

        internal void AplicarAyuda(Campo campo)
        {
            // The same tip goes on the editor and on the label.
            _Ayuda.SetToolTip(campo.Editor, campo.TextoAyuda);
            _Ayuda.SetToolTip(campo.LEtiqueta, campo.TextoAyuda);
        }

        private bool CabeceraVisible
        {
            get { return _MostrarCabecera && (!String.IsNullOrEmpty(_LCabecera.Text) || _LCabecera.Image != null); }
        }

        private void AplicarCabecera()
        {
            _LCabecera.Visible = CabeceraVisible;
        }

        /// <summary>
        /// Rehace las filas: etiqueta y control de cada campo visible.
        /// </summary>
        internal void Reconstruir()
        {
            // BeginInit and Regenerar set this flag; EndInit and Regenerar call this method again
            // once they finish.
            if (_Inicializando) return;
            _Tabla.SuspendLayout();
            // Clear removes the field controls without disposing them, so the same controls are
            // added again below.
            _Tabla.Controls.Clear();
            _Tabla.RowStyles.Clear();
            int fila = 0;
            foreach (Campo campo in Configuracion.Where(c => c.Visible))
            {
                // Only the top margin varies by field; the sides stay at 3.
                Padding margen = new Padding(3, campo.SeparacionVertical, 3, 0);
                campo.Editor.Margin = margen;
                campo.LEtiqueta.Margin = margen;
                _Tabla.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                // Headings and buttons take both columns; their label is not added.
                if (campo.OcupaFila)
                {
                    _Tabla.Controls.Add(campo.Editor, 0, fila);
                    _Tabla.SetColumnSpan(campo.Editor, 2);
                }
                else
                {
                    _Tabla.Controls.Add(campo.LEtiqueta, 0, fila);
                    _Tabla.Controls.Add(campo.Editor, 1, fila);
                }
                fila++;
            }
            // At least one row, even when no field is visible.
            _Tabla.RowCount = Math.Max(1, fila);
            _Tabla.ResumeLayout(true);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size tabla = _Tabla.GetPreferredSize(new Size(proposedSize.Width, 0));
            // Width is the larger of the proposed width and the table's; height adds the header
            // when visible, plus padding. For a 300x200 table, a visible 24-pixel header, no
            // padding and a proposed width of 250, the result is 300x224.
            return new Size(Math.Max(proposedSize.Width, tabla.Width), tabla.Height + (CabeceraVisible ? _LCabecera.Height : 0) + Padding.Vertical);
        }

        public void BeginInit()
        {
            _Inicializando = true;
        }

        public void EndInit()
        {
            _Inicializando = false;
            // Builds the rows once, after every field the designer set has been added.
            Reconstruir();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Los controles de los campos ocultos no están en la tabla: se desechan aquí
                foreach (Campo campo in Configuracion)
                {
                    // Disposes each field's editor and label, whether or not the field is visible.
                    campo.Editor.Dispose();
                    campo.LEtiqueta.Dispose();
                }
                _Componentes.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
