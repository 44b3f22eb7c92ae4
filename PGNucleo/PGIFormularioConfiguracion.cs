namespace PGNucleo
{
    /// <summary>
    /// Ventana de configuración: PGVentanaConfiguracion la carga, la guarda y la recarga con estos pasos.
    /// </summary>
    public interface PGIFormularioConfiguracion
    {
        /// <summary>
        /// Se llama al actualizar o al descartar los cambios, tras Cargar.
        /// </summary>
        void CargarTrasDescartarCambiosOActualizar();
        void Cargar();
        void LeerDatosDeControles();
        /// <summary>
        /// false detiene el guardado.
        /// </summary>
        bool ValidarControles();
        /// <summary>
        /// Lanza Excepcion_ListaErrores con los errores que impiden guardar.
        /// </summary>
        void Validar();
        void EscribirDatosEnControles();
        void Guardar();
        bool HayDatosModificados();
    }
}
