using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace PGNucleo.Controles
{
    /// <summary>
    /// Rejilla Krypton para los paneles de gestión, con un menú contextual propio: InsertarItem le añade
    /// títulos y opciones, y cada opción se activa o no según su función al abrir el menú.
    /// </summary>
    public class PGDataGridEnPanel : KryptonDataGridView
    {
        #region Variables
        private readonly KryptonContextMenu _Menu = new KryptonContextMenu();
        private readonly KryptonContextMenuItems _Items = new KryptonContextMenuItems();
        private readonly Dictionary<KryptonContextMenuItem, Func<bool>> _Activar = new Dictionary<KryptonContextMenuItem, Func<bool>>();
        private bool _SuspenderRepintado;
        #endregion

        public PGDataGridEnPanel()
        {
            _Menu.Items.Add(_Items);
        }

        #region Propiedades
        /// <summary>
        /// Mientras es true la rejilla no se pinta; al volver a false se repinta entera.
        /// </summary>
        public bool SuspenderRepintado
        {
            get { return _SuspenderRepintado; }
            set
            {
                _SuspenderRepintado = value;
                if (!value) Invalidate();
            }
        }
        #endregion

        #region Menu contextual
        /// <summary>
        /// Añade un título; se copia su texto, así que el título recibido puede desecharse.
        /// </summary>
        public void InsertarItem(KryptonContextMenuHeading heading)
        {
            _Items.Items.Add(new KryptonContextMenuHeading(heading.Text));
        }

        /// <summary>
        /// Añade una opción; activar decide al abrir el menú si está activa (null: siempre).
        /// </summary>
        public void InsertarItem(string texto, string descripcion, Image imagen, object atajo, EventHandler click, Func<bool> activar)
        {
            KryptonContextMenuItem item = PGUtilidades.CrearMenuItem(texto, descripcion, imagen, atajo, click);
            _Items.Items.Add(item);
            _Activar[item] = activar;
        }

        /// <summary>
        /// El botón derecho selecciona la fila pulsada y abre el menú.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right || _Items.Items.Count == 0) return;
            HitTestInfo info = HitTest(e.X, e.Y);
            if (info.RowIndex >= 0 && info.ColumnIndex >= 0)
            {
                CurrentCell = Rows[info.RowIndex].Cells[info.ColumnIndex];
            }
            foreach (KeyValuePair<KryptonContextMenuItem, Func<bool>> par in _Activar)
            {
                par.Key.Enabled = par.Value == null || par.Value();
            }
            _Menu.Show(this);
        }
        #endregion

        #region Dibujo
        /// <summary>
        /// Con AutoSizeRowsMode la fila se ajusta al valor nuevo (Mono no lo hace por sí mismo).
        /// </summary>
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            if (AutoSizeRowsMode != DataGridViewAutoSizeRowsMode.None && e.RowIndex >= 0) AutoResizeRow(e.RowIndex);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!_SuspenderRepintado) base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _Menu.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }
}
