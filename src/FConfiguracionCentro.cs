using System;
using System.Data.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using System.Drawing;
using System.Linq;

using PAComun.Clases;
using PAComun.Clases.Areas.NewSistemaCodificaciones.Eventos;
using PAComun.Clases.Areas.NewSistemaCodificaciones.AgendaTelefonica.PAAgenda;
using PAComun.Clases.Areas.NewSistemaCodificaciones.AgendaTelefonica.PATelefonoAgendaTelefonica;
using PAComun.Clases.Areas.NewSistemaCodificaciones.AgendaTelefonica.Excepciones;

using PGNucleo;
using PGNucleo.Controles;

namespace Modulo_HerramientasServidor
{
    public partial class FConfiguracionCentro : PGVentanaConfiguracion, PGIFormularioConfiguracion
    {
        public enum TipoFondoImagenCentro
        {
            FondoPantallaCentro,
            SalvaPantallaCentro
        }
        #region Constructores
        public FConfiguracionCentro()
        {
            // When running in the designer, the method returns early, so no controls are set up
            // and nothing is loaded from the database.
            if (!PGNucleo.PGVentana.InicializarComponentes) return; //si estamos en el diseñador

            //Inicializa los componentes del diseñador
            this.InitializeComponent();

            //Definir el tamaño de las imágenes de FondoPantalla y SalvaPantallas
            this.DimensionImagenesFondoCentro.Width = this.cuadroImagenFondo.Width;
            // Previews are scaled to the size of the wallpaper picture box. The screensaver box
            // uses this same size.
            this.DimensionImagenesFondoCentro.Height = this.cuadroImagenFondo.Height;
        }
        #endregion
        #region Privados
        #region Constantes
        const int _CategoriaTelefonosCentro = 0;
        #endregion

        #region Variables
        private bool _AgendaModificada;
        // Variables para guardar los telefonos de la agenda de centro
        private BD.BDDataContext _DC;
        private PAAgendaCentro _AgendaCentro;
        //Guardar la configuracion del Nucleo
        private PGNucleo.PGConfiguracionNucleo ConfiguracionNucleo;
        //Variable que nos indica si se han modificado las imagenes del Centro y debe enviarse según salvar la configuración
        private Boolean FondosModificados = false;
        //Tamaño del cuadro de imagenes del centro
        private Size DimensionImagenesFondoCentro = new Size(0,0);
        //Objetos para trabajar con el fondo del Centro
        private BD.PAC_Imagen ImagenFondoPantalla = new BD.PAC_Imagen();
        //Objetos para trabajar con el salva pantallas del Centro
        private BD.PAC_Imagen ImagenSalvaPantalla = new BD.PAC_Imagen();
        #endregion


        #endregion

        #region TabPage_TelefonosCentro


        private void _panelTelefonosCentro_BotonNuevoPulsado(object sender)
        {
            //Crear un nuevo telefono
            PATelefonoAgenda telefonoAgenda = new PATelefonoAgendaCentro("","");
            //Añadirlo al dialogo y al grid
            if (DialogoEditarCrear(telefonoAgenda, true))
            {
                //Finalmente actualizar el grid y las variables
                ActualizarFilaAgenda(_gridTelefonosCentro.Rows.Add(1), telefonoAgenda);
            }
        }

