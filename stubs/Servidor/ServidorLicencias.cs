// Sustituto del servidor de licencias: no hay servidor de licencias al que preguntar, así que este siempre
// deniega la licencia. Ningún arranque, ajuste ni prueba puede concederla.
namespace Servidor
{
    public static class ServidorLicencias
    {
        #region Metodos
        public static bool SolicitarLicencia(int idModulo, string equipo)
        {
            return false;
        }
        #endregion
    }
}
