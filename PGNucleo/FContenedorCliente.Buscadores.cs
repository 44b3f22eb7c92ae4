using System.Collections.Generic;
using System.Windows.Forms;
using PGNucleo.Clases.Areas.PGBuscador;
using PGNucleo.Clases.Areas.PGConfigInforme;

namespace PGNucleo
{
    public partial class FContenedorCliente
    {
        #region Buscadores
        /// <summary>
        /// Abre el buscador en un visor modal; los IDs de las filas elegidas, o null si se cancela
        /// </summary>
        public List<int> BuscarElementosModal(PGConfigBuscador config)
        {
            using (PGVisorInformes visor = new PGVisorInformes { MostrarBuscador = true, ContenedorCliente = this })
            {
                visor.Titulo = config.Titulo;
                visor.Descripcion = config.Descripcion;
                visor.CargarInforme(config, null);
                return visor.ShowDialog() == DialogResult.OK ? visor.IDsSeleccionados : null;
            }
        }

        /// <summary>
        /// Como BuscarElementosModal, con un solo elemento
        /// </summary>
        public int? BuscarElementoModal(PGConfigBuscador config)
        {
            List<int> ids = BuscarElementosModal(config);
            return ids != null && ids.Count > 0 ? ids[0] : (int?)null;
        }
        #endregion
    }
}
