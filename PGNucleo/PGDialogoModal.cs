using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace PGNucleo
{
    /// <summary>
    /// Diálogo modal que aloja un control (o un formulario como hijo) con los botones _BAceptar y _BCancelar.
    /// Al aceptar se llama a los manejadores de OnAceptar: si alguno devuelve false el diálogo sigue abierto.
    /// </summary>
    public class PGDialogoModal : KryptonForm
    {
        public delegate bool Delegate_General(object sender);

        /// <summary>
        /// Se lanza al aceptar, con el diálogo como sender; false impide cerrarlo.
        /// </summary>
        public event Delegate_General OnAceptar;

        #region Variables
        private readonly Label _LDescripcion;
        private readonly Panel _PanelControl;
        private readonly Button _BAceptar;
        private readonly Button _BCancelar;
        private Control _Control;
        #endregion

        public PGDialogoModal()
        {
            Name = "PGDialogoModal";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            _LDescripcion = new Label { Name = "_LDescripcion", Dock = DockStyle.Top, Padding = new Padding(8), AutoSize = false };
            _PanelControl = new Panel { Name = "_PanelControl", Dock = DockStyle.Fill };
            Panel panelBotones = new Panel { Dock = DockStyle.Bottom, Height = 42 };
            _BAceptar = new Button { Name = "_BAceptar", Text = "Aceptar", DialogResult = DialogResult.OK, Size = new Size(88, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            _BCancelar = new Button { Name = "_BCancelar", Text = "Cancelar", DialogResult = DialogResult.Cancel, Size = new Size(88, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            panelBotones.Controls.Add(_BAceptar);
            panelBotones.Controls.Add(_BCancelar);
            Controls.Add(_PanelControl);
            Controls.Add(_LDescripcion);
            Controls.Add(panelBotones);
            _PanelControl.BringToFront();
            AcceptButton = _BAceptar;
            CancelButton = _BCancelar;
        }

        #region Propiedades
        /// <summary>
        /// El control alojado por Mostrar.
        /// </summary>
        public Control Control
        {
            get { return _Control; }
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Muestra el control en el diálogo; true si se aceptó.
        /// </summary>
        public bool Mostrar(string titulo, string descripcion, Control control)
        {
            _Control = control;
            Text = titulo;
            _LDescripcion.Text = descripcion;
            bool conDescripcion = !String.IsNullOrEmpty(descripcion);
            _LDescripcion.Visible = conDescripcion;

            Size tam = control.Size;
            Form formulario = control as Form;
            if (formulario != null)
            {
                formulario.TopLevel = false;
                formulario.FormBorderStyle = FormBorderStyle.None;
                tam = formulario.ClientSize;
            }
            else if (control is GestorClase)
            {
                tam = control.GetPreferredSize(new Size(400, 0));
            }
            int ancho = Math.Max(tam.Width, 360);
            int altoDescripcion = 0;
            if (conDescripcion)
            {
                altoDescripcion = TextRenderer.MeasureText(descripcion, Font, new Size(ancho - 16, 0), TextFormatFlags.WordBreak).Height + 16;
                _LDescripcion.Height = altoDescripcion;
            }
            control.Dock = DockStyle.Fill;
            _PanelControl.Controls.Add(control);
            control.Visible = true;
            ClientSize = new Size(ancho, tam.Height + altoDescripcion + 42);
            _BCancelar.Location = new Point(ancho - 96, 8);
            _BAceptar.Location = new Point(ancho - 192, 8);
            return ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Pide un texto; null si se cancela.
        /// </summary>
        public static string PedirTexto(string titulo, string descripcion, string etiqueta, string valorInicial)
        {
            Panel panel = new Panel { Size = new Size(400, 110) };
            Label texto = new Label { Name = "_LEtiqueta", Text = etiqueta, Location = new Point(8, 8), AutoSize = true };
            TextBox caja = new TextBox { Name = "_TTexto", Text = valorInicial, Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(8, 28), Size = new Size(384, 74), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom };
            panel.Controls.Add(texto);
            panel.Controls.Add(caja);
            using (PGDialogoModal dialogo = new PGDialogoModal())
            {
                return dialogo.Mostrar(titulo, descripcion, panel) ? caja.Text : null;
            }
        }

        /// <summary>
        /// Mono desactiva durante un ShowDialog los demás formularios abiertos, también el alojado: se reactiva.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            if (_Control is Form) _Control.Enabled = true;
            base.OnShown(e);
        }

        /// <summary>
        /// Al cerrar con Aceptar se consulta a los manejadores; si alguno lo rechaza se cancela el cierre.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && OnAceptar != null)
            {
                foreach (Delegate_General manejador in OnAceptar.GetInvocationList())
                {
                    if (!manejador(this))
                    {
                        e.Cancel = true;
                        DialogResult = DialogResult.None;
                        break;
                    }
                }
            }
            base.OnFormClosing(e);
        }
        #endregion
    }
}
