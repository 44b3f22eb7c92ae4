namespace PGNucleo.SCN
{
    /// <summary>
    /// Escena 2D con objetos seleccionables.
    /// </summary>
    public class SCNEscena
    {
        public enum TipoModoSeleccionObjetos
        {
            Ninguno
        }

        #region Propiedades
        // Issue 8: la selección de objetos en la escena
        public TipoModoSeleccionObjetos ModoSeleccion { get; set; }
        #endregion
    }
}
