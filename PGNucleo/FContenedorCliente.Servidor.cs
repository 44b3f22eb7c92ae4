using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Eventos;
using PGNucleo.Clases.Areas.PGBuscador;

namespace PGNucleo
{
    public partial class FContenedorCliente
    {
        #region Servidor
        // Issue 5: enlace con el servidor de aplicaciones y el de correo
        public void EnviarEventoAlServidor(PGEvento evento)
        {
            throw new NotImplementedException();
        }

        public void EnviarEmailNotificacion(string asunto, string cuerpo)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
