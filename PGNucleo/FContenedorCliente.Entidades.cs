using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Eventos;
using PGNucleo.Clases.Areas.PGBuscador;

namespace PGNucleo
{
    public partial class FContenedorCliente
    {
        #region Entidades
        public Image CrearIconoCompuesto(Type claseEntidad, PGTipoIcono tipo, Size tamano)
        {
            // Issue 10: la imagen de la clase de entidad
            throw new NotImplementedException();
        }

        // Issue 10: clases de entidad y sus diálogos
        public Type ClaseDeEntidad(string nombreEntidad)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Abre la entidad en un diálogo modal; null si se cancela. listaRecursos es la lista de
        /// ValidacionRecurso.RecursoConfiguracion de la ventana de zonas.
        /// </summary>
        public object AbrirEntidadModalDesdeArbolZonas(Type claseEntidad, int idEntidad, BD.BDDataContext dc, IList listaRecursos)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ID de la entidad creada y guardada en el diálogo, o null si se cancela.
        /// </summary>
        public int? CrearEntidadModal(Type claseEntidad)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
