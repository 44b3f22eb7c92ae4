using System.Data.Linq.Mapping;

namespace BD
{
    #region PAC_Persona
    /// <summary>
    /// Persona (los trabajadores lo son); el buscador muestra su nombre como información de una fila
    /// </summary>
    [Table(Name = "PAC_Persona")]
    public partial class PAC_Persona : EntidadBD
    {
        private int _ID;
        private string _NombreCompleto;

        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get { return _ID; }
            set { Asignar(ref _ID, value, "ID"); }
        }

        [Column(Storage = "_NombreCompleto", DbType = "NVarChar(200) NOT NULL", CanBeNull = false)]
        public string NombreCompleto
        {
            get { return _NombreCompleto; }
            set { Asignar(ref _NombreCompleto, value, "NombreCompleto"); }
        }
    }
    #endregion
}
