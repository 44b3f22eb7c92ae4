namespace PGNucleo
{
    /// <summary>
    /// Contrato de una ventana del cliente con la barra de herramientas del anfitrión:
    /// qué botones están activos y qué hace cada uno.
    /// </summary>
    public interface PGIFormulario
    {
        #region Propiedades
        bool PermitirMultiplesInstancias { get; }
        bool BotonNuevoActivo { get; }
        bool BotonBuscarActivo { get; }
        bool BotonGuardarActivo { get; }
        bool BotonEliminarActivo { get; }
        bool BotonActualizarActivo { get; }
        bool BotonDeshacerActivo { get; }
        bool BotonImprimirActivo { get; }
        #endregion

        #region Metodos
        void OnBotonNuevo();
        void OnBotonBuscar();
        void OnBotonGuardar();
        void OnBotonEliminar();
        void OnBotonActualizar();
        void OnBotonDeshacer();
        void OnBotonImprimir();
        #endregion
    }
}
