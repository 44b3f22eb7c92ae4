// Sustituto del kit Krypton: formulario, paneles, contenedor dividido y etiqueta sobre los controles de WinForms
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonForm : Form
    {
    }

    public class KryptonLabel : Label
    {
    }

    /// <summary>
    /// Estado de fondo de un panel: Color1 es el color de fondo del control.
    /// </summary>
    public class PaletteBack
    {
        private readonly Control _Control;

        internal PaletteBack(Control control)
        {
            _Control = control;
        }

        public Color Color1
        {
            get { return _Control.BackColor; }
            set { _Control.BackColor = value; }
        }
    }

    public class KryptonPanel : Panel, ISupportInitialize
    {
        private readonly PaletteBack _StateCommon;

        public KryptonPanel()
        {
            _StateCommon = new PaletteBack(this);
        }

        public PaletteBack StateCommon
        {
            get { return _StateCommon; }
        }

        #region ISupportInitialize
        // Sin inicialización diferida: las propiedades se aplican al asignarse
        public void BeginInit() { }
        public void EndInit() { }
        #endregion
    }

    public class KryptonSplitterPanel : KryptonPanel
    {
    }

    public class KryptonGroupPanel : KryptonPanel
    {
    }

    /// <summary>
    /// SplitContainer cuyos paneles son KryptonSplitterPanel, cada uno llenando el panel de WinForms que lo aloja.
    /// </summary>
    public class KryptonSplitContainer : SplitContainer, ISupportInitialize
    {
        private readonly KryptonSplitterPanel _Panel1 = new KryptonSplitterPanel { Dock = DockStyle.Fill };
        private readonly KryptonSplitterPanel _Panel2 = new KryptonSplitterPanel { Dock = DockStyle.Fill };

        public KryptonSplitContainer()
        {
            base.Panel1.Controls.Add(_Panel1);
            base.Panel2.Controls.Add(_Panel2);
        }

        public new KryptonSplitterPanel Panel1
        {
            get { return _Panel1; }
        }

        public new KryptonSplitterPanel Panel2
        {
            get { return _Panel2; }
        }

        #region ISupportInitialize
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        #endregion
    }
}
