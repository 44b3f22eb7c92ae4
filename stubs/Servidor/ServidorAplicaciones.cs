// Sustituto del servidor de aplicaciones: corre en el mismo proceso que el cliente, sin red. Lee sus servicios
// (ID, nombre, estado y configuración) del fichero que dice el ajuste "FicheroServicios" del .config; una
// configuración cambiada en el fichero se informa como modificada hasta que un reinicio la aplica. Cada orden deja
// el servicio en un estado de transición que se asienta al atender la petición siguiente. Guarda en su log lo que
// hace y contesta a los contenedores con FContenedorCliente.RecibirEventoDelServidor.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Eventos;
using PGNucleo;
using Estado = Eventos.PGServicio.TipoEstadoServicio;

namespace Servidor
{
    public class ServidorAplicaciones : PGIServidor
    {
        #region Variables
        class Servicio
        {
            public int ID;
            public string Nombre;
            public Estado Estado;
            // Estado al que llega la transición en curso
            public Estado? EstadoFinal;
            // Configuración con la que corre; la del fichero se aplica al reiniciarlo
            public string Configuracion;
        }

        private readonly string _FicheroServicios;
        private readonly List<Servicio> _Servicios;
        private readonly List<FContenedorCliente> _Clientes = new List<FContenedorCliente>();
        private readonly StringBuilder _Log = new StringBuilder();
        #endregion

        public ServidorAplicaciones() : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["FicheroServicios"]))
        {
        }

        public ServidorAplicaciones(string ficheroServicios)
        {
            _FicheroServicios = ficheroServicios;
            _Servicios = ServiciosFichero().Select(s => new Servicio
            {
                ID = (int)s.Attribute("ID"),
                Nombre = (string)s.Attribute("Nombre"),
                Estado = (Estado)Enum.Parse(typeof(Estado), (string)s.Attribute("Estado")),
                Configuracion = (string)s.Attribute("Configuracion")
            }).ToList();
            Registrar("Servidor iniciado con " + _Servicios.Count + " servicios");
        }

        #region PGIServidor
        public void EnviarEvento(FContenedorCliente cliente, PGEvento evento)
        {
            if (!_Clientes.Contains(cliente)) _Clientes.Add(cliente);
            Asentar();

            if (evento is PGEvento_SolicitarInformacionServicios)
            {
                cliente.RecibirEventoDelServidor(Informe());
                return;
            }
            if (evento is PGEvento_SolicitarLog)
            {
                cliente.RecibirEventoDelServidor(new PGEvento_EnviarLog { Log = Encoding.UTF7.GetBytes(_Log.ToString()) });
                return;
            }

            if (evento is PGEvento_IniciarServicio)
                Transicion(((PGEvento_IniciarServicio)evento).IDServicio, Estado.Iniciando, Estado.Activo);
            else if (evento is PGEvento_FinalizarServicio)
                Transicion(((PGEvento_FinalizarServicio)evento).IDServicio, Estado.Finalizando, Estado.Inactivo);
            else if (evento is PGEvento_AbortarServicio)
                Transicion(((PGEvento_AbortarServicio)evento).IDServicio, Estado.Abortando, Estado.Inactivo);
            else if (evento is PGEvento_ReiniciarServicio)
                Transicion(((PGEvento_ReiniciarServicio)evento).IDServicio, Estado.Reiniciando, Estado.Activo);
            else if (evento is PGEvento_ReiniciarServidor)
            {
                Registrar("Reinicio del servidor");
                foreach (Servicio servicio in _Servicios) Transicion(servicio.ID, Estado.Reiniciando, servicio.Estado);
            }
            else
            {
                // Las notificaciones de un cliente se reenvían a todos
                Registrar("Notificación " + evento.GetType().Name);
                Difundir(evento);
                return;
            }
            // Todos los clientes ven el cambio de estado
            Difundir(Informe());
        }

        public void EnviarEmail(string asunto, string cuerpo)
        {
            ServidorCorreo.Enviar(asunto, cuerpo);
            Registrar("Correo enviado: " + asunto);
        }
        #endregion

        #region Metodos
        private void Transicion(int idServicio, Estado transicion, Estado final)
        {
            Servicio servicio = _Servicios.First(s => s.ID == idServicio);
            servicio.Estado = transicion;
            servicio.EstadoFinal = final;
            Registrar(servicio.Nombre + ": " + transicion);
        }

        /// <summary>
        /// Termina las transiciones pendientes; un reinicio aplica la configuración del fichero.
        /// </summary>
        private void Asentar()
        {
            foreach (Servicio servicio in _Servicios.Where(s => s.EstadoFinal.HasValue))
            {
                if (servicio.Estado == Estado.Reiniciando)
                    servicio.Configuracion = ConfiguracionesFichero()[servicio.ID];
                servicio.Estado = servicio.EstadoFinal.Value;
                servicio.EstadoFinal = null;
                Registrar(servicio.Nombre + ": " + servicio.Estado);
            }
        }

        private PGEvento_InformacionServicios Informe()
        {
            Dictionary<int, string> configuraciones = ConfiguracionesFichero();
            return new PGEvento_InformacionServicios
            {
                InfoServicios = _Servicios.Select(s => new PGInfoServicio
                {
                    IDServicio = s.ID,
                    Nombre = s.Nombre,
                    Estado = s.Estado,
                    ConfiguracionModificada = configuraciones[s.ID] != s.Configuracion
                }).ToList()
            };
        }

        private IEnumerable<XElement> ServiciosFichero()
        {
            return XDocument.Load(_FicheroServicios).Root.Elements("Servicio");
        }

        /// <summary>
        /// La configuración de cada servicio en el fichero, por su ID
        /// </summary>
        private Dictionary<int, string> ConfiguracionesFichero()
        {
            return ServiciosFichero().ToDictionary(s => (int)s.Attribute("ID"), s => (string)s.Attribute("Configuracion"));
        }

        private void Difundir(PGEvento evento)
        {
            foreach (FContenedorCliente cliente in _Clientes) cliente.RecibirEventoDelServidor(evento);
        }

        private void Registrar(string texto)
        {
            _Log.AppendLine(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + texto);
        }
        #endregion
    }
}
