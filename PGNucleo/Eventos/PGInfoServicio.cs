using System;

namespace Eventos
{
    /// <summary>
    /// Estado de un servicio del servidor, tal como lo envía PGEvento_InformacionServicios.
    /// </summary>
    [Serializable]
    public class PGInfoServicio
    {
        #region Propiedades
        public int IDServicio { get; set; }
        public string Nombre { get; set; }
        public PGServicio.TipoEstadoServicio Estado { get; set; }
        // La configuración cambió y no se aplica hasta reiniciar el servicio
        public bool ConfiguracionModificada { get; set; }
        #endregion
    }
}
