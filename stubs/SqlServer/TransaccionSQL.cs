// Sustituto de SQL Server (SqlTransaction): transacción de MariaDB vista desde LINQ to SQL
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServer
{
    /// <summary>
    /// Transacción de MariaDB. Su Connection es la ConexionSQL, como LINQ to SQL comprueba al enviar cambios
    /// </summary>
    public class TransaccionSQL : DbTransaction
    {
        #region Variables
        private readonly ConexionSQL _Conexion;
        private readonly MySqlTransaction _Transaccion;
        #endregion

        #region Constructor
        internal TransaccionSQL(ConexionSQL conexion, MySqlTransaction transaccion)
        {
            _Conexion = conexion;
            _Transaccion = transaccion;
        }
        #endregion

        #region Propiedades
        internal MySqlTransaction Transaccion { get { return _Transaccion; } }
        protected override DbConnection DbConnection { get { return _Conexion; } }
        public override IsolationLevel IsolationLevel { get { return _Transaccion.IsolationLevel; } }
        #endregion

        #region Métodos
        public override void Commit()
        {
            _Transaccion.Commit();
        }

        public override void Rollback()
        {
            _Transaccion.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _Transaccion.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
