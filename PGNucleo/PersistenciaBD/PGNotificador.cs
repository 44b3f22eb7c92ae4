using System;

namespace PersistenciaBD
{
    /// <summary>
    /// Textos de las notificaciones por correo.
    /// </summary>
    public static class PGNotificador
    {
        #region Metodos
        /// <summary>
        /// Cabecera de texto con el título, la fecha y el equipo que envía.
        /// </summary>
        public static string GenerarCabecera(string titulo)
        {
            string linea = new string('=', 40);
            return "\n" + linea + "\n" + titulo + "\nFecha: " + DateTime.Now + "\nEquipo: " + Environment.MachineName + "\n" + linea;
        }
        #endregion
    }
}
