using System;
using System.Collections.Generic;
using PGNucleo;

namespace PAComun.Clases
{
    /// <summary>
    /// Acciones de una regla de notificación cuando una incidencia cumple sus condiciones.
    /// Se guarda como XML en REC_ReglaNotificacion.Configuracion
    /// </summary>
    public class ConfiguracionAccionesNotificacion : PGObjetoSerializableXML
    {
        #region Propiedades
        public List<AccionNotificacion> Acciones { get; set; } = new List<AccionNotificacion>();
        #endregion

        #region Métodos
        /// <summary>
        /// Lanza una excepción si la configuración no es válida
        /// </summary>
        public void Validar()
        {
            throw new NotImplementedException();
        }
        #endregion
    }

    /// <summary>
    /// Una acción de una regla de notificación
    /// </summary>
    public class AccionNotificacion
    {
        public override string ToString()
        {
            throw new NotImplementedException();
        }
    }
}
