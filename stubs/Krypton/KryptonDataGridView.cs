// Sustituto del kit Krypton: rejilla y columnas sobre el DataGridView de WinForms (los estilos solo se guardan)
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonDataGridView : DataGridView
    {
        /// <summary>
        /// Estilos elegidos en el diseñador; sin motor de temas no cambian el aspecto.
        /// </summary>
        public class EstilosGrid
        {
            public DataGridViewStyle Style { get; set; }
            public PaletteBackStyle StyleBackground { get; set; }
            public GridStyle StyleColumn { get; set; }
            public GridStyle StyleDataCells { get; set; }
            public GridStyle StyleRow { get; set; }
        }

        public EstilosGrid GridStyles { get; } = new EstilosGrid();
    }

    public class KryptonDataGridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
    }

    public class KryptonDataGridViewCheckBoxColumn : DataGridViewCheckBoxColumn
    {
    }
}
