using System;

namespace PGNucleo
{
    /// <summary>
    /// Configuración general del núcleo (imágenes de fondo y salvapantallas del centro).
    /// </summary>
    public class PGConfiguracionNucleo : PGConfiguracion
    {
        #region Propiedades
        public int IDImagenFondoPantallaCentro { get; set; }
        public int IDImagenSalvaPantallaCentro { get; set; }
        #endregion

        #region Metodos
        public static PGConfiguracionNucleo DeBD()
        {
            // Issue 9: lectura de la tabla de configuración
            throw new NotImplementedException();
        }

        public void EscribirEnBD(TipoConfiguracion tipo, int id)
        {
            // Issue 9: escritura en la tabla de configuración
            throw new NotImplementedException();
        }
        #endregion
    }
}
