using System;
using BD;

namespace PAComun.Clases.Recursos
{
    /// <summary>
    /// Instalación de recursos en zonas
    /// </summary>
    public static class InstalacionRecursos
    {
        /// <summary>
        /// Instala un terminal en la zona (también al copiar zonas)
        /// </summary>
        public static void InstalarTerminal(BDDataContext dc, REC_Recurso recurso, PLA_Zona zona, bool copiando)
        {
            throw new NotImplementedException();
        }
    }
}
