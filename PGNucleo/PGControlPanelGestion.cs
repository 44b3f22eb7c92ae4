/*
 * Builds a top toolbar with an optional bold title label and seven buttons, each of which relays
 * its click as an event whose sender is the panel. Each button keeps the Enabled and Visible
 * values its caller asked for in a Boton record. Aplicar then derives the real ToolStripButton
 * state from those values and SoloLectura, so turning SoloLectura off brings back the earlier
 * Enabled values. Any other control added to the panel is docked to fill the space under the bar.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PGNucleo
{
    /// <summary>
    /// Panel de gestión: una barra con título y los botones Nuevo, Editar, Eliminar, Subir, Bajar,
    /// Extra1 y Extra2 (_BNuevo … _BExtra2) sobre el control hijo que se le añade, que lo llena.
    /// En SoloLectura todos los botones quedan desactivados.
    /// </summary>
    public class PGControlPanelGestion : UserControl
    {
        /// <summary>
        /// The sender passed by every button is the panel itself, not the ToolStripButton that was
        /// clicked.
        /// </summary>
        public delegate void Delegate_BotonPulsado(object sender);

        /// <summary>
        /// These are raised only from the click lambdas built in the constructor, with ?.Invoke, so
        /// a button with no subscriber does nothing.
        /// </summary>
        public event Delegate_BotonPulsado BotonNuevoPulsado;
        public event Delegate_BotonPulsado BotonEditarPulsado;
        public event Delegate_BotonPulsado BotonEliminarPulsado;
        public event Delegate_BotonPulsado BotonSubirPulsado;
        public event Delegate_BotonPulsado BotonBajarPulsado;
        public event Delegate_BotonPulsado BotonExtra1Pulsado;
        public event Delegate_BotonPulsado BotonExtra2Pulsado;

        /// <summary>
        /// Un botón de la barra con el Enabled y Visible pedidos (los efectivos dependen de SoloLectura).
        /// </summary>
        private class Boton
        {
            /// <summary>
            /// Enabled and Visible hold what the caller requested; both start true, so every button
            /// is shown and usable until told otherwise.
            /// </summary>
            public ToolStripButton Item;
            public bool Enabled = true;
            public bool Visible = true;
        }

        #region Variables
        private readonly ToolStrip _Barra;
        private readonly ToolStripLabel _LTitulo;
        private readonly Boton _Nuevo, _Editar, _Eliminar, _Subir, _Bajar, _Extra1, _Extra2;
        private bool _SoloLectura;
        #endregion

        public PGControlPanelGestion()
        {
            // ShowItemToolTips must stay on for Descripcion and BotonEliminarTooltip to be seen.
            _Barra = new ToolStrip { Name = "_Barra", Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, ShowItemToolTips = true };
            // Hidden until Titulo receives a non-empty text.
            _LTitulo = new ToolStripLabel { Name = "_LTitulo", Visible = false };
            _LTitulo.Font = new Font(_Barra.Font, FontStyle.Bold);
            // Items are shown in the order they are added, so the title comes first and the
            // buttons follow in constructor order.
            _Barra.Items.Add(_LTitulo);
            // Each lambda reads the event when the click happens, so handlers subscribed after
            // construction are still called.
            _Nuevo = CrearBoton("_BNuevo", "Nuevo", () => BotonNuevoPulsado?.Invoke(this));
            _Editar = CrearBoton("_BEditar", "Editar", () => BotonEditarPulsado?.Invoke(this));
            _Eliminar = CrearBoton("_BEliminar", "Eliminar", () => BotonEliminarPulsado?.Invoke(this));
            _Subir = CrearBoton("_BSubir", "Subir", () => BotonSubirPulsado?.Invoke(this));
            _Bajar = CrearBoton("_BBajar", "Bajar", () => BotonBajarPulsado?.Invoke(this));
            // The extra buttons have no text and rely on BotonExtra1Imagen and BotonExtra2Imagen
            // to be recognisable.
            _Extra1 = CrearBoton("_BExtra1", "", () => BotonExtra1Pulsado?.Invoke(this));
            _Extra2 = CrearBoton("_BExtra2", "", () => BotonExtra2Pulsado?.Invoke(this));
            // Adding the bar runs OnControlAdded, which recognises _Barra by reference and leaves
            // it docked at the top.
            Controls.Add(_Barra);
        }

        /// <summary>
        /// This adds to _Barra.Items, so it can only run after _Barra has been created.
        /// </summary>
        private Boton CrearBoton(string nombre, string texto, System.Action pulsado)
        {
            Boton boton = new Boton { Item = new ToolStripButton(texto) { Name = nombre, DisplayStyle = ToolStripItemDisplayStyle.ImageAndText } };
            boton.Item.Click += (s, e) => pulsado();
            _Barra.Items.Add(boton.Item);
            return boton;
        }

        #region Propiedades
        /// <summary>
        /// Every Enabled or Visible setter stores the request and then calls Aplicar, which
        /// rewrites all seven buttons, not just the one that changed.
        /// </summary>
        public bool BotonNuevoEnabled { get { return _Nuevo.Enabled; } set { _Nuevo.Enabled = value; Aplicar(); } }
        public bool BotonNuevoVisible { get { return _Nuevo.Visible; } set { _Nuevo.Visible = value; Aplicar(); } }
        public bool BotonEditarEnabled { get { return _Editar.Enabled; } set { _Editar.Enabled = value; Aplicar(); } }
        public bool BotonEditarVisible { get { return _Editar.Visible; } set { _Editar.Visible = value; Aplicar(); } }
        public bool BotonEliminarEnabled { get { return _Eliminar.Enabled; } set { _Eliminar.Enabled = value; Aplicar(); } }
        public bool BotonEliminarVisible { get { return _Eliminar.Visible; } set { _Eliminar.Visible = value; Aplicar(); } }
        public bool BotonSubirEnabled { get { return _Subir.Enabled; } set { _Subir.Enabled = value; Aplicar(); } }
        public bool BotonSubirVisible { get { return _Subir.Visible; } set { _Subir.Visible = value; Aplicar(); } }
        public bool BotonBajarEnabled { get { return _Bajar.Enabled; } set { _Bajar.Enabled = value; Aplicar(); } }
        public bool BotonBajarVisible { get { return _Bajar.Visible; } set { _Bajar.Visible = value; Aplicar(); } }
        public bool BotonExtra1Enabled { get { return _Extra1.Enabled; } set { _Extra1.Enabled = value; Aplicar(); } }
        public bool BotonExtra1Visible { get { return _Extra1.Visible; } set { _Extra1.Visible = value; Aplicar(); } }
        public bool BotonExtra2Enabled { get { return _Extra2.Enabled; } set { _Extra2.Enabled = value; Aplicar(); } }
        public bool BotonExtra2Visible { get { return _Extra2.Visible; } set { _Extra2.Visible = value; Aplicar(); } }

        /// <summary>
        /// Image and text setters go straight to the item because SoloLectura does not affect them.
        /// </summary>
        public Image BotonExtra1Imagen { get { return _Extra1.Item.Image; } set { _Extra1.Item.Image = value; } }
        public Image BotonExtra2Imagen { get { return _Extra2.Item.Image; } set { _Extra2.Item.Image = value; } }

        public string BotonEliminarTexto { get { return _Eliminar.Item.Text; } set { _Eliminar.Item.Text = value; } }
        public string BotonEliminarTooltip { get { return _Eliminar.Item.ToolTipText; } set { _Eliminar.Item.ToolTipText = value; } }

        /// <summary>
        /// Título de la barra, con Imagen delante y Descripcion como ayuda emergente.
        /// </summary>
        public string Titulo
        {
            get { return _LTitulo.Text; }
            // Setting null or an empty string hides the label.
            set { _LTitulo.Text = value; _LTitulo.Visible = !string.IsNullOrEmpty(value); }
        }

        public string Descripcion { get { return _LTitulo.ToolTipText; } set { _LTitulo.ToolTipText = value; } }

        public Image Imagen { get { return _LTitulo.Image; } set { _LTitulo.Image = value; } }

        public bool SoloLectura
        {
            get { return _SoloLectura; }
            // Example: with BotonNuevoEnabled true, setting SoloLectura to true disables the
            // button, and setting it back to false enables it again, because the request is still
            // stored.
            set { _SoloLectura = value; Aplicar(); }
        }
        #endregion

        #region Metodos
        private void Aplicar()
        {
            foreach (Boton boton in new[] { _Nuevo, _Editar, _Eliminar, _Subir, _Bajar, _Extra1, _Extra2 })
            {
                // Only Enabled is affected by SoloLectura; a visible button stays visible while
                // read-only.
                boton.Item.Enabled = boton.Enabled && !_SoloLectura;
                boton.Item.Visible = boton.Visible;
            }
        }

        /// <summary>
        /// El control hijo llena el panel bajo la barra.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // BringToFront moves the control to the top of the z-order, which WinForms docks last,
            // so Fill takes only the space left below the top-docked bar.
            if (e.Control != _Barra)
            {
                e.Control.Dock = DockStyle.Fill;
                e.Control.BringToFront();
            }
        }
        #endregion
    }
}
