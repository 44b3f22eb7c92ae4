using System.Linq;
using BD;

namespace PAComun.Clases.Recursos
{
    /// <summary>
    /// Asociación entre recursos padre e hijos
    /// </summary>
    public static class AsociacionRecursos
    {
        /// <summary>
        /// Asocia al recurso los recursos de la zona y de sus subzonas que pueden ser sus hijos y aún no tienen padre (los
        /// hijos buscan su padre subiendo por las zonas). Los que no pasan la validación se quedan sin asociar
        /// </summary>
        public static void AsociarRecursosHijos(BDDataContext dc, REC_Recurso recurso, PLA_Zona zona)
        {
            foreach (REC_Recurso hijo in zona.REC_Recursos.Where(x => x != recurso && x.IDRecursoPadreREC_Recurso == null && x.REC_TipoRecurso.ListaTiposRecursoPadre.Contains(recurso.REC_TipoRecurso)).ToList())
            {
                try
                {
                    ValidacionRecurso.ValidarConfiguracion(dc, hijo, zona, true, recurso);
                    hijo.IDRecursoPadreREC_Recurso = recurso;
                }
                catch (System.Exception)
                {
                    // No se puede asociar a este recurso: sigue esperando padre
                }
            }
            foreach (PLA_Zona subzona in zona.PLA_Zona_PLA_Zonas.ToList())
            {
                AsociarRecursosHijos(dc, recurso, subzona);
            }
        }
    }
}
