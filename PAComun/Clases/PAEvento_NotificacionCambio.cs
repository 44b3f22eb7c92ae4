using System;
using System.Collections.Generic;
using Eventos;

namespace PAComun.Clases
{
    /// <summary>
    /// Aviso al servidor de cambios en la configuración (zonas y recursos, fondos del centro)
    /// </summary>
    [Serializable]
    public class PAEvento_NotificacionCambio : PGEvento
    {
        public enum TipoNotificacion
        {
            ZonasModificadas,
            FondoPantallaYSalvapantalla
        }

        /// <summary>
        /// Recurso insertado, modificado o borrado
        /// </summary>
        [Serializable]
        public class RecursoModificado
        {
            public RecursoModificado(int id, int? idRecursoPadre, int idTipoRecurso)
            {
                ID = id;
                IDRecursoPadre = idRecursoPadre;
                IDTipoRecurso = idTipoRecurso;
            }

            public int ID { get; private set; }
            public int? IDRecursoPadre { get; set; }
            public int IDTipoRecurso { get; private set; }

            // Iguales si coinciden los tres datos (para Distinct)
            public override bool Equals(object obj)
            {
                RecursoModificado otro = obj as RecursoModificado;
                return otro != null && otro.ID == ID && otro.IDRecursoPadre == IDRecursoPadre && otro.IDTipoRecurso == IDTipoRecurso;
            }

            public override int GetHashCode()
            {
                return ID ^ (IDTipoRecurso << 16);
            }
        }

        #region Propiedades
        public TipoNotificacion Tipo { get; set; }
        public List<int> ZonasModificadas { get; set; }
        public List<RecursoModificado> RecursosModificados { get; set; }
        #endregion
    }
}
