/*
 * Declares the maintenance section with ID 3, which Modulo_HerramientasSistema points to through
 * IDSeccion. Its name, description and image come from resources, and its position is 1000.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PGNucleo;

namespace Modulo_HerramientasServidor
{
    public class Seccion_Mantenimiento : PGSeccion
    {
        #region Propiedades
        public override int ID { get { return 3; } }
        public override String Nombre { get { return Properties.Resources.Seccion_Mantenimiento_Mantenimiento; } }
        public override String Descripcion { get { return Properties.Resources.Seccion_Mantenimiento_Descripcion; } }
        public override Image Imagen { get { return PGNucleo.Properties.Resources.Seccion_Mantenimiento; } }
        public override int Posicion { get { return 1000; } }
        #endregion
    }
}
