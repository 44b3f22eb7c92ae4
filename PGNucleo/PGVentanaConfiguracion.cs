/*
 * Hosts the PGIFormularioConfiguracion cycle on the derived window itself, reached through the
 * Formulario property, and routes the toolbar buttons of PGIFormulario into it. Guardar and
 * Deshacer go off with SoloLectura, and Actualizar stays on. Validation errors appear in a red
 * list docked above the content and are cleared at the start of each save or reload. Progress is
 * ended through the host container, which is a no-op while ContenedorCliente is unassigned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PGNucleo
{
    /// <summary>
    /// Ventana de configuración: lleva el ciclo de PGIFormularioConfiguracion que implementa la ventana
    /// derivada. Tras Load: Cargar y EscribirDatosEnControles. Guardar: ValidarControles,
    /// LeerDatosDeControles, Validar (los errores de Excepcion_ListaErrores se listan en la ventana),
    /// Guardar y recarga. Actualizar y Deshacer: preguntan si hay cambios y recargan. Al terminar cada
    /// paso se da por finalizado el progreso que la ventana haya dejado abierto.
    /// </summary>
    public class PGVentanaConfiguracion : PGVentanaCliente, PGIFormulario
    {
        #region Variables
        private readonly Panel _PanelErrores;
        private readonly ListBox _ListaErrores;
        #endregion

        public PGVentanaConfiguracion()
        {
            _PanelErrores = new Panel { Name = "_PanelErrores", Dock = DockStyle.Top, Height = 110, Visible = false, Padding = new Padding(6) };
            Label titulo = new Label { Text = "No se puede guardar. Corrija los siguientes errores:", Dock = DockStyle.Top, Height = 20, ForeColor = Color.DarkRed, Font = new Font(Font, FontStyle.Bold) };
            _ListaErrores = new ListBox { Name = "_ListaErrores", Dock = DockStyle.Fill, ForeColor = Color.DarkRed, IntegralHeight = false };
            _PanelErrores.Controls.Add(_ListaErrores);
            _PanelErrores.Controls.Add(titulo);
            Controls.Add(_PanelErrores);
            // Keeps the fill panel at the front of the z-order so it docks last and takes only the
            // space left below the error panel and the description label.
            _PanelFondo.BringToFront();
        }

        private PGIFormularioConfiguracion Formulario
        {
            // Null when the derived window does not implement the interface. Only OnLoad checks
            // for this, so GuardarCambios, DescartarCambios and Recargar need a window that
            // implements it.
            get { return this as PGIFormularioConfiguracion; }
        }

        #region Errores
        public void MostrarErrores(List<string> errores)
        {
            _ListaErrores.Items.Clear();
            foreach (string error in errores)
            {
                _ListaErrores.Items.Add(error);
            }
            _PanelErrores.Visible = true;
        }

        public void OcultarErrores()
        {
            _ListaErrores.Items.Clear();
            _PanelErrores.Visible = false;
        }
        #endregion

        #region Ciclo de la configuracion
        protected override void OnLoad(EventArgs e)
        {
            // Runs first so the sections are built and Load handlers have run before data is
            // loaded into the controls.
            base.OnLoad(e);
            // In the designer nothing is loaded, so designing a derived window never touches data.
            if (Formulario == null || !InicializarComponentes) return;
            try
            {
                Formulario.Cargar();
                Formulario.EscribirDatosEnControles();
            }
            finally
            {
                FinalizarProgreso();
            }
        }

        /// <summary>
        /// Guarda los cambios; true si se guardaron. Tras guardar se vuelve a cargar todo.
        /// </summary>
        public bool GuardarCambios()
        {
            OcultarErrores();
            try
            {
                // A false result from ValidarControles stops the save without filling the error
                // list, so that method is expected to report its own problems. The finally block
                // still ends progress.
                if (!Formulario.ValidarControles()) return false;
                Formulario.LeerDatosDeControles();
                try
                {
                    Formulario.Validar();
                }
                catch (Excepcion_ListaErrores ex)
                {
                    // An exception carrying two messages, for example, shows both as two lines in
                    // the list and the save returns false with nothing stored.
                    MostrarErrores(ex.Errores);
                    return false;
                }
                Formulario.Guardar();
            }
            catch (Exception ex)
            {
                FinalizarProgreso();
                // Any other failure, including one from Guardar, is logged and shown in a message
                // box titled with the window's Titulo.
                PGLog.LogError(ex.Message, ex);
                PGMessageBox.Error(ex.Message, Titulo);
                return false;
            }
            finally
            {
                FinalizarProgreso();
            }
            // Reached only when every step succeeded. It sits outside the try, so a failure while
            // reloading propagates to the caller instead of reaching the message box.
            Recargar();
            return true;
        }

        /// <summary>
        /// Vuelve a cargar los datos descartando los cambios; si los hay pregunta antes. true si se recargó.
        /// </summary>
        public bool DescartarCambios()
        {
            // With no modified data the reload happens without asking. A negative answer keeps the
            // edits.
            if (Formulario.HayDatosModificados() && !PGMessageBox.Preguntar("Hay cambios sin guardar que se perderán. ¿Desea continuar?", Titulo))
            {
                return false;
            }
            Recargar();
            return true;
        }

        private void Recargar()
        {
            OcultarErrores();
            try
            {
                Formulario.Cargar();
                // Runs between Cargar and EscribirDatosEnControles, so the derived window can
                // adjust freshly loaded data before it reaches the controls.
                Formulario.CargarTrasDescartarCambiosOActualizar();
                Formulario.EscribirDatosEnControles();
            }
            finally
            {
                FinalizarProgreso();
            }
        }

        private void FinalizarProgreso()
        {
            if (ContenedorCliente != null) ContenedorCliente.FinalizarProgresoAccion();
        }
        #endregion

        #region PGIFormulario
        public virtual bool PermitirMultiplesInstancias { get { return false; } }
        public virtual bool BotonNuevoActivo { get { return false; } }
        public virtual bool BotonBuscarActivo { get { return false; } }
        public virtual bool BotonGuardarActivo { get { return !SoloLectura; } }
        public virtual bool BotonEliminarActivo { get { return false; } }
        public virtual bool BotonActualizarActivo { get { return true; } }
        public virtual bool BotonDeshacerActivo { get { return !SoloLectura; } }
        public virtual bool BotonImprimirActivo { get { return false; } }

        public virtual void OnBotonNuevo() { }
        public virtual void OnBotonBuscar() { }
        public virtual void OnBotonGuardar() { GuardarCambios(); }
        public virtual void OnBotonEliminar() { }
        /// <summary>
        /// Actualizar and Deshacer share the same path: confirm if modified, then reload.
        /// </summary>
        public virtual void OnBotonActualizar() { DescartarCambios(); }
        public virtual void OnBotonDeshacer() { DescartarCambios(); }
        public virtual void OnBotonImprimir() { }
        #endregion
    }
}
