using System;
using System.Linq;
using System.Windows.Forms;
using Eventos;

namespace PGNucleo
{
    /// <summary>
    /// El servidor de aplicaciones visto desde el cliente; lo da el anfitrión al contenedor.
    /// Contesta al contenedor con RecibirEventoDelServidor.
    /// </summary>
    public interface PGIServidor
    {
        void EnviarEvento(FContenedorCliente cliente, PGEvento evento);
        void EnviarEmail(string asunto, string cuerpo);
    }

    public partial class FContenedorCliente
    {
        #region Servidor
        public PGIServidor Servidor { get; set; }

        public void EnviarEventoAlServidor(PGEvento evento)
        {
            Servidor.EnviarEvento(this, evento);
        }

        public void EnviarEmailNotificacion(string asunto, string cuerpo)
        {
            Servidor.EnviarEmail(asunto, cuerpo);
        }

        /// <summary>
        /// Evento que llega del servidor, desde cualquier hilo: se entrega en el hilo de la interfaz a cada
        /// ventana abierta que sea PGIReceptorEventos y tenga su clase en ClasesEventoRecepcion.
        /// </summary>
        public void RecibirEventoDelServidor(PGEvento evento)
        {
            foreach (Form ventana in Application.OpenForms.Cast<Form>().ToList())
            {
                PGIReceptorEventos receptor = ventana as PGIReceptorEventos;
                if (receptor != null && receptor.ClasesEventoRecepcion.Contains(evento.GetType()))
                    ventana.BeginInvoke((Action)(() => receptor.ProcesarEvento(evento)));
            }
        }
        #endregion
    }
}
