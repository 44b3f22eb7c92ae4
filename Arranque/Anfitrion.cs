using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using PGNucleo;

namespace Arranque
{
    /// <summary>
    /// La parte del programa cliente (el anfitrión) que carga los módulos: busca por reflexión las secciones,
    /// módulos y acciones de cada ensamblado Modulo_*.dll de su carpeta y pide la licencia antes de abrir un módulo.
    /// </summary>
    public class Anfitrion
    {
        #region Propiedades
        public List<PGSeccion> Secciones { get; } = new List<PGSeccion>();
        public List<PGModulo> Modulos { get; } = new List<PGModulo>();
        public List<PGAccionApartado> Acciones { get; } = new List<PGAccionApartado>();
        #endregion

        #region Metodos
        public void CargarModulos(string carpeta)
        {
            foreach (string fichero in Directory.GetFiles(carpeta, "Modulo_*.dll"))
            {
                foreach (Type tipo in Assembly.LoadFrom(fichero).GetExportedTypes().Where(t => !t.IsAbstract))
                {
                    if (typeof(PGSeccion).IsAssignableFrom(tipo)) Secciones.Add((PGSeccion)Activator.CreateInstance(tipo));
                    if (typeof(PGModulo).IsAssignableFrom(tipo)) Modulos.Add((PGModulo)Activator.CreateInstance(tipo));
                    if (typeof(PGAccionApartado).IsAssignableFrom(tipo)) Acciones.Add((PGAccionApartado)Activator.CreateInstance(tipo));
                }
            }
        }

        /// <summary>
        /// Un módulo que requiere licencia solo se abre si el servidor de licencias la concede.
        /// </summary>
        public bool LicenciaConcedida(PGModulo modulo)
        {
            return !modulo.RequiereLicencia || Servidor.ServidorLicencias.SolicitarLicencia(modulo.ID, Environment.MachineName);
        }

        /// <summary>
        /// El contenedor que el anfitrión da a las ventanas tras conceder la licencia: la sesión del usuario y el servidor de aplicaciones.
        /// </summary>
        public FContenedorCliente CrearContenedor(PGSesion sesion)
        {
            return new FContenedorCliente { Sesion = sesion, Servidor = new Servidor.ServidorAplicaciones() };
        }

        /// <summary>
        /// Abre la ventana de un apartado, como hace el anfitrión tras conceder la licencia, enlazada al contenedor.
        /// </summary>
        public PGVentana AbrirApartado(int idApartado, FContenedorCliente contenedor)
        {
            PGApartado apartado = Modulos.SelectMany(m => m.Apartados).First(a => a.ID == idApartado);
            PGVentana ventana = (PGVentana)Activator.CreateInstance(apartado.ClaseFormulario);
            ventana.ContenedorCliente = contenedor;
            ventana.Show();
            return ventana;
        }

        /// <summary>
        /// Ejecuta una acción de apartado enlazada al contenedor, como hace el anfitrión desde la barra de acciones.
        /// </summary>
        public void EjecutarAccion(PGAccionApartado accion, FContenedorCliente contenedor, PGVentanaCliente ventana)
        {
            accion.ContenedorCliente = contenedor;
            accion.EjecutarAccion(null, ventana);
        }

        public void Mostrar(TextWriter salida)
        {
            foreach (PGSeccion seccion in Secciones.OrderBy(s => s.Posicion))
            {
                salida.WriteLine("Sección {0}: {1} - {2}", seccion.ID, seccion.Nombre, seccion.Descripcion);
                foreach (PGModulo modulo in Modulos.Where(m => m.IDSeccion == seccion.ID).OrderBy(m => m.Posicion))
                {
                    salida.WriteLine("  Módulo {0}: {1} - {2}", modulo.ID, modulo.Nombre, modulo.Descripcion);
                    salida.WriteLine("    Manual: {0}", modulo.NombreFicheroManual);
                    foreach (PGApartado apartado in modulo.Apartados.OrderBy(a => a.Posicion))
                    {
                        salida.WriteLine("    Apartado {0}: {1} - {2}", apartado.ID, apartado.Nombre, apartado.Descripcion);
                        foreach (PGAccionApartado accion in Acciones.Where(a => a.IDApartado == apartado.ID).OrderBy(a => a.Posicion))
                            salida.WriteLine("      Acción ({0}): {1} - {2}", accion.Grupo, accion.Nombre, accion.Descripcion);
                    }
                }
            }
        }
        #endregion
    }
}
