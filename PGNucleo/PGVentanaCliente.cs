namespace PGNucleo
{
    /// <summary>
    /// Ventana de un apartado: la que el anfitrión abre desde PGApartado.ClaseFormulario y sobre la que
    /// ejecuta las acciones del apartado. Su barra de herramientas la describe PGIFormulario.
    /// </summary>
    public class PGVentanaCliente : PGVentana
    {
    }
}
