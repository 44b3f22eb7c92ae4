using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using PGNucleo;

namespace Arranque
{
    /// <summary>
    /// El arranque: muestra las secciones, módulos, apartados y acciones que encuentra y, antes de abrir cada
    /// módulo que la requiere, pide su licencia; si se deniega, lo dice y no abre nada.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main()
        {
            // El programa es en español: sin una cultura concreta (p. ej. LANG=C) se usa es-ES.
            if (CultureInfo.CurrentCulture.Name == "")
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");
            Console.OutputEncoding = new System.Text.UTF8Encoding(false);

            Anfitrion anfitrion = new Anfitrion();
            anfitrion.CargarModulos(AppDomain.CurrentDomain.BaseDirectory);
            anfitrion.Mostrar(Console.Out);

            foreach (PGModulo modulo in anfitrion.Modulos.Where(m => !anfitrion.LicenciaConcedida(m)))
            {
                Console.WriteLine("El servidor de licencias ha denegado la licencia del módulo {0} ({1}): no se abre.", modulo.ID, modulo.Nombre);
                return 1;
            }
            return 0;
        }
    }
}
