using System;
using System.Drawing;
using System.Windows.Forms;

namespace PGNucleo.SCN
{
    /// <summary>
    /// Control que muestra una SCNEscena desde su esquina superior izquierda, ajustada al control si
    /// AutoAjustar. Un clic elige el objeto de debajo (ObjetoSeleccionado) y arrastrarlo lo mueve.
    /// </summary>
    public class SCNControlEscena : UserControl
    {
        public delegate void Delegate_ObjetoSeleccionado(object sender, SCNObjeto objeto);

        /// <summary>
        /// Se lanza al pulsar en la escena, con el objeto pulsado o null
        /// </summary>
        public event Delegate_ObjetoSeleccionado ObjetoSeleccionado;

        /// <summary>
        /// Punto de la escena donde va el objeto arrastrado, o null si no se arrastra
        /// </summary>
        private PointF? _Arrastre;

        public SCNControlEscena()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.Selectable, true);
        }

        #region Propiedades
        public SCNEscena Escena { get; } = new SCNEscena();
        public bool AutoAjustar { get; set; } = true;

        /// <summary>
        /// Píxeles del control por unidad de la escena
        /// </summary>
        private float Escala
        {
            get
            {
                if (!AutoAjustar || Escena.Fondo == null)
                {
                    return 1;
                }
                return Math.Min((float)ClientSize.Width / Escena.Fondo.Width, (float)ClientSize.Height / Escena.Fondo.Height);
            }
        }
        #endregion

        #region Pintado y ratón
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.ScaleTransform(Escala, Escala);
            if (Escena.Fondo != null)
            {
                e.Graphics.DrawImage(Escena.Fondo, 0, 0, Escena.Fondo.Width, Escena.Fondo.Height);
            }
            foreach (SCNObjeto objeto in Escena.Objetos)
            {
                using (SolidBrush relleno = new SolidBrush(Color.FromArgb(90, objeto.Color)))
                using (Pen borde = new Pen(objeto.Color, objeto == Escena.ObjetoSeleccionado ? 3 / Escala : 1 / Escala))
                {
                    e.Graphics.FillRectangle(relleno, objeto.Area);
                    e.Graphics.DrawRectangle(borde, objeto.Area.X, objeto.Area.Y, objeto.Area.Width, objeto.Area.Height);
                    e.Graphics.DrawString(objeto.Texto, Font, Brushes.Black, objeto.Area);
                }
            }
        }

        private PointF AEscena(Point punto)
        {
            return new PointF(punto.X / Escala, punto.Y / Escala);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            PointF punto = AEscena(e.Location);
            Escena.ObjetoSeleccionado = Escena.ObjetoEn(punto);
            Invalidate();
            ObjetoSeleccionado?.Invoke(this, Escena.ObjetoSeleccionado);
            // Quien atiende el evento puede rehacer los objetos: se arrastra el seleccionado tras él
            _Arrastre = Escena.ObjetoSeleccionado == null ? (PointF?)null : punto;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_Arrastre == null || Escena.ObjetoSeleccionado == null)
            {
                return;
            }
            PointF punto = AEscena(e.Location);
            RectangleF area = Escena.ObjetoSeleccionado.Area;
            area.Offset(punto.X - _Arrastre.Value.X, punto.Y - _Arrastre.Value.Y);
            Escena.ObjetoSeleccionado.Area = area;
            _Arrastre = punto;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _Arrastre = null;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }
        #endregion
    }
}
