using System.Collections.Generic;

namespace PGNucleo
{
    /// <summary>
    /// Sesión del usuario en el cliente: sus apartados y los permisos de cada uno.
    /// </summary>
    public class PGSesion
    {
        #region Propiedades
        public int IDUsuario { get; set; }
        public List<PGApartado> Apartados { get; set; } = new List<PGApartado>();
        public Dictionary<PGApartado, PGPermisoApartado> PermisoApartado { get; set; } = new Dictionary<PGApartado, PGPermisoApartado>();
        #endregion
    }

    /// <summary>
    /// Permisos del usuario sobre un apartado.
    /// </summary>
    public class PGPermisoApartado
    {
        public bool Eliminar { get; set; }
    }
}
