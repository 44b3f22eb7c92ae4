using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BD;
using PGNucleo.SCN;

namespace PAComun.Zonas
{
    /// <summary>
    /// Visor y editor de los planos de las zonas: cada zona con posición en plano es un objeto de la escena
    /// </summary>
    public class PAVisorPlano : UserControl
    {
        #region Delegados y eventos
        public delegate void Delegate_OnZonaSeleccionadaCambiada(object sender, PLA_Zona zona);
        /// <summary>
        /// Se lanza al seleccionar otra zona en el plano
        /// </summary>
        public event Delegate_OnZonaSeleccionadaCambiada OnZonaSeleccionadaCambiada;
        #endregion

        private SCNControlEscena _ControlEscena;

        #region Constructores
        public PAVisorPlano()
        {
            _ControlEscena = new SCNControlEscena();
            _ControlEscena.Dock = DockStyle.Fill;
            Controls.Add(_ControlEscena);
        }
        #endregion

        #region Propiedades
        public bool AutoAjustar { get; set; }
        public bool MostrarBarraControles { get; set; }
        public string TituloVisor { get; set; }
        /// <summary>
        /// Zona seleccionada en el plano (null si ninguna)
        /// </summary>
        public PLA_Zona BDZonaSeleccionada { get; set; }
        /// <summary>
        /// Zona cuyo plano se muestra (null si ninguno)
        /// </summary>
        public PLA_Zona BDZonaPlanoActual { get; private set; }
        /// <summary>
        /// Control de la escena donde se dibuja el plano
        /// </summary>
        public SCNControlEscena ControlEscena { get { return _ControlEscena; } }
        #endregion

        #region Métodos
        /// <summary>
        /// Carga las zonas que el visor puede mostrar
        /// </summary>
        public void Iniciar(List<PLA_Zona> zonas)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Muestra el plano de la zona, o ninguno si es null
        /// </summary>
        public void MostrarPlano(PLA_Zona zona)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Pasa a las zonas las posiciones de los objetos de la escena
        /// </summary>
        public void LeerDatos()
        {
            throw new NotImplementedException();
        }

        public void NuevoObjetoZona(PLA_Zona zona, bool seleccionar)
        {
            throw new NotImplementedException();
        }

        public void EliminarObjetoZona(PLA_Zona zona)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Zona plano que contiene a la zona, o null
        /// </summary>
        public PLA_Zona ZonaPlanoDeZona(PLA_Zona zona)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
