using System.Collections.Generic;
using System.Linq;
using BD;
using PAComun.Clases.Areas.NewSistemaCodificaciones.AgendaTelefonica.Excepciones;
using PAComun.Clases.Areas.NewSistemaCodificaciones.AgendaTelefonica.PATelefonoAgendaTelefonica;

namespace PAComun.Clases.Areas.NewSistemaCodificaciones.AgendaTelefonica.PAAgenda
{
    /// <summary>
    /// Agenda telefónica del centro (PAC_TelefonoAgenda con IDPersona null). Los cambios se hacen en
    /// memoria y GuardarDatos los pasa al contexto
    /// </summary>
    public class PAAgendaCentro
    {
        #region Variables
        private readonly List<PATelefonoAgenda> _Telefonos = new List<PATelefonoAgenda>();
        // Filas leídas de la BD
        private List<PAC_TelefonoAgenda> _Filas;
        #endregion

        private PAAgendaCentro()
        {
        }

        #region Propiedades
        /// <summary>
        /// Copias de los teléfonos de la agenda: los de la agenda solo cambian con ActualizarTelefonoEnAgenda
        /// </summary>
        public IEnumerable<PATelefonoAgenda> ListaTelefonos
        {
            get { return _Telefonos.Select(t => new PATelefonoAgendaCentro(t.Telefono, t.Nombre) { ID = t.ID, Visible = t.Visible, Favorito = t.Favorito, Alias = t.Alias }).ToList(); }
        }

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
            PAAgendaCentro agenda = new PAAgendaCentro();
            agenda._Filas = dc.PAC_TelefonoAgendas.Where(t => t.IDPersona == null).ToList();
            foreach (PAC_TelefonoAgenda fila in agenda._Filas)
            {
                agenda._Telefonos.Add(new PATelefonoAgendaCentro(fila.Telefono, fila.Nombre) { ID = fila.ID, Visible = fila.Visible, Favorito = fila.Favorito, Alias = fila.Alias });
            }
            return agenda;
        }

        /// <summary>
        /// Añade un teléfono. Lanza PAExcepcionAgenda_* si el teléfono o el nombre ya existen
        /// </summary>
        public void NuevoTelefonoEnAgenda(PATelefonoAgenda telefono)
        {
            ComprobarRepetidos(telefono, telefono.Telefono, telefono.Nombre);
            _Telefonos.Add(telefono);
            AgendaModificada = true;
        }

        /// <summary>
        /// Actualiza el teléfono con ese ID. Lanza PAExcepcionAgenda_* si el teléfono o el nombre ya existen
        /// </summary>
        public void ActualizarTelefonoEnAgenda(bool comprobarRepetidos, int id, string telefono, string nombre, bool visible, bool favorito, string alias)
        {
            PATelefonoAgenda entrada = _Telefonos.Single(t => t.ID == id);
            if (comprobarRepetidos) ComprobarRepetidos(entrada, telefono, nombre);
            entrada.Telefono = telefono;
            entrada.Nombre = nombre;
            entrada.Visible = visible;
            entrada.Favorito = favorito;
            entrada.Alias = alias;
            AgendaModificada = true;
        }

        /// <summary>
        /// Elimina el teléfono; uno ya guardado se busca por su ID
        /// </summary>
        public void EliminarTelefonoDeAgenda(PATelefonoAgenda telefono)
        {
            _Telefonos.Remove(telefono.ID == 0 ? telefono : _Telefonos.Single(t => t.ID == telefono.ID));
            AgendaModificada = true;
        }

        /// <summary>
        /// Pasa los cambios al contexto con el que se cargó; con enviarCambios también hace SubmitChanges
        /// </summary>
        public void GuardarDatos(BDDataContext dc, bool enviarCambios)
        {
            dc.PAC_TelefonoAgendas.DeleteAllOnSubmit(_Filas.Where(f => !_Telefonos.Any(t => t.ID == f.ID)));
            foreach (PATelefonoAgenda telefono in _Telefonos)
            {
                PAC_TelefonoAgenda fila = _Filas.FirstOrDefault(f => f.ID == telefono.ID);
                if (fila == null)
                {
                    fila = new PAC_TelefonoAgenda();
                    dc.PAC_TelefonoAgendas.InsertOnSubmit(fila);
                }
                fila.Telefono = telefono.Telefono;
                fila.Nombre = telefono.Nombre;
                fila.Visible = telefono.Visible;
                fila.Favorito = telefono.Favorito;
                fila.Alias = telefono.Alias;
            }
            if (enviarCambios) dc.SubmitChanges();
        }

        /// <summary>
        /// Lanza la excepción que toca si otra entrada tiene ese teléfono, ese nombre o ambos
        /// </summary>
        private void ComprobarRepetidos(PATelefonoAgenda propia, string telefono, string nombre)
        {
            bool telefonoRepetido = _Telefonos.Any(t => t != propia && t.Telefono == telefono);
            bool nombreRepetido = _Telefonos.Any(t => t != propia && t.Nombre == nombre);
            if (telefonoRepetido && nombreRepetido) throw new PAExcepcionAgenda_TelefonoYNombreRepetidos();
            if (telefonoRepetido) throw new PAExcepcionAgenda_TelefonoRepetido();
            if (nombreRepetido) throw new PAExcepcionAgenda_NombreTelefonoRepetido();
        }
        #endregion
    }
}
