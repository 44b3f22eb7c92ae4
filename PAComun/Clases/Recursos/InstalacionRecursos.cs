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
        /// Instala un terminal en la zona (también al copiar zonas). La zona ya lo tiene en sus recursos: se comprueba que
        /// puede estar en ella y, si no se copia, se valida y toma como hijos los recursos de la zona que esperan un terminal.
        /// Al copiar, las asociaciones las rehace quien copia
        /// </summary>
        public static void InstalarTerminal(BDDataContext dc, REC_Recurso recurso, PLA_Zona zona, bool copiando)
        {
            if (!ValidacionRecurso.ValidarRestriccionInstalacionEnZona(recurso, zona.IDTipoZona))
            {
                throw new Exception(PAComun.Properties.Resources.ElRecursoNoSePuedeInstalarEnZonasDeEsteTipo);
            }
            if (copiando)
            {
                return;
            }
            ValidacionRecurso.ValidarConfiguracion(dc, recurso, zona, true, null);
            if (recurso.REC_TipoRecurso.PermiteRecursosHijos)
            {
                AsociacionRecursos.AsociarRecursosHijos(dc, recurso, zona);
            }
        }
    }
}
