/*
 * Maps several stand-alone tables and one view for LINQ to SQL. Each column property stores into
 * the private field named by its Storage attribute and writes through EntidadBD's Asignar, so
 * change events fire only when the value really changes. RON_MarcaPlantilla is the one class here
 * with an association: its key setter refuses changes once the recurso reference is set, and its
 * reference setter keeps the recurso's RON_MarcaPlantillas collection and IDRecurso in step.
 * VLAV_ColorZona has no base class and plain setters, so it raises no notifications.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BD
{
    #region PAC_Imagen
    /// <summary>
    /// Imagen guardada (PNG) con su icono de 32x32
    /// </summary>
    [Table(Name = "PAC_Imagen")]
    public partial class PAC_Imagen : EntidadBD
    {
        private int _ID;
        private string _Nombre;
        private Binary _Imagen;
        private Binary _Icono32;

        /// <summary>
        /// This is an IDENTITY column: the database supplies the value, and AutoSync.OnInsert
        /// copies it back into _ID after SubmitChanges inserts the row. A new PAC_Imagen therefore
        /// reads 0 until then.
        /// </summary>
        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get { return _ID; }
            set { Asignar(ref _ID, value, "ID"); }
        }

        [Column(Storage = "_Nombre", DbType = "NVarChar(100)")]
        public string Nombre
        {
            get { return _Nombre; }
            set { Asignar(ref _Nombre, value, "Nombre"); }
        }

        /// <summary>
        /// UpdateCheck.Never keeps this large column out of the optimistic concurrency comparison,
        /// so an update or delete of the row does not test whether someone else changed the image.
        /// </summary>
        [Column(Storage = "_Imagen", DbType = "VarBinary(MAX)", UpdateCheck = UpdateCheck.Never)]
        public Binary Imagen
        {
            get { return _Imagen; }
            // Binary compares by content, so assigning a new Binary that holds the same bytes
            // raises no change events.
            set { Asignar(ref _Imagen, value, "Imagen"); }
        }

        [Column(Storage = "_Icono32", DbType = "VarBinary(MAX)", UpdateCheck = UpdateCheck.Never)]
        public Binary Icono32
        {
            get { return _Icono32; }
            set { Asignar(ref _Icono32, value, "Icono32"); }
        }
    }
    #endregion

    #region PAC_TelefonoAgenda
    /// <summary>
    /// Teléfono de una agenda: la de una persona (IDPersona) o la del centro (IDPersona null)
    /// </summary>
    [Table(Name = "PAC_TelefonoAgenda")]
    public partial class PAC_TelefonoAgenda : EntidadBD
    {
        private int _ID;
        private string _Telefono;
        private string _Nombre;
        private bool _Visible;
        private bool _Favorito;
        private string _Alias;
        private int? _IDPersona;

        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get { return _ID; }
            set { Asignar(ref _ID, value, "ID"); }
        }

        /// <summary>
        /// CanBeNull = false marks the column as non-nullable in the mapping; the setter itself
        /// does not check for null.
        /// </summary>
        [Column(Storage = "_Telefono", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Telefono
        {
            get { return _Telefono; }
            set { Asignar(ref _Telefono, value, "Telefono"); }
        }

        [Column(Storage = "_Nombre", DbType = "NVarChar(100)")]
        public string Nombre
        {
            get { return _Nombre; }
            set { Asignar(ref _Nombre, value, "Nombre"); }
        }

        /// <summary>
        /// Bit NOT NULL is mapped to bool, so a new entry starts with Visible and Favorito set to
        /// false until they are assigned.
        /// </summary>
        [Column(Storage = "_Visible", DbType = "Bit NOT NULL")]
        public bool Visible
        {
            get { return _Visible; }
            set { Asignar(ref _Visible, value, "Visible"); }
        }

        [Column(Storage = "_Favorito", DbType = "Bit NOT NULL")]
        public bool Favorito
        {
            get { return _Favorito; }
            set { Asignar(ref _Favorito, value, "Favorito"); }
        }

        [Column(Storage = "_Alias", DbType = "NVarChar(50)")]
        public string Alias
        {
            get { return _Alias; }
            set { Asignar(ref _Alias, value, "Alias"); }
        }

        /// <summary>
        /// This is a plain column with no association, so a value here is not checked against any
        /// loaded PAC_Persona.
        /// </summary>
        [Column(Storage = "_IDPersona", DbType = "Int")]
        public int? IDPersona
        {
            get { return _IDPersona; }
            set { Asignar(ref _IDPersona, value, "IDPersona"); }
        }
    }
    #endregion

    #region PGC_Configuracion
    /// <summary>
    /// Configuración guardada como XML, por tipo de configuración e identificador
    /// </summary>
    [Table(Name = "PGC_Configuracion")]
    public partial class PGC_Configuracion : EntidadBD
    {
        private int _Tipo;
        private int _ID;
        private string _Configuracion;

        /// <summary>
        /// Tipo and ID together form the key and neither is generated, so both must be set before
        /// inserting. A second row with the same pair is rejected.
        /// </summary>
        [Column(Storage = "_Tipo", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int Tipo
        {
            get { return _Tipo; }
            set { Asignar(ref _Tipo, value, "Tipo"); }
        }

        [Column(Storage = "_ID", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int ID
        {
            get { return _ID; }
            set { Asignar(ref _ID, value, "ID"); }
        }

        /// <summary>
        /// The XML text is kept out of concurrency checks, so an update compares only the key
        /// columns Tipo and ID.
        /// </summary>
        [Column(Storage = "_Configuracion", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never)]
        public string Configuracion
        {
            get { return _Configuracion; }
            set { Asignar(ref _Configuracion, value, "Configuracion"); }
        }
    }
    #endregion

    #region RON_MarcaPlantilla
    /// <summary>
    /// Marca de una plantilla de ronda sobre un recurso
    /// </summary>
    [Table(Name = "RON_MarcaPlantilla")]
    public partial class RON_MarcaPlantilla : EntidadBD
    {
        private int _ID;
        private int _IDRecurso;
        private EntityRef<REC_Recurso> _REC_Recurso;

        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get { return _ID; }
            set { Asignar(ref _ID, value, "ID"); }
        }

        [Column(Storage = "_IDRecurso", DbType = "Int NOT NULL")]
        public int IDRecurso
        {
            get { return _IDRecurso; }
            // AsignarClave throws ForeignKeyReferenceAlreadyHasValueException when the new value
            // differs and the REC_Recurso reference is already loaded or assigned. To move the
            // mark to another recurso, set REC_Recurso instead, which updates this key itself.
            set { AsignarClave(ref _IDRecurso, value, "IDRecurso", _REC_Recurso.HasLoadedOrAssignedValue); }
        }

        [Association(Name = "REC_Recurso_RON_MarcaPlantilla", Storage = "_REC_Recurso", ThisKey = "IDRecurso", OtherKey = "ID", IsForeignKey = true)]
        public REC_Recurso REC_Recurso
        {
            get { return _REC_Recurso.Entity; }
            set
            {
                REC_Recurso previousValue = _REC_Recurso.Entity;
                // The second test lets a first assignment through even when it matches the current
                // value, so the reference becomes assigned and the key is synchronised.
                if (previousValue != value || !_REC_Recurso.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // Entity is cleared before Remove so that, if the removal calls back into
                        // this setter with null, the nested call finds nothing to change and
                        // returns without a second round of events.
                        _REC_Recurso.Entity = null;
                        previousValue.RON_MarcaPlantillas.Remove(this);
                    }
                    _REC_Recurso.Entity = value;
                    if (value != null)
                    {
                        // Entity was set before Add for the same reason: a call back with this
                        // recurso finds it already in place.
                        value.RON_MarcaPlantillas.Add(this);
                        // The value is written to the field directly, bypassing AsignarClave,
                        // which would throw now that the reference is assigned. The key takes the
                        // recurso's ID at this moment: for example 7 for a recurso with ID 7, or 0
                        // for one not yet inserted.
                        _IDRecurso = value.ID;
                    }
                    else
                    {
                        // The column is NOT NULL, so clearing the reference leaves IDRecurso at 0
                        // rather than null.
                        _IDRecurso = default(int);
                    }
                    SendPropertyChanged("REC_Recurso");
                }
            }
        }
    }
    #endregion

    #region LAV_CodigoColor
    /// <summary>
    /// Código de color de clasificación de lavandería de una zona
    /// </summary>
    [Table(Name = "LAV_CodigoColor")]
    public partial class LAV_CodigoColor : EntidadBD
    {
        private int _IDZona;
        private int _Color;

        /// <summary>
        /// IDZona is the key and is not generated, so there is at most one colour row per zone and
        /// the caller supplies the zone's ID. No association to PLA_Zona is mapped.
        /// </summary>
        [Column(Storage = "_IDZona", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int IDZona
        {
            get { return _IDZona; }
            set { Asignar(ref _IDZona, value, "IDZona"); }
        }

        [Column(Storage = "_Color", DbType = "Int NOT NULL")]
        public int Color
        {
            get { return _Color; }
            set { Asignar(ref _Color, value, "Color"); }
        }
    }
    #endregion

    #region VLAV_ColorZona
    /// <summary>
    /// Vista VLAV_ColorZonas: código de color de cada zona (el color de su tipo de zona)
    /// </summary>
    [Table(Name = "VLAV_ColorZonas")]
    public partial class VLAV_ColorZona
    {
        /// <summary>
        /// No member is marked IsPrimaryKey and the setters only store values, so rows from this
        /// view are read but not tracked for changes.
        /// </summary>
        private int? _IDZona;
        private string _CodigoColor;

        [Column(Storage = "_IDZona", DbType = "Int")]
        public int? IDZona
        {
            get { return _IDZona; }
            set { _IDZona = value; }
        }

        [Column(Storage = "_CodigoColor", DbType = "NVarChar(50)")]
        public string CodigoColor
        {
            get { return _CodigoColor; }
            set { _CodigoColor = value; }
        }
    }
    #endregion

    #region TAR_Tarificacion
    /// <summary>
    /// Llamada tarificada hecha desde una zona
    /// </summary>
    [Table(Name = "TAR_Tarificacion")]
    public partial class TAR_Tarificacion : EntidadBD
    {
        private int _ID;
        private int _IDZona;

        /// <summary>
        /// This table has no property on BDDataContext; its rows are reached through
        /// PLA_Zona.TAR_Tarificacions or GetTable.
        /// </summary>
        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get { return _ID; }
            set { Asignar(ref _ID, value, "ID"); }
        }

        /// <summary>
        /// IDZona is a plain column with no reference back to PLA_Zona, so the link to the zone
        /// rests on this value alone.
        /// </summary>
        [Column(Storage = "_IDZona", DbType = "Int NOT NULL")]
        public int IDZona
        {
            get { return _IDZona; }
            set { Asignar(ref _IDZona, value, "IDZona"); }
        }
    }
    #endregion

    #region TRA_Trabajador
    /// <summary>
    /// Trabajador: su ID es el de su persona (PAC_Persona); IDUsuario es su usuario del programa
    /// </summary>
    [Table(Name = "TRA_Trabajador")]
    public partial class TRA_Trabajador : EntidadBD
    {
        private int _ID;
        private int? _IDUsuario;

        /// <summary>
        /// ID is not generated: the caller sets it to the ID of the trabajador's PAC_Persona before
        /// inserting.
        /// </summary>
        [Column(Storage = "_ID", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int ID
        {
            get { return _ID; }
            set { Asignar(ref _ID, value, "ID"); }
        }

        /// <summary>
        /// Null means the trabajador has no user of the program.
        /// </summary>
        [Column(Storage = "_IDUsuario", DbType = "Int")]
        public int? IDUsuario
        {
            get { return _IDUsuario; }
            set { Asignar(ref _IDUsuario, value, "IDUsuario"); }
        }
    }
    #endregion
}
