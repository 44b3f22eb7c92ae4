/*
 * Provides a grid column whose template cell draws a PGTextoCompuesto as stacked lines: a bold
 * title, then the description, then each section, where labelled sections show a grey label
 * followed by the value. Paint and GetPreferredSize both go through Dibujar, which either draws or
 * only measures, so the preferred height matches what is drawn. A value of any other type falls
 * back to normal text-cell behaviour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PGNucleo
{
    /// <summary>
    /// Columna cuyas celdas muestran un PGTextoCompuesto: el título en negrita, la descripción y
    /// cada apartado con su etiqueta en gris.
    /// </summary>
    public class PGDataGridViewColumn_Extra : DataGridViewColumn
    {
        public PGDataGridViewColumn_Extra() : base(new Celda())
        {
        }

        public class Celda : DataGridViewTextBoxCell
        {
            /// <summary>
            /// Pixels left empty on every side of the content.
            /// </summary>
            private const int _Margen = 3;

            #region Dibujo
            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
            {
                PGTextoCompuesto texto = value as PGTextoCompuesto;
                if (texto == null)
                {
                    base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                    return;
                }
                // Fondo y bordes como una celda de texto vacía; el contenido se dibuja encima
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, null, null, errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
                bool seleccionada = (cellState & DataGridViewElementStates.Selected) != 0;
                // The text colour follows the selection state so it stays readable on the
                // selection background.
                Color color = seleccionada ? cellStyle.SelectionForeColor : cellStyle.ForeColor;
                // Example: a 100x40 cell at (10,20) gives a content area of 94x34 at (13,23).
                Rectangle zona = new Rectangle(cellBounds.X + _Margen, cellBounds.Y + _Margen, cellBounds.Width - 2 * _Margen, cellBounds.Height - 2 * _Margen);
                Dibujar(graphics, texto, cellStyle.Font, color, zona, true);
            }

            protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
            {
                // The value is read from the row because this method receives no value argument.
                PGTextoCompuesto texto = GetValue(rowIndex) as PGTextoCompuesto;
                if (texto == null)
                {
                    return base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);
                }
                // Example: a column 150 wide gives 144; with no owning column, or a width of 6 or
                // less, 200 is used.
                int ancho = OwningColumn != null && OwningColumn.Width > 2 * _Margen ? OwningColumn.Width - 2 * _Margen : 200;
                // Int16.MaxValue acts as an unbounded height; the colour is unused because nothing
                // is drawn.
                Size tam = Dibujar(graphics, texto, cellStyle.Font, Color.Empty, new Rectangle(0, 0, ancho, Int16.MaxValue), false);
                // The margins are added back, so a measured 144x50 becomes 150x56.
                return new Size(tam.Width + 2 * _Margen, tam.Height + 2 * _Margen);
            }

            /// <summary>
            /// Dibuja (o solo mide, si dibujar es false) el texto en la zona; devuelve el tamaño ocupado.
            /// </summary>
            private static Size Dibujar(Graphics g, PGTextoCompuesto texto, Font fuente, Color color, Rectangle zona, bool dibujar)
            {
                int y = zona.Y;
                int ancho = 0;
                // Each channel moves halfway toward 128 and alpha is kept: black becomes
                // (64,64,64) and white becomes (191,191,191).
                Color gris = Color.FromArgb(color.A, (color.R + 128) / 2, (color.G + 128) / 2, (color.B + 128) / 2);
                using (Font negrita = new Font(fuente, FontStyle.Bold))
                {
                    // The lambda captures y and ancho, so each call advances y by the wrapped
                    // height and widens ancho, measured from zona.X; null or empty text adds
                    // nothing.
                    Action<string, Font, Color, int> linea = (s, f, c, x) =>
                    {
                        if (String.IsNullOrEmpty(s)) return;
                        Size tam = TextRenderer.MeasureText(g, s, f, new Size(zona.Right - x, 0), TextFormatFlags.WordBreak);
                        if (dibujar) TextRenderer.DrawText(g, s, f, new Rectangle(x, y, zona.Right - x, tam.Height), c, TextFormatFlags.WordBreak);
                        ancho = Math.Max(ancho, x - zona.X + tam.Width);
                        y += tam.Height;
                    };
                    linea(texto.Titulo, negrita, color, zona.X);
                    linea(texto.Descripcion, fuente, color, zona.X);
                    foreach (PGTextoCompuesto.Apartado apartado in texto.Apartados)
                    {
                        if (String.IsNullOrEmpty(apartado.Etiqueta))
                        {
                            linea(apartado.Valor, fuente, color, zona.X);
                            continue;
                        }
                        // La etiqueta en gris y el valor a continuación, en la misma línea
                        string etiqueta = apartado.Etiqueta + ": ";
                        // The value starts right after the label, measured without padding.
                        int x = zona.X + TextRenderer.MeasureText(g, etiqueta, fuente, Size.Empty, TextFormatFlags.NoPadding).Width;
                        if (dibujar) TextRenderer.DrawText(g, etiqueta, fuente, new Point(zona.X, y), gris, TextFormatFlags.NoPadding);
                        int yEtiqueta = y;
                        // An empty value is swapped for a space so the line still advances y,
                        // because linea skips empty text.
                        linea(String.IsNullOrEmpty(apartado.Valor) ? " " : apartado.Valor, fuente, color, x);
                        // The row is at least one font height tall, even if the measured value
                        // came out shorter.
                        y = Math.Max(y, yEtiqueta + fuente.Height);
                    }
                }
                // The result is the widest line by the total height used.
                return new Size(ancho, y - zona.Y);
            }
            #endregion
        }
    }
}
