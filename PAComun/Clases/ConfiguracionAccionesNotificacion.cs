/*
 * Defines what a notification rule does: send an email to a ';'-separated list of addresses, show
 * a notice on the client stations, or both. The two flags and the recipient string are the stored
 * settings. Acciones builds from them, on each read, a list of AccionNotificacion objects that
 * each carry their type and, for email, the recipients. Validar checks the addresses only when
 * email is turned on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Mail;
using System.Xml.Serialization;
using PGNucleo;

namespace PAComun.Clases
{
    /// <summary>
    /// Acciones de una regla de notificación cuando una incidencia cumple sus condiciones.
    /// Se guarda como XML en REC_ReglaNotificacion.Configuracion; sus propiedades públicas son los
    /// campos del editor (GestorClase)
    /// </summary>
    public class ConfiguracionAccionesNotificacion : PGObjetoSerializableXML
    {
        #region Propiedades
        [DisplayName("Enviar correo")]
        [Description("Envía un correo con la incidencia a los destinatarios")]
        public bool EnviarCorreo { get; set; }

        [DisplayName("Destinatarios")]
        [Description("Direcciones de correo separadas por ';'")]
        public string DestinatariosCorreo { get; set; }

        [DisplayName("Avisar en los puestos")]
        [Description("Muestra un aviso de la incidencia en los puestos cliente")]
        public bool AvisarPuestos { get; set; }

        /// <summary>
        /// Las acciones activas, según la configuración
        /// </summary>
        [XmlIgnore]
        public List<AccionNotificacion> Acciones
        {
            // The list is rebuilt on every get, so changes made to a returned list are not kept.
            // [XmlIgnore] keeps it out of the stored XML.
            get
            {
                List<AccionNotificacion> acciones = new List<AccionNotificacion>();
                // The email action gets the recipient string as it is, without splitting it. With
                // both flags on, the list has two entries and email comes first.
                if (EnviarCorreo) acciones.Add(new AccionNotificacion(TipoAccionNotificacion.Correo, DestinatariosCorreo));
                if (AvisarPuestos) acciones.Add(new AccionNotificacion(TipoAccionNotificacion.AvisoPuestos, null));
                return acciones;
            }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Lanza una excepción si la configuración no es válida
        /// </summary>
        public void Validar()
        {
            // With email off, the recipients are not checked, even if they are malformed.
            if (!EnviarCorreo) return;
            if (String.IsNullOrWhiteSpace(DestinatariosCorreo))
            {
                throw new Exception("Falta la dirección de correo de los destinatarios");
            }
            foreach (string direccion in DestinatariosCorreo.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The MailAddress instance is created only to parse the text. A FormatException
                // becomes a message that names the trimmed address.
                try { new MailAddress(direccion.Trim()); }
                catch (FormatException) { throw new Exception("La dirección de correo '" + direccion.Trim() + "' no es válida"); }
            }
        }
        #endregion
    }

    public enum TipoAccionNotificacion
    {
        Correo,
        AvisoPuestos
    }

    /// <summary>
    /// Una acción de una regla de notificación
    /// </summary>
    public class AccionNotificacion
    {
        public AccionNotificacion(TipoAccionNotificacion tipo, string destinatarios)
        {
            Tipo = tipo;
            Destinatarios = destinatarios;
        }

        #region Propiedades
        public TipoAccionNotificacion Tipo { get; private set; }
        public string Destinatarios { get; private set; }
        #endregion

        public override string ToString()
        {
            // Any type other than Correo shows the client-station text.
            return Tipo == TipoAccionNotificacion.Correo ? "Enviar correo a " + Destinatarios : "Avisar en los puestos cliente";
        }
    }
}
