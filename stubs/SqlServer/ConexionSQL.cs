// Sustituto de SQL Server (SqlConnection): conexión para LINQ to SQL que lleva sus órdenes a MariaDB por MySqlConnector
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServer
{
    /// <summary>
    /// Conexión que LINQ to SQL recibe en lugar de una SqlConnection. Sus comandos traducen el T-SQL a MariaDB
    /// </summary>
    public class ConexionSQL : DbConnection
    {
        #region Variables
        private readonly MySqlConnection _Conexion;
        #endregion

        #region Constructor
        /// <summary>
        /// The string goes straight to MySqlConnection, so it must use MySqlConnector's format
        /// rather than SqlConnection's.
        /// </summary>
        public ConexionSQL(string cadenaConexion)
        {
            _Conexion = new MySqlConnection(cadenaConexion);
            _Conexion.StateChange += (s, e) => OnStateChange(e);
        }
        #endregion

        #region Propiedades
        internal MySqlConnection Conexion { get { return _Conexion; } }

        public override string ConnectionString
        {
            get { return _Conexion.ConnectionString; }
            set { _Conexion.ConnectionString = value; }
        }

        public override string Database { get { return _Conexion.Database; } }
        public override string DataSource { get { return _Conexion.DataSource; } }
        /// <summary>
        /// This reports the MariaDB server's version, not a SQL Server one.
        /// </summary>
        public override string ServerVersion { get { return _Conexion.ServerVersion; } }
        public override ConnectionState State { get { return _Conexion.State; } }
        #endregion

        #region Métodos
        public override void ChangeDatabase(string databaseName)
        {
            _Conexion.ChangeDatabase(databaseName);
        }

        public override void Open()
        {
            _Conexion.Open();
        }

        public override void Close()
        {
            _Conexion.Close();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new TransaccionSQL(this, _Conexion.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new ComandoSQL(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _Conexion.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
