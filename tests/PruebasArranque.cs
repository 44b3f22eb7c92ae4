/*
 * Checks which section, module, sections and action the host finds, then the manual file name
 * chosen for each culture, then runs the program's entry point and expects exit code 1 with no
 * form open.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Arranque;
using PGNucleo;
using Xunit;

namespace Tests
{
    /// <summary>
    /// El arranque carga el módulo como lo hace el anfitrión y pide la licencia antes de abrirlo.
    /// </summary>
    public class PruebasArranque
    {
        [Fact]
        public void ElAnfitrionEncuentraSeccionModuloApartadosYAccion()
        {
            Anfitrion anfitrion = Utilidades.Anfitrion;
            PGModulo modulo = anfitrion.Modulos.Single();
            Assert.Equal(3, anfitrion.Secciones.Single().ID);
            Assert.Equal(4000, modulo.ID);
            Assert.Equal(3, modulo.IDSeccion);
            Assert.Equal(new[] { 4001, 4002, 4003, 4004 }, modulo.Apartados.OrderBy(a => a.Posicion).Select(a => a.ID));
            Assert.Equal(4002, anfitrion.Acciones.Single().IDApartado);
        }

        [Theory]
        [InlineData("fr-FR", "Chapitre.Outils.Systeme.pdf")]
        [InlineData("es-ES", "Capitulo.Herramientas.Sistema.pdf")]
        public void ElManualDependeDeLaCultura(string cultura, string fichero)
        {
            // The culture is put back in finally, so a failed assertion does not leave fr-FR or
            // es-ES on the thread for later tests.
            CultureInfo anterior = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(cultura);
            try { Assert.Equal(fichero, Utilidades.Anfitrion.Modulos.Single().NombreFicheroManual); }
            finally { Thread.CurrentThread.CurrentCulture = anterior; }
        }

        [Fact]
        public void SinLicenciaElArranqueNoAbreNada()
        {
            // Invoke with null arguments suits only an entry point without parameters;
            // ServidorLicencias.SolicitarLicencia always returns false, so this run always takes
            // the refused-licence path.
            object salida = typeof(Anfitrion).Assembly.EntryPoint.Invoke(null, null);
            Assert.Equal(1, salida);
            Assert.Empty(Application.OpenForms.Cast<Form>());
        }
    }
}
