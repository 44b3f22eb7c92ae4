// Sustituto de SQL Server (SqlCommand): comando que traduce el T-SQL de LINQ to SQL y lo ejecuta en MariaDB
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServer
{
    /// <summary>
    /// Comando de la ConexionSQL. Los parámetros y los lectores son los de MySqlConnector
    /// </summary>
    public class ComandoSQL : DbCommand
    {
        #region Variables
        private readonly MySqlCommand _Comando = new MySqlCommand();
        private ConexionSQL _Conexion;
        private TransaccionSQL _Transaccion;
        #endregion

        #region Constructor
        public ComandoSQL(ConexionSQL conexion)
        {
            DbConnection = conexion;
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Texto T-SQL tal como llega; se traduce al ejecutarlo
        /// </summary>
        public override string CommandText { get; set; }

        public override int CommandTimeout
        {
            get { return _Comando.CommandTimeout; }
            set { _Comando.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return _Comando.CommandType; }
            set { _Comando.CommandType = value; }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return _Comando.UpdatedRowSource; }
            set { _Comando.UpdatedRowSource = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return _Conexion; }
            set
            {
                _Conexion = (ConexionSQL)value;
                _Comando.Connection = _Conexion?.Conexion;
            }
        }

        protected override DbParameterCollection DbParameterCollection { get { return _Comando.Parameters; } }

        protected override DbTransaction DbTransaction
        {
            get { return _Transaccion; }
            set
            {
                _Transaccion = (TransaccionSQL)value;
                _Comando.Transaction = _Transaccion?.Transaccion;
            }
        }
        #endregion

        #region Métodos
        public override void Cancel()
        {
            _Comando.Cancel();
        }

        public override void Prepare()
        {
            _Comando.Prepare();
        }

        /// <summary>
        /// Parameters come from the inner MySqlCommand, so they are MySqlConnector parameters and
        /// not the SqlParameter objects a SqlCommand creates.
        /// </summary>
        protected override DbParameter CreateDbParameter()
        {
            return _Comando.CreateParameter();
        }

        /// <summary>
        /// Unlike SqlCommand, this translates the text for MariaDB first, and when the translation
        /// is empty, as for SET CONCAT_NULL_YIELDS_NULL ON, it returns 0 without sending anything.
        /// </summary>
        public override int ExecuteNonQuery()
        {
            _Comando.CommandText = TraductorSQL.Traducir(CommandText);
            // Orden que MariaDB ya cumple por sí mismo: no se envía
            if (_Comando.CommandText.Length == 0)
            {
                return 0;
            }
            return _Comando.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            _Comando.CommandText = TraductorSQL.Traducir(CommandText);
            return _Comando.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            _Comando.CommandText = TraductorSQL.Traducir(CommandText);
            return _Comando.ExecuteReader(behavior);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _Comando.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
