using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ComponentFactory.Krypton.Toolkit;

namespace PGNucleo
{
    /// <summary>
    /// Utilidades de imágenes y menús.
    /// </summary>
    public static class PGUtilidades
    {
        /// <summary>
        /// Bitmap del tamaño pedido con la imagen escalada sin deformar y centrada; el resto queda transparente.
        /// </summary>
        public static Bitmap GenerarBitmapDeImagen(Image imagen, Size tamano)
        {
            Bitmap bitmap = new Bitmap(tamano.Width, tamano.Height);
            float escala = Math.Min((float)tamano.Width / imagen.Width, (float)tamano.Height / imagen.Height);
            int ancho = Math.Max(1, (int)(imagen.Width * escala));
            int alto = Math.Max(1, (int)(imagen.Height * escala));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(imagen, (tamano.Width - ancho) / 2, (tamano.Height - alto) / 2, ancho, alto);
            }
            return bitmap;
        }

        /// <summary>
        /// Opción de menú con texto, descripción (ayuda emergente) e imagen. atajo se acepta por
        /// compatibilidad: las opciones del menú Krypton no muestran atajos.
        /// </summary>
        public static KryptonContextMenuItem CrearMenuItem(string texto, string descripcion, Image imagen, object atajo, EventHandler click)
        {
            KryptonContextMenuItem item = new KryptonContextMenuItem(texto);
            item.ExtraText = descripcion;
            item.Image = imagen;
            item.Click += click;
            return item;
        }
    }
}
