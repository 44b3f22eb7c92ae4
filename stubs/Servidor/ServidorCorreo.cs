// Sustituto del servidor de correo: no envía nada; escribe cada correo (asunto y cuerpo) en un fichero de la
// carpeta de salida que dice el ajuste "CarpetaCorreoSaliente" del .config.
using System;
using System.Configuration;
using System.IO;

namespace Servidor
{
    public static class ServidorCorreo
    {
        #region Metodos
        public static void Enviar(string asunto, string cuerpo)
        {
            string carpeta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["CarpetaCorreoSaliente"]);
            Directory.CreateDirectory(carpeta);
            File.WriteAllText(Path.Combine(carpeta, DateTime.Now.Ticks + ".txt"), "Asunto: " + asunto + "\n\n" + cuerpo);
        }
        #endregion
    }
}
