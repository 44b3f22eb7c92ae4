/*
 * Builds the main form's progress strip and draws composite icons. The strip is a panel docked
 * along the bottom, hidden at first, with a text label and a bar from 0 to 100. An action calls
 * ComenzarProgresoAccion to reset and show the strip, ActualizarProgresoAccion at each step and
 * FinalizarProgresoAccion to hide it. The action runs on the interface thread, so the first two
 * methods repaint at once instead of waiting for the message loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Eventos;
using PGNucleo.Clases.Areas.PGBuscador;

namespace PGNucleo
{
    /// <summary>
    /// Ventana principal del cliente: la sesión, el progreso de las acciones, los iconos compuestos,
    /// el enlace con el servidor y los diálogos de entidades y de búsqueda.
    /// </summary>
    public partial class FContenedorCliente : Form
    {
        #region Variables
        private Panel _PanelProgreso;
        private Label _LProgreso;
        private ProgressBar _PBProgreso;
        #endregion

        /// <summary>
        /// The label fills whatever width the 200-pixel bar docked on the right leaves free.
        /// </summary>
        public FContenedorCliente()
        {
            _LProgreso = new Label { Name = "_LProgreso", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            _PBProgreso = new ProgressBar { Name = "_PBProgreso", Dock = DockStyle.Right, Width = 200, Minimum = 0, Maximum = 100 };
            _PanelProgreso = new Panel { Name = "_PanelProgreso", Dock = DockStyle.Bottom, Height = 24, Visible = false };
            _PanelProgreso.Controls.Add(_LProgreso);
            _PanelProgreso.Controls.Add(_PBProgreso);
            Controls.Add(_PanelProgreso);
        }

        #region Propiedades
        public PGSesion Sesion { get; set; }
        #endregion

        #region Progreso
        public void ComenzarProgresoAccion(string texto)
        {
            _LProgreso.Text = texto;
            // Resets the bar so a new action never starts from the last action's percentage.
            _PBProgreso.Value = 0;
            _PanelProgreso.Visible = true;
            // La acción ocupa el hilo de la interfaz: se pinta ya
            _PanelProgreso.Refresh();
        }

        public void ActualizarProgresoAccion(int porcentaje)
        {
            // The bar's range is 0 to 100, so any other percentage makes ProgressBar throw
            // ArgumentOutOfRangeException.
            _PBProgreso.Value = porcentaje;
            _PBProgreso.Refresh();
        }

        public void FinalizarProgresoAccion()
        {
            // Only hides the strip; the old text and value stay until the next
            // ComenzarProgresoAccion resets them.
            _PanelProgreso.Visible = false;
        }
        #endregion

        #region Iconos
        /// <summary>
        /// La imagen escalada a tamano con una marca en la esquina inferior derecha: una cruz verde
        /// (NUEVO), un aspa roja (ELIMINAR), un punto azul (CAPTURAR) o nada (NONE).
        /// </summary>
        public Image CrearIconoCompuesto(Image imagen, PGTipoIcono tipo, Size tamano)
        {
            // A new bitmap on every call; the caller owns it and must dispose it.
            Bitmap icono = new Bitmap(tamano.Width, tamano.Height);
            using (Graphics g = Graphics.FromImage(icono))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawImage(imagen, 0, 0, tamano.Width, tamano.Height);

                // The mark takes the bottom-right quarter. For 32x32, lado is 16, the mark is at
                // (16,16) with size 15x15, the pen is max(2, 4) = 4 wide and the centre is
                // (23,23).
                int lado = Math.Min(tamano.Width, tamano.Height) / 2;
                // A width of lado - 1 puts the mark's Right and Bottom at the last pixel, for
                // example 31 in a 32-pixel icon, so strokes stay inside the bitmap.
                Rectangle marca = new Rectangle(tamano.Width - lado, tamano.Height - lado, lado - 1, lado - 1);
                float grosor = Math.Max(2f, lado / 4f);
                int cx = marca.Left + marca.Width / 2;
                int cy = marca.Top + marca.Height / 2;
                // Any other value, such as NONE, adds no mark and leaves only the scaled image.
                switch (tipo)
                {
                    case PGTipoIcono.NUEVO:
                        using (Pen lapiz = new Pen(Color.Green, grosor))
                        {
                            // A vertical and a horizontal line through the centre of the mark form
                            // the plus sign.
                            g.DrawLine(lapiz, cx, marca.Top, cx, marca.Bottom);
                            g.DrawLine(lapiz, marca.Left, cy, marca.Right, cy);
                        }
                        break;
                    case PGTipoIcono.ELIMINAR:
                        using (Pen lapiz = new Pen(Color.Red, grosor))
                        {
                            g.DrawLine(lapiz, marca.Left, marca.Top, marca.Right, marca.Bottom);
                            g.DrawLine(lapiz, marca.Left, marca.Bottom, marca.Right, marca.Top);
                        }
                        break;
                    case PGTipoIcono.CAPTURAR:
                        g.FillEllipse(Brushes.RoyalBlue, marca);
                        break;
                }
            }
            return icono;
        }
        #endregion
    }
}
