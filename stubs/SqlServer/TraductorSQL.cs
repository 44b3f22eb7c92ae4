// Sustituto de SQL Server: traduce a MariaDB el T-SQL que generan LINQ to SQL y DataContext.ExecuteCommand
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer
{
    /// <summary>
    /// Traducción de T-SQL a MariaDB. El SQL que no usa estas formas pasa tal cual
    /// </summary>
    public static class TraductorSQL
    {
        #region Variables
        // Órdenes de sesión de SQL Server que piden lo que MariaDB ya hace (NULL en una concatenación da NULL)
        private static readonly string[] _OrdenesSinEfecto = { "SET CONCAT_NULL_YIELDS_NULL ON" };
        private static readonly Regex _Identidad = new Regex(@"\s*SELECT\s+CONVERT\(Int,\s*SCOPE_IDENTITY\(\)\)\s+AS\s+\[value\]", RegexOptions.IgnoreCase);
        private static readonly Regex _Top = new Regex(@"\bSELECT\s+TOP\s*\(([^)]+)\)\s*", RegexOptions.IgnoreCase);
        #endregion

        #region Métodos
        /// <summary>
        /// Devuelve el SQL para MariaDB; una cadena vacía si no hay nada que enviar
        /// </summary>
        public static string Traducir(string sql)
        {
            if (_OrdenesSinEfecto.Contains(sql.Trim(), StringComparer.OrdinalIgnoreCase))
            {
                return "";
            }
            // Identidad del INSERT anterior: las sentencias van separadas por ';'
            sql = _Identidad.Replace(sql, ";\r\nSELECT LAST_INSERT_ID() AS value");
            sql = TraducirNombres(sql);
            return TraducirTop(sql);
        }

        /// <summary>
        /// [nombre] pasa a `nombre`, fuera de los literales
        /// </summary>
        private static string TraducirNombres(string sql)
        {
            StringBuilder sb = new StringBuilder(sql.Length);
            bool enLiteral = false;
            bool enNombre = false;
            foreach (char c in sql)
            {
                if (c == '\'' && !enNombre)
                {
                    enLiteral = !enLiteral;
                }
                if (!enLiteral && c == '[' && !enNombre)
                {
                    enNombre = true;
                    sb.Append('`');
                }
                else if (enNombre && c == ']')
                {
                    enNombre = false;
                    sb.Append('`');
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// SELECT TOP (n) ... pasa a SELECT ... LIMIT n, al final de esa consulta (o subconsulta)
        /// </summary>
        private static string TraducirTop(string sql)
        {
            Match m = _Top.Match(sql);
            while (m.Success)
            {
                string limite = " LIMIT " + m.Groups[1].Value.Trim();
                int inicio = m.Index + "SELECT ".Length;
                sql = sql.Remove(m.Index, m.Length).Insert(m.Index, "SELECT ");
                sql = sql.Insert(FinConsulta(sql, inicio), limite);
                m = _Top.Match(sql, inicio);
            }
            return sql;
        }

        /// <summary>
        /// Posición donde acaba la consulta que empieza en inicio: el paréntesis que la cierra, un ';' o el final
        /// </summary>
        private static int FinConsulta(string sql, int inicio)
        {
            int nivel = 0;
            bool enLiteral = false;
            for (int i = inicio; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'')
                {
                    enLiteral = !enLiteral;
                }
                else if (enLiteral)
                {
                    continue;
                }
                else if (c == '(')
                {
                    nivel++;
                }
                else if (c == ')' && nivel-- == 0)
                {
                    return i;
                }
                else if (c == ';' && nivel == 0)
                {
                    return i;
                }
            }
            return sql.TrimEnd().Length;
        }
        #endregion
    }
}
