/*
 * Defines the serializable messages about services and the server, each a subclass of the empty
 * base. Three carry no data, four carry only a service ID, and two carry data: the list of service
 * states and the log bytes.
 */
using System;
using System.Collections.Generic;

namespace Eventos
{
    /// <summary>
    /// Base de los eventos entre el cliente y el servidor.
    /// </summary>
    [Serializable]
    public class PGEvento
    {
    }

    #region Servicios
    [Serializable]
    public class PGEvento_SolicitarInformacionServicios : PGEvento
    {
    }

    [Serializable]
    public class PGEvento_InformacionServicios : PGEvento
    {
        /// <summary>
        /// Starts as an empty list, so a message that nobody fills reports zero services instead of
        /// null.
        /// </summary>
        public List<PGInfoServicio> InfoServicios { get; set; } = new List<PGInfoServicio>();
    }

    [Serializable]
    public class PGEvento_IniciarServicio : PGEvento
    {
        public int IDServicio { get; set; }
    }

    [Serializable]
    public class PGEvento_FinalizarServicio : PGEvento
    {
        public int IDServicio { get; set; }
    }

    [Serializable]
    public class PGEvento_AbortarServicio : PGEvento
    {
        public int IDServicio { get; set; }
    }

    [Serializable]
    public class PGEvento_ReiniciarServicio : PGEvento
    {
        public int IDServicio { get; set; }
    }
    #endregion

    #region Servidor
    [Serializable]
    public class PGEvento_ReiniciarServidor : PGEvento
    {
    }

    [Serializable]
    public class PGEvento_SolicitarLog : PGEvento
    {
    }

    [Serializable]
    public class PGEvento_EnviarLog : PGEvento
    {
        /// <summary>
        /// Holds the log as raw bytes; this class fixes no text encoding for them.
        /// </summary>
        public byte[] Log { get; set; }
    }
    #endregion
}
