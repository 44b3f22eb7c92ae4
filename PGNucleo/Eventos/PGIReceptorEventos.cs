using System;
using System.Collections.Generic;

namespace Eventos
{
    /// <summary>
    /// Ventana que recibe del servidor los eventos de las clases de ClasesEventoRecepcion.
    /// </summary>
    public interface PGIReceptorEventos
    {
        List<Type> ClasesEventoRecepcion { get; }
        void ProcesarEvento(PGEvento evento);
        bool RequiereConexionConServidor { get; }
    }
}