        private void _panelTelefonosCentro_BotonEditarPulsado(object sender)
        {
            if(_gridTelefonosCentro.SelectedRows.Count==0) return;
            if(_gridTelefonosCentro.SelectedRows[0].Index<0) return;

            //Si el telefono aun no se ha guardado no se puede editar
            PATelefonoAgenda telefonoAgenda = _gridTelefonosCentro.SelectedRows[0].Tag as PATelefonoAgenda;
            // A new entry keeps ID 0 until Guardar saves it, and the accept handler would add it a
            // second time instead of updating it.
            if (telefonoAgenda.ID==0)
            {
                PGMessageBox.Avisar("Debe guardar la agenda de teléfonos antes de editar");
                return;
            }

            if (DialogoEditarCrear(telefonoAgenda, false))
            {
                //Finalmente actualizar la fila
                ActualizarFilaAgenda(_gridTelefonosCentro.SelectedRows[0].Index, telefonoAgenda);
            }
        }
        private void _panelTelefonosCentro_BotonEliminarPulsado(object sender)
        {
            if (_gridTelefonosCentro.SelectedRows.Count == 0) return;
            if (_gridTelefonosCentro.SelectedRows[0].Index < 0) return;

            // CurrentRow is used here and SelectedRows is checked above. MultiSelect is off and
            // SelectionMode is FullRowSelect, so both point to the same row.
            PATelefonoAgenda telefonoAgenda = (PATelefonoAgenda)_gridTelefonosCentro.CurrentRow.Tag;
            if (!PGMessageBox.Preguntar("¿Desea borrar el teléfono " + telefonoAgenda.Telefono + " (" + telefonoAgenda.Nombre + ") de la agenda?\n" +
                "Si lo borra, el teléfono desparecerá de la agenda de los clientes y de los trabajadores", "Confirmación de borrado"))
            {
                return;
            }

            // The grid row and the agenda entry are removed together, so the grid stays in step
            // with _AgendaCentro.ListaTelefonos.
            _gridTelefonosCentro.Rows.Remove(_gridTelefonosCentro.CurrentRow);
            _AgendaCentro.EliminarTelefonoDeAgenda(telefonoAgenda);

            _AgendaModificada = true;
        }

        /// <summary>
        /// idFila is a row index in the grid. The entry is stored in the row's Tag, which is where
        /// the edit and delete handlers read it back.
        /// </summary>
        public void ActualizarFilaAgenda(int idFila, PATelefonoAgenda telefonoAgenda)
        {
            _gridTelefonosCentro.Rows[idFila].Tag = telefonoAgenda;
            _gridTelefonosCentro.Rows[idFila].Cells[_ColTelefono.Name].Value = telefonoAgenda.Telefono;
            _gridTelefonosCentro.Rows[idFila].Cells[_ColNombre.Name].Value = telefonoAgenda.Nombre;
            _gridTelefonosCentro.Rows[idFila].Cells[_ColVisibleClientes.Name].Value = telefonoAgenda.Visible;
            _gridTelefonosCentro.Rows[idFila].Cells[_ColFavoritoClientes.Name].Value = telefonoAgenda.Favorito;
        }

