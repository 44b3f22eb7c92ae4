/*
 * Builds each message as a new Form with an icon, a wrapped label and a row of right-aligned
 * buttons, one for each DialogResult passed. The method returns ShowDialog's result. Preguntar is
 * true only when Sí is chosen; closing with Escape or the window's close box gives false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PGNucleo
{
    /// <summary>
    /// Mensajes modales del cliente. Cada uno es un formulario mostrado con ShowDialog, con los botones
    /// _BSi/_BNo (Preguntar) o _BAceptar (Avisar, Error).
    /// </summary>
    public static class PGMessageBox
    {
        #region Metodos
        public static bool Preguntar(string mensaje)
        {
            return Preguntar(mensaje, "Pregunta");
        }

        public static bool Preguntar(string mensaje, string titulo)
        {
            return Mostrar(mensaje, titulo, SystemIcons.Question, DialogResult.Yes, DialogResult.No) == DialogResult.Yes;
        }

        public static void Avisar(string mensaje)
        {
            Avisar(mensaje, "Aviso");
        }

        public static void Avisar(string mensaje, string titulo)
        {
            Mostrar(mensaje, titulo, SystemIcons.Information, DialogResult.OK);
        }

        public static void Error(string mensaje, string titulo)
        {
            Mostrar(mensaje, titulo, SystemIcons.Error, DialogResult.OK);
        }

        private static DialogResult Mostrar(string mensaje, string titulo, Icon icono, params DialogResult[] botones)
        {
            using (Form ventana = new Form())
            {
                ventana.Text = titulo;
                ventana.Name = "PGMessageBox";
                ventana.FormBorderStyle = FormBorderStyle.FixedDialog;
                ventana.StartPosition = FormStartPosition.CenterScreen;
                ventana.MinimizeBox = false;
                ventana.MaximizeBox = false;
                ventana.ShowInTaskbar = false;

                // Text wraps at 400 pixels, and a null message is measured as empty.
                Size tamTexto = TextRenderer.MeasureText(mensaje ?? "", ventana.Font, new Size(400, 0), TextFormatFlags.WordBreak);
                PictureBox imagen = new PictureBox { Image = icono.ToBitmap(), Location = new Point(12, 12), Size = new Size(32, 32) };
                // The label is at least 32 high so that it matches the icon.
                Label texto = new Label { Name = "_LMensaje", Text = mensaje, Location = new Point(56, 12), Size = new Size(tamTexto.Width + 4, Math.Max(32, tamTexto.Height)) };
                ventana.Controls.Add(imagen);
                ventana.Controls.Add(texto);

                // Example: a short text with two buttons gives at least 12 + 2·88 = 188 pixels.
                int ancho = Math.Max(texto.Right + 12, 12 + botones.Length * 88);
                int y = texto.Bottom + 16;
                for (int i = 0; i < botones.Length; i++)
                {
                    Button boton = new Button { DialogResult = botones[i], Size = new Size(80, 26) };
                    // The buttons are right-aligned on an 88-pixel pitch; with ancho 300 and two
                    // buttons they sit at 124 and 212, the last one ending 8 pixels from the edge.
                    boton.Location = new Point(ancho - (botones.Length - i) * 88, y);
                    switch (botones[i])
                    {
                        case DialogResult.Yes: boton.Name = "_BSi"; boton.Text = "Sí"; break;
                        case DialogResult.No: boton.Name = "_BNo"; boton.Text = "No"; break;
                        default: boton.Name = "_BAceptar"; boton.Text = "Aceptar"; break;
                    }
                    ventana.Controls.Add(boton);
                }
                // Controls[2] is the first button because the icon and label were added first, and
                // the last control is the last button; with one button, that button is both Accept
                // and Cancel.
                ventana.AcceptButton = (IButtonControl)ventana.Controls[2];
                ventana.CancelButton = (IButtonControl)ventana.Controls[ventana.Controls.Count - 1];
                // The height is the button top, plus the 26-pixel button height, plus a 12-pixel
                // margin.
                ventana.ClientSize = new Size(ancho, y + 26 + 12);
                return ventana.ShowDialog();
            }
        }
        #endregion
    }
}
