/*
 * Maps the REC tables to LINQ to SQL entity classes: resources with their type, state, parent
 * resource and zone; resource types and the rules for which parent types and zone types they
 * allow; incidents and their types; and notification rules. Each column property stores into its
 * private field through the inherited Asignar, or through AsignarClave for keys that have an
 * association. An association setter acts only when the new entity differs or the reference was
 * never loaded or assigned. It calls SendPropertyChanging before changing anything and
 * SendPropertyChanged after. Where both ends are mapped, the setters and the EntitySet attach and
 * detach callbacks update the opposite end, so a link made from either side ends up set on both.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BD
{
    #region REC_Recurso
    /// <summary>
    /// Recurso (dispositivo) instalado en una zona o pendiente de instalar
    /// </summary>
    [Table(Name = "REC_Recurso")]
    public partial class REC_Recurso : EntidadBD
    {
        private int _ID;
        private int _IDTipoRecurso;
        private int _IDTipoEstadoRecurso;
        private int? _IDRecursoPadre;
        private int? _IDZona;
        private string _NSerie;
        private string _Descripcion;
        private string _Configuracion;
        /// <summary>
        /// Each EntityRef holds one related row, and the key field next to it holds the same link
        /// as a number. The association setters write both. The key setters only pass AsignarClave
        /// a flag taken from the reference, never the reference itself.
        /// </summary>
        private EntityRef<REC_TipoRecurso> _REC_TipoRecurso;
        private EntityRef<REC_TipoEstadoRecurso> _REC_TipoEstadoRecurso;
        /// <summary>
        /// The parent reference and the children set below are the two ends of one
        /// self-association, REC_Recurso_REC_Recurso, joined by IDRecursoPadre to ID.
        /// </summary>
        private EntityRef<REC_Recurso> _IDRecursoPadreREC_Recurso;
        private EntitySet<REC_Recurso> _REC_Recurso_REC_Recursos;
        private EntityRef<PLA_Zona> _PLA_Zona;
        private EntitySet<RON_MarcaPlantilla> _RON_MarcaPlantillas;

        public REC_Recurso()
        {
            // The EntitySets are built here and not in field initializers because their attach and
            // detach callbacks are instance methods, which a field initializer cannot reference.
            _REC_Recurso_REC_Recursos = new EntitySet<REC_Recurso>(attach_REC_Recurso_REC_Recursos, detach_REC_Recurso_REC_Recursos);
            _RON_MarcaPlantillas = new EntitySet<RON_MarcaPlantilla>(attach_RON_MarcaPlantillas, detach_RON_MarcaPlantillas);
        }

        #region Columnas
        /// <summary>
        /// ID is an IDENTITY column generated by the database, and AutoSync.OnInsert reads it back
        /// after the insert. A new resource therefore has ID 0 until SubmitChanges inserts it.
        /// </summary>
        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get { return _ID; }
            set { Asignar(ref _ID, value, "ID"); }
        }

        [Column(Storage = "_IDTipoRecurso", DbType = "Int NOT NULL")]
        public int IDTipoRecurso
        {
            get { return _IDTipoRecurso; }
            // Unlike Asignar, AsignarClave is also passed
            // _REC_TipoRecurso.HasLoadedOrAssignedValue, the state of the reference this key
            // mirrors. Every key with an association in this file follows the same pattern.
            set { AsignarClave(ref _IDTipoRecurso, value, "IDTipoRecurso", _REC_TipoRecurso.HasLoadedOrAssignedValue); }
        }

        [Column(Storage = "_IDTipoEstadoRecurso", DbType = "Int NOT NULL")]
        public int IDTipoEstadoRecurso
        {
            get { return _IDTipoEstadoRecurso; }
            set { AsignarClave(ref _IDTipoEstadoRecurso, value, "IDTipoEstadoRecurso", _REC_TipoEstadoRecurso.HasLoadedOrAssignedValue); }
        }

        [Column(Storage = "_IDRecursoPadre", DbType = "Int")]
        public int? IDRecursoPadre
        {
            get { return _IDRecursoPadre; }
            // Nullable, so a resource without a parent stores null here rather than a placeholder
            // 0 as the NOT NULL type keys do.
            set { AsignarClave(ref _IDRecursoPadre, value, "IDRecursoPadre", _IDRecursoPadreREC_Recurso.HasLoadedOrAssignedValue); }
        }

        [Column(Storage = "_IDZona", DbType = "Int")]
        public int? IDZona
        {
            get { return _IDZona; }
            // IDZona and PLA_Zona are two views of the same link. Setting PLA_Zona rewrites this
            // field, and clearing the zone stores null rather than 0.
            set { AsignarClave(ref _IDZona, value, "IDZona", _PLA_Zona.HasLoadedOrAssignedValue); }
        }

        [Column(Storage = "_NSerie", DbType = "NVarChar(50)")]
        public string NSerie
        {
            get { return _NSerie; }
            set { Asignar(ref _NSerie, value, "NSerie"); }
        }

        [Column(Storage = "_Descripcion", DbType = "NVarChar(255)")]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { Asignar(ref _Descripcion, value, "Descripcion"); }
        }

        /// <summary>
        /// XML de la configuración del recurso (la leen y escriben las extensiones de PAComun)
        /// </summary>
        [Column(Storage = "_Configuracion", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never)]
        public string Configuracion
        {
            // UpdateCheck.Never leaves this column out of the optimistic concurrency check. A
            // change made elsewhere to this XML alone does not make SubmitChanges report a
            // conflict for the row.
            get { return _Configuracion; }
            set { Asignar(ref _Configuracion, value, "Configuracion"); }
        }
        #endregion

        #region Asociaciones
        [Association(Name = "REC_TipoRecurso_REC_Recurso", Storage = "_REC_TipoRecurso", ThisKey = "IDTipoRecurso", OtherKey = "ID", IsForeignKey = true)]
        public REC_TipoRecurso REC_TipoRecurso
        {
            get { return _REC_TipoRecurso.Entity; }
            set
            {
                // The second test matters on a fresh object: assigning null still runs the body,
                // and storing null into the EntityRef marks the reference as assigned.
                if (_REC_TipoRecurso.Entity != value || !_REC_TipoRecurso.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    _REC_TipoRecurso.Entity = value;
                    // REC_TipoRecurso keeps no list of resources, so only this side changes. A
                    // null type writes 0 into the NOT NULL key; for example, clearing a resource's
                    // type leaves IDTipoRecurso = 0.
                    _IDTipoRecurso = value != null ? value.ID : default(int);
                    SendPropertyChanged("REC_TipoRecurso");
                }
            }
        }

        [Association(Name = "REC_TipoEstadoRecurso_REC_Recurso", Storage = "_REC_TipoEstadoRecurso", ThisKey = "IDTipoEstadoRecurso", OtherKey = "ID", IsForeignKey = true)]
        public REC_TipoEstadoRecurso REC_TipoEstadoRecurso
        {
            get { return _REC_TipoEstadoRecurso.Entity; }
            set
            {
                if (_REC_TipoEstadoRecurso.Entity != value || !_REC_TipoEstadoRecurso.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    _REC_TipoEstadoRecurso.Entity = value;
                    // Same one-way pattern as the type link: a null state leaves
                    // IDTipoEstadoRecurso at 0.
                    _IDTipoEstadoRecurso = value != null ? value.ID : default(int);
                    SendPropertyChanged("REC_TipoEstadoRecurso");
                }
            }
        }

        /// <summary>
        /// Recurso padre
        /// </summary>
        [Association(Name = "REC_Recurso_REC_Recurso", Storage = "_IDRecursoPadreREC_Recurso", ThisKey = "IDRecursoPadre", OtherKey = "ID", IsForeignKey = true)]
        public REC_Recurso IDRecursoPadreREC_Recurso
        {
            get { return _IDRecursoPadreREC_Recurso.Entity; }
            set
            {
                // previousValue is read before anything changes because the EntityRef is
                // overwritten below and the old parent's children set must still be updated.
                REC_Recurso previousValue = _IDRecursoPadreREC_Recurso.Entity;
                if (previousValue != value || !_IDRecursoPadreREC_Recurso.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // The reference is cleared before Remove on purpose. Remove fires the old
                        // parent's detach callback, which sets this property to null again. The
                        // stored entity is already null and marked assigned, so that nested call
                        // does nothing instead of recursing.
                        _IDRecursoPadreREC_Recurso.Entity = null;
                        previousValue.REC_Recurso_REC_Recursos.Remove(this);
                    }
                    _IDRecursoPadreREC_Recurso.Entity = value;
                    if (value != null)
                    {
                        // The new parent is stored before Add for the same reason. Trace of
                        // child.IDRecursoPadreREC_Recurso = p: p is stored, p's children set
                        // receives the child, the attach callback sets
                        // child.IDRecursoPadreREC_Recurso = p again, and that call finds p already
                        // stored and stops.
                        value.REC_Recurso_REC_Recursos.Add(this);
                        // The key takes the parent's ID at this moment; for a parent not yet
                        // inserted, that is still 0.
                        _IDRecursoPadre = value.ID;
                    }
                    else
                    {
                        // No parent maps to a null key, not 0.
                        _IDRecursoPadre = default(int?);
                    }
                    SendPropertyChanged("IDRecursoPadreREC_Recurso");
                }
            }
        }

        /// <summary>
        /// Recursos hijos
        /// </summary>
        [Association(Name = "REC_Recurso_REC_Recurso", Storage = "_REC_Recurso_REC_Recursos", ThisKey = "ID", OtherKey = "IDRecursoPadre")]
        public EntitySet<REC_Recurso> REC_Recurso_REC_Recursos
        {
            get { return _REC_Recurso_REC_Recursos; }
            // Assign changes the contents of the existing set and never replaces the field, so the
            // set built in the constructor, with its callbacks, is the one kept.
            set { _REC_Recurso_REC_Recursos.Assign(value); }
        }

        [Association(Name = "PLA_Zona_REC_Recurso", Storage = "_PLA_Zona", ThisKey = "IDZona", OtherKey = "ID", IsForeignKey = true)]
        public PLA_Zona PLA_Zona
        {
            get { return _PLA_Zona.Entity; }
            set
            {
                // Same two-sided update as the parent link, with the zone's REC_Recursos as the
                // other end. The reference is cleared before Remove and set before Add so the zone
                // side's nested call finds nothing to change.
                PLA_Zona previousValue = _PLA_Zona.Entity;
                if (previousValue != value || !_PLA_Zona.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _PLA_Zona.Entity = null;
                        previousValue.REC_Recursos.Remove(this);
                    }
                    _PLA_Zona.Entity = value;
                    if (value != null)
                    {
                        value.REC_Recursos.Add(this);
                        // Moving a resource from zone A to zone B removes it from A.REC_Recursos,
                        // adds it to B.REC_Recursos and sets IDZona to B's ID.
                        _IDZona = value.ID;
                    }
                    else
                    {
                        _IDZona = default(int?);
                    }
                    SendPropertyChanged("PLA_Zona");
                }
            }
        }

        [Association(Name = "REC_Recurso_RON_MarcaPlantilla", Storage = "_RON_MarcaPlantillas", ThisKey = "ID", OtherKey = "IDRecurso")]
        public EntitySet<RON_MarcaPlantilla> RON_MarcaPlantillas
        {
            // Rows of RON_MarcaPlantilla whose IDRecurso equals this ID. Adding or removing one
            // goes through the callbacks below.
            get { return _RON_MarcaPlantillas; }
            set { _RON_MarcaPlantillas.Assign(value); }
        }

        private void attach_REC_Recurso_REC_Recursos(REC_Recurso entity)
        {
            // Runs when a resource is added to this resource's children set, either directly or
            // from the child's own parent setter. SendPropertyChanging is called on this parent
            // before the child's parent reference is pointed here.
            SendPropertyChanging();
            entity.IDRecursoPadreREC_Recurso = this;
        }

        private void detach_REC_Recurso_REC_Recursos(REC_Recurso entity)
        {
            SendPropertyChanging();
            // Removing a child from the set clears its parent, which sets its IDRecursoPadre to
            // null. The child row itself is not deleted by this code.
            entity.IDRecursoPadreREC_Recurso = null;
        }

        private void attach_RON_MarcaPlantillas(RON_MarcaPlantilla entity)
        {
            SendPropertyChanging();
            // Adding a mark to this set points the mark's REC_Recurso at this resource, the same
            // way children are handled above.
            entity.REC_Recurso = this;
        }

        private void detach_RON_MarcaPlantillas(RON_MarcaPlantilla entity)
        {
            SendPropertyChanging();
            // Removing a mark from the set sets its REC_Recurso to null.
            entity.REC_Recurso = null;
        }
        #endregion
    }
    #endregion

    #region REC_TipoRecurso
    [Table(Name = "REC_TipoRecurso")]
    public partial class REC_TipoRecurso : EntidadBD
    {
        /// <summary>
        /// ID is neither IDENTITY nor IsDbGenerated, so type IDs are chosen by the caller before
        /// insert.
        /// </summary>
        private int _ID;
        private string _Nombre;
        private string _Referencia;
        private bool _Instalable;
        private int? _IDImagen;
        private EntityRef<PAC_Imagen> _PAC_Imagen;
        private EntityRef<REC_TipoRecursoPadre> _REC_TipoRecursoPadre;
        private EntitySet<REC_TipoRecurso_TipoRecursoPadre> _REC_TipoRecurso_TipoRecursoPadres;
        /// <summary>
        /// This set is created without attach or detach callbacks, and REC_TipoRecurso_TipoZona has
        /// no reference back to the type. Adding a row here leaves its IDTipoRecurso as it is, so
        /// the row's key has to be set explicitly.
        /// </summary>
        private EntitySet<REC_TipoRecurso_TipoZona> _REC_TipoRecurso_TipoZonas = new EntitySet<REC_TipoRecurso_TipoZona>();

        public REC_TipoRecurso()
        {
            // Only this set is built in the constructor, because only it has instance-method
            // callbacks.
            _REC_TipoRecurso_TipoRecursoPadres = new EntitySet<REC_TipoRecurso_TipoRecursoPadre>(attach_REC_TipoRecurso_TipoRecursoPadres, detach_REC_TipoRecurso_TipoRecursoPadres);
        }

        #region Columnas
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

        [Column(Storage = "_Referencia", DbType = "NVarChar(50)")]
        public string Referencia
        {
            get { return _Referencia; }
            set { Asignar(ref _Referencia, value, "Referencia"); }
        }

        /// <summary>
        /// Los recursos de este tipo se instalan en zonas
        /// </summary>
        [Column(Storage = "_Instalable", DbType = "Bit NOT NULL")]
        public bool Instalable
        {
            get { return _Instalable; }
            set { Asignar(ref _Instalable, value, "Instalable"); }
        }

        [Column(Storage = "_IDImagen", DbType = "Int")]
        public int? IDImagen
        {
            get { return _IDImagen; }
            // A type may have no image; clearing PAC_Imagen sets this to null.
            set { AsignarClave(ref _IDImagen, value, "IDImagen", _PAC_Imagen.HasLoadedOrAssignedValue); }
        }
        #endregion

        #region Asociaciones
        [Association(Name = "PAC_Imagen_REC_TipoRecurso", Storage = "_PAC_Imagen", ThisKey = "IDImagen", OtherKey = "ID", IsForeignKey = true)]
        public PAC_Imagen PAC_Imagen
        {
            get { return _PAC_Imagen.Entity; }
            set
            {
                // One-way link: PAC_Imagen keeps no list of types, so only the reference and key
                // here change.
                if (_PAC_Imagen.Entity != value || !_PAC_Imagen.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    _PAC_Imagen.Entity = value;
                    _IDImagen = value != null ? value.ID : default(int?);
                    SendPropertyChanged("PAC_Imagen");
                }
            }
        }

        /// <summary>
        /// Presente si los recursos de este tipo admiten recursos hijos
        /// </summary>
        [Association(Name = "REC_TipoRecurso_REC_TipoRecursoPadre", Storage = "_REC_TipoRecursoPadre", ThisKey = "ID", OtherKey = "IDTipoRecurso", IsUnique = true, IsForeignKey = false)]
        public REC_TipoRecursoPadre REC_TipoRecursoPadre
        {
            // One-to-one with REC_TipoRecursoPadre, whose primary key is this type's ID.
            // IsForeignKey is false because the key lives in that other table, so this setter
            // writes no key field of its own.
            get { return _REC_TipoRecursoPadre.Entity; }
            set
            {
                REC_TipoRecursoPadre previousValue = _REC_TipoRecursoPadre.Entity;
                if (previousValue != value || !_REC_TipoRecursoPadre.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _REC_TipoRecursoPadre.Entity = null;
                        // The old row's back reference is cleared after this reference is nulled.
                        // Its nested call back into this setter then finds null already stored and
                        // stops, and that row's IDTipoRecurso becomes 0.
                        previousValue.REC_TipoRecurso = null;
                    }
                    // Trace of t.REC_TipoRecursoPadre = p: p is stored, then p.REC_TipoRecurso = t
                    // runs and copies t.ID into p.IDTipoRecurso. That setter sets
                    // t.REC_TipoRecursoPadre = p again, which stops because p is already stored.
                    _REC_TipoRecursoPadre.Entity = value;
                    if (value != null)
                    {
                        value.REC_TipoRecurso = this;
                    }
                    SendPropertyChanged("REC_TipoRecursoPadre");
                }
            }
        }

        /// <summary>
        /// Tipos de zona en los que se pueden instalar los recursos de este tipo; sin ninguno, en cualquiera
        /// </summary>
        [Association(Name = "REC_TipoRecurso_REC_TipoRecurso_TipoZona", Storage = "_REC_TipoRecurso_TipoZonas", ThisKey = "ID", OtherKey = "IDTipoRecurso")]
        public EntitySet<REC_TipoRecurso_TipoZona> REC_TipoRecurso_TipoZonas
        {
            get { return _REC_TipoRecurso_TipoZonas; }
            set { _REC_TipoRecurso_TipoZonas.Assign(value); }
        }

        /// <summary>
        /// Tipos que pueden ser padre de los recursos de este tipo
        /// </summary>
        [Association(Name = "REC_TipoRecurso_REC_TipoRecurso_TipoRecursoPadre", Storage = "_REC_TipoRecurso_TipoRecursoPadres", ThisKey = "ID", OtherKey = "IDTipoRecurso")]
        public EntitySet<REC_TipoRecurso_TipoRecursoPadre> REC_TipoRecurso_TipoRecursoPadres
        {
            // Rows whose IDTipoRecurso is this type. Each row names one allowed parent type
            // through IDTipoRecursoPadre.
            get { return _REC_TipoRecurso_TipoRecursoPadres; }
            set { _REC_TipoRecurso_TipoRecursoPadres.Assign(value); }
        }

        private void attach_REC_TipoRecurso_TipoRecursoPadres(REC_TipoRecurso_TipoRecursoPadre entity)
        {
            SendPropertyChanging();
            // Adding a row to this set points its REC_TipoRecurso here, which also copies this
            // type's ID into the row's IDTipoRecurso.
            entity.REC_TipoRecurso = this;
        }

        private void detach_REC_TipoRecurso_TipoRecursoPadres(REC_TipoRecurso_TipoRecursoPadre entity)
        {
            SendPropertyChanging();
            // Removing a row clears its type and sets its IDTipoRecurso to 0. The row is not
            // deleted here.
            entity.REC_TipoRecurso = null;
        }
        #endregion
    }
    #endregion

    #region REC_TipoRecursoPadre
    /// <summary>
    /// Tipo de recurso que admite recursos hijos
    /// </summary>
    [Table(Name = "REC_TipoRecursoPadre")]
    public partial class REC_TipoRecursoPadre : EntidadBD
    {
        /// <summary>
        /// The only column is IDTipoRecurso, which is both the primary key and the link to
        /// REC_TipoRecurso.ID, so a type has at most one such row.
        /// </summary>
        private int _IDTipoRecurso;
        private EntityRef<REC_TipoRecurso> _REC_TipoRecurso;

        [Column(Storage = "_IDTipoRecurso", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int IDTipoRecurso
        {
            get { return _IDTipoRecurso; }
            set { AsignarClave(ref _IDTipoRecurso, value, "IDTipoRecurso", _REC_TipoRecurso.HasLoadedOrAssignedValue); }
        }

        [Association(Name = "REC_TipoRecurso_REC_TipoRecursoPadre", Storage = "_REC_TipoRecurso", ThisKey = "IDTipoRecurso", OtherKey = "ID", IsForeignKey = true)]
        public REC_TipoRecurso REC_TipoRecurso
        {
            get { return _REC_TipoRecurso.Entity; }
            set
            {
                // Counterpart of REC_TipoRecurso.REC_TipoRecursoPadre. The old type's reference is
                // cleared only after this one is nulled, so the nested call finds nothing to undo.
                REC_TipoRecurso previousValue = _REC_TipoRecurso.Entity;
                if (previousValue != value || !_REC_TipoRecurso.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _REC_TipoRecurso.Entity = null;
                        previousValue.REC_TipoRecursoPadre = null;
                    }
                    _REC_TipoRecurso.Entity = value;
                    if (value != null)
                    {
                        value.REC_TipoRecursoPadre = this;
                        // Setting value.REC_TipoRecursoPadre first lets that setter release any
                        // row the type held before; the key then takes the type's ID.
                        _IDTipoRecurso = value.ID;
                    }
                    else
                    {
                        _IDTipoRecurso = default(int);
                    }
                    SendPropertyChanged("REC_TipoRecurso");
                }
            }
        }
    }
    #endregion

    #region REC_TipoRecurso_TipoRecursoPadre
    /// <summary>
    /// Un tipo de recurso (IDTipoRecurso) puede colgar de recursos del tipo IDTipoRecursoPadre
    /// </summary>
    [Table(Name = "REC_TipoRecurso_TipoRecursoPadre")]
    public partial class REC_TipoRecurso_TipoRecursoPadre : EntidadBD
    {
        /// <summary>
        /// Both columns form the primary key, so each pair of type and allowed parent type can
        /// appear only once.
        /// </summary>
        private int _IDTipoRecurso;
        private int _IDTipoRecursoPadre;
        private EntityRef<REC_TipoRecurso> _REC_TipoRecurso;
        private EntityRef<REC_TipoRecursoPadre> _REC_TipoRecursoPadre;

        [Column(Storage = "_IDTipoRecurso", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int IDTipoRecurso
        {
            get { return _IDTipoRecurso; }
            set { AsignarClave(ref _IDTipoRecurso, value, "IDTipoRecurso", _REC_TipoRecurso.HasLoadedOrAssignedValue); }
        }

        [Column(Storage = "_IDTipoRecursoPadre", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int IDTipoRecursoPadre
        {
            get { return _IDTipoRecursoPadre; }
            set { AsignarClave(ref _IDTipoRecursoPadre, value, "IDTipoRecursoPadre", _REC_TipoRecursoPadre.HasLoadedOrAssignedValue); }
        }

        [Association(Name = "REC_TipoRecurso_REC_TipoRecurso_TipoRecursoPadre", Storage = "_REC_TipoRecurso", ThisKey = "IDTipoRecurso", OtherKey = "ID", IsForeignKey = true)]
        public REC_TipoRecurso REC_TipoRecurso
        {
            get { return _REC_TipoRecurso.Entity; }
            set
            {
                // Two-sided with REC_TipoRecurso.REC_TipoRecurso_TipoRecursoPadres, using the same
                // clear-before-Remove and set-before-Add order as the resource parent link.
                REC_TipoRecurso previousValue = _REC_TipoRecurso.Entity;
                if (previousValue != value || !_REC_TipoRecurso.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _REC_TipoRecurso.Entity = null;
                        previousValue.REC_TipoRecurso_TipoRecursoPadres.Remove(this);
                    }
                    _REC_TipoRecurso.Entity = value;
                    if (value != null)
                    {
                        value.REC_TipoRecurso_TipoRecursoPadres.Add(this);
                        _IDTipoRecurso = value.ID;
                    }
                    else
                    {
                        _IDTipoRecurso = default(int);
                    }
                    SendPropertyChanged("REC_TipoRecurso");
                }
            }
        }

        [Association(Name = "REC_TipoRecursoPadre_REC_TipoRecurso_TipoRecursoPadre", Storage = "_REC_TipoRecursoPadre", ThisKey = "IDTipoRecursoPadre", OtherKey = "IDTipoRecurso", IsForeignKey = true)]
        public REC_TipoRecursoPadre REC_TipoRecursoPadre
        {
            get { return _REC_TipoRecursoPadre.Entity; }
            set
            {
                // One-way: REC_TipoRecursoPadre keeps no collection of these rows.
                if (_REC_TipoRecursoPadre.Entity != value || !_REC_TipoRecursoPadre.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    _REC_TipoRecursoPadre.Entity = value;
                    // The key comes from value.IDTipoRecurso, not an ID, because
                    // REC_TipoRecursoPadre is keyed by the type it marks. For example, allowing
                    // type 5 under type 2 uses the REC_TipoRecursoPadre row with IDTipoRecurso 2
                    // and writes 2 here, so the parent type must have that row.
                    _IDTipoRecursoPadre = value != null ? value.IDTipoRecurso : default(int);
                    SendPropertyChanged("REC_TipoRecursoPadre");
                }
            }
        }
    }
    #endregion

    #region REC_TipoEstadoRecurso
    [Table(Name = "REC_TipoEstadoRecurso")]
    public partial class REC_TipoEstadoRecurso : EntidadBD
    {
        /// <summary>
        /// Lookup of resource states referenced by REC_Recurso.IDTipoEstadoRecurso. IDs are set by
        /// the caller, not generated.
        /// </summary>
        private int _ID;
        private string _Nombre;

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

    #region REC_Incidencia
    /// <summary>
    /// Incidencia de un recurso. La finaliza un trabajador
    /// </summary>
    [Table(Name = "REC_Incidencia")]
    public partial class REC_Incidencia : EntidadBD
    {
        /// <summary>
        /// All three references are nullable, and their setters update only this side; neither the
        /// worker, the resource nor the incident type gets a collection of incidents from this
        /// code.
        /// </summary>
        private int _ID;
        private DateTime _FechaInicio;
        private DateTime? _FechaUltimoMensaje;
        private int _Contador;
        /// <summary>
        /// IDTrabajadorFinalizador and FechaFinalizacion are separate nullable columns. Nothing in
        /// this class sets one when the other is set.
        /// </summary>
        private int? _IDTrabajadorFinalizador;
        private DateTime? _FechaFinalizacion;
        private string _Observaciones;
        private int? _IDRecurso;
        private int? _IDTipoIncidencia;
        private EntityRef<TRA_Trabajador> _TRA_Trabajador;
        private EntityRef<REC_Recurso> _REC_Recurso;
        private EntityRef<REC_TipoIncidencia> _REC_TipoIncidencia;

        #region Columnas
        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get { return _ID; }
            set { Asignar(ref _ID, value, "ID"); }
        }

        /// <summary>
        /// Must be set before insert: the default DateTime.MinValue lies before 1753, the earliest
        /// value the SQL DateTime type accepts.
        /// </summary>
        [Column(Storage = "_FechaInicio", DbType = "DateTime NOT NULL")]
        public DateTime FechaInicio
        {
            get { return _FechaInicio; }
            set { Asignar(ref _FechaInicio, value, "FechaInicio"); }
        }

        [Column(Storage = "_FechaUltimoMensaje", DbType = "DateTime")]
        public DateTime? FechaUltimoMensaje
        {
            get { return _FechaUltimoMensaje; }
            set { Asignar(ref _FechaUltimoMensaje, value, "FechaUltimoMensaje"); }
        }

        /// <summary>
        /// NOT NULL, and 0 on a new object until set.
        /// </summary>
        [Column(Storage = "_Contador", DbType = "Int NOT NULL")]
        public int Contador
        {
            get { return _Contador; }
            set { Asignar(ref _Contador, value, "Contador"); }
        }

        [Column(Storage = "_IDTrabajadorFinalizador", DbType = "Int")]
        public int? IDTrabajadorFinalizador
        {
            get { return _IDTrabajadorFinalizador; }
            set { AsignarClave(ref _IDTrabajadorFinalizador, value, "IDTrabajadorFinalizador", _TRA_Trabajador.HasLoadedOrAssignedValue); }
        }

        [Column(Storage = "_FechaFinalizacion", DbType = "DateTime")]
        public DateTime? FechaFinalizacion
        {
            get { return _FechaFinalizacion; }
            set { Asignar(ref _FechaFinalizacion, value, "FechaFinalizacion"); }
        }

        [Column(Storage = "_Observaciones", DbType = "NVarChar(500)")]
        public string Observaciones
        {
            get { return _Observaciones; }
            set { Asignar(ref _Observaciones, value, "Observaciones"); }
        }

        [Column(Storage = "_IDRecurso", DbType = "Int")]
        public int? IDRecurso
        {
            get { return _IDRecurso; }
            set { AsignarClave(ref _IDRecurso, value, "IDRecurso", _REC_Recurso.HasLoadedOrAssignedValue); }
        }

        [Column(Storage = "_IDTipoIncidencia", DbType = "Int")]
        public int? IDTipoIncidencia
        {
            get { return _IDTipoIncidencia; }
            set { AsignarClave(ref _IDTipoIncidencia, value, "IDTipoIncidencia", _REC_TipoIncidencia.HasLoadedOrAssignedValue); }
        }
        #endregion

        #region Asociaciones
        /// <summary>
        /// Trabajador que finalizó la incidencia
        /// </summary>
        [Association(Name = "TRA_Trabajador_REC_Incidencia", Storage = "_TRA_Trabajador", ThisKey = "IDTrabajadorFinalizador", OtherKey = "ID", IsForeignKey = true)]
        public TRA_Trabajador TRA_Trabajador
        {
            get { return _TRA_Trabajador.Entity; }
            set
            {
                if (_TRA_Trabajador.Entity != value || !_TRA_Trabajador.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    _TRA_Trabajador.Entity = value;
                    // Clearing the worker sets IDTrabajadorFinalizador to null and leaves
                    // FechaFinalizacion as it was.
                    _IDTrabajadorFinalizador = value != null ? value.ID : default(int?);
                    SendPropertyChanged("TRA_Trabajador");
                }
            }
        }

        [Association(Name = "REC_Recurso_REC_Incidencia", Storage = "_REC_Recurso", ThisKey = "IDRecurso", OtherKey = "ID", IsForeignKey = true)]
        public REC_Recurso REC_Recurso
        {
            get { return _REC_Recurso.Entity; }
            set
            {
                if (_REC_Recurso.Entity != value || !_REC_Recurso.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    _REC_Recurso.Entity = value;
                    // Clearing the resource stores a null IDRecurso, which the nullable column
                    // allows.
                    _IDRecurso = value != null ? value.ID : default(int?);
                    SendPropertyChanged("REC_Recurso");
                }
            }
        }

        [Association(Name = "REC_TipoIncidencia_REC_Incidencia", Storage = "_REC_TipoIncidencia", ThisKey = "IDTipoIncidencia", OtherKey = "ID", IsForeignKey = true)]
        public REC_TipoIncidencia REC_TipoIncidencia
        {
            get { return _REC_TipoIncidencia.Entity; }
            set
            {
                if (_REC_TipoIncidencia.Entity != value || !_REC_TipoIncidencia.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    _REC_TipoIncidencia.Entity = value;
                    _IDTipoIncidencia = value != null ? value.ID : default(int?);
                    SendPropertyChanged("REC_TipoIncidencia");
                }
            }
        }
        #endregion
    }
    #endregion

    #region REC_TipoIncidencia
    [Table(Name = "REC_TipoIncidencia")]
    public partial class REC_TipoIncidencia : EntidadBD
    {
        /// <summary>
        /// Lookup of incident types. IDs come from the caller because ID is not generated.
        /// </summary>
        private int _ID;
        private string _Nombre;
        private string _Descripcion;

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

        [Column(Storage = "_Descripcion", DbType = "NVarChar(255)")]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { Asignar(ref _Descripcion, value, "Descripcion"); }
        }
    }
    #endregion

    #region REC_ReglaNotificacion
    /// <summary>
    /// Regla de notificación de incidencias: tipo de recurso y de incidencia (null es cualquiera) y acciones en XML
    /// </summary>
    [Table(Name = "REC_ReglaNotificacion")]
    public partial class REC_ReglaNotificacion : EntidadBD
    {
        /// <summary>
        /// IDTipoRecurso and IDTipoIncidencia are plain columns with no association. No
        /// REC_TipoRecurso or REC_TipoIncidencia object is loaded or kept in step with them.
        /// </summary>
        private int _ID;
        private int _Orden;
        private int? _IDTipoRecurso;
        private int? _IDTipoIncidencia;
        private string _Configuracion;

        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get { return _ID; }
            set { Asignar(ref _ID, value, "ID"); }
        }

        [Column(Storage = "_Orden", DbType = "Int NOT NULL")]
        public int Orden
        {
            // Orden is a plain NOT NULL integer. This class neither enforces unique values nor
            // sorts the rules.
            get { return _Orden; }
            set { Asignar(ref _Orden, value, "Orden"); }
        }

        [Column(Storage = "_IDTipoRecurso", DbType = "Int")]
        public int? IDTipoRecurso
        {
            get { return _IDTipoRecurso; }
            set { Asignar(ref _IDTipoRecurso, value, "IDTipoRecurso"); }
        }

        [Column(Storage = "_IDTipoIncidencia", DbType = "Int")]
        public int? IDTipoIncidencia
        {
            get { return _IDTipoIncidencia; }
            set { Asignar(ref _IDTipoIncidencia, value, "IDTipoIncidencia"); }
        }

        /// <summary>
        /// XML de las acciones (la leen y escriben las extensiones de PAComun)
        /// </summary>
        [Column(Storage = "_Configuracion", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never)]
        public string Configuracion
        {
            // Same UpdateCheck.Never setting as REC_Recurso.Configuracion, so concurrent edits to
            // this XML are not reported as conflicts on update.
            get { return _Configuracion; }
            set { Asignar(ref _Configuracion, value, "Configuracion"); }
        }
    }
    #endregion

    #region REC_TipoRecurso_TipoZona
    /// <summary>
    /// Los recursos del tipo IDTipoRecurso solo se instalan en zonas de los tipos que tengan aquí; sin filas, en cualquiera
    /// </summary>
    [Table(Name = "REC_TipoRecurso_TipoZona")]
    public partial class REC_TipoRecurso_TipoZona : EntidadBD
    {
        /// <summary>
        /// Both columns form the primary key, so each pair of resource type and zone type appears
        /// at most once. Neither column is tied to an association, so both values are set directly
        /// with Asignar.
        /// </summary>
        private int _IDTipoRecurso;
        private int _IDTipoZona;

        [Column(Storage = "_IDTipoRecurso", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int IDTipoRecurso
        {
            get { return _IDTipoRecurso; }
            set { Asignar(ref _IDTipoRecurso, value, "IDTipoRecurso"); }
        }

        [Column(Storage = "_IDTipoZona", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int IDTipoZona
        {
            get { return _IDTipoZona; }
            set { Asignar(ref _IDTipoZona, value, "IDTipoZona"); }
        }
    }
    #endregion
}
