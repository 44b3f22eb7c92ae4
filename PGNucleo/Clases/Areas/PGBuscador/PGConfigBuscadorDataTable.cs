/*
 * Filters an already loaded DataTable in memory. Each row whose column values meet every search
 * field's conditions is copied into a result with the same schema.
 */
using System.Data;
using System.Linq;

namespace PGNucleo.Clases.Areas.PGBuscador
{
    /// <summary>
    /// Buscador sobre una tabla ya cargada; los campos son sus columnas.
    /// </summary>
    public class PGConfigBuscadorDataTable : PGConfigBuscador
    {
        public PGConfigBuscadorDataTable(DataTable tabla)
        {
            Tabla = tabla;
        }

        #region Propiedades
        public DataTable Tabla { get; set; }
        #endregion

        #region Metodos
        internal override DataTable Buscar()
        {
            // Clone copies only the columns, so ImportRow can fill it without touching Tabla.
            DataTable resultado = Tabla.Clone();
            foreach (DataRow fila in Tabla.Rows)
            {
                // With no search fields, or with fields that yield no conditions, every row
                // passes.
                if (CamposBusqueda.All(c => c.Cumple(fila[c.Campo])))
                {
                    resultado.ImportRow(fila);
                }
            }
            return resultado;
        }
        #endregion
    }
}
