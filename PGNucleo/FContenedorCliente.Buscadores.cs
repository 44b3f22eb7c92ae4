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
        #region Buscadores
        // Issue 7: diálogos de búsqueda
        public List<int> BuscarElementosModal(PGConfigBuscador config)
        {
            throw new NotImplementedException();
        }

        public int? BuscarElementoModal(PGConfigBuscador config)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
