// Sustituto del kit Krypton: menú contextual que se muestra como un ContextMenuStrip de WinForms
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// Base de los elementos de un KryptonContextMenu.
    /// </summary>
    public abstract class KryptonContextMenuItemBase : Component
    {
        // Añade a la tira los elementos de WinForms que lo representan
        internal abstract void AñadirA(ToolStripItemCollection destino);
    }

    /// <summary>
    /// Grupo de elementos; los grupos se separan entre sí con una línea.
    /// </summary>
    public class KryptonContextMenuItems : KryptonContextMenuItemBase
    {
        public List<KryptonContextMenuItemBase> Items { get; } = new List<KryptonContextMenuItemBase>();

        internal override void AñadirA(ToolStripItemCollection destino)
        {
            if (destino.Count > 0)
            {
                destino.Add(new ToolStripSeparator());
            }
            foreach (KryptonContextMenuItemBase item in Items)
            {
                item.AñadirA(destino);
            }
        }
    }

    public class KryptonContextMenuHeading : KryptonContextMenuItemBase
    {
        public KryptonContextMenuHeading()
        {
        }

        public KryptonContextMenuHeading(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        internal override void AñadirA(ToolStripItemCollection destino)
        {
            var etiqueta = new ToolStripLabel(Text);
            etiqueta.Font = new Font(etiqueta.Font, FontStyle.Bold);
            destino.Add(etiqueta);
        }
    }

    public class KryptonContextMenuItem : KryptonContextMenuItemBase
    {
        public KryptonContextMenuItem()
        {
            Enabled = true;
        }

        public KryptonContextMenuItem(string text) : this()
        {
            Text = text;
        }

        public event EventHandler Click;

        public string Text { get; set; }

        // Descripción: se muestra como ayuda emergente de la opción
        public string ExtraText { get; set; }

        public Image Image { get; set; }

        public bool Enabled { get; set; }

        public void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal override void AñadirA(ToolStripItemCollection destino)
        {
            var opcion = new ToolStripMenuItem(Text, Image) { Enabled = Enabled, ToolTipText = ExtraText };
            opcion.Click += (s, e) => PerformClick();
            destino.Add(opcion);
        }
    }

    /// <summary>
    /// Menú contextual: Show construye un ContextMenuStrip con los elementos y lo abre junto al cursor.
    /// </summary>
    public class KryptonContextMenu : Component
    {
        private ContextMenuStrip _Menu;

        public List<KryptonContextMenuItemBase> Items { get; } = new List<KryptonContextMenuItemBase>();

        public bool Show(object caller)
        {
            _Menu?.Dispose();
            _Menu = new ContextMenuStrip { ShowItemToolTips = true };
            foreach (KryptonContextMenuItemBase item in Items)
            {
                item.AñadirA(_Menu.Items);
            }
            if (_Menu.Items.Count == 0)
            {
                return false;
            }
            _Menu.Show(Cursor.Position);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _Menu?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
