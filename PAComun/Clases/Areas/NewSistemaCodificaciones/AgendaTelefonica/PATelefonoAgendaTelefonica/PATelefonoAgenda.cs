namespace PAComun.Clases.Areas.NewSistemaCodificaciones.AgendaTelefonica.PATelefonoAgendaTelefonica
{
    /// <summary>
    /// Una entrada de una agenda telefónica. ID 0 = aún no guardada en BD
    /// </summary>
    public class PATelefonoAgenda
    {
        #region Propiedades
        public int ID { get; set; }
        public string Telefono { get; set; }
        public string Nombre { get; set; }
        public bool Visible { get; set; }
        public bool Favorito { get; set; }
        public string Alias { get; set; }
        #endregion
    }

    /// <summary>
    /// Una entrada de la agenda del centro
    /// </summary>
    public class PATelefonoAgendaCentro : PATelefonoAgenda
    {
        public PATelefonoAgendaCentro(string telefono, string nombre)
        {
            Telefono = telefono;
            Nombre = nombre;
        }
    }
}
