/*
 * Describes one result column: the source field, its header title, and whether PGVisorInformes
 * shows it. The window uses these as the grid column's name, header and visibility.
 */
namespace PGNucleo.Clases.Areas.PGBuscador
{
    /// <summary>
    /// Columna del resultado de una búsqueda.
    /// </summary>
    public class PGCampoResultado
    {
        public PGCampoResultado(string campo, string titulo, bool VisibleEnBusquedaRapida = true)
        {
            Campo = campo;
            Titulo = titulo;
            this.VisibleEnBusquedaRapida = VisibleEnBusquedaRapida;
        }

        #region Propiedades
        public string Campo { get; set; }
        public string Titulo { get; set; }
        public bool VisibleEnBusquedaRapida { get; set; }
        #endregion
    }
}