        /// <summary>
        /// Returns true only when the dialog was accepted, which means DialogoModal_OnAceptar has
        /// already put the entry into _AgendaCentro. The dialog is disposed on both paths.
        /// </summary>
        private bool DialogoEditarCrear(PATelefonoAgenda telefonoAgenda, bool esNuevo)
        {
            PGDialogoModal dialogo = new PGDialogoModal();
            dialogo.Tag = telefonoAgenda;

            PGNucleo.GestorClase gestorElemento = new PGNucleo.GestorClase();
            gestorElemento.OrigenDatos = new PGNucleo.GestorClase.OrigenDatos_Objeto(typeof(PATelefonoAgenda), telefonoAgenda);
            // The field configuration is rebuilt from the type before the properties below are
            // changed, so those changes are not overwritten.
            gestorElemento.RegenerarConfiguracionDefectoFast();
            // Ocultar el id y el alias
            gestorElemento["ID"].Visible = false;
            gestorElemento["Alias"].Visible = false;

            gestorElemento["Telefono"].Obligatorio = true;
            gestorElemento["Nombre"].Obligatorio = true;

            dialogo.OnAceptar += new PGDialogoModal.Delegate_General(DialogoModal_OnAceptar);

            if (!dialogo.Mostrar(esNuevo ? "Nuevo" : "Edición", (esNuevo ? "Nuevo" : "Editar") + " elemento en la Agenda", gestorElemento))
            {
                dialogo.Dispose();
                return false;
            }
            else
            {
                dialogo.Dispose();
                _AgendaModificada = true;
                return true;
            }
        }
        /// <summary>
        /// Runs when the dialog's accept button is pressed. Returning false keeps the dialog open,
        /// with the field errors shown to the user.
        /// </summary>
        private bool DialogoModal_OnAceptar(object sender)
        {
            GestorClase gestor = ((PGDialogoModal)sender).Control as GestorClase;

            //Validamos los campos del gestor
            if (!gestor.ValidarCampos()) return false;

            //Si la validacion es correcta leemos los datos de los controles al origen de datos
            gestor.LeerDatosDeControles();

            //Obtenemos el telefono asociado a los datos
            PATelefonoAgenda telefonoAgenda = gestor.Objeto as PATelefonoAgenda;

            //Este objeto en memoria puede haber sido creado y repetir un telefono que ya tengo en la agenda
            try
            {
                // ID 0 marks an entry that has not been saved to the database yet, so it is added
                // to the agenda rather than updated.
                if (telefonoAgenda.ID == 0)
                {
                    _AgendaCentro.NuevoTelefonoEnAgenda(telefonoAgenda);
                }
                else
                {
                    _AgendaCentro.ActualizarTelefonoEnAgenda(true, telefonoAgenda.ID, telefonoAgenda.Telefono, telefonoAgenda.Nombre, telefonoAgenda.Visible, telefonoAgenda.Favorito, telefonoAgenda.Alias);
                }
            }
            catch (PAExcepcionAgenda_TelefonoYNombreRepetidos)
            {
                gestor["Telefono"].Error = "Ya existe una entrada en la agenda con ese teléfono";
                gestor["Nombre"].Error = "Ya existe una entrada en la agenda con ese nombre";
                return false;
            }
            catch (PAExcepcionAgenda_TelefonoRepetido)
            {
                gestor["Telefono"].Error = "Ya existe una entrada en la agenda con ese teléfono";
                return false;
            }
            catch (PAExcepcionAgenda_NombreTelefonoRepetido)
            {
                gestor["Nombre"].Error = "Ya existe una entrada en la agenda con ese nombre";
                return false;
            }

            return true;
        }

        #endregion

        #region Interfaz IGestorFormularioConfiguracion
        /// <summary>
        /// Se llama cuando se cargan datos despues de haber descartado los cambios o al actualizar
        /// </summary>
        public void CargarTrasDescartarCambiosOActualizar()
        {
        }

        /// <summary>
        /// Función llamada cuando se va a cargar la configuración
        /// </summary>
        public void Cargar()
        {
            //Creamos los contextos necesarios para trabajar con la BD
            _DC = new BD.BDDataContext();

            //Cargamos la agenda de telefonos de centro
            _AgendaCentro = PAAgendaCentro.DeBD(_DC);
            //Cargar la configuración de Centro
            this.ConfiguracionNucleo = PGConfiguracionNucleo.DeBD();
            // The IDs of the stored images are copied now, so Guardar writes them back unchanged
            // if the user never touches the images.
            this.ImagenFondoPantalla.ID = this.ConfiguracionNucleo.IDImagenFondoPantallaCentro;
            this.ImagenSalvaPantalla.ID = this.ConfiguracionNucleo.IDImagenSalvaPantallaCentro;
            // A fresh context and agenda are loaded, and both flags are cleared so no earlier
            // change is counted.
            _AgendaModificada = false;
            this.FondosModificados = false;
        }

        /// <summary>
        /// Función que lee los datos de los controles
        /// </summary>
        public void LeerDatosDeControles()
        {
            //No hay controles de datos
        }
        /// <summary>
        /// Funcion que comprueba si es posible el grabar los datos de configuracion
        /// </summary>
        /// <returns></returns>
        public bool ValidarControles()
        {
            return true;
        }
        /// <summary>
        /// Función que comprueba la validez de los datos recopilados
        /// </summary>
        public void Validar()
        {
        }

