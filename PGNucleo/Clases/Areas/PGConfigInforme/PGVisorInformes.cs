using System;
using PGNucleo.Clases.Areas.PGBuscador;

namespace PGNucleo.Clases.Areas.PGConfigInforme
{
    /// <summary>
    /// Ventana que muestra el resultado de un buscador como informe.
    /// </summary>
    public class PGVisorInformes : PGVentana
    {
        #region Propiedades
        public bool MostrarBuscador { get; set; }
        public bool PermitirCambiarDeInforme { get; set; }
        #endregion

        #region Metodos
        // Issue 7: el visor y la búsqueda
        public void CargarInforme(PGConfigBuscador configBuscador, object configInforme)
        {
            throw new NotImplementedException();
        }

        public void EjecutarBusqueda()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
