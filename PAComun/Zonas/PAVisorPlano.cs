using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BD;
using PGNucleo.SCN;

namespace PAComun.Zonas
{
    /// <summary>
    /// Visor y editor de los planos de las zonas: muestra el plano de una zona y, como objetos de la
    /// escena, las áreas (LeerConfiguracion().Area) de las zonas que caen en ese plano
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
        private Label _LTitulo;
        private List<PLA_Zona> _Zonas = new List<PLA_Zona>();
        private PLA_Zona _ZonaSeleccionada;

        #region Constructores
        public PAVisorPlano()
        {
            _ControlEscena = new SCNControlEscena();
            _ControlEscena.Name = "_ControlEscena";
            _ControlEscena.Dock = DockStyle.Fill;
            _LTitulo = new Label { Name = "_LTitulo", Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft };
            _LTitulo.Font = new Font(_LTitulo.Font, FontStyle.Bold);
            Controls.Add(_ControlEscena);
            Controls.Add(_LTitulo);
            _ControlEscena.ObjetoSeleccionado += (s, objeto) =>
            {
                _ZonaSeleccionada = objeto == null ? null : (PLA_Zona)objeto.Tag;
                OnZonaSeleccionadaCambiada?.Invoke(this, _ZonaSeleccionada);
            };
        }
        #endregion

        #region Propiedades
        public bool AutoAjustar
        {
            get { return _ControlEscena.AutoAjustar; }
            set { _ControlEscena.AutoAjustar = value; }
        }

        /// <summary>
        /// Muestra la barra con el título del visor
        /// </summary>
        public bool MostrarBarraControles
        {
            get { return _LTitulo.Visible; }
            set { _LTitulo.Visible = value; }
        }

        public string TituloVisor
        {
            get { return _LTitulo.Text; }
            set { _LTitulo.Text = value; }
        }

        /// <summary>
        /// Zona seleccionada en el plano (null si ninguna)
        /// </summary>
        public PLA_Zona BDZonaSeleccionada
        {
            get { return _ZonaSeleccionada; }
            set
            {
                _ZonaSeleccionada = value;
                _ControlEscena.Escena.ObjetoSeleccionado = Objeto(value);
                _ControlEscena.Invalidate();
            }
        }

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
        /// Carga las zonas que el visor puede mostrar; no muestra ningún plano
        /// </summary>
        public void Iniciar(List<PLA_Zona> zonas)
        {
            _Zonas = zonas;
            MostrarPlano(null);
        }

        /// <summary>
        /// Muestra el plano de la zona o, si no tiene, el de su zona superior más cercana que lo tenga,
        /// con la zona seleccionada. Con null no muestra ninguno
        /// </summary>
        public void MostrarPlano(PLA_Zona zona)
        {
            PLA_Zona plano = zona;
            while (plano != null && plano.PAC_Imagen == null)
            {
                plano = plano.IDPadrePLA_Zona;
            }
            BDZonaPlanoActual = plano;
            SCNEscena escena = _ControlEscena.Escena;
            escena.Fondo?.Dispose();
            escena.Fondo = plano == null ? null : plano.PAC_Imagen.LeerImagen();
            escena.Objetos.Clear();
            foreach (PLA_Zona z in _Zonas.Where(x => plano != null && ZonaPlanoDeZona(x) == plano && x.EsObjetoDePlano))
            {
                escena.Objetos.Add(new SCNObjeto { Area = z.LeerConfiguracion().Area, Tag = z });
            }
            BDZonaSeleccionada = zona;
            Refresh();
        }

        /// <summary>
        /// Pasa a las zonas las posiciones de los objetos de la escena
        /// </summary>
        public void LeerDatos()
        {
            foreach (SCNObjeto objeto in _ControlEscena.Escena.Objetos)
            {
                PLA_Zona zona = (PLA_Zona)objeto.Tag;
                PLA_Zona.ConfiguracionZona conf = zona.LeerConfiguracion() ?? new PLA_Zona.ConfiguracionZona();
                if (conf.Area != objeto.Area)
                {
                    conf.Area = objeto.Area;
                    zona.EscribirConfiguracion(conf);
                }
            }
        }

        /// <summary>
        /// Pone en el plano de su zona superior el área de la zona; si no tenía, una en el centro del
        /// plano de un tercio de su tamaño. Sin plano superior no hace nada
        /// </summary>
        public void NuevoObjetoZona(PLA_Zona zona, bool seleccionar)
        {
            PLA_Zona plano = ZonaPlanoDeZona(zona);
            if (plano == null)
            {
                return;
            }
            if (!zona.EsObjetoDePlano)
            {
                PLA_Zona.ConfiguracionZona conf = zona.LeerConfiguracion() ?? new PLA_Zona.ConfiguracionZona();
                using (Image imagen = plano.PAC_Imagen.LeerImagen())
                {
                    conf.Area = new RectangleF(imagen.Width / 3f, imagen.Height / 3f, imagen.Width / 3f, imagen.Height / 3f);
                }
                zona.EscribirConfiguracion(conf);
            }
            if (plano == BDZonaPlanoActual && Objeto(zona) == null)
            {
                _ControlEscena.Escena.Objetos.Add(new SCNObjeto { Area = zona.LeerConfiguracion().Area, Tag = zona });
            }
            if (seleccionar)
            {
                BDZonaSeleccionada = zona;
            }
            Refresh();
        }

        /// <summary>
        /// Quita el área de la zona
        /// </summary>
        public void EliminarObjetoZona(PLA_Zona zona)
        {
            PLA_Zona.ConfiguracionZona conf = zona.LeerConfiguracion();
            if (conf != null)
            {
                conf.Area = RectangleF.Empty;
                zona.EscribirConfiguracion(conf);
            }
            _ControlEscena.Escena.Objetos.Remove(Objeto(zona));
            if (_ZonaSeleccionada == zona)
            {
                BDZonaSeleccionada = null;
            }
            Refresh();
        }

        /// <summary>
        /// Zona plano que contiene a la zona: su zona superior más cercana con plano, o null
        /// </summary>
        public PLA_Zona ZonaPlanoDeZona(PLA_Zona zona)
        {
            for (PLA_Zona z = zona == null ? null : zona.IDPadrePLA_Zona; z != null; z = z.IDPadrePLA_Zona)
            {
                if (z.PAC_Imagen != null)
                {
                    return z;
                }
            }
            return null;
        }

        /// <summary>
        /// Vuelve a tomar de las zonas el nombre y el color de sus áreas y repinta
        /// </summary>
        public override void Refresh()
        {
            foreach (SCNObjeto objeto in _ControlEscena.Escena.Objetos)
            {
                PLA_Zona zona = (PLA_Zona)objeto.Tag;
                objeto.Texto = zona.Nombre;
                objeto.Color = zona.PLA_TipoZona.Color == null ? Color.SteelBlue : Color.FromArgb(255, Color.FromArgb(zona.PLA_TipoZona.Color.Value));
            }
            base.Refresh();
        }

        private SCNObjeto Objeto(PLA_Zona zona)
        {
            return _ControlEscena.Escena.Objetos.FirstOrDefault(o => o.Tag == zona);
        }
        #endregion
    }
}
