namespace Modulo_HerramientasServidor
{
    partial class FReglaIncidencias
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FReglaIncidencias));
            PGNucleo.GestorClase.CampoNumero campoNumero1 = new PGNucleo.GestorClase.CampoNumero();
            PGNucleo.GestorClase.CampoNumero campoNumero2 = new PGNucleo.GestorClase.CampoNumero();
            PGNucleo.GestorClase.CampoCombo campoCombo1 = new PGNucleo.GestorClase.CampoCombo();
            PGNucleo.GestorClase.CampoCombo campoCombo2 = new PGNucleo.GestorClase.CampoCombo();
            PGNucleo.GestorClase.OrigenDatos_Objeto origenDatos_Objeto1 = new PGNucleo.GestorClase.OrigenDatos_Objeto();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this._GCAcciones = new PGNucleo.GestorClase();
            this._GCConfiguracion = new PGNucleo.GestorClase();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._GCAcciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._GCConfiguracion)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this._GCAcciones);
            this.kryptonPanel1.Controls.Add(this._GCConfiguracion);
            resources.ApplyResources(this.kryptonPanel1, "kryptonPanel1");
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.StateCommon.Color1 = System.Drawing.Color.White;
            // 
            // _GCAcciones
            // 
            this._GCAcciones.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this._GCAcciones.BackColor = System.Drawing.Color.Transparent;
            this._GCAcciones.ImagenCabecera = null;
            resources.ApplyResources(this._GCAcciones, "_GCAcciones");
            this._GCAcciones.MostrarCabecera = false;
            this._GCAcciones.MostrarColumnaChecks = false;
            this._GCAcciones.Name = "_GCAcciones";
            this._GCAcciones.OrigenDatos = null;
            this._GCAcciones.SeparacionCabecera = 13;
            this._GCAcciones.SeparacionVertical = 3;
            this._GCAcciones.SoloLectura = false;
            // 
            // _GCConfiguracion
            // 
            this._GCConfiguracion.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this._GCConfiguracion.BackColor = System.Drawing.Color.Transparent;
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
            campoNumero2.EnOrigenDatos = true;
            resources.ApplyResources(campoNumero2, "campoNumero2");
            campoNumero2.Maximo = null;
            campoNumero2.Minimo = null;
            campoNumero2.Nombre = "Orden";
            campoNumero2.SeparacionVertical = 3;
            campoNumero2.SeparadorMAC = ':';
            campoNumero2.Tag = null;
            campoNumero2.ValorInicial = null;
            campoNumero2.Visible = false;
            campoCombo1.DisplayMember = "";
            campoCombo1.EnOrigenDatos = true;
            resources.ApplyResources(campoCombo1, "campoCombo1");
            campoCombo1.Nombre = "IDTipoRecurso";
            campoCombo1.SeparacionVertical = 3;
            campoCombo1.Tag = null;
            campoCombo1.ValueMember = "";
            campoCombo2.DisplayMember = "";
            campoCombo2.EnOrigenDatos = true;
            resources.ApplyResources(campoCombo2, "campoCombo2");
            campoCombo2.Nombre = "IDTipoIncidencia";
            campoCombo2.SeparacionVertical = 3;
            campoCombo2.Tag = null;
            campoCombo2.ValueMember = "";
            this._GCConfiguracion.Configuracion.Add(campoNumero1);
            this._GCConfiguracion.Configuracion.Add(campoNumero2);
            this._GCConfiguracion.Configuracion.Add(campoCombo1);
            this._GCConfiguracion.Configuracion.Add(campoCombo2);
            this._GCConfiguracion.ImagenCabecera = null;
            resources.ApplyResources(this._GCConfiguracion, "_GCConfiguracion");
            this._GCConfiguracion.MostrarCabecera = false;
            this._GCConfiguracion.MostrarColumnaChecks = false;
            this._GCConfiguracion.Name = "_GCConfiguracion";
            origenDatos_Objeto1.ClaseOrigenString = "BD.REC_ReglaNotificacion,BD";
            origenDatos_Objeto1.Objeto = null;
            this._GCConfiguracion.OrigenDatos = origenDatos_Objeto1;
            this._GCConfiguracion.SeparacionCabecera = 13;
            this._GCConfiguracion.SeparacionVertical = 3;
            this._GCConfiguracion.SoloLectura = false;
            // 
            // FReglaIncidencias
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.kryptonPanel1);
            this.Name = "FReglaIncidencias";
            this.Load += new System.EventHandler(this.FReglaIncidencias_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._GCAcciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._GCConfiguracion)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private PGNucleo.GestorClase _GCConfiguracion;
        private PGNucleo.GestorClase _GCAcciones;
    }
}
