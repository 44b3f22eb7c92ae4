using System;
using System.Configuration;
using System.IO;

namespace PGNucleo
{
    /// <summary>
    /// Registro de la aplicación: una línea por entrada en un fichero de texto. El fichero es el del
    /// ajuste "FicheroLog" del .config, o PGLog.txt en la carpeta de trabajo.
    /// </summary>
    public static class PGLog
    {
        private static readonly object _Bloqueo = new object();

        public static string Fichero
        {
            get { return ConfigurationManager.AppSettings["FicheroLog"] ?? "PGLog.txt"; }
        }

        #region Metodos
        public static void LogError(string mensaje, Exception ex)
        {
            Escribir("ERROR", mensaje + (ex == null ? "" : Environment.NewLine + ex));
        }

        public static void LogInfoDebug(string mensaje)
        {
            Escribir("DEBUG", mensaje);
        }

        private static void Escribir(string nivel, string texto)
        {
            lock (_Bloqueo)
            {
                File.AppendAllText(Fichero, String.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}{3}", DateTime.Now, nivel, texto, Environment.NewLine));
            }
        }
        #endregion
    }
}
