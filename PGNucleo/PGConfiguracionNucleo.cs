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
        /// <summary>
        /// La configuración guardada (General, 1); sin guardar, una sin imágenes
        /// </summary>
        public static PGConfiguracionNucleo DeBD()
        {
            return LeerDeBD(TipoConfiguracion.General, 1) as PGConfiguracionNucleo ?? new PGConfiguracionNucleo();
        }
        #endregion
    }
}
