namespace Modulo_HerramientasServidor
{
    partial class FEditarTipoZona
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FEditarTipoZona));
            PGNucleo.GestorClase.CampoRotulo campoRotulo1 = new PGNucleo.GestorClase.CampoRotulo();
            PGNucleo.GestorClase.CampoNumero campoNumero1 = new PGNucleo.GestorClase.CampoNumero();
            PGNucleo.GestorClase.CampoTexto campoTexto1 = new PGNucleo.GestorClase.CampoTexto();
            PGNucleo.GestorClase.CampoTexto campoTexto2 = new PGNucleo.GestorClase.CampoTexto();
            PGNucleo.GestorClase.CampoRotulo campoRotulo2 = new PGNucleo.GestorClase.CampoRotulo();
            PGNucleo.GestorClase.CampoNumero campoNumero2 = new PGNucleo.GestorClase.CampoNumero();
            PGNucleo.GestorClase.CampoCheck campoCheck1 = new PGNucleo.GestorClase.CampoCheck();
            PGNucleo.GestorClase.CampoCheck campoCheck2 = new PGNucleo.GestorClase.CampoCheck();
            PGNucleo.GestorClase.CampoCheck campoCheck3 = new PGNucleo.GestorClase.CampoCheck();
            PGNucleo.GestorClase.CampoColor campoColor1 = new PGNucleo.GestorClase.CampoColor();
            PGNucleo.GestorClase.OrigenDatos_Objeto origenDatos_Objeto1 = new PGNucleo.GestorClase.OrigenDatos_Objeto();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this._Imagen = new PGNucleo.Controles.PGImportarImagen();
            this._GCTipoZona = new PGNucleo.GestorClase();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._GCTipoZona)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this._Imagen);
            this.kryptonPanel1.Controls.Add(this._GCTipoZona);
            resources.ApplyResources(this.kryptonPanel1, "kryptonPanel1");
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.StateCommon.Color1 = System.Drawing.Color.White;
            // 
            // _Imagen
            // 
            this._Imagen.BackColor = System.Drawing.Color.Transparent;
            this._Imagen.ConvertirAJpeg = false;
            this._Imagen.Imagen = null;
            this._Imagen.ImagenSinSeleccion = null;
            resources.ApplyResources(this._Imagen, "_Imagen");
            this._Imagen.Name = "_Imagen";
            this._Imagen.SoloLectura = false;
            this._Imagen.TamañoMax = new System.Drawing.Size(600, 600);
            this._Imagen.ImagenModificada += new PGNucleo.Controles.PGImportarImagen.Delegate_ImagenModificada(this._Imagen_ImagenModificada);
            // 
            // _GCTipoZona
            // 
            this._GCTipoZona.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this._GCTipoZona.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(campoRotulo1, "campoRotulo1");
            campoRotulo1.Nombre = "InformacionBasica";
            campoRotulo1.SeparacionVertical = 3;
            campoRotulo1.Tag = null;
            campoRotulo1.TextoAyuda = PGNucleo.Properties.Resources.FContenedorCliente_1212;
            campoNumero1.EnOrigenDatos = true;
            resources.ApplyResources(campoNumero1, "campoNumero1");
            campoNumero1.Nombre = "ID";
            campoNumero1.SeparacionVertical = 3;
            campoNumero1.Tag = null;
            campoNumero1.TextoAyuda = PGNucleo.Properties.Resources.FContenedorCliente_1212;
            campoNumero1.ValorInicial = null;
            campoNumero1.Visible = false;
            campoTexto1.EnOrigenDatos = true;
            resources.ApplyResources(campoTexto1, "campoTexto1");
            campoTexto1.Nombre = "Nombre";
            campoTexto1.SeparacionVertical = 3;
            campoTexto1.Tag = null;
            campoTexto1.Tamano = 50;
            campoTexto1.ValorInicial = null;
            campoTexto2.Altura = 80;
            campoTexto2.EnOrigenDatos = true;
            resources.ApplyResources(campoTexto2, "campoTexto2");
            campoTexto2.MultiLinea = true;
            campoTexto2.Nombre = "Descripcion";
            campoTexto2.SeparacionVertical = 3;
            campoTexto2.Tag = null;
            campoTexto2.ValorInicial = null;
            resources.ApplyResources(campoRotulo2, "campoRotulo2");
            campoRotulo2.Nombre = "Configuracion";
            campoRotulo2.SeparacionVertical = 3;
            campoRotulo2.Tag = null;
            campoRotulo2.TextoAyuda = PGNucleo.Properties.Resources.FContenedorCliente_1212;
            campoNumero2.EnOrigenDatos = true;
            resources.ApplyResources(campoNumero2, "campoNumero2");
            campoNumero2.Nombre = "IDImagen";
            campoNumero2.SeparacionVertical = 3;
            campoNumero2.Tag = null;
            campoNumero2.TextoAyuda = PGNucleo.Properties.Resources.FContenedorCliente_1212;
            campoNumero2.ValorInicial = null;
            campoNumero2.Visible = false;
            resources.ApplyResources(campoCheck1, "campoCheck1");
            campoCheck1.MostrarEtiqueta = false;
            campoCheck1.Nombre = "TienePlaza";
            campoCheck1.Obligatorio = true;
            campoCheck1.SeparacionVertical = 3;
            campoCheck1.Tag = null;
            campoCheck1.ValorInicial = false;
            campoCheck2.EnOrigenDatos = true;
            resources.ApplyResources(campoCheck2, "campoCheck2");
            campoCheck2.MostrarEtiqueta = false;
            campoCheck2.Nombre = "TienePlano";
            campoCheck2.SeparacionVertical = 3;
            campoCheck2.Tag = null;
            campoCheck2.ValorInicial = false;
            campoCheck3.EnOrigenDatos = true;
            resources.ApplyResources(campoCheck3, "campoCheck3");
            campoCheck3.MostrarEtiqueta = false;
            campoCheck3.Nombre = "TienePosicionEnPlano";
            campoCheck3.SeparacionVertical = 3;
            campoCheck3.Tag = null;
            campoCheck3.ValorInicial = false;
            campoColor1.EnOrigenDatos = true;
            resources.ApplyResources(campoColor1, "campoColor1");
            campoColor1.Nombre = "Color";
            campoColor1.SeparacionVertical = 3;
            campoColor1.Tag = null;
            campoColor1.ValorInicial = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this._GCTipoZona.Configuracion.Add(campoRotulo1);
            this._GCTipoZona.Configuracion.Add(campoNumero1);
            this._GCTipoZona.Configuracion.Add(campoTexto1);
            this._GCTipoZona.Configuracion.Add(campoTexto2);
            this._GCTipoZona.Configuracion.Add(campoRotulo2);
            this._GCTipoZona.Configuracion.Add(campoNumero2);
            this._GCTipoZona.Configuracion.Add(campoCheck1);
            this._GCTipoZona.Configuracion.Add(campoCheck2);
            this._GCTipoZona.Configuracion.Add(campoCheck3);
            this._GCTipoZona.Configuracion.Add(campoColor1);
            this._GCTipoZona.ImagenCabecera = null;
            resources.ApplyResources(this._GCTipoZona, "_GCTipoZona");
            this._GCTipoZona.MostrarCabecera = false;
            this._GCTipoZona.MostrarColumnaChecks = false;
            this._GCTipoZona.Name = "_GCTipoZona";
            origenDatos_Objeto1.ClaseOrigenString = "BD.PLA_TipoZona,BD";
            origenDatos_Objeto1.Objeto = null;
            this._GCTipoZona.OrigenDatos = origenDatos_Objeto1;
            this._GCTipoZona.SeparacionCabecera = 13;
            this._GCTipoZona.SeparacionVertical = 3;
            this._GCTipoZona.SoloLectura = false;
            this._GCTipoZona.TextoCabecera = PGNucleo.Properties.Resources.FContenedorCliente_1212;
            this._GCTipoZona.ValorCambiado += new PGNucleo.GestorClase.Delegate_ValorCambiado(this._GCTipoZona_ValorCambiado);
            // 
            // FEditarTipoZona
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.kryptonPanel1);
            this.Name = "FEditarTipoZona";
            this.Load += new System.EventHandler(this.FEditarTipoZona_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._GCTipoZona)).EndInit();
            this.ResumeLayout(false);
        }

        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private PGNucleo.GestorClase _GCTipoZona;
        private PGNucleo.Controles.PGImportarImagen _Imagen;
    }
}
