using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace PGNucleo.Controles
{
    /// <summary>
    /// Selector de imagen: muestra la imagen y permite elegir un fichero (_BExaminar) o quitarla (_BQuitar).
    /// ImagenModificada solo se lanza cuando el usuario la cambia, no al asignar Imagen desde el código.
    /// </summary>
    public class PGImportarImagen : UserControl
    {
        public delegate void Delegate_ImagenModificada(object sender);

        public event Delegate_ImagenModificada ImagenModificada;

        #region Variables
        private readonly PictureBox _PBImagen;
        private readonly Button _BExaminar;
        private readonly Button _BQuitar;
        private Image _Imagen;
        private Image _ImagenSinSeleccion;
        private bool _SoloLectura;
        #endregion

        public PGImportarImagen()
        {
            _PBImagen = new PictureBox { Name = "_PBImagen", Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
            FlowLayoutPanel botones = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            _BQuitar = new Button { Name = "_BQuitar", Text = "Quitar", AutoSize = true };
            _BExaminar = new Button { Name = "_BExaminar", Text = "Examinar...", AutoSize = true };
            _BQuitar.Click += (s, e) => CambiarImagen(null);
            _BExaminar.Click += (s, e) => Examinar();
            botones.Controls.Add(_BQuitar);
            botones.Controls.Add(_BExaminar);
            Controls.Add(_PBImagen);
            Controls.Add(botones);
            _PBImagen.BringToFront();
        }

        #region Propiedades
        public Image Imagen
        {
            get { return _Imagen; }
            set
            {
                _Imagen = value;
                _PBImagen.Image = value ?? _ImagenSinSeleccion;
                _BQuitar.Enabled = !_SoloLectura && value != null;
            }
        }

        /// <summary>
        /// Lo que se muestra cuando no hay imagen.
        /// </summary>
        public Image ImagenSinSeleccion
        {
            get { return _ImagenSinSeleccion; }
            set
            {
                _ImagenSinSeleccion = value;
                Imagen = _Imagen;
            }
        }

        /// <summary>
        /// La imagen elegida se guarda recodificada en JPEG.
        /// </summary>
        public bool ConvertirAJpeg { get; set; }

        /// <summary>
        /// Tamaño máximo de la imagen elegida; si es mayor se reduce sin deformarla.
        /// </summary>
        public Size? TamañoMax { get; set; }

        public bool SoloLectura
        {
            get { return _SoloLectura; }
            set
            {
                _SoloLectura = value;
                _BExaminar.Enabled = !value;
                Imagen = _Imagen;
            }
        }
        #endregion

        #region Metodos
        private void Examinar()
        {
            using (OpenFileDialog dialogo = new OpenFileDialog())
            {
                dialogo.Filter = "Imágenes (*.png, *.jpg, *.jpeg, *.bmp, *.gif)|*.png;*.jpg;*.jpeg;*.bmp;*.gif|Todos los ficheros (*.*)|*.*";
                if (dialogo.ShowDialog(this) == DialogResult.OK)
                {
                    CambiarImagen(Preparar(dialogo.FileName));
                }
            }
        }

        /// <summary>
        /// Lee el fichero sin dejarlo bloqueado y le aplica TamañoMax y ConvertirAJpeg.
        /// </summary>
        private Image Preparar(string fichero)
        {
            Image imagen;
            using (Image leida = Image.FromFile(fichero))
            {
                Size tam = leida.Size;
                if (TamañoMax.HasValue && (tam.Width > TamañoMax.Value.Width || tam.Height > TamañoMax.Value.Height))
                {
                    float escala = Math.Min((float)TamañoMax.Value.Width / tam.Width, (float)TamañoMax.Value.Height / tam.Height);
                    tam = new Size(Math.Max(1, (int)(tam.Width * escala)), Math.Max(1, (int)(tam.Height * escala)));
                }
                imagen = new Bitmap(leida, tam);
            }
            if (ConvertirAJpeg)
            {
                MemoryStream ms = new MemoryStream();
                imagen.Save(ms, ImageFormat.Jpeg);
                imagen.Dispose();
                // El stream queda abierto mientras viva la imagen, como pide GDI+
                imagen = Image.FromStream(ms);
            }
            return imagen;
        }

        private void CambiarImagen(Image imagen)
        {
            Imagen = imagen;
            ImagenModificada?.Invoke(this);
        }
        #endregion
    }
}
