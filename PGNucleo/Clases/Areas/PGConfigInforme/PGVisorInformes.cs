/*
 * A window that builds a search panel from a PGConfigBuscador, runs its search into a read-only
 * grid, and lets the caller read the IDs of the selected rows. CargarInforme must run before the
 * window loads, because OnLoad, EjecutarBusqueda and IDsSeleccionados read _Config. The grid's
 * columns are created once, on the first search, from the configured result fields. When the
 * configuration has custom information, moving between rows updates a label at the bottom.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PGNucleo.Clases.Areas.PGBuscador;

namespace PGNucleo.Clases.Areas.PGConfigInforme
{
    /// <summary>
    /// Ventana que muestra el resultado de un buscador como informe: los campos de búsqueda arriba,
    /// la rejilla de resultados y la información personalizada de la fila seleccionada.
    /// </summary>
    public class PGVisorInformes : PGVentana
    {
        #region Variables
        private PGConfigBuscador _Config;
        /// <summary>
        /// Set by any search, so OnLoad does not repeat a search the caller already ran before
        /// showing the window.
        /// </summary>
        private bool _Buscado;
        private readonly TableLayoutPanel _PanelBusqueda;
        private readonly Button _BBuscar;
        private readonly DataGridView _DGVResultados;
        private readonly Label _LInformacion;
        #endregion

        public PGVisorInformes()
        {
            Name = "PGVisorInformes";
            Size = new Size(900, 650);
            StartPosition = FormStartPosition.CenterScreen;
            _PanelBusqueda = new TableLayoutPanel { Name = "_PanelBusqueda", Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
            _BBuscar = new Button { Name = "_BBuscar", Text = "Buscar", AutoSize = true };
            _BBuscar.Click += (s, e) => EjecutarBusqueda();
            _DGVResultados = new DataGridView
            {
                Name = "_DGVResultados", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false, AutoGenerateColumns = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells
            };
            _DGVResultados.CellFormatting += FormatearImagen;
            _DGVResultados.SelectionChanged += (s, e) => MostrarInformacion();
            _LInformacion = new Label { Name = "_LInformacion", Dock = DockStyle.Bottom, Height = 24, Visible = false };
            // La rejilla ocupa lo que dejan los demás
            PanelCategoria1.Controls.Add(_DGVResultados);
            PanelCategoria1.Controls.Add(_PanelBusqueda);
            PanelCategoria1.Controls.Add(_LInformacion);
            Categorias.Add(new PGCategoriaVentana { NumPanel = 0, Panel = PanelCategoria1 });

            FlowLayoutPanel botones = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            // Aceptar and Cancelar close the window through their DialogResult; CancelButton also
            // ties Escape to Cancelar.
            Button cancelar = new Button { Name = "_BCancelar", Text = "Cancelar", DialogResult = DialogResult.Cancel };
            botones.Controls.Add(cancelar);
            botones.Controls.Add(new Button { Name = "_BAceptar", Text = "Aceptar", DialogResult = DialogResult.OK });
            Controls.Add(botones);
            CancelButton = cancelar;
        }

        #region Propiedades
        public bool MostrarBuscador { get; set; }
        public bool PermitirCambiarDeInforme { get; set; }

        /// <summary>
        /// Los valores de CampoID de las filas seleccionadas
        /// </summary>
        internal List<int> IDsSeleccionados
        {
            // Rows come back in grid order, not in the order they were selected. Each ID is read
            // through the bound DataRowView, so a search must have bound a table whose CampoID
            // holds integers.
            get { return _DGVResultados.SelectedRows.Cast<DataGridViewRow>().OrderBy(f => f.Index).Select(f => Convert.ToInt32(((DataRowView)f.DataBoundItem)[_Config.CampoID])).ToList(); }
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Crea los editores de los campos de búsqueda; configInforme no se usa (sin informes guardados)
        /// </summary>
        public void CargarInforme(PGConfigBuscador configBuscador, object configInforme)
        {
            _Config = configBuscador;
            // The panel can be visible and still disabled, since the two flags come from different
            // settings.
            _PanelBusqueda.Visible = MostrarBuscador && configBuscador.BusquedaPorCamposVisible;
            _PanelBusqueda.Enabled = configBuscador.BusquedaPorCamposActiva;
            // Labels and editors alternate in the two-column panel, so each field fills one row:
            // label on the left, editor on the right.
            foreach (PGCampoBusqueda campo in configBuscador.CamposBusqueda)
            {
                Label etiqueta = new Label { Text = campo.Etiqueta, AutoSize = true, Anchor = AnchorStyles.Left };
                Control editor = campo.CrearEditor();
                ToolTipVentana.SetToolTip(etiqueta, campo.Descripcion);
                ToolTipVentana.SetToolTip(editor, campo.Descripcion);
                _PanelBusqueda.Controls.Add(etiqueta);
                _PanelBusqueda.Controls.Add(editor);
            }
            // Buscar goes in column 1 of the row after the last field; with three fields, that is
            // row 3, under the editors.
            _PanelBusqueda.Controls.Add(_BBuscar, 1, configBuscador.CamposBusqueda.Count);
            _DGVResultados.MultiSelect = configBuscador.PermitirSeleccionMultiple;
            _LInformacion.Visible = configBuscador.InformacionPersonalizada != null;
        }

        /// <summary>
        /// Busca con los valores de los campos y muestra el resultado ordenado por CampoOrden.
        /// Solo se ven los campos de resultado visibles, con su título y en su orden
        /// </summary>
        public void EjecutarBusqueda()
        {
            _Buscado = true;
            DataTable tabla = _Config.Buscar();
            // Columns are built only on the first search, using that result's column types. A
            // byte[] column becomes an image column, and later searches reuse the same columns.
            if (_DGVResultados.Columns.Count == 0)
            {
                foreach (PGCampoResultado campo in _Config.CamposResultado)
                {
                    DataGridViewColumn columna = tabla.Columns[campo.Campo].DataType == typeof(byte[]) ? new DataGridViewImageColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    columna.Name = columna.DataPropertyName = campo.Campo;
                    columna.HeaderText = campo.Titulo;
                    // Hidden columns stay bound to the table; they are just not shown.
                    columna.Visible = campo.VisibleEnBusquedaRapida;
                    _DGVResultados.Columns.Add(columna);
                }
            }
            if (!String.IsNullOrEmpty(_Config.CampoOrden))
            {
                // Brackets keep names with spaces valid. For example, CampoOrden "Fecha alta"
                // sorted descending gives "[Fecha alta] DESC" on the view the grid displays.
                tabla.DefaultView.Sort = "[" + _Config.CampoOrden + "]" + (_Config.OrdenarAscendente ? " ASC" : " DESC");
            }
            // With AutoGenerateColumns off, only the configured result columns appear, even if the
            // table has more.
            _DGVResultados.DataSource = tabla;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Skipped when the caller already searched before the window loaded.
            if (_Config.BuscarAlIniciar && !_Buscado)
            {
                EjecutarBusqueda();
            }
        }

        /// <summary>
        /// Las imágenes (byte[]) se muestran como tales; sin imagen, nada (Mono no convierte ni byte[] ni DBNull)
        /// </summary>
        private void FormatearImagen(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (_DGVResultados.Columns[e.ColumnIndex] is DataGridViewImageColumn)
            {
                // Each formatting pass decodes the bytes into a new Image.
                e.Value = e.Value is byte[] ? Image.FromStream(new MemoryStream((byte[])e.Value)) : null;
                // Marks the value as final, so the grid does not attempt its own conversion.
                e.FormattingApplied = true;
            }
        }

        private void MostrarInformacion()
        {
            // Selection can change before CargarInforme, hence the null checks. Without custom
            // information, the label is left alone.
            PGConfigBuscador.AccesoInfoPersonalizada info = _Config?.InformacionPersonalizada;
            if (info == null) return;
            // Follows the current row, not the whole selection, so with multi-select it shows the
            // focused row; with no row the label is cleared.
            DataRowView fila = _DGVResultados.CurrentRow?.DataBoundItem as DataRowView;
            _LInformacion.Text = fila == null ? "" : info.DarInformacion(fila[info.CampoID]);
        }
        #endregion
    }
}
