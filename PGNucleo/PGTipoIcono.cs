namespace PGNucleo
{
    /// <summary>
    /// Marca que CrearIconoCompuesto añade a un icono.
    /// </summary>
    public enum PGTipoIcono
    {
        NONE = 0,
        NUEVO,
        ELIMINAR,
        CAPTURAR
    }
}
