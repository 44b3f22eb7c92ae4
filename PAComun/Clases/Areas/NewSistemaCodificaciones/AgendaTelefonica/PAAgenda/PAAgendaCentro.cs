using System;
using System.Collections.Generic;
using BD;
using PAComun.Clases.Areas.NewSistemaCodificaciones.AgendaTelefonica.PATelefonoAgendaTelefonica;

namespace PAComun.Clases.Areas.NewSistemaCodificaciones.AgendaTelefonica.PAAgenda
{
    /// <summary>
    /// Agenda telefónica del centro. Los cambios se hacen en memoria y GuardarDatos los pasa al contexto
    /// </summary>
    public class PAAgendaCentro
    {
        private PAAgendaCentro()
        {
        }

        #region Propiedades
        public IEnumerable<PATelefonoAgenda> ListaTelefonos { get; private set; }
        /// <summary>
        /// true tras añadir, actualizar o eliminar un teléfono
        /// </summary>
        public bool AgendaModificada { get; private set; }
        #endregion

        #region Métodos
        /// <summary>
        /// Carga la agenda del centro de la BD
        /// </summary>
        public static PAAgendaCentro DeBD(BDDataContext dc)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Añade un teléfono. Lanza PAExcepcionAgenda_* si el teléfono o el nombre ya existen
        /// </summary>
        public void NuevoTelefonoEnAgenda(PATelefonoAgenda telefono)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Actualiza el teléfono con ese ID. Lanza PAExcepcionAgenda_* si el teléfono o el nombre ya existen
        /// </summary>
        public void ActualizarTelefonoEnAgenda(bool comprobarRepetidos, int id, string telefono, string nombre, bool visible, bool favorito, string alias)
        {
            throw new NotImplementedException();
        }

        public void EliminarTelefonoDeAgenda(PATelefonoAgenda telefono)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Pasa los cambios al contexto; el que llama hace SubmitChanges
        /// </summary>
        public void GuardarDatos(BDDataContext dc, bool enviarCambios)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