        /// <summary>
        /// Función que escribe los datos a controles
        /// </summary>
        public void EscribirDatosEnControles()
        {
            //Mostrar los telefonos del Centro
            _gridTelefonosCentro.Rows.Clear();
            foreach (PATelefonoAgenda telefono in _AgendaCentro.ListaTelefonos)
            {
                // Rows.Add(1) returns the index of the new row, which ActualizarFilaAgenda then
                // fills.
                ActualizarFilaAgenda(_gridTelefonosCentro.Rows.Add(1), telefono);
            }

            //Cargar imagenes FondoPantalla y SalvaPantallas
            CargarFondosPantalla();
        }
        /// <summary>
        /// Función que se llama cuando hay que guardar los datos del formulario
        /// </summary>
        void PGIFormularioConfiguracion.Guardar()
        {
            //Guardar los telefonos en BD
            _AgendaCentro.GuardarDatos(_DC, false);
            // Entry changes are only written to the database here; DialogoModal_OnAceptar updates
            // _AgendaCentro in memory and never touches _DC on its own. GuardarDatos has to run
            // before SubmitChanges so its changes go out in the same submit. Any image insert or
            // delete queued on _DC is sent by this same call.
            _DC.SubmitChanges();

            //Guarda los identificadores de las imagenes de fondo
            this.ConfiguracionNucleo.IDImagenFondoPantallaCentro = this.ImagenFondoPantalla.ID;
            // The image IDs are read only after SubmitChanges, so an image inserted in
            // GuardarFondoPantalla already has the ID the database gave it. If these two lines ran
            // first, a new image would be stored in the configuration with ID 0.
            this.ConfiguracionNucleo.IDImagenSalvaPantallaCentro = this.ImagenSalvaPantalla.ID;

            //Guardar la configuración en BD
            this.ConfiguracionNucleo.EscribirEnBD(PGConfiguracion.TipoConfiguracion.General, 1);

            //Si hemos modificado la agenda, notificar al servidor del cambio
            if (_AgendaModificada)
            {
                PAEvento_AgendaModificada eventoModificacion = new PAEvento_AgendaModificada();
                eventoModificacion.Tipo = PAEvento_AgendaModificada.TipoAgendaModificada.ModificacionCentro;
                this.ContenedorCliente.EnviarEventoAlServidor(eventoModificacion);
            }

            // The server is told about wallpaper and screensaver changes only after the
            // configuration holding the new IDs has been written.
            if (this.FondosModificados == true)
            {
                //Notificar cambio del fondo de pantalla y/o el salvapantalla
                PAEvento_NotificacionCambio notificacionCambio = new PAEvento_NotificacionCambio();
                notificacionCambio.Tipo = PAEvento_NotificacionCambio.TipoNotificacion.FondoPantallaYSalvapantalla;
                this.ContenedorCliente.EnviarEventoAlServidor(notificacionCambio);
            }
        }
        /// <summary>
        /// Indica si los datos del formulario han sido modificados
        /// </summary>
        /// <returns></returns>
        public bool HayDatosModificados()
        {
            // This reads the agenda's own flag, not _AgendaModificada, which is only used to
            // decide whether Guardar sends the agenda event.
            return this._AgendaCentro.AgendaModificada || this.FondosModificados == true;
            
        }

