using System;
using Eventos;

namespace PAComun.Clases.Areas.NewSistemaCodificaciones.Eventos
{
    /// <summary>
    /// Aviso al servidor de que una agenda telefónica ha cambiado
    /// </summary>
    [Serializable]
    public class PAEvento_AgendaModificada : PGEvento
    {
        public enum TipoAgendaModificada
        {
            ModificacionCentro
        }

        public TipoAgendaModificada Tipo { get; set; }
    }
}
