using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PGNucleo.ArbolGenerico
{
    /// <summary>
    /// Árbol de objetos cualesquiera: el texto, el padre y la posición de cada nodo se leen de las
    /// propiedades cuyos nombres dan CampoID, CampoObjetoPadre, CampoTexto, CampoDescripcion y CampoPosicion.
    /// </summary>
    public class PGArbolGenerico : UserControl
    {
        #region Tipos
        public enum TipoRepintado
        {
            TodosNodos
        }

        public delegate void Delegate_AntesSeleccionNodo(object sender, TreeViewCancelEventArgs e);
        public delegate void Delegate_DespuesSeleccionNodo(object sender, TreeViewEventArgs e);
        public delegate void Delegate_NingunNodoSeleccionado(object sender);
        public delegate void Delegate_RatonBotonIzquierdo(object sender, MouseEventArgs e);
        public delegate void Delegate_NodoDragNDropped(object sender, DragEventArgs e);
        public delegate void Delegate_TeclaAbajo(object sender, KeyEventArgs e);
        public delegate void Delegate_TeclaArriba(object sender, KeyEventArgs e);
        #endregion

        #region Eventos
        public event Delegate_AntesSeleccionNodo AntesSeleccionNodo;
        public event Delegate_DespuesSeleccionNodo DespuesSeleccionNodo;
        public event Delegate_NingunNodoSeleccionado NingunNodoSeleccionado;
        public event Delegate_RatonBotonIzquierdo RatonBotonIzquierdo;
        public event Delegate_NodoDragNDropped NodoDragNDropped;
        public event Delegate_TeclaAbajo TeclaAbajo;
        public event Delegate_TeclaArriba TeclaArriba;
        #endregion

        #region Variables
        private TreeView _Arbol;
        #endregion

        public PGArbolGenerico()
        {
            _Arbol = new TreeView();
            _Arbol.Name = "_Arbol";
            _Arbol.Dock = DockStyle.Fill;
            _Arbol.HideSelection = false;
            Controls.Add(_Arbol);
        }

        #region Propiedades
        public TreeNode NodoSeleccionado
        {
            get { return _Arbol.SelectedNode; }
            set { _Arbol.SelectedNode = value; }
        }

        public TreeNode NodoRaiz
        {
            // Issue 8
            get { throw new NotImplementedException(); }
        }

        public bool NodoRaizMultiple { get; set; }
        public string CampoID { get; set; }
        public string CampoObjetoPadre { get; set; }
        public string CampoTexto { get; set; }
        public string CampoDescripcion { get; set; }
        public string CampoPosicion { get; set; }
        public bool PermitirDragNDrop { get; set; }
        public bool SoloLectura { get; set; }
        public bool SuspenderRepintado { get; set; }
        public List<object> ListaNodosDragDropProhibido { get; set; }
        public Dictionary<object, int> AsignacionImagenes { get; set; }
        public ImageList ListaImagenes { get; set; }
        public List<object> ListaNodos { get; set; }
        public Type TipoNodo { get; set; }
        #endregion

        #region Metodos
        // Issue 8: comportamiento del árbol
        public void SetNodos(Type tipo, List<object> objetos, ImageList imagenes, Dictionary<object, int> asignacionImagenes)
        {
            throw new NotImplementedException();
        }

        public void EscribirDatosEnControl()
        {
            throw new NotImplementedException();
        }

        public void ComprimirArbol()
        {
            throw new NotImplementedException();
        }

        public TreeNode BuscarObjetoEnArbol(object objeto)
        {
            throw new NotImplementedException();
        }

        public void ActualizarImagenObjecto(object objeto, string claveImagen)
        {
            throw new NotImplementedException();
        }

        public void ActualizarObjetoEnArbol(object objeto)
        {
            throw new NotImplementedException();
        }

        public void BajarNodo(TreeNode nodo)
        {
            throw new NotImplementedException();
        }

        public void SubirNodo(TreeNode nodo)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Lanza PGException_ArbolNodoRaizUnico al insertar una segunda raíz si NodoRaizMultiple es false.
        /// </summary>
        public TreeNode InsertarObjeto(object objeto, string claveImagen, TipoRepintado repintado)
        {
            throw new NotImplementedException();
        }

        public void EliminarObjeto(object objeto)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Nodo en las coordenadas de pantalla x, y.
        /// </summary>
        public TreeNode DarNodoPosicion(int x, int y)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
