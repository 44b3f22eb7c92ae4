namespace PGNucleo
{
    /// <summary>
    /// Texto y valor de una opción de un combo o de unos botones de radio.
    /// </summary>
    public class ParCombo
    {
        public ParCombo(string texto, object valor)
        {
            Texto = texto;
            Valor = valor;
        }

        #region Propiedades
        public string Texto { get; set; }
        public object Valor { get; set; }
        #endregion

        public override string ToString()
        {
            return Texto;
        }
    }
}
