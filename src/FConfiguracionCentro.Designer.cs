namespace Modulo_HerramientasServidor
{
    partial class FConfiguracionCentro
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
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
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FConfiguracionCentro));
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana1 = new PGNucleo.PGVentana.PGCategoriaVentana();
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana2 = new PGNucleo.PGVentana.PGCategoriaVentana();
            this._panelTelefonosCentro = new PGNucleo.PGControlPanelGestion();
            this._gridTelefonosCentro = new PGNucleo.Controles.PGDataGridEnPanel();
            this._ColTelefono = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this._ColNombre = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this._ColVisibleClientes = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewCheckBoxColumn();
            this._ColFavoritoClientes = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewCheckBoxColumn();
            this._panelSalvaPantallas = new PGNucleo.PGControlPanelGestion();
            this.contenedosPestanasFondos = new System.Windows.Forms.TabControl();
            this.pestanaFondo = new System.Windows.Forms.TabPage();
            this.cuadroImagenFondo = new System.Windows.Forms.PictureBox();
            this.cajaTextoRutaImagenFondo = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.BotonEliminarFondo = new System.Windows.Forms.Button();
            this.BotonExaminarImagenFondo = new System.Windows.Forms.Button();
            this.pestanaSalvapantalla = new System.Windows.Forms.TabPage();
            this.cuadroImagenSalvaPantalla = new System.Windows.Forms.PictureBox();
            this.cajaTextoRutaSalvapantalla = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BotonEliminarSalvapantalla = new System.Windows.Forms.Button();
            this.BotonExaminarImagenSalvapantalla = new System.Windows.Forms.Button();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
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
            this._panelTelefonosCentro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridTelefonosCentro)).BeginInit();
            this._panelSalvaPantallas.SuspendLayout();
            this.contenedosPestanasFondos.SuspendLayout();
            this.pestanaFondo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cuadroImagenFondo)).BeginInit();
            this.panel2.SuspendLayout();
            this.pestanaSalvapantalla.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cuadroImagenSalvaPantalla)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelCategoria1
            // 
            this.PanelCategoria1.Controls.Add(this._panelSalvaPantallas);
            // 
            // PanelCategoria2
            // 
            this.PanelCategoria2.Controls.Add(this._panelTelefonosCentro);
            // 
            // _panelTelefonosCentro
            // 
            this._panelTelefonosCentro.BackColor = System.Drawing.Color.Transparent;
            this._panelTelefonosCentro.BotonBajarEnabled = false;
            resources.ApplyResources(this._panelTelefonosCentro, "_panelTelefonosCentro");
            this._panelTelefonosCentro.BotonBajarVisible = false;
            this._panelTelefonosCentro.BotonEditarEnabled = true;
            this._panelTelefonosCentro.BotonEditarVisible = true;
            this._panelTelefonosCentro.BotonEliminarEnabled = true;
            this._panelTelefonosCentro.BotonEliminarVisible = true;
            this._panelTelefonosCentro.BotonExtra1Enabled = true;
            this._panelTelefonosCentro.BotonExtra1Imagen = ((System.Drawing.Image)(resources.GetObject("_panelTelefonosCentro.BotonExtra1Imagen")));
            this._panelTelefonosCentro.BotonExtra1Visible = false;
            this._panelTelefonosCentro.BotonExtra2Enabled = true;
            this._panelTelefonosCentro.BotonExtra2Imagen = ((System.Drawing.Image)(resources.GetObject("_panelTelefonosCentro.BotonExtra2Imagen")));
            this._panelTelefonosCentro.BotonExtra2Visible = false;
            this._panelTelefonosCentro.BotonNuevoEnabled = true;
            this._panelTelefonosCentro.BotonNuevoVisible = true;
            this._panelTelefonosCentro.BotonSubirEnabled = false;
            this._panelTelefonosCentro.BotonSubirVisible = false;
            this._panelTelefonosCentro.Controls.Add(this._gridTelefonosCentro);
            this._panelTelefonosCentro.Imagen = null;
            this._panelTelefonosCentro.Name = "_panelTelefonosCentro";
            this._panelTelefonosCentro.SoloLectura = false;
            this._panelTelefonosCentro.BotonNuevoPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._panelTelefonosCentro_BotonNuevoPulsado);
            this._panelTelefonosCentro.BotonEliminarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._panelTelefonosCentro_BotonEliminarPulsado);
            this._panelTelefonosCentro.BotonEditarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._panelTelefonosCentro_BotonEditarPulsado);
            // 
            // _gridTelefonosCentro
            // 
            this._gridTelefonosCentro.AllowUserToAddRows = false;
            this._gridTelefonosCentro.AllowUserToDeleteRows = false;
            this._gridTelefonosCentro.AllowUserToResizeRows = false;
            this._gridTelefonosCentro.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._gridTelefonosCentro.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._ColTelefono,
            this._ColNombre,
            this._ColVisibleClientes,
            this._ColFavoritoClientes});
            resources.ApplyResources(this._gridTelefonosCentro, "_gridTelefonosCentro");
            this._gridTelefonosCentro.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this._gridTelefonosCentro.GridStyles.StyleBackground = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)47;
            this._gridTelefonosCentro.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._gridTelefonosCentro.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._gridTelefonosCentro.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._gridTelefonosCentro.MultiSelect = false;
            this._gridTelefonosCentro.Name = "_gridTelefonosCentro";
            this._gridTelefonosCentro.ReadOnly = true;
            this._gridTelefonosCentro.RowHeadersVisible = false;
            this._gridTelefonosCentro.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._gridTelefonosCentro.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._gridTelefonosCentro.SuspenderRepintado = false;
            // 
            // _ColTelefono
            // 
            this._ColTelefono.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this._ColTelefono, "_ColTelefono");
            this._ColTelefono.Name = "_ColTelefono";
            this._ColTelefono.ReadOnly = true;
            this._ColTelefono.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // _ColNombre
            // 
            this._ColNombre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this._ColNombre, "_ColNombre");
            this._ColNombre.Name = "_ColNombre";
            this._ColNombre.ReadOnly = true;
            this._ColNombre.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // _ColVisibleClientes
            // 
            this._ColVisibleClientes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = false;
            this._ColVisibleClientes.DefaultCellStyle = dataGridViewCellStyle1;
            this._ColVisibleClientes.FalseValue = null;
            resources.ApplyResources(this._ColVisibleClientes, "_ColVisibleClientes");
            this._ColVisibleClientes.IndeterminateValue = null;
            this._ColVisibleClientes.Name = "_ColVisibleClientes";
            this._ColVisibleClientes.ReadOnly = true;
            this._ColVisibleClientes.TrueValue = null;
            // 
            // _ColFavoritoClientes
            // 
            this._ColFavoritoClientes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = false;
            this._ColFavoritoClientes.DefaultCellStyle = dataGridViewCellStyle2;
            this._ColFavoritoClientes.FalseValue = null;
            resources.ApplyResources(this._ColFavoritoClientes, "_ColFavoritoClientes");
            this._ColFavoritoClientes.IndeterminateValue = null;
            this._ColFavoritoClientes.Name = "_ColFavoritoClientes";
            this._ColFavoritoClientes.ReadOnly = true;
            this._ColFavoritoClientes.TrueValue = null;
            // 
            // _panelSalvaPantallas
            // 
            this._panelSalvaPantallas.BackColor = System.Drawing.Color.Transparent;
            this._panelSalvaPantallas.BotonBajarEnabled = true;
            resources.ApplyResources(this._panelSalvaPantallas, "_panelSalvaPantallas");
            this._panelSalvaPantallas.BotonBajarVisible = false;
            this._panelSalvaPantallas.BotonEditarEnabled = true;
            this._panelSalvaPantallas.BotonEditarVisible = false;
            this._panelSalvaPantallas.BotonEliminarEnabled = true;
            this._panelSalvaPantallas.BotonEliminarVisible = false;
            this._panelSalvaPantallas.BotonExtra1Enabled = true;
            this._panelSalvaPantallas.BotonExtra1Imagen = ((System.Drawing.Image)(resources.GetObject("_panelSalvaPantallas.BotonExtra1Imagen")));
            this._panelSalvaPantallas.BotonExtra1Visible = false;
            this._panelSalvaPantallas.BotonExtra2Enabled = true;
            this._panelSalvaPantallas.BotonExtra2Imagen = ((System.Drawing.Image)(resources.GetObject("_panelSalvaPantallas.BotonExtra2Imagen")));
            this._panelSalvaPantallas.BotonExtra2Visible = false;
            this._panelSalvaPantallas.BotonNuevoEnabled = true;
            this._panelSalvaPantallas.BotonNuevoVisible = false;
            this._panelSalvaPantallas.BotonSubirEnabled = true;
            this._panelSalvaPantallas.BotonSubirVisible = false;
            this._panelSalvaPantallas.Controls.Add(this.contenedosPestanasFondos);
            this._panelSalvaPantallas.Imagen = null;
            this._panelSalvaPantallas.Name = "_panelSalvaPantallas";
            this._panelSalvaPantallas.SoloLectura = false;
            // 
            // contenedosPestanasFondos
            // 
            this.contenedosPestanasFondos.Controls.Add(this.pestanaFondo);
            this.contenedosPestanasFondos.Controls.Add(this.pestanaSalvapantalla);
            resources.ApplyResources(this.contenedosPestanasFondos, "contenedosPestanasFondos");
            this.contenedosPestanasFondos.Name = "contenedosPestanasFondos";
            this.contenedosPestanasFondos.SelectedIndex = 0;
            // 
            // pestanaFondo
            // 
            this.pestanaFondo.Controls.Add(this.cuadroImagenFondo);
            this.pestanaFondo.Controls.Add(this.cajaTextoRutaImagenFondo);
            this.pestanaFondo.Controls.Add(this.panel2);
            resources.ApplyResources(this.pestanaFondo, "pestanaFondo");
            this.pestanaFondo.Name = "pestanaFondo";
            this.pestanaFondo.UseVisualStyleBackColor = true;
            // 
            // cuadroImagenFondo
            // 
            this.cuadroImagenFondo.Image = global::Modulo_HerramientasServidor.Properties.Resources.default_image;
            resources.ApplyResources(this.cuadroImagenFondo, "cuadroImagenFondo");
            this.cuadroImagenFondo.Name = "cuadroImagenFondo";
            this.cuadroImagenFondo.TabStop = false;
            // 
            // cajaTextoRutaImagenFondo
            // 
            resources.ApplyResources(this.cajaTextoRutaImagenFondo, "cajaTextoRutaImagenFondo");
            this.cajaTextoRutaImagenFondo.Name = "cajaTextoRutaImagenFondo";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Controls.Add(this.BotonEliminarFondo);
            this.panel2.Controls.Add(this.BotonExaminarImagenFondo);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // BotonEliminarFondo
            // 
            resources.ApplyResources(this.BotonEliminarFondo, "BotonEliminarFondo");
            this.BotonEliminarFondo.Name = "BotonEliminarFondo";
            this.BotonEliminarFondo.UseVisualStyleBackColor = true;
            this.BotonEliminarFondo.Click += new System.EventHandler(this.BotonEliminarFondo_Click);
            // 
            // BotonExaminarImagenFondo
            // 
            resources.ApplyResources(this.BotonExaminarImagenFondo, "BotonExaminarImagenFondo");
            this.BotonExaminarImagenFondo.Name = "BotonExaminarImagenFondo";
            this.BotonExaminarImagenFondo.UseVisualStyleBackColor = true;
            this.BotonExaminarImagenFondo.Click += new System.EventHandler(this.BotonExaminarImagenFondo_Click);
            // 
            // pestanaSalvapantalla
            // 
            this.pestanaSalvapantalla.Controls.Add(this.cuadroImagenSalvaPantalla);
            this.pestanaSalvapantalla.Controls.Add(this.cajaTextoRutaSalvapantalla);
            this.pestanaSalvapantalla.Controls.Add(this.panel1);
            resources.ApplyResources(this.pestanaSalvapantalla, "pestanaSalvapantalla");
            this.pestanaSalvapantalla.Name = "pestanaSalvapantalla";
            this.pestanaSalvapantalla.UseVisualStyleBackColor = true;
            // 
            // cuadroImagenSalvaPantalla
            // 
            this.cuadroImagenSalvaPantalla.Image = global::Modulo_HerramientasServidor.Properties.Resources.default_image;
            resources.ApplyResources(this.cuadroImagenSalvaPantalla, "cuadroImagenSalvaPantalla");
            this.cuadroImagenSalvaPantalla.Name = "cuadroImagenSalvaPantalla";
            this.cuadroImagenSalvaPantalla.TabStop = false;
            // 
            // cajaTextoRutaSalvapantalla
            // 
            resources.ApplyResources(this.cajaTextoRutaSalvapantalla, "cajaTextoRutaSalvapantalla");
            this.cajaTextoRutaSalvapantalla.Name = "cajaTextoRutaSalvapantalla";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.BotonEliminarSalvapantalla);
            this.panel1.Controls.Add(this.BotonExaminarImagenSalvapantalla);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // BotonEliminarSalvapantalla
            // 
            resources.ApplyResources(this.BotonEliminarSalvapantalla, "BotonEliminarSalvapantalla");
            this.BotonEliminarSalvapantalla.Name = "BotonEliminarSalvapantalla";
            this.BotonEliminarSalvapantalla.UseVisualStyleBackColor = true;
            this.BotonEliminarSalvapantalla.Click += new System.EventHandler(this.BotonEliminarSalvapantalla_Click);
            // 
            // BotonExaminarImagenSalvapantalla
            // 
            resources.ApplyResources(this.BotonExaminarImagenSalvapantalla, "BotonExaminarImagenSalvapantalla");
            this.BotonExaminarImagenSalvapantalla.Name = "BotonExaminarImagenSalvapantalla";
            this.BotonExaminarImagenSalvapantalla.UseVisualStyleBackColor = true;
            this.BotonExaminarImagenSalvapantalla.Click += new System.EventHandler(this.BotonExaminarImagenSalvapantalla_Click);
            // 
            // kryptonLabel1
            // 
            resources.ApplyResources(this.kryptonLabel1, "kryptonLabel1");
            this.kryptonLabel1.Name = "kryptonLabel1";
            // 
            // FConfiguracionCentro
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            resources.ApplyResources(pgCategoriaVentana1, "pgCategoriaVentana1");
            pgCategoriaVentana1.IncluirTituloEnDescripcion = false;
            pgCategoriaVentana1.NumPanel = 1;
            pgCategoriaVentana1.Panel = this.PanelCategoria2;
            pgCategoriaVentana1.SoloLectura = false;
            pgCategoriaVentana1.Visible = true;
            resources.ApplyResources(pgCategoriaVentana2, "pgCategoriaVentana2");
            pgCategoriaVentana2.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana2.NumPanel = 0;
            pgCategoriaVentana2.Panel = this.PanelCategoria1;
            pgCategoriaVentana2.SoloLectura = false;
            pgCategoriaVentana2.Visible = true;
            this.Categorias.Add(pgCategoriaVentana1);
            this.Categorias.Add(pgCategoriaVentana2);
            this.Name = "FConfiguracionCentro";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FConfiguracionCentro_FormClosing);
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
            this._panelTelefonosCentro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._gridTelefonosCentro)).EndInit();
            this._panelSalvaPantallas.ResumeLayout(false);
            this.contenedosPestanasFondos.ResumeLayout(false);
            this.pestanaFondo.ResumeLayout(false);
            this.pestanaFondo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cuadroImagenFondo)).EndInit();
            this.panel2.ResumeLayout(false);
            this.pestanaSalvapantalla.ResumeLayout(false);
            this.pestanaSalvapantalla.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cuadroImagenSalvaPantalla)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private PGNucleo.PGControlPanelGestion _panelTelefonosCentro;
        private PGNucleo.Controles.PGDataGridEnPanel _gridTelefonosCentro;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn _ColTelefono;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn _ColNombre;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewCheckBoxColumn _ColVisibleClientes;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewCheckBoxColumn _ColFavoritoClientes;
        private PGNucleo.PGControlPanelGestion _panelSalvaPantallas;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private System.Windows.Forms.PictureBox cuadroImagenFondo;
        private System.Windows.Forms.TextBox cajaTextoRutaImagenFondo;
        private System.Windows.Forms.TabControl contenedosPestanasFondos;
        private System.Windows.Forms.TabPage pestanaSalvapantalla;
        private System.Windows.Forms.TabPage pestanaFondo;
        private System.Windows.Forms.Button BotonExaminarImagenFondo;
        private System.Windows.Forms.PictureBox cuadroImagenSalvaPantalla;
        private System.Windows.Forms.TextBox cajaTextoRutaSalvapantalla;
        private System.Windows.Forms.Button BotonExaminarImagenSalvapantalla;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button BotonEliminarFondo;
        private System.Windows.Forms.Button BotonEliminarSalvapantalla;
    }
}
