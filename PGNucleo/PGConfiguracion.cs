using System.Linq;
using BD;

namespace PGNucleo
{
    /// <summary>
    /// Base de las configuraciones guardadas en la base de datos: el XML de la configuración en la fila
    /// (Tipo, ID) de PGC_Configuracion.
    /// </summary>
    public class PGConfiguracion : PGObjetoSerializableXML
    {
        public enum TipoConfiguracion
        {
            General
        }

        #region Metodos
        /// <summary>
        /// Configuración guardada en (tipo, id), o null si no hay
        /// </summary>
        protected static PGConfiguracion LeerDeBD(TipoConfiguracion tipo, int id)
        {
            using (BDDataContext dc = new BDDataContext())
            {
                PGC_Configuracion fila = dc.PGC_Configuracions.SingleOrDefault(c => c.Tipo == (int)tipo && c.ID == id);
                return fila == null || string.IsNullOrEmpty(fila.Configuracion) ? null : (PGConfiguracion)DeserializarXML(fila.Configuracion);
            }
        }

        /// <summary>
        /// Guarda la configuración en (tipo, id), creando la fila si no existe
        /// </summary>
        public void EscribirEnBD(TipoConfiguracion tipo, int id)
        {
            using (BDDataContext dc = new BDDataContext())
            {
                PGC_Configuracion fila = dc.PGC_Configuracions.SingleOrDefault(c => c.Tipo == (int)tipo && c.ID == id);
                if (fila == null)
                {
                    fila = new PGC_Configuracion { Tipo = (int)tipo, ID = id };
                    dc.PGC_Configuracions.InsertOnSubmit(fila);
                }
                fila.Configuracion = SerializarXML();
                dc.SubmitChanges();
            }
        }
        #endregion
    }
}
