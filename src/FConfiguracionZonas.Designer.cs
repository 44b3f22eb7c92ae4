namespace Modulo_HerramientasServidor
{
    partial class FConfiguracionZonas
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PGNucleo.GestorClase.CampoNumero campoNumero1 = new PGNucleo.GestorClase.CampoNumero();
            PGNucleo.GestorClase.CampoTexto campoTexto1 = new PGNucleo.GestorClase.CampoTexto();
            PGNucleo.GestorClase.CampoCombo campoCombo1 = new PGNucleo.GestorClase.CampoCombo();
            PGNucleo.GestorClase.CampoNumero campoNumero2 = new PGNucleo.GestorClase.CampoNumero();
            PGNucleo.GestorClase.CampoNumero campoNumero3 = new PGNucleo.GestorClase.CampoNumero();
            PGNucleo.GestorClase.CampoNumero campoNumero4 = new PGNucleo.GestorClase.CampoNumero();
            PGNucleo.GestorClase.CampoTexto campoTexto2 = new PGNucleo.GestorClase.CampoTexto();
            PGNucleo.GestorClase.OrigenDatos_Objeto origenDatos_Objeto1 = new PGNucleo.GestorClase.OrigenDatos_Objeto();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FConfiguracionZonas));
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana1 = new PGNucleo.PGVentana.PGCategoriaVentana();
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana2 = new PGNucleo.PGVentana.PGCategoriaVentana();
            this._Spliter = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this._HArbolZonas = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this._PanelArbolZonas = new PGNucleo.PGControlPanelGestion();
            this._ArbolZonas = new PGNucleo.ArbolGenerico.PGArbolGenerico();
            this._VisorPlanos = new PAComun.Zonas.PAVisorPlano();
            this._HPropiedadesArbol = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.buttonSpecHeaderGroup1 = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this._GCZona = new PGNucleo.GestorClase();
            this._PanelRecursos = new PGNucleo.PGControlPanelGestion();
            this._DGVRecursos = new PGNucleo.Controles.PGDataGridEnPanel();
            this.ImagenRecurso = new System.Windows.Forms.DataGridViewImageColumn();
            this.Info = new PGNucleo.PGDataGridViewColumn_Extra();
            this._PanelTiposZona = new PGNucleo.PGControlPanelGestion();
            this._DGVTiposZona = new PGNucleo.Controles.PGDataGridEnPanel();
            this.ColImagen = new System.Windows.Forms.DataGridViewImageColumn();
            this.Datos = new PGNucleo.PGDataGridViewColumn_Extra();
            this._Menu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu();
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
            ((System.ComponentModel.ISupportInitialize)(this._Spliter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._Spliter.Panel1)).BeginInit();
            this._Spliter.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._Spliter.Panel2)).BeginInit();
            this._Spliter.Panel2.SuspendLayout();
            this._Spliter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._HArbolZonas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._HArbolZonas.Panel)).BeginInit();
            this._HArbolZonas.Panel.SuspendLayout();
            this._HArbolZonas.SuspendLayout();
            this._PanelArbolZonas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._HPropiedadesArbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._HPropiedadesArbol.Panel)).BeginInit();
            this._HPropiedadesArbol.Panel.SuspendLayout();
            this._HPropiedadesArbol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._GCZona)).BeginInit();
            this._PanelRecursos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._DGVRecursos)).BeginInit();
            this._PanelTiposZona.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._DGVTiposZona)).BeginInit();
            this.SuspendLayout();
            // 
            // PanelCategoria1
            // 
            this.PanelCategoria1.Controls.Add(this._PanelTiposZona);
            // 
            // PanelCategoria2
            // 
            this.PanelCategoria2.Controls.Add(this._Spliter);
            // 
            // _Spliter
            // 
            this._Spliter.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this._Spliter, "_Spliter");
            this._Spliter.Name = "_Spliter";
            // 
            // _Spliter.Panel1
            // 
            resources.ApplyResources(this._Spliter.Panel1, "_Spliter.Panel1");
            this._Spliter.Panel1.Controls.Add(this._HArbolZonas);
            this._Spliter.Panel1.StateCommon.Color1 = System.Drawing.Color.White;
            // 
            // _Spliter.Panel2
            // 
            resources.ApplyResources(this._Spliter.Panel2, "_Spliter.Panel2");
            this._Spliter.Panel2.Controls.Add(this._VisorPlanos);
            this._Spliter.Panel2.Controls.Add(this._HPropiedadesArbol);
            this._Spliter.Panel2.StateCommon.Color1 = System.Drawing.Color.White;
            // 
            // _HArbolZonas
            // 
            resources.ApplyResources(this._HArbolZonas, "_HArbolZonas");
            this._HArbolZonas.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Custom1;
            this._HArbolZonas.HeaderVisibleSecondary = false;
            this._HArbolZonas.Name = "_HArbolZonas";
            // 
            // _HArbolZonas.Panel
            // 
            this._HArbolZonas.Panel.Controls.Add(this._PanelArbolZonas);
            this._HArbolZonas.StateCommon.HeaderPrimary.Content.Padding = new System.Windows.Forms.Padding(7);
            this._HArbolZonas.ValuesPrimary.Heading = resources.GetString("_HArbolZonas.ValuesPrimary.Heading");
            this._HArbolZonas.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("_HArbolZonas.ValuesPrimary.Image")));
            // 
            // _PanelArbolZonas
            // 
            resources.ApplyResources(this._PanelArbolZonas, "_PanelArbolZonas");
            this._PanelArbolZonas.BackColor = System.Drawing.Color.Transparent;
            this._PanelArbolZonas.BotonBajarEnabled = true;
            this._PanelArbolZonas.BotonBajarVisible = true;
            this._PanelArbolZonas.BotonEditarEnabled = true;
            this._PanelArbolZonas.BotonEditarVisible = false;
            this._PanelArbolZonas.BotonEliminarEnabled = true;
            this._PanelArbolZonas.BotonEliminarVisible = true;
            this._PanelArbolZonas.BotonExtra1Enabled = true;
            this._PanelArbolZonas.BotonExtra1Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelArbolZonas.BotonExtra1Imagen")));
            this._PanelArbolZonas.BotonExtra1Visible = false;
            this._PanelArbolZonas.BotonExtra2Enabled = true;
            this._PanelArbolZonas.BotonExtra2Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelArbolZonas.BotonExtra2Imagen")));
            this._PanelArbolZonas.BotonExtra2Visible = false;
            this._PanelArbolZonas.BotonNuevoEnabled = true;
            this._PanelArbolZonas.BotonNuevoVisible = true;
            this._PanelArbolZonas.BotonSubirEnabled = true;
            this._PanelArbolZonas.BotonSubirVisible = true;
            this._PanelArbolZonas.Controls.Add(this._ArbolZonas);
            this._PanelArbolZonas.Imagen = null;
            this._PanelArbolZonas.Name = "_PanelArbolZonas";
            this._PanelArbolZonas.SoloLectura = false;
            this.ToolTipVentana.SetTitulo(this._PanelArbolZonas, resources.GetString("_PanelArbolZonas.Titulo"));
            this._PanelArbolZonas.BotonNuevoPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelArbolZonas_BotonNuevoPulsado);
            this._PanelArbolZonas.BotonEliminarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelArbolZonas_BotonEliminarPulsado);
            this._PanelArbolZonas.BotonSubirPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelArbolZonas_BotonSubirPulsado);
            this._PanelArbolZonas.BotonBajarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelArbolZonas_BotonBajarPulsado);
            // 
            // _ArbolZonas
            // 
            this._ArbolZonas.AsignacionImagenes = null;
            resources.ApplyResources(this._ArbolZonas, "_ArbolZonas");
            this._ArbolZonas.BackColor = System.Drawing.Color.Transparent;
            this._ArbolZonas.CampoDescripcion = null;
            this._ArbolZonas.CampoID = null;
            this._ArbolZonas.CampoObjetoPadre = null;
            this._ArbolZonas.CampoPosicion = null;
            this._ArbolZonas.CampoTexto = null;
            this._ArbolZonas.ListaImagenes = null;
            this._ArbolZonas.ListaNodos = null;
            this._ArbolZonas.ListaNodosDragDropProhibido = null;
            this._ArbolZonas.Name = "_ArbolZonas";
            this._ArbolZonas.NodoRaizMultiple = true;
            this._ArbolZonas.NodoSeleccionado = null;
            this._ArbolZonas.PermitirDragNDrop = true;
            this._ArbolZonas.SoloLectura = false;
            this._ArbolZonas.SuspenderRepintado = false;
            this._ArbolZonas.TipoNodo = null;
            this._ArbolZonas.AntesSeleccionNodo += new PGNucleo.ArbolGenerico.PGArbolGenerico.Delegate_AntesSeleccionNodo(this._ArbolZonas_AntesSeleccionNodo);
            this._ArbolZonas.DespuesSeleccionNodo += new PGNucleo.ArbolGenerico.PGArbolGenerico.Delegate_DespuesSeleccionNodo(this._ArbolZonas_DespuesSeleccionNodo);
            this._ArbolZonas.NingunNodoSeleccionado += new PGNucleo.ArbolGenerico.PGArbolGenerico.Delegate_NingunNodoSeleccionado(this._ArbolZonas_NingunNodoSeleccionado);
            this._ArbolZonas.RatonBotonIzquierdo += new PGNucleo.ArbolGenerico.PGArbolGenerico.Delegate_RatonBotonIzquierdo(this._ArbolZonas_RatonBotonIzquierdo);
            this._ArbolZonas.NodoDragNDropped += new PGNucleo.ArbolGenerico.PGArbolGenerico.Delegate_NodoDragNDropped(this._ArbolZonas_NodoDragNDropped);
            this._ArbolZonas.TeclaAbajo += new PGNucleo.ArbolGenerico.PGArbolGenerico.Delegate_TeclaAbajo(this._ArbolZonas_TeclaAbajo);
            this._ArbolZonas.TeclaArriba += new PGNucleo.ArbolGenerico.PGArbolGenerico.Delegate_TeclaArriba(this._ArbolZonas_TeclaArriba);
            this._ArbolZonas.Load += new System.EventHandler(this._ArbolZonas_Load);
            // 
            // _VisorPlanos
            // 
            this._VisorPlanos.AutoAjustar = true;
            this._VisorPlanos.BackColor = System.Drawing.Color.White;
            this._VisorPlanos.BDZonaSeleccionada = null;
            resources.ApplyResources(this._VisorPlanos, "_VisorPlanos");
            this._VisorPlanos.MostrarBarraControles = true;
            this._VisorPlanos.Name = "_VisorPlanos";
            this._VisorPlanos.TituloVisor = "Gestión de planos";
            this._VisorPlanos.OnZonaSeleccionadaCambiada += new PAComun.Zonas.PAVisorPlano.Delegate_OnZonaSeleccionadaCambiada(this._VisorPlanos_OnZonaSeleccionadaCambiada);
            // 
            // _HPropiedadesArbol
            // 
            resources.ApplyResources(this._HPropiedadesArbol, "_HPropiedadesArbol");
            this._HPropiedadesArbol.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.buttonSpecHeaderGroup1});
            this._HPropiedadesArbol.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.ButtonLowProfile;
            this._HPropiedadesArbol.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Custom1;
            this._HPropiedadesArbol.HeaderVisibleSecondary = false;
            this._HPropiedadesArbol.Name = "_HPropiedadesArbol";
            // 
            // _HPropiedadesArbol.Panel
            // 
            resources.ApplyResources(this._HPropiedadesArbol.Panel, "_HPropiedadesArbol.Panel");
            this._HPropiedadesArbol.Panel.Controls.Add(this._GCZona);
            this._HPropiedadesArbol.Panel.Controls.Add(this._PanelRecursos);
            this._HPropiedadesArbol.StateCommon.HeaderPrimary.Content.Padding = new System.Windows.Forms.Padding(7);
            this._HPropiedadesArbol.ValuesPrimary.Heading = resources.GetString("_HPropiedadesArbol.ValuesPrimary.Heading");
            this._HPropiedadesArbol.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("_HPropiedadesArbol.ValuesPrimary.Image")));
            // 
            // buttonSpecHeaderGroup1
            // 
            resources.ApplyResources(this.buttonSpecHeaderGroup1, "buttonSpecHeaderGroup1");
            this.buttonSpecHeaderGroup1.UniqueName = "B117377EA0074BE9B117377EA0074BE9";
            // 
            // _GCZona
            // 
            resources.ApplyResources(this._GCZona, "_GCZona");
            this._GCZona.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this._GCZona.BackColor = System.Drawing.Color.Transparent;
            campoNumero1.EnOrigenDatos = true;
            resources.ApplyResources(campoNumero1, "campoNumero1");
            campoNumero1.Maximo = null;
            campoNumero1.Minimo = null;
            campoNumero1.Nombre = "ID";
            campoNumero1.SeparacionVertical = 3;
            campoNumero1.SeparadorMAC = ':';
            campoNumero1.Tag = null;
            campoNumero1.ValorInicial = null;
            campoNumero1.Visible = false;
            campoTexto1.EnOrigenDatos = true;
            resources.ApplyResources(campoTexto1, "campoTexto1");
            campoTexto1.Nombre = "Nombre";
            campoTexto1.Obligatorio = true;
            campoTexto1.SeparacionVertical = 3;
            campoTexto1.SeparadorMAC = ':';
            campoTexto1.Tag = null;
            campoTexto1.Tamano = 50;
            campoTexto1.ValorInicial = null;
            campoCombo1.DisplayMember = "";
            campoCombo1.EnOrigenDatos = true;
            resources.ApplyResources(campoCombo1, "campoCombo1");
            campoCombo1.Nombre = "IDTipoZona";
            campoCombo1.Obligatorio = true;
            campoCombo1.SeparacionVertical = 3;
            campoCombo1.Tag = null;
            campoCombo1.ValueMember = "";
            campoNumero2.EnOrigenDatos = true;
            resources.ApplyResources(campoNumero2, "campoNumero2");
            campoNumero2.Maximo = null;
            campoNumero2.Minimo = null;
            campoNumero2.Nombre = "IDPadre";
            campoNumero2.SeparacionVertical = 3;
            campoNumero2.SeparadorMAC = ':';
            campoNumero2.Tag = null;
            campoNumero2.ValorInicial = null;
            campoNumero2.Visible = false;
            campoNumero3.EnOrigenDatos = true;
            resources.ApplyResources(campoNumero3, "campoNumero3");
            campoNumero3.Maximo = null;
            campoNumero3.Minimo = null;
            campoNumero3.Nombre = "IDPlaza";
            campoNumero3.SeparacionVertical = 3;
            campoNumero3.SeparadorMAC = ':';
            campoNumero3.Tag = null;
            campoNumero3.ValorInicial = null;
            campoNumero3.Visible = false;
            campoNumero4.EnOrigenDatos = true;
            resources.ApplyResources(campoNumero4, "campoNumero4");
            campoNumero4.Maximo = null;
            campoNumero4.Minimo = null;
            campoNumero4.Nombre = "Posicion";
            campoNumero4.SeparacionVertical = 3;
            campoNumero4.SeparadorMAC = ':';
            campoNumero4.Tag = null;
            campoNumero4.ValorInicial = null;
            campoNumero4.Visible = false;
            campoTexto2.Altura = 80;
            campoTexto2.EnOrigenDatos = true;
            resources.ApplyResources(campoTexto2, "campoTexto2");
            campoTexto2.MultiLinea = true;
            campoTexto2.Nombre = "Descripcion";
            campoTexto2.SeparacionVertical = 3;
            campoTexto2.SeparadorMAC = ':';
            campoTexto2.Tag = null;
            campoTexto2.ValorInicial = null;
            this._GCZona.Configuracion.Add(campoNumero1);
            this._GCZona.Configuracion.Add(campoTexto1);
            this._GCZona.Configuracion.Add(campoCombo1);
            this._GCZona.Configuracion.Add(campoNumero2);
            this._GCZona.Configuracion.Add(campoNumero3);
            this._GCZona.Configuracion.Add(campoNumero4);
            this._GCZona.Configuracion.Add(campoTexto2);
            this._GCZona.ImagenCabecera = null;
            this._GCZona.MostrarCabecera = true;
            this._GCZona.MostrarColumnaChecks = false;
            this._GCZona.Name = "_GCZona";
            origenDatos_Objeto1.ClaseOrigenString = "BD.PLA_Zona,BD";
            origenDatos_Objeto1.Objeto = null;
            this._GCZona.OrigenDatos = origenDatos_Objeto1;
            this._GCZona.SeparacionCabecera = 13;
            this._GCZona.SeparacionVertical = 3;
            this._GCZona.SoloLectura = false;
            // 
            // _PanelRecursos
            // 
            resources.ApplyResources(this._PanelRecursos, "_PanelRecursos");
            this._PanelRecursos.BackColor = System.Drawing.Color.Transparent;
            this._PanelRecursos.BotonBajarEnabled = false;
            this._PanelRecursos.BotonBajarVisible = false;
            this._PanelRecursos.BotonEditarEnabled = true;
            this._PanelRecursos.BotonEditarVisible = true;
            this._PanelRecursos.BotonEliminarEnabled = false;
            this._PanelRecursos.BotonEliminarVisible = true;
            this._PanelRecursos.BotonExtra1Enabled = true;
            this._PanelRecursos.BotonExtra1Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelRecursos.BotonExtra1Imagen")));
            this._PanelRecursos.BotonExtra1Visible = true;
            this._PanelRecursos.BotonExtra2Enabled = true;
            this._PanelRecursos.BotonExtra2Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelRecursos.BotonExtra2Imagen")));
            this._PanelRecursos.BotonExtra2Visible = false;
            this._PanelRecursos.BotonNuevoEnabled = true;
            this._PanelRecursos.BotonNuevoVisible = true;
            this._PanelRecursos.BotonSubirEnabled = false;
            this._PanelRecursos.BotonSubirVisible = false;
            this._PanelRecursos.Controls.Add(this._DGVRecursos);
            this._PanelRecursos.Imagen = null;
            this._PanelRecursos.Name = "_PanelRecursos";
            this._PanelRecursos.SoloLectura = false;
            this.ToolTipVentana.SetTitulo(this._PanelRecursos, resources.GetString("_PanelRecursos.Titulo"));
            this._PanelRecursos.BotonNuevoPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelRecursos_BotonNuevoPulsado);
            this._PanelRecursos.BotonEliminarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelRecursos_BotonEliminarPulsado);
            this._PanelRecursos.BotonEditarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelRecursos_BotonEditarPulsado);
            this._PanelRecursos.BotonExtra1Pulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelRecursos_BotonExtra1Pulsado);
            // 
            // _DGVRecursos
            // 
            this._DGVRecursos.AllowUserToAddRows = false;
            this._DGVRecursos.AllowUserToDeleteRows = false;
            this._DGVRecursos.AllowUserToResizeRows = false;
            this._DGVRecursos.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._DGVRecursos.ColumnHeadersVisible = false;
            this._DGVRecursos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ImagenRecurso,
            this.Info});
            resources.ApplyResources(this._DGVRecursos, "_DGVRecursos");
            this._DGVRecursos.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this._DGVRecursos.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this._DGVRecursos.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVRecursos.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVRecursos.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVRecursos.MultiSelect = false;
            this._DGVRecursos.Name = "_DGVRecursos";
            this._DGVRecursos.ReadOnly = true;
            this._DGVRecursos.RowHeadersVisible = false;
            this._DGVRecursos.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._DGVRecursos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._DGVRecursos.SuspenderRepintado = false;
            // 
            // ImagenRecurso
            // 
            resources.ApplyResources(this.ImagenRecurso, "ImagenRecurso");
            this.ImagenRecurso.Name = "ImagenRecurso";
            this.ImagenRecurso.ReadOnly = true;
            // 
            // Info
            // 
            this.Info.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Info, "Info");
            this.Info.Name = "Info";
            this.Info.ReadOnly = true;
            // 
            // _PanelTiposZona
            // 
            resources.ApplyResources(this._PanelTiposZona, "_PanelTiposZona");
            this._PanelTiposZona.BackColor = System.Drawing.Color.Transparent;
            this._PanelTiposZona.BotonBajarEnabled = false;
            this._PanelTiposZona.BotonBajarVisible = false;
            this._PanelTiposZona.BotonEditarEnabled = true;
            this._PanelTiposZona.BotonEditarVisible = true;
            this._PanelTiposZona.BotonEliminarEnabled = false;
            this._PanelTiposZona.BotonEliminarVisible = true;
            this._PanelTiposZona.BotonExtra1Enabled = true;
            this._PanelTiposZona.BotonExtra1Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelTiposZona.BotonExtra1Imagen")));
            this._PanelTiposZona.BotonExtra1Visible = false;
            this._PanelTiposZona.BotonExtra2Enabled = true;
            this._PanelTiposZona.BotonExtra2Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelTiposZona.BotonExtra2Imagen")));
            this._PanelTiposZona.BotonExtra2Visible = false;
            this._PanelTiposZona.BotonNuevoEnabled = true;
            this._PanelTiposZona.BotonNuevoVisible = true;
            this._PanelTiposZona.BotonSubirEnabled = false;
            this._PanelTiposZona.BotonSubirVisible = false;
            this._PanelTiposZona.Controls.Add(this._DGVTiposZona);
            this._PanelTiposZona.Imagen = null;
            this._PanelTiposZona.Name = "_PanelTiposZona";
            this._PanelTiposZona.SoloLectura = false;
            this._PanelTiposZona.BotonNuevoPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelTiposZona_BotonNuevoPulsado);
            this._PanelTiposZona.BotonEliminarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelTiposZona_BotonEliminarPulsado);
            this._PanelTiposZona.BotonEditarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelTiposZona_BotonEditarPulsado);
            // 
            // _DGVTiposZona
            // 
            this._DGVTiposZona.AllowUserToAddRows = false;
            this._DGVTiposZona.AllowUserToDeleteRows = false;
            this._DGVTiposZona.AllowUserToResizeRows = false;
            this._DGVTiposZona.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._DGVTiposZona.ColumnHeadersVisible = false;
            this._DGVTiposZona.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColImagen,
            this.Datos});
            resources.ApplyResources(this._DGVTiposZona, "_DGVTiposZona");
            this._DGVTiposZona.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this._DGVTiposZona.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this._DGVTiposZona.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVTiposZona.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVTiposZona.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVTiposZona.MultiSelect = false;
            this._DGVTiposZona.Name = "_DGVTiposZona";
            this._DGVTiposZona.ReadOnly = true;
            this._DGVTiposZona.RowHeadersVisible = false;
            this._DGVTiposZona.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._DGVTiposZona.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._DGVTiposZona.SuspenderRepintado = false;
            // 
            // ColImagen
            // 
            resources.ApplyResources(this.ColImagen, "ColImagen");
            this.ColImagen.Name = "ColImagen";
            this.ColImagen.ReadOnly = true;
            // 
            // Datos
            // 
            this.Datos.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Datos, "Datos");
            this.Datos.Name = "Datos";
            this.Datos.ReadOnly = true;
            // 
            // FConfiguracionZonas
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            resources.ApplyResources(pgCategoriaVentana1, "pgCategoriaVentana1");
            pgCategoriaVentana1.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana1.NumPanel = 1;
            pgCategoriaVentana1.Panel = this.PanelCategoria2;
            pgCategoriaVentana1.SoloLectura = false;
            resources.ApplyResources(pgCategoriaVentana2, "pgCategoriaVentana2");
            pgCategoriaVentana2.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana2.NumPanel = 0;
            pgCategoriaVentana2.Panel = this.PanelCategoria1;
            pgCategoriaVentana2.SoloLectura = false;
            this.Categorias.Add(pgCategoriaVentana1);
            this.Categorias.Add(pgCategoriaVentana2);
            this.Name = "FConfiguracionZonas";
            this.Load += new System.EventHandler(this.FConfiguracionZonas_Load);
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
            ((System.ComponentModel.ISupportInitialize)(this._Spliter.Panel1)).EndInit();
            this._Spliter.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._Spliter.Panel2)).EndInit();
            this._Spliter.Panel2.ResumeLayout(false);
            this._Spliter.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._Spliter)).EndInit();
            this._Spliter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._HArbolZonas.Panel)).EndInit();
            this._HArbolZonas.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._HArbolZonas)).EndInit();
            this._HArbolZonas.ResumeLayout(false);
            this._PanelArbolZonas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._HPropiedadesArbol.Panel)).EndInit();
            this._HPropiedadesArbol.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._HPropiedadesArbol)).EndInit();
            this._HPropiedadesArbol.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._GCZona)).EndInit();
            this._PanelRecursos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._DGVRecursos)).EndInit();
            this._PanelTiposZona.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._DGVTiposZona)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PGNucleo.PGControlPanelGestion _PanelTiposZona;
        private PGNucleo.Controles.PGDataGridEnPanel _DGVTiposZona;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer _Spliter;
        private PGNucleo.PGControlPanelGestion _PanelArbolZonas;
        private PGNucleo.GestorClase _GCZona;
        private PGNucleo.PGControlPanelGestion _PanelRecursos;
        private PGNucleo.Controles.PGDataGridEnPanel _DGVRecursos;
        private System.Windows.Forms.DataGridViewImageColumn ImagenRecurso;
        private PGNucleo.PGDataGridViewColumn_Extra Info;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup _HArbolZonas;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup _HPropiedadesArbol;
        private PGNucleo.ArbolGenerico.PGArbolGenerico _ArbolZonas;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup buttonSpecHeaderGroup1;
        private ComponentFactory.Krypton.Toolkit.KryptonContextMenu _Menu;
        private PAComun.Zonas.PAVisorPlano _VisorPlanos;
        private System.Windows.Forms.DataGridViewImageColumn ColImagen;
        private PGNucleo.PGDataGridViewColumn_Extra Datos;
    }
}