        #region Eventos de botones y PictureBox de Fondos
        private void BotonExaminarImagenFondo_Click(object sender, EventArgs e)
        {
            this.SeleccionarImagen(TipoFondoImagenCentro.FondoPantallaCentro);
        }
        private void BotonExaminarImagenSalvapantalla_Click(object sender, EventArgs e)
        {
            this.SeleccionarImagen(TipoFondoImagenCentro.SalvaPantallaCentro);
        }
        private void BotonEliminarFondo_Click(object sender, EventArgs e)
        {
            this.EliminarImagenFondoPantalla(TipoFondoImagenCentro.FondoPantallaCentro);
        }        
        private void BotonEliminarSalvapantalla_Click(object sender, EventArgs e)
        {
            this.EliminarImagenFondoPantalla(TipoFondoImagenCentro.SalvaPantallaCentro);
        }
        #endregion
        #region FondoPantalla y SalvaPantallas
        /// <summary>
        /// Método que lanza el selector de imagenes
        /// </summary>
        /// <param name="tipoFondoImagen"></param>
        private void SeleccionarImagen(TipoFondoImagenCentro tipoFondoImagen)
        {
            try
            {
                OpenFileDialog cuadroDialogo = new OpenFileDialog();
                cuadroDialogo.Filter = "Image files (*.jpg, *.jpeg, *.png) | *.jpg; *.jpeg; *.png";
                if (cuadroDialogo.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Leemos la imagen y que se salga la que queremos mostrar
                    Image image = new Bitmap(cuadroDialogo.FileName);
                    
                    // Generamos un bitmap de la imagen que hemos leido para mostrar al tamaño requerido
                    Bitmap imagenBitmap = PGUtilidades.GenerarBitmapDeImagen(image, DimensionImagenesFondoCentro);

                    switch (tipoFondoImagen)
                    {
                        case TipoFondoImagenCentro.FondoPantallaCentro:
                            this.cajaTextoRutaImagenFondo.Text = cuadroDialogo.FileName;
                            this.cuadroImagenFondo.Image = imagenBitmap;
                            break;
                        case TipoFondoImagenCentro.SalvaPantallaCentro:
                            this.cajaTextoRutaSalvapantalla.Text = cuadroDialogo.FileName;
                            this.cuadroImagenSalvaPantalla.Image = imagenBitmap;
                            break;
                    }

                    //Guardar fondo de pantalla
                    this.GuardarFondoPantalla(image,tipoFondoImagen);
                    image.Dispose();
                }
                cuadroDialogo.Dispose();
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a file that cannot be read leaves the controls and
                // the stored image as they were.
                PGLog.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Método que guarda los cambios realizados en el fondo de pantalla
        /// </summary>
        private void GuardarFondoPantalla(Image imagenNueva, TipoFondoImagenCentro tipoFondoImagenCentro)
        {
            try
            {
                // Obtenemos la imagen que se encuentra ya guardada en base de datos
                BD.PAC_Imagen imageBD = _DC.PAC_Imagens.SingleOrDefault(img => img.ID == this.LeerIdentificadorFondo(tipoFondoImagenCentro));
                
                // Escribimos la imagen nueva con sus bytes
                if(imageBD == null) imageBD = new BD.PAC_Imagen();
                // The type name is passed to EscribirImagen together with the image.
                PAComun.ExtensionBD.EscribirImagen(imageBD, imagenNueva, tipoFondoImagenCentro.ToString());
                
                // Asignamos la imagen al objeto adecuado
                switch (tipoFondoImagenCentro)
                {
                    case TipoFondoImagenCentro.FondoPantallaCentro:
                        this.ImagenFondoPantalla = imageBD;
                        // Si el identificador es 0, lo insertamos
                        if (this.ConfiguracionNucleo.IDImagenFondoPantallaCentro == 0) _DC.PAC_Imagens.InsertOnSubmit(this.ImagenFondoPantalla);
                        break;
                    case TipoFondoImagenCentro.SalvaPantallaCentro:
                        this.ImagenSalvaPantalla = imageBD;
                        // Si el identificador es 0, lo insertamos
                        if (this.ConfiguracionNucleo.IDImagenSalvaPantallaCentro == 0) _DC.PAC_Imagens.InsertOnSubmit(this.ImagenSalvaPantalla);
                        break;
                }

                // This is only set after the image has been written with no error.
                this.FondosModificados = true;
            }
            catch (Exception ex)
            {
                PGLog.LogError(ex.Message, ex);
            }
        }
        /// <summary>
        /// Método que asigna la imagen correspondiente a cada cuadro y las almacena en variables globales
        /// </summary>
        private void CargarFondosPantalla()
        {
            try
            {
                // Cargar FondoPantalla
                this.AsignarImagenACuadro(TipoFondoImagenCentro.FondoPantallaCentro);

                // Cargar Salvapantalla
                this.AsignarImagenACuadro(TipoFondoImagenCentro.SalvaPantallaCentro);
            }
            catch (Exception ex)
            {
                PGLog.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Método que elimina el fondo de pantalla elegido
        /// </summary>
        /// <param name="tipoFondoImagenCentro"></param>
        private void EliminarImagenFondoPantalla(TipoFondoImagenCentro tipoFondoImagenCentro)
        {
            try
            {
                // Obtenemos la imagen que se encuentra ya guardada en base de datos
                BD.PAC_Imagen imageBD = _DC.PAC_Imagens.SingleOrDefault(img => img.ID == this.LeerIdentificadorFondo(tipoFondoImagenCentro));
                if (imageBD != null)
                {
                    // The row is only marked for deletion, and it goes away when Guardar calls
                    // SubmitChanges. The ID is then set to 0 below, in the configuration too, so
                    // Guardar stores 0 for this type and an image chosen before saving goes into
                    // a new row.
                    _DC.PAC_Imagens.DeleteOnSubmit(imageBD);

                    switch (tipoFondoImagenCentro)
                    {
                        case TipoFondoImagenCentro.FondoPantallaCentro:
                            // Borramos
                            this.cuadroImagenFondo.Image = Properties.Resources.default_image;
                            this.ImagenFondoPantalla.ID = 0;
                            this.ConfiguracionNucleo.IDImagenFondoPantallaCentro = 0;
                            this.cajaTextoRutaImagenFondo.Text = string.Empty;
                            break;
                        case TipoFondoImagenCentro.SalvaPantallaCentro:
                            // Borramos
                            this.cuadroImagenSalvaPantalla.Image = Properties.Resources.default_image;
                            this.ImagenSalvaPantalla.ID = 0;
                            this.ConfiguracionNucleo.IDImagenSalvaPantallaCentro = 0;
                            this.cajaTextoRutaSalvapantalla.Text = string.Empty;
                            break;
                    }

                    this.FondosModificados = true;
                }
            }
            catch (Exception ex)
            {
                PGLog.LogError(ex.Message, ex);
            }
        }
        /// <summary>
        /// Metodo que asigna una imagen a cada cuadro de imagen de fondo
        /// </summary>
        /// <param name="tipoFondoImagenCentro">Tipo del cual se modifica</param>
        private void AsignarImagenACuadro(TipoFondoImagenCentro tipoFondoImagenCentro)
        {
            try
            {
                // If there is no stored image for this type, or its ID is 0, the picture box shows
                // the default image.
                Image imagen = Properties.Resources.default_image;

                BD.PAC_Imagen image = _DC.PAC_Imagens.SingleOrDefault(i => i.ID == this.LeerIdentificadorFondo(tipoFondoImagenCentro));
                if (image != null)
                {
                    imagen = PGUtilidades.GenerarBitmapDeImagen(PAComun.ExtensionBD.LeerImagen(image) as Bitmap, DimensionImagenesFondoCentro);
                }
                switch (tipoFondoImagenCentro)
                {
                    case TipoFondoImagenCentro.FondoPantallaCentro:
                        this.cuadroImagenFondo.Image = imagen;
                        break;
                    case TipoFondoImagenCentro.SalvaPantallaCentro:
                        this.cuadroImagenSalvaPantalla.Image = imagen;
                        break;
                }
            }
            catch (Exception ex)
            {
                PGLog.LogError(ex.Message, ex);
            }
        }
        /// <summary>
        /// Método que lee el identificador de fondo de pantalla
        /// </summary>
        /// <param name="tipoFondoImagenCentro"></param>
        /// <returns>int</returns>
        private int LeerIdentificadorFondo(TipoFondoImagenCentro tipoFondoImagenCentro)
        {
            // This stays 0 for any value outside the enum, and no image has ID 0.
            int identificador = 0;

            switch(tipoFondoImagenCentro)
            {
                case TipoFondoImagenCentro.FondoPantallaCentro:
                    identificador = this.ConfiguracionNucleo.IDImagenFondoPantallaCentro;
                    break;
                case TipoFondoImagenCentro.SalvaPantallaCentro:
                    identificador = this.ConfiguracionNucleo.IDImagenSalvaPantallaCentro;
                    break;
            }

            return identificador;
        }
        #endregion
        #endregion

		private void FConfiguracionCentro_FormClosing(object sender, FormClosingEventArgs e)
		{

		}
	}
}
