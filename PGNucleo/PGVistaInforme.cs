namespace PGNucleo
{
    /// <summary>
    /// Vista de informe que ofrece un módulo.
    /// </summary>
    public class PGVistaInforme
    {
    }
}
