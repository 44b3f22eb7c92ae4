using System;

namespace PAComun.Clases.Areas.NewSistemaCodificaciones.AgendaTelefonica.Excepciones
{
    /// <summary>
    /// Ya hay en la agenda una entrada con el mismo teléfono y otra con el mismo nombre
    /// </summary>
    public class PAExcepcionAgenda_TelefonoYNombreRepetidos : Exception
    {
    }

    /// <summary>
    /// Ya hay en la agenda una entrada con el mismo teléfono
    /// </summary>
    public class PAExcepcionAgenda_TelefonoRepetido : Exception
    {
    }

    /// <summary>
    /// Ya hay en la agenda una entrada con el mismo nombre
    /// </summary>
    public class PAExcepcionAgenda_NombreTelefonoRepetido : Exception
    {
    }
}
