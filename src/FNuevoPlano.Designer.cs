namespace Modulo_HerramientasServidor
{
    partial class FNuevoPlano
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FNuevoPlano));
            this._Imagen = new PGNucleo.Controles.PGImportarImagen();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            this.SuspendLayout();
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
            this._Imagen.TamañoMax = null;
            this._Imagen.ImagenModificada += new PGNucleo.Controles.PGImportarImagen.Delegate_ImagenModificada(this._Imagen_ImagenModificada);
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this._Imagen);
            resources.ApplyResources(this.kryptonPanel1, "kryptonPanel1");
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.StateCommon.Color1 = System.Drawing.Color.White;
            // 
            // FNuevoPlano
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.kryptonPanel1);
            this.Name = "FNuevoPlano";
            this.Load += new System.EventHandler(this.FNuevoPlano_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private PGNucleo.Controles.PGImportarImagen _Imagen;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
    }
}
