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
    }
}
