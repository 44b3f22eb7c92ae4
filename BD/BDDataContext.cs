/*
 * Gives LINQ to SQL access to the BD database. The constructor passes the "BD" connection string
 * from the application's configuration to ConexionSQL and uses one shared attribute mapping. Each
 * table property returns GetTable for one entity class. IsAttached tells whether this context is
 * tracking an object, and LINQToDataTable copies any sequence into a DataTable by reflection. If
 * the configuration has no "BD" entry, the ConnectionStrings lookup yields null and the
 * constructor throws before any query runs.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Reflection;
using SqlServer;

namespace BD
{
    /// <summary>
    /// Contexto de LINQ to SQL de la base de datos del programa
    /// </summary>
    [Database(Name = "BD")]
    public partial class BDDataContext : DataContext
    {
        /// <summary>
        /// Static, so every context shares one AttributeMappingSource, which builds the mapping
        /// model from the entity attributes once instead of once for each new context.
        /// </summary>
        private static MappingSource mappingSource = new AttributeMappingSource();

        #region Constructor
        /// <summary>
        /// Abre la conexión "BD" del .config del programa
        /// </summary>
        public BDDataContext() : base(new ConexionSQL(ConfigurationManager.ConnectionStrings["BD"].ConnectionString), mappingSource)
        {
        }
        #endregion

        #region Tablas
        /// <summary>
        /// Each property calls GetTable, which returns the context's single Table for that entity
        /// type. TAR_Tarificacion, PLA_TipoPlaza and PLA_Plaza have no property here and are
        /// reached through associations or GetTable&lt;T&gt;().
        /// </summary>
        public Table<PLA_Zona> PLA_Zonas { get { return GetTable<PLA_Zona>(); } }
        public Table<PLA_TipoZona> PLA_TipoZonas { get { return GetTable<PLA_TipoZona>(); } }
        public Table<PLA_ServicioPlaza> PLA_ServicioPlazas { get { return GetTable<PLA_ServicioPlaza>(); } }
        public Table<PLA_AsignacionPlaza> PLA_AsignacionPlazas { get { return GetTable<PLA_AsignacionPlaza>(); } }
        public Table<PAC_Imagen> PAC_Imagens { get { return GetTable<PAC_Imagen>(); } }
        public Table<PAC_Persona> PAC_Personas { get { return GetTable<PAC_Persona>(); } }
        public Table<PAC_TelefonoAgenda> PAC_TelefonoAgendas { get { return GetTable<PAC_TelefonoAgenda>(); } }
        public Table<PGC_Configuracion> PGC_Configuracions { get { return GetTable<PGC_Configuracion>(); } }
        public Table<REC_Recurso> REC_Recursos { get { return GetTable<REC_Recurso>(); } }
        public Table<REC_TipoRecurso> REC_TipoRecursos { get { return GetTable<REC_TipoRecurso>(); } }
        public Table<REC_TipoEstadoRecurso> REC_TipoEstadoRecursos { get { return GetTable<REC_TipoEstadoRecurso>(); } }
        public Table<REC_Incidencia> REC_Incidencias { get { return GetTable<REC_Incidencia>(); } }
        public Table<REC_TipoIncidencia> REC_TipoIncidencias { get { return GetTable<REC_TipoIncidencia>(); } }
        public Table<REC_ReglaNotificacion> REC_ReglaNotificacions { get { return GetTable<REC_ReglaNotificacion>(); } }
        public Table<RON_MarcaPlantilla> RON_MarcaPlantillas { get { return GetTable<RON_MarcaPlantilla>(); } }
        public Table<LAV_CodigoColor> LAV_CodigoColors { get { return GetTable<LAV_CodigoColor>(); } }
        /// <summary>
        /// VLAV_ColorZona declares no primary key, so LINQ to SQL can query this view but cannot
        /// insert, update or delete through it.
        /// </summary>
        public Table<VLAV_ColorZona> VLAV_ColorZonas { get { return GetTable<VLAV_ColorZona>(); } }
        public Table<TRA_Trabajador> TRA_Trabajadors { get { return GetTable<TRA_Trabajador>(); } }
        #endregion

        #region Métodos
        /// <summary>
        /// true si el contexto sigue la entidad: cargada por él o pendiente de insertar
        /// </summary>
        public bool IsAttached(object entidad)
        {
            // An object loaded or attached by this context has an original state; one passed to
            // InsertOnSubmit has none yet, so the change set's Inserts is checked as well.
            // GetChangeSet builds the whole change set on each call. A null entidad, or an object
            // whose type has no mapping, throws.
            return GetTable(entidad.GetType()).GetOriginalEntityState(entidad) != null || GetChangeSet().Inserts.Contains(entidad);
        }

        /// <summary>
        /// Tabla con una columna por propiedad pública de T (tipos anónimos incluidos) y una fila por elemento.
        /// Binary pasa a byte[] y los tipos que admiten null a su tipo base, con DBNull
        /// </summary>
        public static DataTable LINQToDataTable<T>(string nombreTabla, IEnumerable<T> datos)
        {
            DataTable tabla = new DataTable(nombreTabla);
            // The same property array fixes both the column order and the values read for each
            // row, so columns and cells always line up.
            PropertyInfo[] propiedades = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo p in propiedades)
            {
                // DataColumn does not accept Nullable<T> or Binary, so an int? property becomes an
                // Int32 column and a Binary property becomes a byte[] column. For example, a
                // DateTime? Alta property yields a DateTime column.
                Type tipo = p.PropertyType == typeof(Binary) ? typeof(byte[]) : Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                tabla.Columns.Add(p.Name, tipo);
            }
            // An empty sequence gives a table with all its columns and no rows.
            foreach (T dato in datos)
            {
                DataRow fila = tabla.NewRow();
                foreach (PropertyInfo p in propiedades)
                {
                    object valor = p.GetValue(dato, null);
                    if (valor is Binary)
                    {
                        // Binary values are copied out as byte[] to match the column type chosen
                        // above.
                        valor = ((Binary)valor).ToArray();
                    }
                    // A null value, including an empty int?, is stored as DBNull, which the column
                    // accepts because new columns allow nulls by default.
                    fila[p.Name] = valor ?? DBNull.Value;
                }
                tabla.Rows.Add(fila);
            }
            return tabla;
        }
        #endregion
    }
}
