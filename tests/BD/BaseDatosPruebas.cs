using System;
using System.Configuration;
using System.IO;
using MySqlConnector;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Crea de nuevo la base de datos de pruebas (la de la conexión "BD" del .config) con BD/BD.sql
    /// </summary>
    public class BaseDatosPruebas
    {
        public BaseDatosPruebas()
        {
            MySqlConnectionStringBuilder cadena = new MySqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["BD"].ConnectionString);
            string nombre = cadena.Database;
            cadena.Database = "";
            // BD.sql se copia junto al ensamblado de pruebas (CodeBase: la carpeta original aunque se haga copia sombra)
            string carpeta = Path.GetDirectoryName(new Uri(typeof(BaseDatosPruebas).Assembly.CodeBase).LocalPath);
            string script = File.ReadAllText(Path.Combine(carpeta, "BD", "BD.sql"));
            using (MySqlConnection conexion = new MySqlConnection(cadena.ConnectionString))
            {
                conexion.Open();
                Ejecutar(conexion, "DROP DATABASE IF EXISTS `" + nombre + "`; CREATE DATABASE `" + nombre + "`; USE `" + nombre + "`;");
                Ejecutar(conexion, script);
            }
        }

        private static void Ejecutar(MySqlConnection conexion, string sql)
        {
            using (MySqlCommand comando = new MySqlCommand(sql, conexion))
            {
                comando.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// Las pruebas que usan la base de datos comparten la que crea BaseDatosPruebas
    /// </summary>
    [CollectionDefinition("BD")]
    public class ColeccionBD : ICollectionFixture<BaseDatosPruebas>
    {
    }
}
