namespace PGNucleo
{
    /// <summary>
    /// Base de las configuraciones guardadas en la base de datos.
    /// </summary>
    public class PGConfiguracion
    {
        public enum TipoConfiguracion
        {
            General
        }
    }
}
