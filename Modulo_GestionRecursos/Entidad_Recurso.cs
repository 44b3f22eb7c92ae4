namespace Modulo_GestionRecursos
{
    /// <summary>
    /// Entidad "recurso" del módulo de gestión de recursos (el contenedor abre su ficha por este tipo)
    /// </summary>
    public class Entidad_Recurso
    {
    }
}
