/*
 * Runs the configured query as a subquery aliased consulta and filters it on the server. Each
 * search field's conditions become predicates joined with AND, and each value is sent as a
 * numbered parameter. The rows read are loaded into a new DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using BD;

namespace PGNucleo.Clases.Areas.PGBuscador
{
    /// <summary>
    /// Buscador sobre una consulta SQL; los campos usan los alias de la consulta.
    /// </summary>
    public class PGConfigBuscadorSQL : PGConfigBuscador
    {
        public PGConfigBuscadorSQL(string consultaSql)
        {
            ConsultaSQL = consultaSql;
        }

        #region Propiedades
        public string ConsultaSQL { get; set; }
        #endregion

        #region Metodos
        /// <summary>
        /// La consulta tal cual dentro de SELECT * FROM (...) AS consulta WHERE ..., con un parámetro por valor
        /// </summary>
        internal override DataTable Buscar()
        {
            using (BDDataContext dc = new BDDataContext())
            using (DbConnection conexion = dc.Connection)
            using (DbCommand comando = conexion.CreateCommand())
            {
                List<string> condiciones = new List<string>();
                foreach (PGCampoBusqueda campo in CamposBusqueda)
                {
                    foreach (Tuple<string, object> c in campo.Condiciones())
                    {
                        // The field name goes into the SQL text inside brackets; only values
                        // travel as parameters.
                        string condicion = "consulta.[" + campo.Campo + "] " + c.Item1;
                        // Operators without a value, such as IS NULL, add no parameter.
                        if (c.Item2 != null)
                        {
                            DbParameter p = comando.CreateParameter();
                            // Names follow the running parameter count, so they go @p0, @p1, and
                            // so on across all fields.
                            p.ParameterName = "@p" + comando.Parameters.Count;
                            // LIKE becomes a contains match, so "abc" is sent as "%abc%".
                            p.Value = c.Item1 == "LIKE" ? "%" + c.Item2 + "%" : c.Item2;
                            comando.Parameters.Add(p);
                            condicion += " " + p.ParameterName;
                        }
                        condiciones.Add(condicion);
                    }
                }
                // With no conditions there is no WHERE clause, and the whole query comes back.
                comando.CommandText = "SELECT * FROM (" + ConsultaSQL + ") AS consulta" + (condiciones.Count > 0 ? " WHERE " + String.Join(" AND ", condiciones) : "");
                // The connection is opened only after the command is fully built.
                conexion.Open();
                DataTable tabla = new DataTable();
                using (DbDataReader lector = comando.ExecuteReader())
                {
                    tabla.Load(lector);
                }
                return tabla;
            }
        }
        #endregion
    }
}
