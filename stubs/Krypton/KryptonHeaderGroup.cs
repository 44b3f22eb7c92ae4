// Sustituto del kit Krypton: grupo con cabecera (texto, imagen y botones) sobre un panel de WinForms
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// Panel con una barra de cabecera arriba y un KryptonGroupPanel (Panel) que aloja el contenido.
    /// </summary>
    public class KryptonHeaderGroup : Panel, ISupportInitialize
    {
        #region Clases auxiliares
        public class ValoresCabecera
        {
            private readonly ToolStripLabel _Etiqueta;

            internal ValoresCabecera(ToolStripLabel etiqueta)
            {
                _Etiqueta = etiqueta;
            }

            public string Heading
            {
                get { return _Etiqueta.Text; }
                set { _Etiqueta.Text = value; }
            }

            public Image Image
            {
                get { return _Etiqueta.Image; }
                set { _Etiqueta.Image = value; }
            }
        }

        public class ContenidoCabecera
        {
            private readonly Control _Barra;

            internal ContenidoCabecera(Control barra)
            {
                _Barra = barra;
            }

            public Padding Padding
            {
                get { return _Barra.Padding; }
                set { _Barra.Padding = value; }
            }
        }

        public class EstadoCabecera
        {
            internal EstadoCabecera(Control barra)
            {
                Content = new ContenidoCabecera(barra);
            }

            public ContenidoCabecera Content { get; private set; }
        }

        public class EstadoGrupo
        {
            internal EstadoGrupo(Control barra)
            {
                HeaderPrimary = new EstadoCabecera(barra);
            }

            public EstadoCabecera HeaderPrimary { get; private set; }
        }

        /// <summary>
        /// Cada ButtonSpec añadido se muestra como un botón a la derecha de la cabecera.
        /// </summary>
        public class ListaButtonSpecs : Collection<ButtonSpecHeaderGroup>
        {
            private readonly KryptonHeaderGroup _Grupo;

            internal ListaButtonSpecs(KryptonHeaderGroup grupo)
            {
                _Grupo = grupo;
            }

            public void AddRange(ButtonSpecHeaderGroup[] specs)
            {
                foreach (ButtonSpecHeaderGroup spec in specs)
                {
                    Add(spec);
                }
            }

            /// <summary>
            /// Only insertion creates a button, because SetItem and RemoveItem are not overridden:
            /// replacing or removing a spec leaves its old button in the header in this stub, while
            /// Krypton's header follows its ButtonSpecs collection.
            /// </summary>
            protected override void InsertItem(int index, ButtonSpecHeaderGroup item)
            {
                base.InsertItem(index, item);
                _Grupo.CrearBoton(item);
            }
        }
        #endregion

        private readonly ToolStrip _Cabecera = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false };
        private readonly ToolStripLabel _Titulo = new ToolStripLabel { TextImageRelation = TextImageRelation.ImageBeforeText };
        private readonly KryptonGroupPanel _Panel = new KryptonGroupPanel { Dock = DockStyle.Fill };

        public KryptonHeaderGroup()
        {
            _Titulo.Font = new Font(_Cabecera.Font, FontStyle.Bold);
            _Cabecera.Items.Add(_Titulo);
            _Cabecera.ShowItemToolTips = false;
            // El panel va primero para que la cabecera se acople arriba antes que él
            Controls.Add(_Panel);
            Controls.Add(_Cabecera);
            ValuesPrimary = new ValoresCabecera(_Titulo);
            StateCommon = new EstadoGrupo(_Cabecera);
            ButtonSpecs = new ListaButtonSpecs(this);
        }

        #region Propiedades
        public KryptonGroupPanel Panel
        {
            get { return _Panel; }
        }

        public ValoresCabecera ValuesPrimary { get; private set; }

        public EstadoGrupo StateCommon { get; private set; }

        public ListaButtonSpecs ButtonSpecs { get; private set; }

        /// <summary>
        /// This value is only stored in this stub; in Krypton the header style changes how the
        /// primary header is drawn.
        /// </summary>
        public HeaderStyle HeaderStylePrimary { get; set; }

        // No hay cabecera secundaria
        public bool HeaderVisibleSecondary { get; set; }

        /// <summary>
        /// This value is only stored here, whereas Krypton draws the group's border in the chosen
        /// style.
        /// </summary>
        public PaletteBorderStyle GroupBorderStyle { get; set; }

        public bool AllowButtonSpecToolTips
        {
            get { return _Cabecera.ShowItemToolTips; }
            set { _Cabecera.ShowItemToolTips = value; }
        }
        #endregion

        #region Botones de la cabecera
        private void CrearBoton(ButtonSpecHeaderGroup spec)
        {
            var boton = new ToolStripButton { Alignment = ToolStripItemAlignment.Right, DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
            EventHandler actualizar = (s, e) =>
            {
                boton.Text = spec.Text;
                boton.Image = spec.Image;
                boton.ToolTipText = string.IsNullOrEmpty(spec.ToolTipTitle) ? spec.Text : spec.ToolTipTitle;
            };
            actualizar(null, EventArgs.Empty);
            spec.Cambiado += actualizar;
            boton.Click += (s, e) => spec.PerformClick();
            _Cabecera.Items.Add(boton);
        }
        #endregion

        #region ISupportInitialize
        public void BeginInit() { }
        public void EndInit() { }
        #endregion
    }

    /// <summary>
    /// Botón de la cabecera de un KryptonHeaderGroup.
    /// </summary>
    public class ButtonSpecHeaderGroup : Component
    {
        private string _Text;
        private Image _Image;
        private string _ToolTipTitle;

        public event EventHandler Click;

        // Avisa al grupo para que redibuje su botón
        internal event EventHandler Cambiado;

        public string UniqueName { get; set; }

        public string Text
        {
            get { return _Text; }
            set { _Text = value; Cambiado?.Invoke(this, EventArgs.Empty); }
        }

        public Image Image
        {
            get { return _Image; }
            set { _Image = value; Cambiado?.Invoke(this, EventArgs.Empty); }
        }

        public string ToolTipTitle
        {
            get { return _ToolTipTitle; }
            set { _ToolTipTitle = value; Cambiado?.Invoke(this, EventArgs.Empty); }
        }

        public void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }
}
