/*
 * Maps the centre's zone tree and its places for LINQ to SQL: zones (each with a type, an optional
 * parent, place and image), zone types, place types, place services, places and place assignments.
 * Each two-way association is kept consistent from both ends. The reference setter on the child
 * moves it between the parents' EntitySets and copies the parent's ID into the foreign key field.
 * Each parent builds its EntitySet with attach and detach handlers that call that same setter, so
 * adding to or removing from a collection re-points the child. Key columns backed by a reference
 * go through AsignarClave, so once the reference is loaded or set, the key can change only through
 * the reference. Images, place types on zone types and place services are one-way references that
 * set only the key.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BD
{
    #region PLA_Zona
    /// <summary>
    /// Zona del árbol del centro: un plano o un área dentro de un plano
    /// </summary>
    [Table(Name = "PLA_Zona")]
    public partial class PLA_Zona : EntidadBD
    {
        private int _ID;
        private string _Nombre;
        private string _Descripcion;
        private int _IDTipoZona;
        private int? _IDPadre;
        private int? _IDPlaza;
        private int _Posicion;
        private int? _IDImagen;
        private string _Configuracion;
        /// <summary>
        /// EntityRef is a struct. Left at its default it holds no value, and
        /// HasLoadedOrAssignedValue stays false until LINQ to SQL loads it or a setter assigns it.
        /// </summary>
        private EntityRef<PLA_TipoZona> _PLA_TipoZona;
        private EntityRef<PLA_Zona> _IDPadrePLA_Zona;
        private EntitySet<PLA_Zona> _PLA_Zona_PLA_Zonas;
        private EntityRef<PLA_Plaza> _PLA_Plaza;
        private EntityRef<PAC_Imagen> _PAC_Imagen;
        private EntitySet<REC_Recurso> _REC_Recursos;
        /// <summary>
        /// This set is created inline with no handlers, unlike the two sets built in the
        /// constructor, so items added here keep their own IDZona.
        /// </summary>
        private EntitySet<TAR_Tarificacion> _TAR_Tarificacions = new EntitySet<TAR_Tarificacion>();

        /// <summary>
        /// The handlers have to be given when each EntitySet is constructed. LINQ to SQL creates
        /// zones through this parameterless constructor, so loaded zones get the handlers too.
        /// </summary>
        public PLA_Zona()
        {
            _PLA_Zona_PLA_Zonas = new EntitySet<PLA_Zona>(attach_PLA_Zona_PLA_Zonas, detach_PLA_Zona_PLA_Zonas);
            _REC_Recursos = new EntitySet<REC_Recurso>(attach_REC_Recursos, detach_REC_Recursos);
        }

        #region Columnas
        /// <summary>
        /// The database generates this value and it is copied back after insert. A new zone reads 0
        /// until SubmitChanges, and child zones linked to it before then take 0 as their IDPadre.
        /// </summary>
        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get { return _ID; }
            set { Asignar(ref _ID, value, "ID"); }
        }

        /// <summary>
        /// Declared as NVarChar(50) NOT NULL; the setter does not trim the name or check its length
        /// or null.
        /// </summary>
        [Column(Storage = "_Nombre", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Nombre
        {
            get { return _Nombre; }
            set { Asignar(ref _Nombre, value, "Nombre"); }
        }

        [Column(Storage = "_Descripcion", DbType = "NVarChar(255)")]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { Asignar(ref _Descripcion, value, "Descripcion"); }
        }

        [Column(Storage = "_IDTipoZona", DbType = "Int NOT NULL")]
        public int IDTipoZona
        {
            get { return _IDTipoZona; }
            // Once PLA_TipoZona is loaded or assigned, a different IDTipoZona throws
            // ForeignKeyReferenceAlreadyHasValueException. For example, a zone with type 3 whose
            // type has been read can take 3 again silently but not 4. Change the type through
            // PLA_TipoZona instead.
            set { AsignarClave(ref _IDTipoZona, value, "IDTipoZona", _PLA_TipoZona.HasLoadedOrAssignedValue); }
        }

        [Column(Storage = "_IDPadre", DbType = "Int")]
        public int? IDPadre
        {
            get { return _IDPadre; }
            // The same rule applies to the parent. Null leaves the zone without a parent, at the
            // top of the tree.
            set { AsignarClave(ref _IDPadre, value, "IDPadre", _IDPadrePLA_Zona.HasLoadedOrAssignedValue); }
        }

        [Column(Storage = "_IDPlaza", DbType = "Int")]
        public int? IDPlaza
        {
            get { return _IDPlaza; }
            set { AsignarClave(ref _IDPlaza, value, "IDPlaza", _PLA_Plaza.HasLoadedOrAssignedValue); }
        }

        /// <summary>
        /// Plain column: the setter only stores the number and does not renumber sibling zones.
        /// </summary>
        [Column(Storage = "_Posicion", DbType = "Int NOT NULL")]
        public int Posicion
        {
            get { return _Posicion; }
            set { Asignar(ref _Posicion, value, "Posicion"); }
        }

        [Column(Storage = "_IDImagen", DbType = "Int")]
        public int? IDImagen
        {
            get { return _IDImagen; }
            set { AsignarClave(ref _IDImagen, value, "IDImagen", _PAC_Imagen.HasLoadedOrAssignedValue); }
        }

        /// <summary>
        /// XML de la configuración de la zona (ver LeerConfiguracion)
        /// </summary>
        [Column(Storage = "_Configuracion", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never)]
        public string Configuracion
        {
            // Kept out of concurrency checks, so saving a zone does not test whether its XML was
            // changed by someone else since it was read.
            get { return _Configuracion; }
            set { Asignar(ref _Configuracion, value, "Configuracion"); }
        }
        #endregion

        #region Asociaciones
        [Association(Name = "PLA_TipoZona_PLA_Zona", Storage = "_PLA_TipoZona", ThisKey = "IDTipoZona", OtherKey = "ID", IsForeignKey = true)]
        public PLA_TipoZona PLA_TipoZona
        {
            get { return _PLA_TipoZona.Entity; }
            set
            {
                PLA_TipoZona previousValue = _PLA_TipoZona.Entity;
                // The second test lets the first assignment through on an unloaded reference even
                // when the value matches, which marks the reference assigned and syncs IDTipoZona.
                if (previousValue != value || !_PLA_TipoZona.HasLoadedOrAssignedValue)
                {
                    // SendPropertyChanging runs before any field changes, so the change tracker
                    // can record the zone's original state first.
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // Entity is cleared before Remove because Remove runs the old type's
                        // detach_PLA_Zonas, which sets this property to null again. That nested
                        // call then sees null on both sides of an assigned reference and returns
                        // at once.
                        _PLA_TipoZona.Entity = null;
                        previousValue.PLA_Zonas.Remove(this);
                    }
                    // Entity is set before Add because Add runs the new type's attach_PLA_Zonas,
                    // which assigns this same type back. The nested call finds the value already
                    // in place and does nothing.
                    _PLA_TipoZona.Entity = value;
                    if (value != null)
                    {
                        value.PLA_Zonas.Add(this);
                        // The field is written directly because AsignarClave would throw now that
                        // the reference is assigned, and no separate IDTipoZona notification is
                        // raised. For example, a type with ID 5 leaves IDTipoZona at 5.
                        _IDTipoZona = value.ID;
                    }
                    else
                    {
                        // IDTipoZona is NOT NULL, so a zone with no type keeps 0 as its key.
                        _IDTipoZona = default(int);
                    }
                    SendPropertyChanged("PLA_TipoZona");
                }
            }
        }

        /// <summary>
        /// Zona padre
        /// </summary>
        [Association(Name = "PLA_Zona_PLA_Zona", Storage = "_IDPadrePLA_Zona", ThisKey = "IDPadre", OtherKey = "ID", IsForeignKey = true)]
        public PLA_Zona IDPadrePLA_Zona
        {
            get { return _IDPadrePLA_Zona.Entity; }
            set
            {
                PLA_Zona previousValue = _IDPadrePLA_Zona.Entity;
                // Same two-way pattern as PLA_TipoZona, applied to the self-relation: the old
                // parent's PLA_Zona_PLA_Zonas loses this zone and the new parent's set gains it.
                if (previousValue != value || !_IDPadrePLA_Zona.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _IDPadrePLA_Zona.Entity = null;
                        previousValue.PLA_Zona_PLA_Zonas.Remove(this);
                    }
                    _IDPadrePLA_Zona.Entity = value;
                    if (value != null)
                    {
                        value.PLA_Zona_PLA_Zonas.Add(this);
                        // For example, moving a zone under a parent with ID 10 sets IDPadre to 10.
                        // The zone's own children keep pointing at it, so they move with it.
                        _IDPadre = value.ID;
                    }
                    else
                    {
                        // A null parent makes this a top zone. Unlike IDTipoZona, this nullable
                        // key becomes null, not 0.
                        _IDPadre = default(int?);
                    }
                    SendPropertyChanged("IDPadrePLA_Zona");
                }
            }
        }

        /// <summary>
        /// Zonas hijas
        /// </summary>
        [Association(Name = "PLA_Zona_PLA_Zona", Storage = "_PLA_Zona_PLA_Zonas", ThisKey = "ID", OtherKey = "IDPadre")]
        public EntitySet<PLA_Zona> PLA_Zona_PLA_Zonas
        {
            get { return _PLA_Zona_PLA_Zonas; }
            // Assign replaces the contents, not the EntitySet object, so the handlers given in the
            // constructor stay in place and each child removed or added goes through detach or
            // attach.
            set { _PLA_Zona_PLA_Zonas.Assign(value); }
        }

        [Association(Name = "PLA_Plaza_PLA_Zona", Storage = "_PLA_Plaza", ThisKey = "IDPlaza", OtherKey = "ID", IsForeignKey = true)]
        public PLA_Plaza PLA_Plaza
        {
            get { return _PLA_Plaza.Entity; }
            set
            {
                PLA_Plaza previousValue = _PLA_Plaza.Entity;
                // Same pattern as PLA_TipoZona for the place: the zone leaves the old place's
                // PLA_Zonas and joins the new place's set.
                if (previousValue != value || !_PLA_Plaza.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _PLA_Plaza.Entity = null;
                        previousValue.PLA_Zonas.Remove(this);
                    }
                    _PLA_Plaza.Entity = value;
                    if (value != null)
                    {
                        value.PLA_Zonas.Add(this);
                        _IDPlaza = value.ID;
                    }
                    else
                    {
                        // A zone without a place gets a null IDPlaza.
                        _IDPlaza = default(int?);
                    }
                    SendPropertyChanged("PLA_Plaza");
                }
            }
        }

        /// <summary>
        /// Imagen del plano
        /// </summary>
        [Association(Name = "PAC_Imagen_PLA_Zona", Storage = "_PAC_Imagen", ThisKey = "IDImagen", OtherKey = "ID", IsForeignKey = true)]
        public PAC_Imagen PAC_Imagen
        {
            get { return _PAC_Imagen.Entity; }
            set
            {
                // One-way reference: PAC_Imagen keeps no collection of zones, so the setter only
                // stores the reference and copies the key.
                if (_PAC_Imagen.Entity != value || !_PAC_Imagen.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    _PAC_Imagen.Entity = value;
                    // For example, an image with ID 12 gives IDImagen 12, null gives null, and an
                    // image not yet inserted gives 0.
                    _IDImagen = value != null ? value.ID : default(int?);
                    SendPropertyChanged("PAC_Imagen");
                }
            }
        }

        [Association(Name = "PLA_Zona_REC_Recurso", Storage = "_REC_Recursos", ThisKey = "ID", OtherKey = "IDZona")]
        public EntitySet<REC_Recurso> REC_Recursos
        {
            get { return _REC_Recursos; }
            // Same Assign behaviour as for the child zones: each resource added or removed goes
            // through the handlers below.
            set { _REC_Recursos.Assign(value); }
        }

        /// <summary>
        /// Llamadas tarificadas de la zona
        /// </summary>
        [Association(Name = "PLA_Zona_TAR_Tarificacion", Storage = "_TAR_Tarificacions", ThisKey = "ID", OtherKey = "IDZona")]
        public EntitySet<TAR_Tarificacion> TAR_Tarificacions
        {
            get { return _TAR_Tarificacions; }
            // Assign here runs no handlers, since this set was created without them.
            set { _TAR_Tarificacions.Assign(value); }
        }

        /// <summary>
        /// The EntitySet calls this when a child is added. SendPropertyChanging marks this parent
        /// as changing. Setting the child's IDPadrePLA_Zona then removes it from any previous
        /// parent's set and sets its IDPadre to this zone's ID.
        /// </summary>
        private void attach_PLA_Zona_PLA_Zonas(PLA_Zona entity)
        {
            SendPropertyChanging();
            entity.IDPadrePLA_Zona = this;
        }

        /// <summary>
        /// Called when a child is removed. The child's reference and IDPadre become null, so
        /// removing a zone from its parent's set makes it a top zone rather than deleting its row.
        /// </summary>
        private void detach_PLA_Zona_PLA_Zonas(PLA_Zona entity)
        {
            SendPropertyChanging();
            entity.IDPadrePLA_Zona = null;
        }

        /// <summary>
        /// Called when a resource is added. It points the resource's PLA_Zona reference at this
        /// zone, the way attach_PLA_Zona_PLA_Zonas does for child zones.
        /// </summary>
        private void attach_REC_Recursos(REC_Recurso entity)
        {
            SendPropertyChanging();
            entity.PLA_Zona = this;
        }

        /// <summary>
        /// Sets the resource's PLA_Zona to null when it leaves this zone's set.
        /// </summary>
        private void detach_REC_Recursos(REC_Recurso entity)
        {
            SendPropertyChanging();
            entity.PLA_Zona = null;
        }
        #endregion
    }
    #endregion

    #region PLA_TipoZona
    [Table(Name = "PLA_TipoZona")]
    public partial class PLA_TipoZona : EntidadBD
    {
        private int _ID;
        private string _Nombre;
        private string _Descripcion;
        private int? _IDImagen;
        private bool? _TienePlano;
        private bool _TienePosicionEnPlano;
        private int? _Color;
        private int? _IDTipoPlaza;
        private EntityRef<PAC_Imagen> _PAC_Imagen;
        private EntityRef<PLA_TipoPlaza> _PLA_TipoPlaza;
        private EntitySet<PLA_Zona> _PLA_Zonas;

        public PLA_TipoZona()
        {
            // The handlers re-point each zone's PLA_TipoZona as it is added to or removed from
            // this set.
            _PLA_Zonas = new EntitySet<PLA_Zona>(attach_PLA_Zonas, detach_PLA_Zonas);
        }

        #region Columnas
        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get { return _ID; }
            set { Asignar(ref _ID, value, "ID"); }
        }

        [Column(Storage = "_Nombre", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Nombre
        {
            get { return _Nombre; }
            set { Asignar(ref _Nombre, value, "Nombre"); }
        }

        [Column(Storage = "_Descripcion", DbType = "NVarChar(255)")]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { Asignar(ref _Descripcion, value, "Descripcion"); }
        }

        [Column(Storage = "_IDImagen", DbType = "Int")]
        public int? IDImagen
        {
            get { return _IDImagen; }
            // Can change only while PAC_Imagen is neither loaded nor assigned; otherwise set
            // PAC_Imagen instead.
            set { AsignarClave(ref _IDImagen, value, "IDImagen", _PAC_Imagen.HasLoadedOrAssignedValue); }
        }

        /// <summary>
        /// Las zonas de este tipo pueden tener plano (null cuenta como no)
        /// </summary>
        [Column(Storage = "_TienePlano", DbType = "Bit")]
        public bool? TienePlano
        {
            get { return _TienePlano; }
            set { Asignar(ref _TienePlano, value, "TienePlano"); }
        }

        /// <summary>
        /// Las zonas de este tipo son áreas dibujadas en el plano de su padre
        /// </summary>
        [Column(Storage = "_TienePosicionEnPlano", DbType = "Bit NOT NULL")]
        public bool TienePosicionEnPlano
        {
            get { return _TienePosicionEnPlano; }
            set { Asignar(ref _TienePosicionEnPlano, value, "TienePosicionEnPlano"); }
        }

        /// <summary>
        /// Color ARGB de las áreas en el plano
        /// </summary>
        [Column(Storage = "_Color", DbType = "Int")]
        public int? Color
        {
            get { return _Color; }
            set { Asignar(ref _Color, value, "Color"); }
        }

        [Column(Storage = "_IDTipoPlaza", DbType = "Int")]
        public int? IDTipoPlaza
        {
            get { return _IDTipoPlaza; }
            // Same restriction as IDImagen, applied to PLA_TipoPlaza.
            set { AsignarClave(ref _IDTipoPlaza, value, "IDTipoPlaza", _PLA_TipoPlaza.HasLoadedOrAssignedValue); }
        }
        #endregion

        #region Asociaciones
        [Association(Name = "PAC_Imagen_PLA_TipoZona", Storage = "_PAC_Imagen", ThisKey = "IDImagen", OtherKey = "ID", IsForeignKey = true)]
        public PAC_Imagen PAC_Imagen
        {
            get { return _PAC_Imagen.Entity; }
            set
            {
                // One-way reference, as with the zone's image: only the reference and IDImagen
                // change.
                if (_PAC_Imagen.Entity != value || !_PAC_Imagen.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    _PAC_Imagen.Entity = value;
                    _IDImagen = value != null ? value.ID : default(int?);
                    SendPropertyChanged("PAC_Imagen");
                }
            }
        }

        [Association(Name = "PLA_TipoPlaza_PLA_TipoZona", Storage = "_PLA_TipoPlaza", ThisKey = "IDTipoPlaza", OtherKey = "ID", IsForeignKey = true)]
        public PLA_TipoPlaza PLA_TipoPlaza
        {
            get { return _PLA_TipoPlaza.Entity; }
            set
            {
                // PLA_TipoPlaza keeps no collection of zone types, so only the reference and
                // IDTipoPlaza change. For example, a place type with ID 2 gives IDTipoPlaza 2.
                if (_PLA_TipoPlaza.Entity != value || !_PLA_TipoPlaza.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    _PLA_TipoPlaza.Entity = value;
                    _IDTipoPlaza = value != null ? value.ID : default(int?);
                    SendPropertyChanged("PLA_TipoPlaza");
                }
            }
        }

        [Association(Name = "PLA_TipoZona_PLA_Zona", Storage = "_PLA_Zonas", ThisKey = "ID", OtherKey = "IDTipoZona")]
        public EntitySet<PLA_Zona> PLA_Zonas
        {
            get { return _PLA_Zonas; }
            set { _PLA_Zonas.Assign(value); }
        }

        private void attach_PLA_Zonas(PLA_Zona entity)
        {
            // Adding a zone to this set sets its PLA_TipoZona, which takes it out of its old
            // type's set and copies this type's ID into IDTipoZona.
            SendPropertyChanging();
            entity.PLA_TipoZona = this;
        }

        private void detach_PLA_Zonas(PLA_Zona entity)
        {
            // Removing a zone clears its type and leaves IDTipoZona at 0, since that key is not
            // nullable.
            SendPropertyChanging();
            entity.PLA_TipoZona = null;
        }
        #endregion
    }
    #endregion

    #region PLA_TipoPlaza
    [Table(Name = "PLA_TipoPlaza")]
    public partial class PLA_TipoPlaza : EntidadBD
    {
        private int _ID;
        private string _Nombre;
        private string _Descripcion;
        private int? _IDServicioPlaza;
        private EntityRef<PLA_ServicioPlaza> _PLA_ServicioPlaza;
        private EntitySet<PLA_Plaza> _PLA_Plazas;

        public PLA_TipoPlaza()
        {
            // The handlers make adding a place to this set re-point that place's PLA_TipoPlaza.
            _PLA_Plazas = new EntitySet<PLA_Plaza>(attach_PLA_Plazas, detach_PLA_Plazas);
        }

        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get { return _ID; }
            set { Asignar(ref _ID, value, "ID"); }
        }

        [Column(Storage = "_Nombre", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Nombre
        {
            get { return _Nombre; }
            set { Asignar(ref _Nombre, value, "Nombre"); }
        }

        [Column(Storage = "_Descripcion", DbType = "NVarChar(255)")]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { Asignar(ref _Descripcion, value, "Descripcion"); }
        }

        [Column(Storage = "_IDServicioPlaza", DbType = "Int")]
        public int? IDServicioPlaza
        {
            get { return _IDServicioPlaza; }
            // Fixed once PLA_ServicioPlaza is loaded or assigned; change the service through that
            // property.
            set { AsignarClave(ref _IDServicioPlaza, value, "IDServicioPlaza", _PLA_ServicioPlaza.HasLoadedOrAssignedValue); }
        }

        [Association(Name = "PLA_ServicioPlaza_PLA_TipoPlaza", Storage = "_PLA_ServicioPlaza", ThisKey = "IDServicioPlaza", OtherKey = "ID", IsForeignKey = true)]
        public PLA_ServicioPlaza PLA_ServicioPlaza
        {
            get { return _PLA_ServicioPlaza.Entity; }
            set
            {
                // One-way reference: PLA_ServicioPlaza has no collection of place types.
                if (_PLA_ServicioPlaza.Entity != value || !_PLA_ServicioPlaza.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    _PLA_ServicioPlaza.Entity = value;
                    // For example, the service with ID -1 gives IDServicioPlaza -1, and null gives
                    // null.
                    _IDServicioPlaza = value != null ? value.ID : default(int?);
                    SendPropertyChanged("PLA_ServicioPlaza");
                }
            }
        }

        [Association(Name = "PLA_TipoPlaza_PLA_Plaza", Storage = "_PLA_Plazas", ThisKey = "ID", OtherKey = "IDTipoPlaza")]
        public EntitySet<PLA_Plaza> PLA_Plazas
        {
            get { return _PLA_Plazas; }
            set { _PLA_Plazas.Assign(value); }
        }

        private void attach_PLA_Plazas(PLA_Plaza entity)
        {
            SendPropertyChanging();
            // Adding a place to this set moves it here and sets its IDTipoPlaza to this type's ID.
            entity.PLA_TipoPlaza = this;
        }

        private void detach_PLA_Plazas(PLA_Plaza entity)
        {
            SendPropertyChanging();
            // Removing a place leaves its IDTipoPlaza at 0, the default for a NOT NULL key.
            entity.PLA_TipoPlaza = null;
        }
    }
    #endregion

    #region PLA_ServicioPlaza
    /// <summary>
    /// Servicio de las plazas (el -1 es el alojamiento)
    /// </summary>
    [Table(Name = "PLA_ServicioPlaza")]
    public partial class PLA_ServicioPlaza : EntidadBD
    {
        private int _ID;
        private string _Nombre;

        /// <summary>
        /// Not an identity column, so callers choose the ID, negative values included, as with the
        /// -1 service.
        /// </summary>
        [Column(Storage = "_ID", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int ID
        {
            get { return _ID; }
            set { Asignar(ref _ID, value, "ID"); }
        }

        [Column(Storage = "_Nombre", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Nombre
        {
            get { return _Nombre; }
            set { Asignar(ref _Nombre, value, "Nombre"); }
        }
    }
    #endregion

    #region PLA_Plaza
    [Table(Name = "PLA_Plaza")]
    public partial class PLA_Plaza : EntidadBD
    {
        private int _ID;
        private string _Nombre;
        private string _Descripcion;
        private int _IDTipoPlaza;
        private EntityRef<PLA_TipoPlaza> _PLA_TipoPlaza;
        private EntitySet<PLA_Zona> _PLA_Zonas;

        public PLA_Plaza()
        {
            // The handlers make adding a zone to this set re-point that zone's PLA_Plaza.
            _PLA_Zonas = new EntitySet<PLA_Zona>(attach_PLA_Zonas, detach_PLA_Zonas);
        }

        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get { return _ID; }
            set { Asignar(ref _ID, value, "ID"); }
        }

        [Column(Storage = "_Nombre", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Nombre
        {
            get { return _Nombre; }
            set { Asignar(ref _Nombre, value, "Nombre"); }
        }

        [Column(Storage = "_Descripcion", DbType = "NVarChar(255)")]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { Asignar(ref _Descripcion, value, "Descripcion"); }
        }

        [Column(Storage = "_IDTipoPlaza", DbType = "Int NOT NULL")]
        public int IDTipoPlaza
        {
            get { return _IDTipoPlaza; }
            // Fixed once PLA_TipoPlaza is loaded or assigned; set PLA_TipoPlaza to change the
            // type.
            set { AsignarClave(ref _IDTipoPlaza, value, "IDTipoPlaza", _PLA_TipoPlaza.HasLoadedOrAssignedValue); }
        }

        [Association(Name = "PLA_TipoPlaza_PLA_Plaza", Storage = "_PLA_TipoPlaza", ThisKey = "IDTipoPlaza", OtherKey = "ID", IsForeignKey = true)]
        public PLA_TipoPlaza PLA_TipoPlaza
        {
            get { return _PLA_TipoPlaza.Entity; }
            set
            {
                // Same two-way pattern as PLA_Zona.PLA_TipoZona: the old type's PLA_Plazas loses
                // this place and the new type's set gains it. Clearing Entity before Remove and
                // setting it before Add makes the nested calls from the handlers return without
                // changes.
                PLA_TipoPlaza previousValue = _PLA_TipoPlaza.Entity;
                if (previousValue != value || !_PLA_TipoPlaza.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _PLA_TipoPlaza.Entity = null;
                        previousValue.PLA_Plazas.Remove(this);
                    }
                    _PLA_TipoPlaza.Entity = value;
                    if (value != null)
                    {
                        value.PLA_Plazas.Add(this);
                        // For example, a type with ID 4 sets IDTipoPlaza to 4; no IDTipoPlaza
                        // notification is sent for it.
                        _IDTipoPlaza = value.ID;
                    }
                    else
                    {
                        // NOT NULL key, so a place without a type keeps 0.
                        _IDTipoPlaza = default(int);
                    }
                    SendPropertyChanged("PLA_TipoPlaza");
                }
            }
        }

        /// <summary>
        /// Zonas que tienen esta plaza
        /// </summary>
        [Association(Name = "PLA_Plaza_PLA_Zona", Storage = "_PLA_Zonas", ThisKey = "ID", OtherKey = "IDPlaza")]
        public EntitySet<PLA_Zona> PLA_Zonas
        {
            get { return _PLA_Zonas; }
            set { _PLA_Zonas.Assign(value); }
        }

        private void attach_PLA_Zonas(PLA_Zona entity)
        {
            SendPropertyChanging();
            // Adding a zone to this set sets its PLA_Plaza, which moves it away from any other
            // place and sets its IDPlaza to this place's ID.
            entity.PLA_Plaza = this;
        }

        private void detach_PLA_Zonas(PLA_Zona entity)
        {
            SendPropertyChanging();
            // Removing a zone from this set gives it a null IDPlaza; the zone itself remains.
            entity.PLA_Plaza = null;
        }
    }
    #endregion

    #region PLA_AsignacionPlaza
    /// <summary>
    /// Asignación de una plaza (solo se consulta si la plaza tiene alguna)
    /// </summary>
    [Table(Name = "PLA_AsignacionPlaza")]
    public partial class PLA_AsignacionPlaza : EntidadBD
    {
        private int _ID;
        private int _IDPlaza;

        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get { return _ID; }
            set { Asignar(ref _ID, value, "ID"); }
        }

        /// <summary>
        /// Plain column with no reference to PLA_Plaza, so it uses Asignar rather than AsignarClave
        /// and a change is never refused. Assignments do not appear in any place's collection.
        /// </summary>
        [Column(Storage = "_IDPlaza", DbType = "Int NOT NULL")]
        public int IDPlaza
        {
            get { return _IDPlaza; }
            set { Asignar(ref _IDPlaza, value, "IDPlaza"); }
        }
    }
    #endregion
}
