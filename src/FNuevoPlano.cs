/*
 * Lets the user pick or replace a plan image. Load shows the image passed in through Plano, and
 * LeerDatosDeControles copies the picker's image back into Plano only if the picker reported a
 * change.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using PGNucleo;
using System.Drawing;

namespace Modulo_HerramientasServidor
{
    public partial class FNuevoPlano : KryptonForm
    {
        private bool _ImagenModificada;
        private Image _Plano;

        public Image Plano
        {
            get { return _Plano; }
            set { _Plano = value; }
        }

        public FNuevoPlano()
        {
            InitializeComponent();
        }

        private void FNuevoPlano_Load(object sender, EventArgs e)
        {
            if (_Plano != null)
            {
                _Imagen.Imagen = _Plano;
            }
        }

        public void LeerDatosDeControles()
        {
            // Without a change, Plano keeps the image it was given, even if that is null.
            if (_ImagenModificada)
            {
                _Plano = _Imagen.Imagen;
            }
        }
        
        private void _Imagen_ImagenModificada(object sender)
        {
            _ImagenModificada = true;
        }
        
    }
}
