using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace PGNucleo
{
    /// <summary>
    /// Ventana base del cliente. Su contenido son las categorías: cada una muestra uno de los paneles
    /// PanelCategoria1..20 como una sección con título y descripción, ordenadas por NumPanel.
    /// </summary>
    public class PGVentana : KryptonForm
    {
        #region Clases
        /// <summary>
        /// Una sección de la ventana.
        /// </summary>
        public class PGCategoriaVentana
        {
            private string _Titulo;
            private string _Descripcion;
            private bool _IncluirTituloEnDescripcion;
            internal Label LTitulo;
            internal Label LDescripcion;

            [Localizable(true)]
            public string Titulo { get { return _Titulo; } set { _Titulo = value; Refrescar(); } }

            [Localizable(true)]
            public string Descripcion { get { return _Descripcion; } set { _Descripcion = value; Refrescar(); } }

            /// <summary>
            /// Con false la sección solo muestra la descripción, sin el título.
            /// </summary>
            public bool IncluirTituloEnDescripcion { get { return _IncluirTituloEnDescripcion; } set { _IncluirTituloEnDescripcion = value; Refrescar(); } }

            /// <summary>
            /// Orden de la sección en la ventana.
            /// </summary>
            public int NumPanel { get; set; }

            public KryptonPanel Panel { get; set; }

            /// <summary>
            /// Desactiva el contenido de la sección.
            /// </summary>
            public bool SoloLectura { get; set; }

            public bool Visible { get; set; } = true;

            internal void Refrescar()
            {
                if (LTitulo == null) return;
                LTitulo.Text = _Titulo;
                LTitulo.Visible = _IncluirTituloEnDescripcion && !String.IsNullOrEmpty(_Titulo);
                LDescripcion.Text = _Descripcion;
                LDescripcion.Visible = !String.IsNullOrEmpty(_Descripcion);
            }
        }

        /// <summary>
        /// Ayuda emergente de la ventana con un título por control (SetTitulo).
        /// </summary>
        public class PGToolTip : ToolTip
        {
            public PGToolTip(IContainer contenedor) : base(contenedor)
            {
            }

            public void SetTitulo(Control control, string titulo)
            {
                SetToolTip(control, titulo);
            }
        }
        #endregion

        #region Variables
        private IContainer _Componentes = new Container();
        private readonly Label _LDescripcion;
        private string _Titulo;
        private bool _SeccionesCreadas;
        protected KryptonPanel _PanelFondo;
        protected KryptonPanel PanelCategoria1, PanelCategoria2, PanelCategoria3, PanelCategoria4, PanelCategoria5,
            PanelCategoria6, PanelCategoria7, PanelCategoria8, PanelCategoria9, PanelCategoria10,
            PanelCategoria11, PanelCategoria12, PanelCategoria13, PanelCategoria14, PanelCategoria15,
            PanelCategoria16, PanelCategoria17, PanelCategoria18, PanelCategoria19, PanelCategoria20;
        #endregion

        public PGVentana()
        {
            _PanelFondo = new KryptonPanel { Name = "_PanelFondo", Dock = DockStyle.Fill };
            KryptonPanel[] paneles = new KryptonPanel[20];
            for (int i = 0; i < paneles.Length; i++)
            {
                paneles[i] = new KryptonPanel { Name = "PanelCategoria" + (i + 1), Dock = DockStyle.Fill };
            }
            PanelCategoria1 = paneles[0]; PanelCategoria2 = paneles[1]; PanelCategoria3 = paneles[2]; PanelCategoria4 = paneles[3];
            PanelCategoria5 = paneles[4]; PanelCategoria6 = paneles[5]; PanelCategoria7 = paneles[6]; PanelCategoria8 = paneles[7];
            PanelCategoria9 = paneles[8]; PanelCategoria10 = paneles[9]; PanelCategoria11 = paneles[10]; PanelCategoria12 = paneles[11];
            PanelCategoria13 = paneles[12]; PanelCategoria14 = paneles[13]; PanelCategoria15 = paneles[14]; PanelCategoria16 = paneles[15];
            PanelCategoria17 = paneles[16]; PanelCategoria18 = paneles[17]; PanelCategoria19 = paneles[18]; PanelCategoria20 = paneles[19];
            _LDescripcion = new Label { Name = "_LDescripcionVentana", Dock = DockStyle.Top, AutoSize = false, Height = 24, Padding = new Padding(6, 4, 6, 0), Visible = false };
            ToolTipVentana = new PGToolTip(_Componentes);
            Controls.Add(_LDescripcion);
            Controls.Add(_PanelFondo);
            _PanelFondo.BringToFront();
        }

        #region Propiedades
        /// <summary>
        /// false en el diseñador de Visual Studio: las ventanas no inicializan entonces sus componentes.
        /// </summary>
        public static bool InicializarComponentes
        {
            get { return LicenseManager.UsageMode == LicenseUsageMode.Runtime; }
        }

        public List<PGCategoriaVentana> Categorias { get; } = new List<PGCategoriaVentana>();

        public PGToolTip ToolTipVentana { get; private set; }

        /// <summary>
        /// Título de la ventana (su texto).
        /// </summary>
        public string Titulo
        {
            get { return _Titulo; }
            set { _Titulo = value; Text = value; }
        }

        /// <summary>
        /// Descripción que se muestra sobre las secciones.
        /// </summary>
        public string Descripcion
        {
            get { return _LDescripcion.Text; }
            set { _LDescripcion.Text = value; _LDescripcion.Visible = !String.IsNullOrEmpty(value); }
        }

        public bool SoloLectura { get; set; }

        /// <summary>
        /// El contenedor del cliente que aloja la ventana; lo asigna el anfitrión al abrirla.
        /// </summary>
        public FContenedorCliente ContenedorCliente { get; set; }
        #endregion

        #region Metodos
        /// <summary>
        /// Las secciones se crean antes de que se lance Load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            CrearSecciones();
            base.OnLoad(e);
        }

        /// <summary>
        /// Una fila por categoría visible, todas del mismo alto; cada una con su título, su descripción
        /// y su panel debajo.
        /// </summary>
        private void CrearSecciones()
        {
            if (_SeccionesCreadas) return;
            _SeccionesCreadas = true;
            List<PGCategoriaVentana> visibles = Categorias.Where(c => c.Visible && c.Panel != null).OrderBy(c => c.NumPanel).ToList();
            TableLayoutPanel tabla = new TableLayoutPanel { Name = "_TablaCategorias", Dock = DockStyle.Fill, ColumnCount = 1, RowCount = Math.Max(1, visibles.Count), BackColor = Color.Transparent };
            tabla.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (PGCategoriaVentana categoria in visibles)
            {
                tabla.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / visibles.Count));
                Panel seccion = new Panel { Dock = DockStyle.Fill, Margin = new Padding(3) };
                categoria.LTitulo = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 22, Font = new Font(Font.FontFamily, Font.Size + 1, FontStyle.Bold) };
                categoria.LDescripcion = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20 };
                categoria.Panel.Dock = DockStyle.Fill;
                categoria.Panel.Enabled = !categoria.SoloLectura;
                seccion.Controls.Add(categoria.Panel);
                seccion.Controls.Add(categoria.LDescripcion);
                seccion.Controls.Add(categoria.LTitulo);
                categoria.Refrescar();
                tabla.Controls.Add(seccion);
            }
            _PanelFondo.Controls.Add(tabla);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _Componentes.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }
}
