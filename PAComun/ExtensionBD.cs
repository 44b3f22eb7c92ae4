using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using BD;
using PAComun.Clases;
using PGNucleo;

namespace PAComun
{
    /// <summary>
    /// Métodos de las entidades de BD que usan tipos de PAComun
    /// </summary>
    public static class ExtensionBD
    {
        #region PAC_Imagen
        /// <summary>
        /// Guarda la imagen (PNG), su icono de 32x32 y el nombre
        /// </summary>
        public static void EscribirImagen(this PAC_Imagen imagen, Image img, string nombre)
        {
            imagen.Imagen = APng(img);
            using (Bitmap icono = new Bitmap(img, new Size(32, 32)))
            {
                imagen.Icono32 = APng(icono);
            }
            imagen.Nombre = nombre;
        }

        /// <summary>
        /// Imagen guardada, o null si no hay
        /// </summary>
        public static Image LeerImagen(this PAC_Imagen imagen)
        {
            if (imagen.Imagen == null)
            {
                return null;
            }
            using (MemoryStream ms = new MemoryStream(imagen.Imagen.ToArray()))
            using (Image img = Image.FromStream(ms))
            {
                // Copia para no depender del stream
                return new Bitmap(img);
            }
        }

        private static byte[] APng(Image img)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                img.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }
        #endregion

        #region Configuraciones XML
        /// <summary>
        /// Configuración del recurso, o null si no tiene
        /// </summary>
        public static ConfiguracionRecursosXML.ConfiguracionRecursoXML LeerConfiguracion(this REC_Recurso recurso)
        {
            return LeerXML(recurso.Configuracion) as ConfiguracionRecursosXML.ConfiguracionRecursoXML;
        }

        /// <summary>
        /// Escribe la configuración en el recurso; la supuesta a un recurso sin configuración lo deja como estaba
        /// </summary>
        public static void EscribirConfiguracion(this REC_Recurso recurso, ConfiguracionRecursosXML.ConfiguracionRecursoXML conf)
        {
            if (conf == null || !conf.Supuesta)
            {
                recurso.Configuracion = EscribirXML(conf);
            }
        }

        /// <summary>
        /// Acciones de la regla, o null si no tiene
        /// </summary>
        public static ConfiguracionAccionesNotificacion LeerConfiguracion(this REC_ReglaNotificacion regla)
        {
            return LeerXML(regla.Configuracion) as ConfiguracionAccionesNotificacion;
        }

        public static void EscribirConfiguracion(this REC_ReglaNotificacion regla, ConfiguracionAccionesNotificacion conf)
        {
            regla.Configuracion = EscribirXML(conf);
        }

        private static PGObjetoSerializableXML LeerXML(string xml)
        {
            if (String.IsNullOrEmpty(xml))
            {
                return null;
            }
            return PGObjetoSerializableXML.DeserializarXML(xml);
        }

        private static string EscribirXML(PGObjetoSerializableXML conf)
        {
            return conf == null ? null : conf.SerializarXML();
        }
        #endregion
    }
}
