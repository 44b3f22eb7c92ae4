/*
 * Edits a zone type in a dialog. EscribirDatosEnControles runs on Load and copies the PLA_TipoZona
 * into the field grid and the image picker. Validar checks the fields and that an image is
 * present. LeerDatosDeControles writes the edits back to the object, creating or removing its
 * linked PLA_TipoPlaza and replacing its image. OrigenDatos must be set before the form loads, and
 * LeerDatosDeControles also reads DC and ServicioPlaza.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using PGNucleo;
using System.Drawing;
using BD;
using PAComun;

namespace Modulo_HerramientasServidor
{
    public partial class FEditarTipoZona : KryptonForm
    {
        /// <summary>
        /// Cleared by EscribirDatosEnControles and set by the picker's change event, so
        /// LeerDatosDeControles replaces the stored image only when the user changed it.
        /// </summary>
        private bool _ImagenModificada;
        private PLA_TipoZona _TipoZona;
        private BDDataContext _DC;
        /// <summary>
        /// When true, unchecking TienePlaza asks the user to confirm before the change is accepted.
        /// </summary>
        private bool _ExistenPlazasDelTipo;
        private PLA_ServicioPlaza _ServicioPlaza;

        public PLA_ServicioPlaza ServicioPlaza
        {
            get { return _ServicioPlaza; }
            set { _ServicioPlaza = value; }
        }

        
        public PLA_TipoZona OrigenDatos
        {
            get { return _TipoZona; }
            set { _TipoZona = value; }
        }

        public BDDataContext DC
        {
            get { return _DC; }
            set { _DC = value; }
        }

        public bool ExistenPlazasDelTipo
        {
            get { return _ExistenPlazasDelTipo; }
            set { _ExistenPlazasDelTipo = value; }
        }
        
        
        public FEditarTipoZona()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Grid values go into the object first, then the TienePlaza check decides whether a plaza
        /// type is added or removed.
        /// </summary>
        public void LeerDatosDeControles()
        {
            _GCTipoZona.LeerDatosDeControles();

            if ((bool)_GCTipoZona["TienePlaza"].Valor)
            {
                // A plaza type is created only when none is linked, and an existing one is kept.
                // The new type copies the zone type's name and description, belongs to
                // ServicioPlaza, and each existing zone then gets its plaza through CrearPlaza.
                if(_TipoZona.PLA_TipoPlaza == null)
                {
                    PLA_TipoPlaza tipoPlaza = new PLA_TipoPlaza();
                    tipoPlaza.Nombre = _TipoZona.Nombre;
                    tipoPlaza.Descripcion = _TipoZona.Descripcion;
                    tipoPlaza.PLA_ServicioPlaza = _ServicioPlaza;
                    _TipoZona.PLA_TipoPlaza = tipoPlaza;

                    foreach(PLA_Zona zona in _TipoZona.PLA_Zonas)
                    {
                        zona.CrearPlaza();
                    }
                }
            }
            else if(_TipoZona.PLA_TipoPlaza!=null)
            {
                // This session option is set on DC before the plaza type is deleted through that
                // same context.
                _DC.ExecuteCommand("SET CONCAT_NULL_YIELDS_NULL ON");
                _TipoZona.PLA_TipoPlaza.EliminarDeBD(_DC);
                _TipoZona.PLA_TipoPlaza = null;
            }

            if (_ImagenModificada)
            {
                // An image whose ID is 0 is only detached, not queued for deletion with
                // DeleteOnSubmit.
                if (_TipoZona.PAC_Imagen != null && _TipoZona.PAC_Imagen.ID != 0)
                {
                    _DC.PAC_Imagens.DeleteOnSubmit(_TipoZona.PAC_Imagen);
                }

                _TipoZona.PAC_Imagen = null;

                // A cleared picker leaves the zone type with no image. Otherwise a new PAC_Imagen
                // is built from the picked image and named after the zone type.
                if (_Imagen.Imagen != null)
                {
                    _TipoZona.PAC_Imagen = new PAC_Imagen();
                    _TipoZona.PAC_Imagen.EscribirImagen(_Imagen.Imagen, _TipoZona.Nombre);
                }
            }
            else
            {
                // With no new image, only the existing image's name is updated to match the zone
                // type's name.
                _TipoZona.PAC_Imagen.Nombre = _TipoZona.Nombre;
            }

        }

        public void EscribirDatosEnControles()
        {
            // Rebinds the grid to the current _TipoZona, so assigning another OrigenDatos and
            // calling this again shows that object.
            _GCTipoZona.OrigenDatos = new GestorClase.OrigenDatos_Objeto(typeof(PLA_TipoZona), _TipoZona);
            _GCTipoZona.EscribirDatosEnControles();

            if (_TipoZona.IDImagen != null)
            {
                _Imagen.Imagen = _TipoZona.PAC_Imagen.LeerImagen();
            }
            else
            {
                _Imagen.Imagen = null;

            }
           
            _ImagenModificada = false;

            // The TienePlaza field is not bound to the data source, so its value is set here from
            // whether a plaza type is linked.
            _GCTipoZona["TienePlaza"].Valor = _TipoZona.PLA_TipoPlaza != null;

            // Color is editable only while TienePosicionEnPlano is true, and
            // _GCTipoZona_ValorCambiado applies the same rule when the box is toggled.
            if (!_TipoZona.TienePosicionEnPlano)
            {
                _GCTipoZona["Color"].SoloLectura = true;
            }
            else
            {
                _GCTipoZona["Color"].SoloLectura = false;
            }
        }

        /// <summary>
        /// Returns false when grid validation fails. It also returns false, after showing a
        /// warning, when no image is present.
        /// </summary>
        public bool Validar()
        {
            if (_GCTipoZona.ValidarCampos())
            {
                if (_Imagen.Imagen == null)
                {
                    PGMessageBox.Avisar(Properties.Resources.FEditarTipoZona_EsObligatorioAsociarUnaImagenAlTipoDeZona, Properties.Resources.ApartadoServicio_GestionTiposPlaza);
                    return false;
                }
             
                return true;
            }
            else
            {
                return false;
            }
            
        }

        private void _Imagen_ImagenModificada(object sender)
        {
            _ImagenModificada = true;
        }

        private void FEditarTipoZona_Load(object sender, EventArgs e)
        {
            EscribirDatosEnControles();
        }

        private void _GCTipoZona_ValorCambiado(object sender, GestorClase.Campo campo, EventArgs e)
        {
            if(campo.Nombre=="TienePosicionEnPlano")
            {
                GestorClase gc = (GestorClase)sender;

                if (!(bool)campo.Valor)
                {
                    gc["Color"].SoloLectura = true;
                }
                else
                {
                    gc["Color"].SoloLectura = false;
                }
            }
            else if(campo.Nombre=="TienePlaza")
            {
                // If plazas of this type exist and the user declines the question, the check is
                // forced back to true, so LeerDatosDeControles keeps the plaza type.
                if (!(bool)campo.Valor && ExistenPlazasDelTipo && !PGMessageBox.Preguntar(Properties.Resources.FEditarTipoZona_PreguntarEliminarTipoZonaConTipoPlaza,Properties.Resources.FEditarTipoZona_GestionDeTiposDeZona))
                {
                    campo.Valor = true;
                }
            }
        }

    }
}
