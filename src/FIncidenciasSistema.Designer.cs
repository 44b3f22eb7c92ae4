using PGNucleo;
using ComponentFactory.Krypton.Toolkit;
using PGNucleo.Controles;
namespace Modulo_HerramientasServidor
{
    partial class FIncidenciasSistema
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FIncidenciasSistema));
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana1 = new PGNucleo.PGVentana.PGCategoriaVentana();
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana2 = new PGNucleo.PGVentana.PGCategoriaVentana();
            this._PanelIncidencias = new PGNucleo.PGControlPanelGestion();
            this._DGVIncidencias = new PGNucleo.Controles.PGDataGridEnPanel();
            this.Nombre = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.Tipo = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.FechaInicio = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.TipoIncidencia = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.Observaciones = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.Contador = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.FechaUltimoError = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this._PanelNotificaciones = new PGNucleo.PGControlPanelGestion();
            this._DGVNotificaciones = new PGNucleo.Controles.PGDataGridEnPanel();
            this.Col_Condicion = new PGNucleo.PGDataGridViewColumn_Extra();
            this.Col_Acciones = new PGNucleo.PGDataGridViewColumn_Extra();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria1)).BeginInit();
            this.PanelCategoria1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria2)).BeginInit();
            this.PanelCategoria2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._PanelFondo)).BeginInit();
            this._PanelIncidencias.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._DGVIncidencias)).BeginInit();
            this._PanelNotificaciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._DGVNotificaciones)).BeginInit();
            this.SuspendLayout();
            // 
            // PanelCategoria1
            // 
            this.PanelCategoria1.Controls.Add(this._PanelIncidencias);
            // 
            // PanelCategoria2
            // 
            this.PanelCategoria2.Controls.Add(this._PanelNotificaciones);
            // 
            // _PanelIncidencias
            // 
            resources.ApplyResources(this._PanelIncidencias, "_PanelIncidencias");
            this._PanelIncidencias.BackColor = System.Drawing.Color.Transparent;
            this._PanelIncidencias.BotonBajarEnabled = false;
            this._PanelIncidencias.BotonBajarVisible = false;
            this._PanelIncidencias.BotonEditarEnabled = false;
            this._PanelIncidencias.BotonEditarVisible = false;
            this._PanelIncidencias.BotonEliminarEnabled = false;
            this._PanelIncidencias.BotonEliminarVisible = true;
            this._PanelIncidencias.BotonExtra1Enabled = true;
            this._PanelIncidencias.BotonExtra1Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelIncidencias.BotonExtra1Imagen")));
            this._PanelIncidencias.BotonExtra1Visible = false;
            this._PanelIncidencias.BotonExtra2Enabled = true;
            this._PanelIncidencias.BotonExtra2Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelIncidencias.BotonExtra2Imagen")));
            this._PanelIncidencias.BotonExtra2Visible = false;
            this._PanelIncidencias.BotonNuevoEnabled = true;
            this._PanelIncidencias.BotonNuevoVisible = false;
            this._PanelIncidencias.BotonSubirEnabled = false;
            this._PanelIncidencias.BotonSubirVisible = false;
            this._PanelIncidencias.Controls.Add(this._DGVIncidencias);
            this._PanelIncidencias.Cursor = System.Windows.Forms.Cursors.IBeam;
            this._PanelIncidencias.Imagen = null;
            this._PanelIncidencias.Name = "_PanelIncidencias";
            this._PanelIncidencias.SoloLectura = false;
            this.ToolTipVentana.SetTitulo(this._PanelIncidencias, resources.GetString("_PanelIncidencias.Titulo1"));
            this._PanelIncidencias.BotonEliminarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelIncidencias_BotonEliminarPulsado);
            // 
            // _DGVIncidencias
            // 
            this._DGVIncidencias.AllowUserToAddRows = false;
            this._DGVIncidencias.AllowUserToDeleteRows = false;
            this._DGVIncidencias.AllowUserToResizeRows = false;
            this._DGVIncidencias.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._DGVIncidencias.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Nombre,
            this.Tipo,
            this.FechaInicio,
            this.TipoIncidencia,
            this.Observaciones,
            this.Contador,
            this.FechaUltimoError});
            resources.ApplyResources(this._DGVIncidencias, "_DGVIncidencias");
            this._DGVIncidencias.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this._DGVIncidencias.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundCustom1;
            this._DGVIncidencias.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVIncidencias.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVIncidencias.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVIncidencias.MultiSelect = false;
            this._DGVIncidencias.Name = "_DGVIncidencias";
            this._DGVIncidencias.ReadOnly = true;
            this._DGVIncidencias.RowHeadersVisible = false;
            this._DGVIncidencias.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._DGVIncidencias.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Nombre
            // 
            resources.ApplyResources(this.Nombre, "Nombre");
            this.Nombre.Name = "Nombre";
            this.Nombre.ReadOnly = true;
            this.Nombre.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Tipo
            // 
            resources.ApplyResources(this.Tipo, "Tipo");
            this.Tipo.Name = "Tipo";
            this.Tipo.ReadOnly = true;
            this.Tipo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // FechaInicio
            // 
            resources.ApplyResources(this.FechaInicio, "FechaInicio");
            this.FechaInicio.Name = "FechaInicio";
            this.FechaInicio.ReadOnly = true;
            this.FechaInicio.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // TipoIncidencia
            // 
            resources.ApplyResources(this.TipoIncidencia, "TipoIncidencia");
            this.TipoIncidencia.Name = "TipoIncidencia";
            this.TipoIncidencia.ReadOnly = true;
            this.TipoIncidencia.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Observaciones
            // 
            this.Observaciones.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Observaciones, "Observaciones");
            this.Observaciones.Name = "Observaciones";
            this.Observaciones.ReadOnly = true;
            this.Observaciones.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Contador
            // 
            resources.ApplyResources(this.Contador, "Contador");
            this.Contador.Name = "Contador";
            this.Contador.ReadOnly = true;
            this.Contador.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // FechaUltimoError
            // 
            resources.ApplyResources(this.FechaUltimoError, "FechaUltimoError");
            this.FechaUltimoError.Name = "FechaUltimoError";
            this.FechaUltimoError.ReadOnly = true;
            this.FechaUltimoError.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // _PanelNotificaciones
            // 
            resources.ApplyResources(this._PanelNotificaciones, "_PanelNotificaciones");
            this._PanelNotificaciones.BackColor = System.Drawing.Color.Transparent;
            this._PanelNotificaciones.BotonBajarEnabled = true;
            this._PanelNotificaciones.BotonBajarVisible = true;
            this._PanelNotificaciones.BotonEditarEnabled = true;
            this._PanelNotificaciones.BotonEditarVisible = true;
            this._PanelNotificaciones.BotonEliminarEnabled = true;
            this._PanelNotificaciones.BotonEliminarVisible = true;
            this._PanelNotificaciones.BotonExtra1Enabled = true;
            this._PanelNotificaciones.BotonExtra1Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelNotificaciones.BotonExtra1Imagen")));
            this._PanelNotificaciones.BotonExtra1Visible = false;
            this._PanelNotificaciones.BotonExtra2Enabled = true;
            this._PanelNotificaciones.BotonExtra2Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelNotificaciones.BotonExtra2Imagen")));
            this._PanelNotificaciones.BotonExtra2Visible = false;
            this._PanelNotificaciones.BotonNuevoEnabled = true;
            this._PanelNotificaciones.BotonNuevoVisible = true;
            this._PanelNotificaciones.BotonSubirEnabled = true;
            this._PanelNotificaciones.BotonSubirVisible = true;
            this._PanelNotificaciones.Controls.Add(this._DGVNotificaciones);
            this._PanelNotificaciones.Imagen = null;
            this._PanelNotificaciones.Name = "_PanelNotificaciones";
            this._PanelNotificaciones.SoloLectura = false;
            this.ToolTipVentana.SetTitulo(this._PanelNotificaciones, resources.GetString("_PanelNotificaciones.Titulo1"));
            this._PanelNotificaciones.BotonBajarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelNotificacion_BotonBajarPulsado);
            this._PanelNotificaciones.BotonEliminarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelNotificacion_BotonEliminarPulsado);
            this._PanelNotificaciones.BotonEditarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelNotificacion_BotonEditarPulsado);
            this._PanelNotificaciones.BotonNuevoPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelNotificacion_BotonNuevoPulsado);
            this._PanelNotificaciones.BotonSubirPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelNotificacion_BotonSubirPulsado);
            // 
            // _DGVNotificaciones
            // 
            this._DGVNotificaciones.AllowUserToAddRows = false;
            this._DGVNotificaciones.AllowUserToDeleteRows = false;
            this._DGVNotificaciones.AllowUserToResizeRows = false;
            this._DGVNotificaciones.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._DGVNotificaciones.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_Condicion,
            this.Col_Acciones});
            resources.ApplyResources(this._DGVNotificaciones, "_DGVNotificaciones");
            this._DGVNotificaciones.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this._DGVNotificaciones.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundCustom1;
            this._DGVNotificaciones.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVNotificaciones.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVNotificaciones.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVNotificaciones.MultiSelect = false;
            this._DGVNotificaciones.Name = "_DGVNotificaciones";
            this._DGVNotificaciones.ReadOnly = true;
            this._DGVNotificaciones.RowHeadersVisible = false;
            this._DGVNotificaciones.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._DGVNotificaciones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Col_Condicion
            // 
            this.Col_Condicion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Col_Condicion, "Col_Condicion");
            this.Col_Condicion.Name = "Col_Condicion";
            this.Col_Condicion.ReadOnly = true;
            // 
            // Col_Acciones
            // 
            resources.ApplyResources(this.Col_Acciones, "Col_Acciones");
            this.Col_Acciones.Name = "Col_Acciones";
            this.Col_Acciones.ReadOnly = true;
            this.Col_Acciones.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // FIncidenciasSistema
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            resources.ApplyResources(pgCategoriaVentana1, "pgCategoriaVentana1");
            pgCategoriaVentana1.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana1.NumPanel = 0;
            pgCategoriaVentana1.Panel = this.PanelCategoria1;
            pgCategoriaVentana1.SoloLectura = false;
            resources.ApplyResources(pgCategoriaVentana2, "pgCategoriaVentana2");
            pgCategoriaVentana2.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana2.NumPanel = 1;
            pgCategoriaVentana2.Panel = this.PanelCategoria2;
            pgCategoriaVentana2.SoloLectura = false;
            this.Categorias.Add(pgCategoriaVentana1);
            this.Categorias.Add(pgCategoriaVentana2);
            this.Name = "FIncidenciasSistema";
            this.Load += new System.EventHandler(this.FIncidenciasSistema_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria1)).EndInit();
            this.PanelCategoria1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria2)).EndInit();
            this.PanelCategoria2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._PanelFondo)).EndInit();
            this._PanelIncidencias.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._DGVIncidencias)).EndInit();
            this._PanelNotificaciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._DGVNotificaciones)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PGNucleo.PGControlPanelGestion _PanelIncidencias;
        private PGNucleo.Controles.PGDataGridEnPanel _DGVIncidencias;
        private KryptonDataGridViewTextBoxColumn Nombre;
        private KryptonDataGridViewTextBoxColumn Tipo;
        private KryptonDataGridViewTextBoxColumn FechaInicio;
        private KryptonDataGridViewTextBoxColumn TipoIncidencia;
        private KryptonDataGridViewTextBoxColumn Observaciones;
        private KryptonDataGridViewTextBoxColumn Contador;
        private KryptonDataGridViewTextBoxColumn FechaUltimoError;
        private PGControlPanelGestion _PanelNotificaciones;
        private PGNucleo.Controles.PGDataGridEnPanel _DGVNotificaciones;
        private PGDataGridViewColumn_Extra Col_Condicion;
        private PGDataGridViewColumn_Extra Col_Acciones;
    }
}
