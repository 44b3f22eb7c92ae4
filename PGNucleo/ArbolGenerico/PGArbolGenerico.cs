using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PGNucleo.ArbolGenerico
{
    /// <summary>
    /// Árbol de objetos cualesquiera: el texto, el padre y la posición de cada nodo se leen de las
    /// propiedades cuyos nombres dan CampoID, CampoObjetoPadre, CampoTexto, CampoDescripcion y CampoPosicion.
    /// El Tag de cada nodo es su objeto.
    /// </summary>
    public class PGArbolGenerico : UserControl
    {
        #region Tipos
        /// <summary>
        /// Qué se vuelve a leer de los objetos tras insertar un nodo
        /// </summary>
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
        /// <summary>
        /// Mientras el árbol cambia sus nodos por dentro no avisa de la selección
        /// </summary>
        private bool _SinEventos;
        #endregion

        public PGArbolGenerico()
        {
            _Arbol = new TreeView();
            _Arbol.Name = "_Arbol";
            _Arbol.Dock = DockStyle.Fill;
            _Arbol.HideSelection = false;
            _Arbol.ShowNodeToolTips = true;
            Controls.Add(_Arbol);
            _Arbol.BeforeSelect += (s, e) => { if (!_SinEventos) AntesSeleccionNodo?.Invoke(this, e); };
            _Arbol.AfterSelect += (s, e) => { if (!_SinEventos) DespuesSeleccionNodo?.Invoke(this, e); };
            _Arbol.NodeMouseClick += _Arbol_NodeMouseClick;
            _Arbol.MouseClick += (s, e) => { if (_Arbol.GetNodeAt(e.Location) == null) NingunNodoSeleccionado?.Invoke(this); };
            _Arbol.KeyDown += (s, e) => TeclaAbajo?.Invoke(this, e);
            _Arbol.KeyUp += (s, e) => TeclaArriba?.Invoke(this, e);
            _Arbol.ItemDrag += (s, e) => { if (PermitirDragNDrop && !SoloLectura) _Arbol.DoDragDrop(e.Item, DragDropEffects.Move); };
            _Arbol.DragOver += (s, e) => e.Effect = e.Data.GetDataPresent(typeof(TreeNode)) ? DragDropEffects.Move : DragDropEffects.None;
            _Arbol.DragDrop += _Arbol_DragDrop;
        }

        #region Propiedades
        public TreeNode NodoSeleccionado
        {
            get { return _Arbol.SelectedNode; }
            set { _Arbol.SelectedNode = value; }
        }

        /// <summary>
        /// Primer nodo raíz, o null si el árbol está vacío
        /// </summary>
        public TreeNode NodoRaiz
        {
            get { return _Arbol.Nodes.Count == 0 ? null : _Arbol.Nodes[0]; }
        }

        /// <summary>
        /// Admite varios nodos raíz; si no, insertar una segunda raíz lanza PGException_ArbolNodoRaizUnico
        /// </summary>
        public bool NodoRaizMultiple { get; set; }
        public string CampoID { get; set; }
        public string CampoObjetoPadre { get; set; }
        public string CampoTexto { get; set; }
        public string CampoDescripcion { get; set; }
        public string CampoPosicion { get; set; }

        public bool PermitirDragNDrop
        {
            get { return _Arbol.AllowDrop; }
            set { _Arbol.AllowDrop = value; }
        }

        public bool SoloLectura { get; set; }
        public bool SuspenderRepintado { get; set; }
        /// <summary>
        /// Objetos cuyos nodos no se pueden arrastrar
        /// </summary>
        public List<object> ListaNodosDragDropProhibido { get; set; }
        /// <summary>
        /// Índice en ListaImagenes de la imagen de cada objeto
        /// </summary>
        public Dictionary<object, int> AsignacionImagenes { get; set; }

        public ImageList ListaImagenes
        {
            get { return _Arbol.ImageList; }
            set { _Arbol.ImageList = value; }
        }

        public List<object> ListaNodos { get; set; }
        public Type TipoNodo { get; set; }
        #endregion

        #region Metodos
        /// <summary>
        /// Objetos del árbol; EscribirDatosEnControl crea sus nodos
        /// </summary>
        public void SetNodos(Type tipo, List<object> objetos, ImageList imagenes, Dictionary<object, int> asignacionImagenes)
        {
            TipoNodo = tipo;
            ListaNodos = objetos;
            ListaImagenes = imagenes;
            AsignacionImagenes = asignacionImagenes;
        }

        /// <summary>
        /// Vuelve a crear los nodos de ListaNodos: cada objeto cuelga de su padre, ordenado por su posición
        /// </summary>
        public void EscribirDatosEnControl()
        {
            ILookup<object, object> hijos = ListaNodos.ToLookup(Padre);
            CambiarNodos(() =>
            {
                _Arbol.Nodes.Clear();
                CrearNodos(_Arbol.Nodes, hijos, null);
            });
        }

        private void CrearNodos(TreeNodeCollection nodos, ILookup<object, object> hijos, object padre)
        {
            foreach (object objeto in hijos[padre].OrderBy(x => Valor(x, CampoPosicion)))
            {
                TreeNode nodo = new TreeNode { Tag = objeto };
                int imagen;
                if (AsignacionImagenes != null && AsignacionImagenes.TryGetValue(objeto, out imagen))
                {
                    nodo.ImageIndex = nodo.SelectedImageIndex = imagen;
                }
                Pintar(nodo);
                nodos.Add(nodo);
                CrearNodos(nodo.Nodes, hijos, objeto);
            }
        }

        /// <summary>
        /// Pliega el árbol dejando ver el primer nivel
        /// </summary>
        public void ComprimirArbol()
        {
            _Arbol.CollapseAll();
            foreach (TreeNode raiz in _Arbol.Nodes)
            {
                raiz.Expand();
            }
        }

        /// <summary>
        /// Nodo del objeto, o null si no está en el árbol
        /// </summary>
        public TreeNode BuscarObjetoEnArbol(object objeto)
        {
            return Todos(_Arbol.Nodes).FirstOrDefault(n => n.Tag == objeto);
        }

        public void ActualizarImagenObjecto(object objeto, string claveImagen)
        {
            TreeNode nodo = BuscarObjetoEnArbol(objeto);
            if (nodo != null)
            {
                nodo.ImageKey = nodo.SelectedImageKey = claveImagen;
            }
        }

        /// <summary>
        /// Vuelve a leer el texto y la descripción del nodo del objeto
        /// </summary>
        public void ActualizarObjetoEnArbol(object objeto)
        {
            TreeNode nodo = BuscarObjetoEnArbol(objeto);
            if (nodo != null)
            {
                Pintar(nodo);
            }
        }

        public void BajarNodo(TreeNode nodo)
        {
            Mover(nodo, 1);
        }

        public void SubirNodo(TreeNode nodo)
        {
            Mover(nodo, -1);
        }

        private void Mover(TreeNode nodo, int desplazamiento)
        {
            TreeNodeCollection hermanos = nodo.Parent == null ? _Arbol.Nodes : nodo.Parent.Nodes;
            int indice = nodo.Index + desplazamiento;
            if (indice < 0 || indice >= hermanos.Count)
            {
                return;
            }
            CambiarNodos(() =>
            {
                hermanos.Remove(nodo);
                hermanos.Insert(indice, nodo);
            });
        }

        /// <summary>
        /// Añade el nodo del objeto al final de los hijos de su padre.
        /// Lanza PGException_ArbolNodoRaizUnico al insertar una segunda raíz si NodoRaizMultiple es false.
        /// </summary>
        public TreeNode InsertarObjeto(object objeto, string claveImagen, TipoRepintado repintado)
        {
            TreeNode nodoPadre = BuscarObjetoEnArbol(Padre(objeto));
            if (nodoPadre == null && !NodoRaizMultiple && _Arbol.Nodes.Count > 0)
            {
                throw new PGException_ArbolNodoRaizUnico();
            }
            TreeNode nodo = new TreeNode { Tag = objeto, ImageKey = claveImagen, SelectedImageKey = claveImagen };
            (nodoPadre == null ? _Arbol.Nodes : nodoPadre.Nodes).Add(nodo);
            ListaNodos.Add(objeto);
            if (repintado == TipoRepintado.TodosNodos)
            {
                foreach (TreeNode n in Todos(_Arbol.Nodes))
                {
                    Pintar(n);
                }
            }
            nodo.EnsureVisible();
            return nodo;
        }

        /// <summary>
        /// Quita el nodo del objeto y los de sus hijos
        /// </summary>
        public void EliminarObjeto(object objeto)
        {
            TreeNode nodo = BuscarObjetoEnArbol(objeto);
            if (nodo == null)
            {
                return;
            }
            foreach (TreeNode n in Todos(nodo.Nodes))
            {
                ListaNodos.Remove(n.Tag);
            }
            ListaNodos.Remove(objeto);
            CambiarNodos(() => nodo.Remove());
        }

        /// <summary>
        /// Nodo en las coordenadas de pantalla x, y.
        /// </summary>
        public TreeNode DarNodoPosicion(int x, int y)
        {
            return _Arbol.GetNodeAt(_Arbol.PointToClient(new System.Drawing.Point(x, y)));
        }
        #endregion

        #region Auxiliares
        private static IEnumerable<TreeNode> Todos(TreeNodeCollection nodos)
        {
            foreach (TreeNode nodo in nodos)
            {
                yield return nodo;
                foreach (TreeNode hijo in Todos(nodo.Nodes))
                {
                    yield return hijo;
                }
            }
        }

        private static object Valor(object objeto, string campo)
        {
            return campo == null ? null : objeto.GetType().GetProperty(campo).GetValue(objeto, null);
        }

        /// <summary>
        /// Objeto de la lista que es padre del objeto: el valor de CampoObjetoPadre o el que tiene ese CampoID
        /// </summary>
        private object Padre(object objeto)
        {
            object padre = Valor(objeto, CampoObjetoPadre);
            return padre == null ? null : ListaNodos.FirstOrDefault(x => x == padre || Equals(Valor(x, CampoID), padre));
        }

        private void Pintar(TreeNode nodo)
        {
            nodo.Text = Convert.ToString(Valor(nodo.Tag, CampoTexto));
            nodo.ToolTipText = Convert.ToString(Valor(nodo.Tag, CampoDescripcion));
        }

        /// <summary>
        /// Cambia los nodos sin avisar de la selección, que sigue en el mismo nodo si sigue en el árbol
        /// </summary>
        private void CambiarNodos(Action accion)
        {
            TreeNode seleccionado = _Arbol.SelectedNode;
            _SinEventos = true;
            try
            {
                accion();
                _Arbol.SelectedNode = seleccionado != null && seleccionado.TreeView == _Arbol ? seleccionado : null;
            }
            finally
            {
                _SinEventos = false;
            }
        }
        #endregion

        #region Ratón y arrastre
        /// <summary>
        /// El botón izquierdo selecciona el nodo y lanza RatonBotonIzquierdo
        /// </summary>
        private void _Arbol_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            _Arbol.SelectedNode = e.Node;
            RatonBotonIzquierdo?.Invoke(this, e);
        }

        /// <summary>
        /// El nodo arrastrado pasa a ser el último hijo del nodo donde se suelta, y su objeto toma ese padre
        /// </summary>
        private void _Arbol_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode nodo = e.Data.GetData(typeof(TreeNode)) as TreeNode;
            TreeNode destino = DarNodoPosicion(e.X, e.Y);
            if (nodo == null || destino == null || SoloLectura || (ListaNodosDragDropProhibido != null && ListaNodosDragDropProhibido.Contains(nodo.Tag)))
            {
                return;
            }
            // Ni sobre sí mismo ni sobre uno de sus descendientes
            for (TreeNode n = destino; n != null; n = n.Parent)
            {
                if (n == nodo)
                {
                    return;
                }
            }
            CambiarNodos(() =>
            {
                nodo.Remove();
                destino.Nodes.Add(nodo);
            });
            System.Reflection.PropertyInfo propiedad = nodo.Tag.GetType().GetProperty(CampoObjetoPadre);
            propiedad.SetValue(nodo.Tag, propiedad.PropertyType.IsInstanceOfType(destino.Tag) ? destino.Tag : Valor(destino.Tag, CampoID), null);
            _Arbol.SelectedNode = nodo;
            NodoDragNDropped?.Invoke(this, e);
        }
        #endregion
    }
}
