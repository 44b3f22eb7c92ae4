/*
 * Registers the system tools module with the core framework. It defines the module's ID, name,
 * manual file name, image, position and section. It also lists four entries (apartados), each
 * linking an ID, position, texts and image to the form class that opens for it: the service
 * monitor, system incidents, zone configuration and centre configuration. The module declares no
 * report views and requires a licence.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PGNucleo;
using PAComun;

namespace Modulo_HerramientasServidor
{
    public class Modulo_HerramientasSistema : PGModulo
    {
        #region Propiedades
        /// <summary>
        /// The entry IDs 4001 to 4004 below follow on from this module ID.
        /// </summary>
        public override int ID { get { return 4000; } }
        public override String Nombre { get { return Properties.Resources.Modulo_HerramientasSistema_Nombre; } }
        public override String NombreFicheroManual
        {
            get
            {
                // Only the first two letters of the culture name are used. For example, "fr-FR"
                // gives "fr" and selects the French manual, while "es-ES" or any other culture
                // gets the Spanish file name.
                String cultura = System.Threading.Thread.CurrentThread.CurrentCulture.Name.Substring(0, 2);
                return cultura == "fr" ? "Chapitre.Outils.Systeme.pdf" : "Capitulo.Herramientas.Sistema.pdf";
            }
        }
        public override String Descripcion { get { return Properties.Resources.Modulo_HerramientasSistema_Descripcion; } }
        public override Image Imagen { get { return PGNucleo.Properties.Resources.Modulo_HerramientasServidor; } }
        public override int Posicion { get { return 1; } }
        /// <summary>
        /// Matches Seccion_Mantenimiento.ID, which places this module in that section.
        /// </summary>
        public override int IDSeccion { get { return 3; } }

        protected override List<PGApartado> ListaApartados 
        { 
            get 
            {
                // A new list is built on every read, and Posicion 1 to 4 sets the order of the
                // entries.
                List<PGApartado> lista = new List<PGApartado>();

                //Monitor de servicios
                PGApartado apartado = new PGApartado();
                apartado.ID = 4001;
                apartado.Imagen =  PGNucleo.Properties.Resources.Apartado_MonitorServidor;
                apartado.Nombre = Properties.Resources.Modulo_HerramientasSistema_NombreMonitorDeServicios;
                apartado.Descripcion = Properties.Resources.Modulo_HerramientasSistema_DescripcionMonitorServicios;
                apartado.Posicion = 1;
                // Opening this entry shows FMonitorServicios.
                apartado.ClaseFormulario = typeof(FMonitorServicios);
                lista.Add(apartado);

                //Incidencias del sistema
                apartado = new PGApartado();
                apartado.ID = 4002;
                apartado.Imagen = PAComun.Properties.Resources.Apartado_IncidenciasSistema;
                apartado.Nombre = Properties.Resources.Modulo_HerramientasSistema_NombreIncidenciasDelSistema;
                apartado.Descripcion = Properties.Resources.Modulo_HerramientasSistema_DescripcionIncidenciasDelSistema;
                apartado.Posicion = 2;
                apartado.ClaseFormulario = typeof(FIncidenciasSistema);
                lista.Add(apartado);

                //Configuración de zonas
                apartado = new PGApartado();
                apartado.Nombre = Properties.Resources.ApartadoConfigZona_ApartadoNombre;
                apartado.Descripcion = Properties.Resources.ApartadoConfigZona_ApartadoDescripcion;
                apartado.Imagen = PAComun.Properties.Resources.Apartado_ConfiguracionGestionZonas;
                apartado.ID = 4003;
                apartado.ClaseFormulario = typeof(FConfiguracionZonas);
                apartado.Posicion = 3;
                lista.Add(apartado);

                //Configuración del centro
                apartado = new PGApartado();
                // Fixed text rather than a resource, so this name and description do not change
                // with the culture.
                apartado.Nombre = "Configuración del centro";
                apartado.Descripcion = "Gestión de los teléfonos del centro";
                apartado.Imagen = PAComun.Properties.Resources.Apartado_ConfiguracionTelefonia;
                apartado.ID = 4004;
                apartado.ClaseFormulario = typeof(FConfiguracionCentro);
                apartado.Posicion = 4;
                lista.Add(apartado);

                return lista;
            } 
        }

        /// <summary>
        /// Empty list: the module offers no report views.
        /// </summary>
        protected override List<PGVistaInforme> ListaVistasInforme {get {return new List<PGVistaInforme>();}}
        public override bool RequiereLicencia { get { return true; } }
        #endregion
    }
}
