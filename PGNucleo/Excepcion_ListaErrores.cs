using System;
using System.Collections.Generic;

namespace PGNucleo
{
    /// <summary>
    /// Errores de validación que impiden guardar; PGVentanaConfiguracion los muestra en la ventana.
    /// </summary>
    public class Excepcion_ListaErrores : Exception
    {
        public Excepcion_ListaErrores(List<string> errores) : base(String.Join(Environment.NewLine, errores))
        {
            Errores = errores;
        }

        public List<string> Errores { get; private set; }
    }
}
