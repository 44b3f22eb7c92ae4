/*
 * Holds the service states reported through PGInfoServicio.
 */
namespace Eventos
{
    /// <summary>
    /// Servicio del servidor.
    /// </summary>
    public class PGServicio
    {
        public enum TipoEstadoServicio
        {
            /// <summary>
            /// Has the value zero, so an unset Estado reads as Activo.
            /// </summary>
            Activo,
            Inactivo,
            Iniciando,
            Finalizando,
            Abortando,
            Reiniciando
        }
    }
}
