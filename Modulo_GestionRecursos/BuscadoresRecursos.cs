using System.Data;
using BD;
using PGNucleo.Clases.Areas.PGBuscador;

namespace Modulo_GestionRecursos
{
    /// <summary>
    /// Buscadores de recursos sobre tablas ya cargadas
    /// </summary>
    public static class BuscadoresRecursos
    {
        /// <summary>
        /// Buscador de recursos instalables (tabla "RecursosInstalables", con el icono de su tipo); se eligen varios
        /// </summary>
        public static PGConfigBuscador DarBuscadorRecursosInstalables(DataTable tabla)
        {
            PGConfigBuscador config = DarBuscadorRecursos(tabla, "Recursos instalables", "Seleccione los recursos que desea instalar en la zona");
            config.CamposResultado.Insert(1, new PGCampoResultado("Icono32", ""));
            config.PermitirSeleccionMultiple = true;
            return config;
        }

        /// <summary>
        /// Buscador de recursos a los que asociar otro (tabla "RecursosAsociables"); se elige uno
        /// </summary>
        public static PGConfigBuscador DarBuscadorRecursosPadre(DataTable tabla)
        {
            return DarBuscadorRecursos(tabla, "Recurso al que conectar", "Seleccione el recurso al que desea conectar el recurso");
        }

        /// <summary>
        /// Las columnas comunes de las dos tablas: ID, Nombre (del tipo), NSerie, Descripcion, IDTipoRecurso, IDTipoEstadoRecurso, TipoEstadoRecurso y NombreZona
        /// </summary>
        private static PGConfigBuscador DarBuscadorRecursos(DataTable tabla, string titulo, string descripcion)
        {
            PGConfigBuscador config = new PGConfigBuscadorDataTable(tabla) { Titulo = titulo, Descripcion = descripcion, CampoID = "ID", CampoOrden = "NSerie" };
            config.BusquedaPorCamposActiva = true;
            config.BusquedaPorCamposVisible = true;
            config.BuscarAlIniciar = true;
            config.CamposBusqueda.Add(new PGCampoBusqueda_ComboBox("IDTipoRecurso", "Tipo de recurso", Tipo: typeof(REC_TipoRecurso), ValorMiembro: "ID", ValorVisible: "Nombre"));
            config.CamposBusqueda.Add(new PGCampoBusqueda_Cadena("NSerie", "Nº de serie"));
            config.CamposBusqueda.Add(new PGCampoBusqueda_Cadena("Descripcion", "Descripción"));
            config.CamposBusqueda.Add(new PGCampoBusqueda_ComboBox("IDTipoEstadoRecurso", "Estado", Tipo: typeof(REC_TipoEstadoRecurso), ValorMiembro: "ID", ValorVisible: "Nombre"));
            config.CamposBusqueda.Add(new PGCampoBusqueda_Cadena("NombreZona", "Zona"));
            config.CamposResultado.Add(new PGCampoResultado("ID", "ID", VisibleEnBusquedaRapida: false));
            config.CamposResultado.Add(new PGCampoResultado("Nombre", "Tipo de recurso"));
            config.CamposResultado.Add(new PGCampoResultado("NSerie", "Nº de serie"));
            config.CamposResultado.Add(new PGCampoResultado("Descripcion", "Descripción"));
            config.CamposResultado.Add(new PGCampoResultado("TipoEstadoRecurso", "Estado"));
            config.CamposResultado.Add(new PGCampoResultado("NombreZona", "Zona"));
            return config;
        }
    }
}
