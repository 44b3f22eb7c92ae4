using System;

namespace PGNucleo.ArbolGenerico
{
    /// <summary>
    /// Se intenta añadir una segunda raíz a un árbol que sólo admite una.
    /// </summary>
    public class PGException_ArbolNodoRaizUnico : Exception
    {
        public PGException_ArbolNodoRaizUnico()
            : base("El árbol sólo admite un nodo raíz.")
        {
        }
    }
}
