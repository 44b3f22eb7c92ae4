using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;

namespace PGNucleo
{
    public partial class FContenedorCliente
    {
        #region Entidades
        /// <summary>
        /// El icono de la clase de entidad con la marca del tipo
        /// </summary>
        public Image CrearIconoCompuesto(Type claseEntidad, PGTipoIcono tipo, Size tamano)
        {
            return CrearIconoCompuesto(Entidad(claseEntidad).Icono, tipo, tamano);
        }

        /// <summary>
        /// La clase de entidad (PGEntidad) con ese nombre, buscada en los ensamblados cargados (los módulos)
        /// </summary>
        public Type ClaseDeEntidad(string nombreEntidad)
        {
            foreach (Assembly ensamblado in AppDomain.CurrentDomain.GetAssemblies().Where(x => !x.IsDynamic))
            {
                Type[] tipos;
                try
                {
                    tipos = ensamblado.GetExportedTypes();
                }
                catch (Exception)
                {
                    continue;
                }
                Type tipo = tipos.FirstOrDefault(t => t.Name == nombreEntidad && !t.IsAbstract && typeof(PGEntidad).IsAssignableFrom(t));
                if (tipo != null)
                {
                    return tipo;
                }
            }
            throw new ArgumentException("No existe la clase de entidad " + nombreEntidad, "nombreEntidad");
        }

        /// <summary>
        /// Abre la entidad en un diálogo modal; null si se cancela. listaRecursos es la lista de
        /// ValidacionRecurso.RecursoConfiguracion de la ventana de zonas.
        /// </summary>
        public object AbrirEntidadModalDesdeArbolZonas(Type claseEntidad, int idEntidad, BD.BDDataContext dc, IList listaRecursos)
        {
            return Entidad(claseEntidad).AbrirModalDesdeArbolZonas(idEntidad, dc, listaRecursos);
        }

        /// <summary>
        /// ID de la entidad creada y guardada en el diálogo, o null si se cancela.
        /// </summary>
        public int? CrearEntidadModal(Type claseEntidad)
        {
            return Entidad(claseEntidad).CrearModal();
        }

        private static PGEntidad Entidad(Type claseEntidad)
        {
            return (PGEntidad)Activator.CreateInstance(claseEntidad);
        }
        #endregion
    }
}
