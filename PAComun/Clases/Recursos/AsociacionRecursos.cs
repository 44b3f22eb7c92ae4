using System;
using BD;

namespace PAComun.Clases.Recursos
{
    /// <summary>
    /// Asociación entre recursos padre e hijos
    /// </summary>
    public static class AsociacionRecursos
    {
        /// <summary>
        /// Asocia al recurso los recursos de la zona que pueden ser sus hijos
        /// </summary>
        public static void AsociarRecursosHijos(BDDataContext dc, REC_Recurso recurso, PLA_Zona zona)
        {
            throw new NotImplementedException();
        }
    }
}
