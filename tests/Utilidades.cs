using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Arranque;
using Eventos;
using PGNucleo;

namespace Tests
{
    /// <summary>
    /// Servidor que solo anota los eventos que le envía el contenedor
    /// </summary>
    class ServidorPrueba : PGIServidor
    {
        public readonly List<PGEvento> Eventos = new List<PGEvento>();
        public void EnviarEvento(FContenedorCliente cliente, PGEvento evento) { Eventos.Add(evento); }
        public void EnviarEmail(string asunto, string cuerpo) { }
    }

    /// <summary>
    /// Lo que las pruebas hacen como el anfitrión (abrir el apartado tras la licencia, con su contenedor y sesión)
    /// y como el usuario (contestar las ventanas modales).
    /// </summary>
    static class Utilidades
    {
        /// <summary>El anfitrión con los módulos cargados, uno para todas las pruebas</summary>
        public static readonly Anfitrion Anfitrion = CargarAnfitrion();

        static Anfitrion CargarAnfitrion()
        {
            Anfitrion anfitrion = new Anfitrion();
            anfitrion.CargarModulos(AppDomain.CurrentDomain.BaseDirectory);
            return anfitrion;
        }

        public static FContenedorCliente CrearContenedor(int idUsuario = 1, bool permisoEliminar = true)
        {
            PGSesion sesion = new PGSesion { IDUsuario = idUsuario };
            foreach (PGApartado apartado in Anfitrion.Modulos.SelectMany(m => m.Apartados))
            {
                sesion.Apartados.Add(apartado);
                sesion.PermisoApartado[apartado] = new PGPermisoApartado { Eliminar = permisoEliminar };
            }
            return Anfitrion.CrearContenedor(sesion);
        }

        /// <summary>Abre la ventana del apartado; la prueba la cierra con using.</summary>
        public static T Abrir<T>(int idApartado, FContenedorCliente contenedor) where T : PGVentana
        {
            T ventana = (T)Anfitrion.AbrirApartado(idApartado, contenedor);
            Application.DoEvents();
            return ventana;
        }

        static readonly Queue<Tuple<string, Action<Form>>> _Respuestas = new Queue<Tuple<string, Action<Form>>>();
        static Timer _Timer;
        static bool _Pendiente;

        /// <summary>
        /// Cuando la ventana modal de arriba se llame <paramref name="nombre"/> (PGMessageBox, PGDialogoModal…), le aplica
        /// la acción. Las respuestas se atienden en el orden en que se piden.
        /// </summary>
        public static void Responder(string nombre, Action<Form> accion)
        {
            _Respuestas.Enqueue(Tuple.Create(nombre, accion));
            if (_Timer != null) return;
            _Timer = new Timer { Interval = 30 };
            _Timer.Tick += (s, e) =>
            {
                Form arriba = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (_Respuestas.Count == 0 || _Pendiente || arriba == null || arriba.Name != _Respuestas.Peek().Item1) return;
                Action<Form> accion = _Respuestas.Dequeue().Item2;
                // Fuera del Tick: en Mono el temporizador no vuelve a saltar mientras dura su Tick, y la acción puede
                // abrir otra ventana modal que haya que contestar
                _Pendiente = true;
                arriba.BeginInvoke((Action)(() => { _Pendiente = false; accion(arriba); }));
            };
            _Timer.Start();
        }

        public static T Control<T>(Control padre, string nombre) where T : Control
        {
            return (T)padre.Controls.Find(nombre, true).Single();
        }

        /// <summary>Pulsa el botón del panel de gestión, que el usuario alcanza en la barra o en su desbordamiento.</summary>
        public static void Boton(Control v, string panel, string boton)
        {
            ToolStrip barra = Control<PGControlPanelGestion>(v, panel).Controls.OfType<ToolStrip>().Single();
            ToolStripItem item = barra.Items[boton];
            if (item.Placement != ToolStripItemPlacement.Main && !(item.Placement == ToolStripItemPlacement.Overflow && barra.OverflowButton.Visible))
            {
                // Las respuestas pedidas para este botón contestarían mal a las ventanas de las pruebas siguientes
                _Respuestas.Clear();
                throw new InvalidOperationException(boton + " no se alcanza");
            }
            item.PerformClick();
        }

        /// <summary>Pulsa el botón con ese nombre de la ventana.</summary>
        public static Action<Form> Pulsar(string boton)
        {
            return f => ((Button)f.Controls.Find(boton, true).Single()).PerformClick();
        }

        /// <summary>Comprueba que se atendieron todas las respuestas pedidas y deja la cola vacía para la siguiente prueba.</summary>
        public static void SinRespuestasPendientes()
        {
            int pendientes = _Respuestas.Count;
            _Respuestas.Clear();
            if (pendientes > 0) throw new InvalidOperationException(pendientes + " respuestas no se usaron");
        }
    }
}
