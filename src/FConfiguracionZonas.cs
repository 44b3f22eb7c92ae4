/*
 * Edits the zone hierarchy, the zone types, the resources installed in zones and the plans drawn
 * for zones, and holds every change in one BDDataContext until Guardar submits it. The Load
 * handler calls CargarTrasDescartarCambiosOActualizar to build the context and the lists of types,
 * zones and resource configurations; EscribirDatosEnControles then fills the type grid, the tree,
 * the plan viewer and the zone field editor from those lists. While the user works, each node
 * switch writes the editor back into the zone entity, and menu or button actions create, delete,
 * move, copy and paste zones, plans, areas and resources directly on the tracked entities. Validar
 * checks names, plan consistency between siblings and resource links; Guardar then submits, sends
 * a change notification to the server and writes the configuration of inserted resources. Copying
 * a zone clones its subtree and its resources, and renames them by swapping numbers taken from the
 * old and new parent names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PGNucleo;
using BD;
using System.Drawing;
using PAComun;
using PAComun.Clases;
using System.Data.Linq;
using Modulo_GestionRecursos;
using System.Linq.Expressions;
using static PGNucleo.GestorClase;
using System.Data;
using static PAComun.Clases.Recursos.ValidacionRecurso;
using PAComun.Zonas;
using PGNucleo.ArbolGenerico;
using PAComun.Clases.Recursos;
using System.Xml.Linq;

namespace Modulo_HerramientasServidor
{
    public partial class FConfiguracionZonas : PGVentanaConfiguracion, PGIFormularioConfiguracion
    {
        /// <summary>
        /// The one data context behind every entity shown in the form; each add, edit and delete is
        /// tracked here until Guardar submits. It is replaced on each reload, so entities taken
        /// from an earlier instance have to be fetched again, which is why _ZonaCopiar is read
        /// again after the context is rebuilt.
        /// </summary>
        private BDDataContext _DC = null;
        /// <summary>
        /// Zone types ordered by name. The same list fills the type grid, the image list keyed by
        /// type name and the IDTipoZona combo, so a type missing here can't be chosen in the
        /// editor.
        /// </summary>
        List<PLA_TipoZona> _ListaTipoZona = null;
        /// <summary>
        /// Every zone known to the form, including new unsaved ones added by NuevaZona and without
        /// those removed in EliminarZona. Name checks in Validar and in the naming helpers search
        /// this list, and the plan viewer is rebuilt from it.
        /// </summary>
        List<PLA_Zona> _ListaZonas = null;
        /// <summary>
        /// One wrapper per installed resource, pairing the entity with its configuration. Entries
        /// are found by reference equality on Recurso, so a resource is added here before
        /// InstalarRecurso or the modal editors look it up, and removed whenever its entity is
        /// deleted.
        /// </summary>
        List<RecursoConfiguracion> _ListaRecursos = null;
        /// <summary>
        /// Set while EscribirDatosEnControles rebinds the tree and combo, so the IDTipoZona changes
        /// raised by that binding are ignored by _GCZona_ValorCambiado instead of being handled as
        /// a user retyping the zone.
        /// </summary>
        Boolean _RepintandoArbol = false;
        /// <summary>
        /// Service row with ID -1, read in EscribirDatosEnControles and handed to the zone type
        /// editor.
        /// </summary>
        PLA_ServicioPlaza _ServicioAlojamiento = null;
        /// <summary>
        /// Image list of 24x24 icons keyed by zone type name; only types with an image get an
        /// entry.
        /// </summary>
        ImageList _ListaImagenes = null;

        /// <summary>
        /// Maps each zone entity to its icon index in _ListaImagenes; IndexOfKey gives -1 for a
        /// zone whose type has no icon, and that -1 is passed on to the tree as is.
        /// </summary>
        Dictionary<object, int> _AsignacionImagenes = null;
        /// <summary>
        /// Guardar la zona a copiar
        /// </summary>
        PLA_Zona _ZonaCopiar = null;
        /// <summary>
        /// Guardar el recurso a copiar
        /// </summary>
        REC_Recurso _RecursoCopiar = null;
        /// <summary>
        /// Starts as true and is overwritten in the Load handler from the session permissions; it
        /// drives the delete buttons and the delete items of the context menu.
        /// </summary>
        private bool _PermisoEliminar = true;

        /// <summary>
        /// Controls are created only when PGVentana.InicializarComponentes is set; otherwise the
        /// constructor creates none.
        /// </summary>
        public FConfiguracionZonas()
        {
            if (PGNucleo.PGVentana.InicializarComponentes)
            {
                InitializeComponent();
                // Key handlers are attached to the viewer's scene control as well as to the tree,
                // so Ctrl+C and Ctrl+V copy and paste zones while the plan has focus.
                _VisorPlanos.ControlEscena.KeyDown += _VisorPlanos_KeyDown;
                _VisorPlanos.ControlEscena.KeyUp += _VisorPlanos_KeyUp;
            }
        }

        /// <summary>
        /// Source of temporary negative IDs for resources that are not stored yet (ID 0), so the
        /// entity editor can tell them apart from stored rows and from each other.
        /// </summary>
        private int _IDRecursoGenerado = -1;
        private int IDRecursoGenerado
        {
            get
            {
                // Post-decrement: the first read returns -1, the next -2, then -3, and so on, so
                // no value repeats during the form's life. Callers put the value on the entity
                // only while the modal editor is open and set the ID back afterwards.
                return _IDRecursoGenerado--;
            }
        }

        /// <summary>
        /// Maps each resource copy created by CopiarZona to the resource it was copied from.
        /// Guardar passes it to PostProcesarRecursosCopiados for inserted resources of type -500
        /// and clears it afterwards, so it only holds copies made since the last save.
        /// </summary>
        private Dictionary<REC_Recurso, REC_Recurso> _RecursosCopiados = new Dictionary<REC_Recurso, REC_Recurso>();

        /// <summary>
        /// La información se toma de la base de datos, se descartan cambios actuales
        /// </summary>
        public void CargarTrasDescartarCambiosOActualizar()
        {
            // A new context drops all pending changes of the previous one; entities held by the
            // old lists are no longer tracked by the form's context.
            _DC = new BDDataContext();
            if (_ZonaCopiar != null)
            {
                // The copied zone is looked up again by ID so it belongs to the new context; it
                // becomes null if that zone is no longer in the database, which disables pasting.
                _ZonaCopiar = _DC.PLA_Zonas.FirstOrDefault(x => x.ID == _ZonaCopiar.ID);
            }
            _ListaTipoZona = _DC.PLA_TipoZonas.OrderBy(x => x.Nombre).ToList();
            _ListaZonas = _DC.PLA_Zonas.ToList();

            // Only resources whose type is installable are taken; the next step, run in memory
            // after ToList, drops those not placed in any zone.
            List<REC_Recurso> recInstalados = _DC.REC_Recursos.Where(x => x.REC_TipoRecurso.Instalable).ToList();
            recInstalados.RemoveAll(x => x.PLA_Zona == null);

            int total = recInstalados.Count;
            // The progress text shows the number of resources plus the number of zones.
            ContenedorCliente.ComenzarProgresoAccion(String.Format(Properties.Resources.CargandoArbolDeZonas0ElementosACargar, total + _ListaZonas.Count));
            int contador = 1;
            _ListaRecursos = new List<RecursoConfiguracion>();
            // An exception while wrapping a resource ends the loop and keeps the wrappers built so
            // far; the progress is closed in either case.
            try
            {
                foreach (REC_Recurso rec in recInstalados)
                {
                    _ListaRecursos.Add(new RecursoConfiguracion(rec));
                    // Percentage of resources processed: with 40 resources, the tenth gives
                    // 100*10/40 = 25. With no resources the loop body doesn't run, so the division
                    // by a total of zero isn't reached.
                    ContenedorCliente.ActualizarProgresoAccion((100 * contador++) / total);
                }
            }
            catch (System.Exception)
            {
                
            }
            
            ContenedorCliente.FinalizarProgresoAccion();
        }

        /// <summary>
        /// Loading is done by CargarTrasDescartarCambiosOActualizar from the Load handler; this
        /// member of the configuration interface does nothing.
        /// </summary>
        public void Cargar()
        {
        }

        public bool HayDatosModificados()
        {
            // True when the context holds any pending insert, update or delete. Each GetChangeSet
            // call recomputes the set from the tracked entities, so it reflects edits made
            // anywhere in the form, including those on unsaved entities.
            return _DC.GetChangeSet().Deletes.Count > 0 || _DC.GetChangeSet().Inserts.Count > 0 || _DC.GetChangeSet().Updates.Count > 0;
        }

        public void EscribirDatosEnControles()
        {
            // Clears marks left by a previous validation before data is written again.
            _GCZona.QuitarErrores();
            OcultarErrores();
            _ServicioAlojamiento = _DC.PLA_ServicioPlazas.FirstOrDefault(s => s.ID == -1);
            // The type grid is refilled from scratch, each row tagged with its entity through
            // InsertarFilaTipoZona.
            _DGVTiposZona.Rows.Clear();
            foreach (PLA_TipoZona tipo in _ListaTipoZona)
            {
                InsertarFilaTipoZona(_DGVTiposZona.Rows.Add(1), tipo);
            }

            _ListaImagenes = new ImageList();
            _ListaImagenes.ImageSize = new Size(24, 24);
            _ListaImagenes.ColorDepth = ColorDepth.Depth32Bit;
            foreach (PLA_TipoZona tipo in _ListaTipoZona)
            {
                // Types with no image, or an image ID of 0, get no icon, so zones of those types
                // show none in the tree.
                if (tipo.IDImagen != null && tipo.IDImagen != 0)
                {
                    // Each icon is stored under the type's name; the same name is passed to
                    // ActualizarImagenObjecto elsewhere in this form to choose a zone's icon.
                    _ListaImagenes.Images.Add(tipo.Nombre, PGNucleo.PGUtilidades.GenerarBitmapDeImagen(tipo.PAC_Imagen.LeerImagen(), new Size(24, 24)));                 
                }
            }
            _AsignacionImagenes = new Dictionary<object, int>();
            foreach (PLA_Zona zona in _ListaZonas)
            {
                // A zone whose type has no icon gets -1 here. Every loaded zone must have its
                // PLA_TipoZona set, since its Nombre is read.
                _AsignacionImagenes[zona] = _ListaImagenes.Images.IndexOfKey(zona.PLA_TipoZona.Nombre);
            }
            // The viewer receives every zone so it can draw plans and their areas; its scene
            // selection mode is then set to Ninguno.
            _VisorPlanos.Iniciar(_ListaZonas);
            _VisorPlanos.ControlEscena.Escena.ModoSeleccion = PGNucleo.SCN.SCNEscena.TipoModoSeleccionObjetos.Ninguno;
            // From here until MostrarInfoNodo has written the selected zone into the editor, type
            // changes raised by binding are ignored.
            _RepintandoArbol = true;
            // The tree allows a single root, and NuevaZona catches PGException_ArbolNodoRaizUnico
            // when a second root is attempted. The field names tell the tree which zone properties
            // give the key, the parent object, the text, the description and the order among
            // siblings.
            _ArbolZonas.NodoRaizMultiple = false;
            _ArbolZonas.CampoID = "ID";
            _ArbolZonas.CampoObjetoPadre = "IDPadrePLA_Zona";
            _ArbolZonas.CampoTexto = "Nombre";
            _ArbolZonas.CampoDescripcion = "Descripcion";
            _ArbolZonas.CampoPosicion = "Posicion";
            _ArbolZonas.SetNodos(typeof(PLA_Zona), _ListaZonas.Cast<Object>().ToList(), _ListaImagenes, _AsignacionImagenes);
            _ArbolZonas.PermitirDragNDrop = true;
            _ArbolZonas.EscribirDatosEnControl();
            _ArbolZonas.ComprimirArbol();
            // The zone with ID -2 is excluded from drag and drop; if no such zone was loaded the
            // list holds a single null entry.
            _ArbolZonas.ListaNodosDragDropProhibido = new List<Object>();
            _ArbolZonas.ListaNodosDragDropProhibido.Add(_ListaZonas.FirstOrDefault(x => x.ID == -2));
            (_GCZona["IDTipoZona"] as CampoCombo).SetDataSource(_ListaTipoZona, "Nombre", "ID");
            // The combo filled just above lists types by Nombre and stores their ID, which
            // _GCZona_ValorCambiado and NuevaZona cast back to int to find the PLA_TipoZona. With
            // nothing selected, the root is selected so the editor shows the root zone after a
            // reload.
            if (_ArbolZonas.NodoSeleccionado == null)
            {
                _ArbolZonas.NodoSeleccionado = _ArbolZonas.NodoRaiz;
            }
            MostrarInfoNodo(_ArbolZonas.NodoSeleccionado);
            // Cleared only after the editor holds the selected zone, so later combo edits go
            // through the type change logic.
            _RepintandoArbol = false;
            MostrarTituloVisor();
        }

        public void LeerDatosDeControles()
        {
            // The open zone is read back first; the whole tree is then walked so each zone's
            // IDPadrePLA_Zona and Posicion follow the tree as displayed after drag and drop or up
            // and down moves.
            LeerInfoNodoActual(_ArbolZonas.NodoSeleccionado);
            LeerInfoNodos(_ArbolZonas.NodoRaiz, _ArbolZonas.NodoRaiz.Nodes);
        }

        public bool ValidarControles()
        {
            // Invalid fields stop validation before the zone is read, so a half-edited zone does
            // not reach the entity through this path.
            if (!_GCZona.ValidarCampos())
            {
                return false;
            }
            LeerInfoNodoActual(_ArbolZonas.NodoSeleccionado);
            return true;
        }

        /// <summary>
        /// The change set is inspected before submitting, because SubmitChanges empties it and
        /// assigns database IDs; inserted resources are captured here and their configurations are
        /// written only after those IDs exist.
        /// </summary>
        public void Guardar()
        {
            // Recoger los recursos y zonas modificados para notificar los cambios
            List<REC_Recurso> recursos = _DC.GetChangeSet().Inserts.Where(x => x is REC_Recurso).Union(_DC.GetChangeSet().Updates.Where(x => x is REC_Recurso)).Union(_DC.GetChangeSet().Deletes.Where(x => x is REC_Recurso)).Cast<REC_Recurso>().ToList();
            // Union over inserts, updates and deletes removes entities listed twice, so each zone
            // appears once; the same holds for the resource list just above.
            List<PLA_Zona> zonas = _DC.GetChangeSet().Inserts.Where(x => x is PLA_Zona).Union(_DC.GetChangeSet().Updates.Where(x => x is PLA_Zona)).Union(_DC.GetChangeSet().Deletes.Where(x => x is PLA_Zona)).Cast<PLA_Zona>().ToList();
            // Kept apart because these are the resources whose configuration has to be written
            // once their database ID is known.
            List<REC_Recurso> recursosInsertados = _DC.GetChangeSet().Inserts.Where(x => x is REC_Recurso).Cast<REC_Recurso>().ToList();
            // The notification is built from values read before the submit, so an inserted zone or
            // resource contributes the ID it holds before the database assigns one.
            PAEvento_NotificacionCambio evento = new PAEvento_NotificacionCambio();
            evento.Tipo = PAEvento_NotificacionCambio.TipoNotificacion.ZonasModificadas;
            evento.ZonasModificadas = zonas.Select(x => x.ID).Distinct().ToList();
            // Each entry carries the resource's ID, its parent ID and its type ID.
            evento.RecursosModificados = recursos.Select(x => new PAEvento_NotificacionCambio.RecursoModificado(x.ID, x.IDRecursoPadre, x.IDTipoRecurso)).Distinct().ToList();
            foreach (REC_Recurso recModificado in recursos)
            {
                // Only resources already stored (ID not 0) have an original state to fall back on.
                if (recModificado.ID != 0)
                {
                    // Applies to a stored resource that now has no parent although its type
                    // accepts parent types; the notification then reports the parent recorded in
                    // the database.
                    if (recModificado.IDRecursoPadre.GetValueOrDefault() == 0 && recModificado.REC_TipoRecurso.REC_TipoRecurso_TipoRecursoPadres.Count > 0)
                    {
                        // Si el recurso se está moviendo entre zonas, se cogerá la información del recurso padre de la BD porque en este momento es incorrecta
                        REC_Recurso recOriginal = _DC.REC_Recursos.GetOriginalEntityState(recModificado);
                        // First finds the entry built above for the same ID;
                        // GetOriginalEntityState returns the values as they were loaded into the
                        // context.
                        evento.RecursosModificados.First(x => x.ID == recModificado.ID).IDRecursoPadre = recOriginal.IDRecursoPadre;
                    }
                }
                // A resource left without a zone takes its template marks with it.
                if (recModificado.RON_MarcaPlantillas.Count > 0 && recModificado.PLA_Zona == null)
                {
                    // Borrar las marcas de plantilla si el recurso asociado se borra
                    while (recModificado.RON_MarcaPlantillas.Count > 0)
                    {
                        // Setting the mark's resource to null removes it from this resource's
                        // RON_MarcaPlantillas set, which makes Count shrink and ends the loop; the
                        // mark is then queued for deletion.
                        var marca = recModificado.RON_MarcaPlantillas.First();
                        marca.REC_Recurso = null;
                        _DC.RON_MarcaPlantillas.DeleteOnSubmit(marca);
                    }
                }
            }
            try
            {
                // ContinueOnConflict attempts every change and raises ChangeConflictException only
                // after collecting all conflicts.
                _DC.SubmitChanges(ConflictMode.ContinueOnConflict);
            }
            catch (ChangeConflictException)
            {
                // Each conflicting object keeps the values set in this form, while members not
                // changed here take the database values.
                foreach (ObjectChangeConflict occ in _DC.ChangeConflicts)
                {
                    occ.Resolve(RefreshMode.KeepChanges);// Siempre ganan los cambios que hayamos hecho nosotros
                }
            }
            // This second submit writes the resolved objects; when the first submit succeeded
            // there is nothing left for it to write.
            _DC.SubmitChanges(); // Por si se han producido conflictos, se actualizarán de todas formas los cambios consistentes

            // Sent only after the submits above, so the changes are in the database when the
            // server is told about them.
            ContenedorCliente.EnviarEventoAlServidor(evento);

            // Guardar la configuración del recurso. El id de los recursos está actualizado porque se ha actualizado la BD antes
            foreach (REC_Recurso rec in recursosInsertados)
            {
                // Wrappers are matched by reference and a resource with none is skipped. The
                // configuration's IdRecurso takes the ID the database has just assigned before it
                // is written back to the entity.
                RecursoConfiguracion rc = _ListaRecursos.FirstOrDefault(x => x.Recurso == rec);
                if (rc != null)
                {
                    rc.Configuracion.IdRecurso = rc.Recurso.ID;
                    rc.Recurso.EscribirConfiguracion(rc.Configuracion);
                }
            }
            
            foreach (REC_Recurso rec in recursosInsertados)
            {
                // For resources of type -500 the configuration is post-processed with the
                // copy-to-original map and written again, once every inserted resource already has
                // its ID.
                if (rec.IDTipoRecurso == -500)
                {
                    RecursoConfiguracion rc = _ListaRecursos.FirstOrDefault(x => x.Recurso == rec);
                    if (rc != null)
                    {
                        rc.Configuracion.PostProcesarRecursosCopiados(_RecursosCopiados);
                        rc.Recurso.EscribirConfiguracion(rc.Configuracion);
                    }
                }
            }
            // A last submit stores any changes made by those configuration writes, then the copy
            // map is emptied for the next round of edits.
            _DC.SubmitChanges();
            _RecursosCopiados.Clear();
        }

        /// <summary>
        /// Runs three stages and stops at the first one that finds errors by throwing
        /// Excepcion_ListaErrores with all of that stage's messages: zone names and plan
        /// consistency, then resources that need a parent, then the library check over every
        /// resource configuration. Nothing is checked when the context has no pending change.
        /// </summary>
        public void Validar()
        {
            int contador = 0;
            List<string> errores = new List<string>();
            if (!HayDatosModificados())
            {
                return;
            }
            ContenedorCliente.ComenzarProgresoAccion(Properties.Resources.ValidandoConfiguracionDeZonas);
            int total = _ListaZonas.Count;
            foreach (PLA_Zona zona in _ListaZonas)
            {
                try
                {
                    // Progress is reported before the counter advances, so the first zone shows
                    // 0%.
                    ContenedorCliente.ActualizarProgresoAccion((100 * contador) / total);
                    TreeNode nodoZona = _ArbolZonas.BuscarObjetoEnArbol(zona);
                    // Zones not found in the tree are skipped without advancing contador.
                    if (nodoZona == null)
                    {
                        continue;
                    }
                    // Compares the name, with case ignored through ToUpper, with the entries of
                    // _ListaZonas at indexes below contador. Example: with "Sala" at index 0 and
                    // "SALA" reached when contador is 1, one error naming "SALA" is added.
                    for (int i = contador - 1; i >= 0; i--)
                    {
                        if (zona.Nombre.ToUpper() == _ListaZonas[i].Nombre.ToUpper())
                        {
                            errores.Add(Properties.Resources.ApartadoServicio_NombrePlazaRepetido + ": " + zona.Nombre);
                        }

                    }
                    contador++;
                    // Leaf zones have no children to compare.
                    if (nodoZona.Nodes.Count == 0)
                    {
                        continue;
                    }
                    Boolean primerHijoTienePlano;
                    // All children must agree on EsPlano. The first child sets the reference
                    // unless it is the zone with ID -2, in which case the second child does; a
                    // zone whose only child is -2 is skipped.
                    if ((nodoZona.Nodes[0].Tag as PLA_Zona).ID == -2)
                    {
                        if (nodoZona.Nodes.Count == 1)
                        {
                            continue;
                        }
                        else
                        {
                            primerHijoTienePlano = ((nodoZona.Nodes[1].Tag as PLA_Zona).EsPlano);
                        }
                    }
                    else
                    {
                        primerHijoTienePlano = ((nodoZona.Nodes[0].Tag as PLA_Zona).EsPlano);
                    }
                    
                    // Each child that differs adds its own error with the parent's name. Example:
                    // children A with a plan and B and C without one give two identical messages.
                    foreach (TreeNode hijo in nodoZona.Nodes)
                    {
                        if ((hijo.Tag as PLA_Zona).ID != -2 && (hijo.Tag as PLA_Zona).EsPlano != primerHijoTienePlano)
                        {
                            errores.Add(String.Format(Properties.Resources.ApartadoConfigZona_HijosConPlanoMixtos, (nodoZona.Tag as PLA_Zona).Nombre));
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // Any exception for a zone becomes an error line, so the remaining zones are
                    // still checked.
                    errores.Add(e.Message);
                }
            }
            // Name and plan errors stop validation before resources are checked.
            if (errores.Count > 0)
            {
                throw new Excepcion_ListaErrores(errores);
            }

            foreach (RecursoConfiguracion rc in _ListaRecursos)
            {
                try
                {
                    // Resources not placed in a zone are left out of this check.
                    if (rc.Recurso.PLA_Zona == null)
                    {
                        continue;
                    }
                    // An assignable resource placed in a zone must be linked to a parent resource;
                    // the message names its type, serial and zone.
                    if (rc.Recurso.REC_TipoRecurso.AsignableARecurso == true && (rc.Recurso.IDRecursoPadreREC_Recurso == null))
                    {
                        errores.Add(String.Format(Properties.Resources.ApartadoConfigZona_ErrorGlobalRecursoSinAsociar, rc.Recurso.REC_TipoRecurso.Nombre, rc.Recurso.NSerie, rc.Recurso.PLA_Zona.Nombre));
                    }
                }
                catch (System.Exception e)
                {
                    errores.Add(e.Message);
                }
            }
            if (errores.Count > 0)
            {
                throw new Excepcion_ListaErrores(errores);
            }

            // The library check receives a copy of the wrapper list and the client container, and
            // its result replaces the error list, which is empty at this point.
            errores = ValidacionRecurso.ValidarConfiguracionTodosRecursos(_ListaRecursos.ToList(), ContenedorCliente);

            // The validation progress is closed and a new one labelled with the Guardando text is
            // started.
            ContenedorCliente.FinalizarProgresoAccion();
            ContenedorCliente.ComenzarProgresoAccion(Properties.Resources.Guardando);

            if (errores.Count > 0)
            {
                throw new Excepcion_ListaErrores(errores);
            }
        }

        #region Métodos para gestión de zonas
        /// <summary>
        /// The row's Tag keeps the entity so edit and delete can read it back; the info cell holds
        /// a composite text with name, description and three yes or no lines: has plan, has
        /// position in plan, holds a plaza type.
        /// </summary>
        private void InsertarFilaTipoZona(int fila, PLA_TipoZona tipoZona)
        {
            _DGVTiposZona.Rows[fila].Tag = tipoZona;
            PGTextoCompuesto tc = new PGTextoCompuesto();
            tc.Titulo = tipoZona.Nombre;
            tc.Descripcion = tipoZona.Descripcion;
            // TienePlano is compared with true, so a null value shows as no.
            tc.AñadirApartado("", Properties.Resources.ApartadoConfigZona_TienePlano, tipoZona.TienePlano == true ? Properties.Resources.ModuloPlazas_SI : Properties.Resources.ModuloPlazas_NO);
            tc.AñadirApartado("", Properties.Resources.ApartadoConfigZona_TienePosicionEnPlano, tipoZona.TienePosicionEnPlano == true ? Properties.Resources.ModuloPlazas_SI : Properties.Resources.ModuloPlazas_NO);
            tc.AñadirApartado("", Properties.Resources.ApartadoConfigZona_ContienePlaza, tipoZona.PLA_TipoPlaza != null ? Properties.Resources.ModuloPlazas_SI : Properties.Resources.ModuloPlazas_NO);
            
            Image imagen;
            Size tamanoImagen;
            // A type with no image gets the Alarma resource scaled to 1x1, while others get their
            // image at 60x60. Only null is tested here, whereas EscribirDatosEnControles also
            // treats an image ID of 0 as missing.
            if (tipoZona.IDImagen == null)
            {
                imagen = PAComun.Properties.Resources.Alarma;
                tamanoImagen = new Size(1, 1);
            }
            else
            {
                imagen = tipoZona.PAC_Imagen.LeerImagen();
                tamanoImagen = new Size(60, 60);
            }

            _DGVTiposZona.Rows[fila].Cells["ColImagen"].Value = PGNucleo.PGUtilidades.GenerarBitmapDeImagen(imagen, tamanoImagen);
            _DGVTiposZona.Rows[fila].Cells["Datos"].Value = tc;
        }

        /// <summary>
        /// Opens FEditarTipoZona on the entity passed in, sharing the form's context and the
        /// service found at load. The dialog's result is returned to the caller, which decides
        /// whether to refresh or insert the type.
        /// </summary>
        private Boolean EditarTipoZona(string titulo, PLA_TipoZona tipoZona)
        {
            FEditarTipoZona control = new FEditarTipoZona();
            control.OrigenDatos = tipoZona;
            control.DC = _DC;
            control.ServicioPlaza = _ServicioAlojamiento;
            if (tipoZona.PLA_TipoPlaza == null)
            {
                control.ExistenPlazasDelTipo = false;
            }
            else
            {
                // True when a loaded zone has a plaza whose type ID equals this zone type's plaza
                // type; zones without a plaza are ignored.
                if (_ListaZonas.Any(x => x.PLA_Plaza != null && x.PLA_Plaza.PLA_TipoPlaza.ID == tipoZona.PLA_TipoPlaza.ID))
                {
                    control.ExistenPlazasDelTipo = true;
                }
                else
                {
                    control.ExistenPlazasDelTipo = false;
                }
            }
            
            PGDialogoModal dialogo = new PGDialogoModal();
            dialogo.OnAceptar += Ventana_OnAceptar;
            Boolean resultadoDialogo = dialogo.Mostrar(titulo, "", control);
            // The dialog is disposed before its result is returned.
            dialogo.Dispose();
            return resultadoDialogo;
        }

        /// <summary>
        /// The editor's values are read back only when its Validar succeeds; returning false
        /// refuses the accept.
        /// </summary>
        private Boolean Ventana_OnAceptar(object sender)
        {
            PGDialogoModal dialogo = (sender as PGDialogoModal);
            if ((dialogo.Control as FEditarTipoZona).Validar())
            {
                (dialogo.Control as FEditarTipoZona).LeerDatosDeControles();
                return true;
            }
            else
            {
                return false;
            }
        }

        private void _PanelTiposZona_BotonNuevoPulsado(object sender)
        {
            // The new type gets the default zone image before its name is known, and the image is
            // renamed after the dialog. Only an accepted type is added to the grid and queued for
            // insert; a cancelled one is not inserted here.
            PLA_TipoZona tipoZona = new PLA_TipoZona();
            tipoZona.PAC_Imagen = new PAC_Imagen();
            tipoZona.PAC_Imagen.EscribirImagen(PAComun.Properties.Resources.Zona, tipoZona.Nombre);
            if (EditarTipoZona(Properties.Resources.ApartadoConfigZona_NuevoTipoZona, tipoZona))
            {
                InsertarFilaTipoZona(_DGVTiposZona.Rows.Add(1), tipoZona);
                tipoZona.PAC_Imagen.Nombre = tipoZona.Nombre;
                _DC.PLA_TipoZonas.InsertOnSubmit(tipoZona);
            }
        }

        private void _PanelTiposZona_BotonEditarPulsado(object sender)
        {
            EditarTipoZona();
        }

        private void _PanelTiposZona_BotonEliminarPulsado(object sender)
        {
            // Nothing happens without a current row. A type in use gets a stronger warning, and in
            // both cases the user must confirm.
            if (_DGVTiposZona.CurrentRow == null)
            {
                return;
            }
            PLA_TipoZona tipo = _DGVTiposZona.CurrentRow.Tag as PLA_TipoZona;
            if (tipo.EstaEnUso())
            {
                if (!PGMessageBox.Preguntar(Properties.Resources.FConfiguracionZonas_PreguntarEliminarTipoZonaConActividad, Properties.Resources.ApartadoConfigZona_TiposZona))
                {
                    return;
                }
            }
            else
            {
                if (!PGMessageBox.Preguntar(Properties.Resources.FConfiguracionZonas_DeseaContinuarYEliminarElTipoDeZona, Properties.Resources.ApartadoConfigZona_TiposZona))
                {
                    return;
                }
            }

            try
            {
                PLA_Zona zonaUsaTipo;
                // Every zone of this type is deleted through EliminarZona, which asks its own
                // questions; the list is searched again on each pass because one deletion can
                // remove several zones. If a zone is still in the list afterwards, because the
                // user declined or because it is the zone with ID 1, the type is kept and the
                // method stops.
                while ((zonaUsaTipo = _ListaZonas.FirstOrDefault(x => x.PLA_TipoZona == tipo)) != null)
                {
                    EliminarZona(zonaUsaTipo);
                    if (_ListaZonas.Contains(zonaUsaTipo))
                    {
                        return;
                    }
                }
                // Only when no zone uses it is the type deleted, dropped from the list and every
                // control rebuilt, which also refreshes the combo and the icons.
                tipo.EliminarDeBD(_DC);
                _ListaTipoZona.Remove(tipo);
                EscribirDatosEnControles();
            }
            catch (System.Exception ex)
            {
                // Any failure is shown to the user instead of propagating.
                PGMessageBox.Avisar(ex.Message, Properties.Resources.ApartadoConfigZona_TiposZona);
            }
        }

        /// <summary>
        /// Editar el tipo de la zona seleccionada en la tabla de tipos de zonas
        /// </summary>
        private void EditarTipoZona()
        {
            // After an accepted edit the row at the same index is rewritten, so the grid shows the
            // new values.
            if (_DGVTiposZona.CurrentRow == null)
            {
                return;
            }
            PLA_TipoZona tipo = _DGVTiposZona.CurrentRow.Tag as PLA_TipoZona;
            if (EditarTipoZona(String.Format(Properties.Resources.ApartadoConfigZona_EditarTipoZona, tipo.Nombre), tipo))
            {
                InsertarFilaTipoZona(_DGVTiposZona.CurrentRow.Index, tipo);
            }
        }

        #region Menú contextual gestión zonas
        /// <summary>
        /// The menu is rebuilt on every click, so each item's enabled state follows the current
        /// selection, copied items and permission; the viewer's LeerDatos runs before any of that
        /// is checked. No menu is shown for the zone with ID -2.
        /// </summary>
        private void MostrarMenuContextualZonas()
        {
            _VisorPlanos.LeerDatos();
            if (_ArbolZonas.NodoSeleccionado != null && (_ArbolZonas.NodoSeleccionado.Tag as PLA_Zona).ID == -2)
            {
                return;
            }
            var itemsBase = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            _Menu.Items.Clear();
            _Menu.Items.Add(itemsBase);

            using (var heading = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading(Properties.Resources.FConfiguracionZonas_GestionDeZonas))
            {
                itemsBase.Items.Add(heading);
            }
            Size tamaño = new Size(32, 32);
            // Creating a zone is off only when the tree is read-only.
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem item = PGUtilidades.CrearMenuItem(Properties.Resources.FConfiguracionZonas_NuevaZona, Properties.Resources.FConfiguracionZonas_CreaUnaNuevaZonaEnElArbolDeZonas, ContenedorCliente.CrearIconoCompuesto(PAComun.Properties.Resources.Zona, PGTipoIcono.NUEVO, tamaño), null, ItemNuevaZona_Click);
            if (_ArbolZonas.SoloLectura)
            {
                item.Enabled = false;
            }
            itemsBase.Items.Add(item);

            item = PGUtilidades.CrearMenuItem(Properties.Resources.FConfiguracionZonas_EliminarZona, Properties.Resources.FConfiguracionZonas_EliminaLaZonaSeleccionadaDelArbolDeZonas, ContenedorCliente.CrearIconoCompuesto(PAComun.Properties.Resources.Zona, PGTipoIcono.ELIMINAR, tamaño), null, ItemEliminarZona_Click);
            // Deleting needs write access, the delete permission and a selected zone.
            if (_ArbolZonas.SoloLectura || !_PermisoEliminar || _ArbolZonas.NodoSeleccionado == null)
            {
                item.Enabled = false;
            }
            itemsBase.Items.Add(item);

            item = PGUtilidades.CrearMenuItem(Properties.Resources.FConfiguracionZonas_CopiarZona, Properties.Resources.FConfiguracionZonas_CopiaLaZonaSeleccionadaConSusHijasYRecursos, ContenedorCliente.CrearIconoCompuesto(PGNucleo.Properties.Resources.Copiar, PGTipoIcono.NONE, tamaño), null, ItemCopiarZona_Click);
            if (_ArbolZonas.SoloLectura)
            {
                item.Enabled = false;
            }
            itemsBase.Items.Add(item);

            // Pasting also needs a copied zone.
            item = PGUtilidades.CrearMenuItem(Properties.Resources.FConfiguracionZonas_PegarZona, Properties.Resources.FConfiguracionZonas_PegaLaZonaCopiadaJuntoConSusHijasYRecursos, ContenedorCliente.CrearIconoCompuesto(PGNucleo.Properties.Resources.Pegar, PGTipoIcono.NONE, tamaño), null,  ItemPegarZona_Click);
            if (_ArbolZonas.SoloLectura || _ZonaCopiar == null)
            {
                item.Enabled = false;
            }
            itemsBase.Items.Add(item);


            using (var heading = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading(Properties.Resources.FConfiguracionZonas_GestionDeRecursos))
            {
                itemsBase.Items.Add(heading);
            }

            item = PGUtilidades.CrearMenuItem(Properties.Resources.FConfiguracionZonas_CrearEInstalarRecurso, Properties.Resources.FConfiguracionZonas_CreaUnNuevoRecursoYLoInstalaEnLaZonaSeleccionada, ContenedorCliente.CrearIconoCompuesto(ContenedorCliente.ClaseDeEntidad("Entidad_Recurso"), PGTipoIcono.NUEVO, tamaño), null, ItemCrearInstalarRecurso_Click);
            if (_ArbolZonas.SoloLectura || _ArbolZonas.NodoSeleccionado == null)
            {
                item.Enabled = false;
            }
            itemsBase.Items.Add(item);

            item = PGUtilidades.CrearMenuItem(Properties.Resources.FConfiguracionZonas_InstalarRecurso, Properties.Resources.ApartadoConfigZona_Instalar_Desc, ContenedorCliente.CrearIconoCompuesto(ContenedorCliente.ClaseDeEntidad("Entidad_Recurso"), PGTipoIcono.CAPTURAR, tamaño), null, ItemNuevoRecurso_Click);
            if (_ArbolZonas.SoloLectura || _ArbolZonas.NodoSeleccionado == null)
            {
                item.Enabled = false;
            }
            itemsBase.Items.Add(item);

            item = PGUtilidades.CrearMenuItem(Properties.Resources.FConfiguracionZonas_PegarRecurso, Properties.Resources.FConfiguracionZonas_PegaUnRecursoCopiadoJuntoConSuConfiguracion, ContenedorCliente.CrearIconoCompuesto(PGNucleo.Properties.Resources.Pegar, PGTipoIcono.NONE, tamaño), null, ItemPegarRecurso_Click);
            // Pasting a resource needs one copied from the resource grid.
            if (_ArbolZonas.SoloLectura || _RecursoCopiar == null)
            {
                item.Enabled = false;
            }
            itemsBase.Items.Add(item);

            using (var heading = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading(Properties.Resources.FConfiguracionZonas_GestionDePlanos))
            {
                itemsBase.Items.Add(heading);
            }
            item = PGUtilidades.CrearMenuItem(Properties.Resources.FConfiguracionZonas_AsociarPlano, Properties.Resources.FConfiguracionZonas_AsociaUnNuevoPlanoALaZonaSeleccionadaEnElArbol, ContenedorCliente.CrearIconoCompuesto(PAComun.Properties.Resources.Plano, PGTipoIcono.NUEVO, tamaño), null, ItemNuevoPlano_Click);
            // A plan can be attached only when the selected zone's type allows plans; removing
            // one, below, needs the zone to be a plan already.
            if (_ArbolZonas.SoloLectura || _ArbolZonas.NodoSeleccionado == null || (_ArbolZonas.NodoSeleccionado.Tag as PLA_Zona).PLA_TipoZona.TienePlano == false)
            {
                item.Enabled = false;
            }
            itemsBase.Items.Add(item);

            item = PGUtilidades.CrearMenuItem(Properties.Resources.FConfiguracionZonas_EliminarPlano, Properties.Resources.FConfiguracionZonas_EliminaElPlanoAsociadoALaZonaSeleccionadaEnElArbol, ContenedorCliente.CrearIconoCompuesto(PAComun.Properties.Resources.Plano, PGTipoIcono.ELIMINAR, tamaño), null, ItemEliminarPlano_Click);
            if (_ArbolZonas.SoloLectura || _PermisoEliminar == false || _ArbolZonas.NodoSeleccionado == null || (_ArbolZonas.NodoSeleccionado.Tag as PLA_Zona).EsPlano == false)
            {
                item.Enabled = false;
            }
            itemsBase.Items.Add(item);

            using (var heading = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading(Properties.Resources.FConfiguracionZonas_GestionDeAreasEnElPlano))
            {
                itemsBase.Items.Add(heading);
            }
            item = PGUtilidades.CrearMenuItem(Properties.Resources.FConfiguracionZonas_NuevaAreaEnPlano, Properties.Resources.FConfiguracionZonas_CreaUnaNuevaAreaEnElPlano, ContenedorCliente.CrearIconoCompuesto(PAComun.Properties.Resources.AreaZona, PGTipoIcono.NUEVO, tamaño), null, ItemNuevaZonaPlano_Click);
            // A new area needs a type that allows a position in a plan, a zone that is not already
            // an area, and a plan that the viewer finds for that zone.
            if (_ArbolZonas.SoloLectura || _ArbolZonas.NodoSeleccionado == null || (_ArbolZonas.NodoSeleccionado.Tag as PLA_Zona).PLA_TipoZona.TienePosicionEnPlano != true || (_ArbolZonas.NodoSeleccionado.Tag as PLA_Zona).EsObjetoDePlano == true || _VisorPlanos.ZonaPlanoDeZona(_ArbolZonas.NodoSeleccionado.Tag as PLA_Zona) == null)
            {
                item.Enabled = false;
            }
            itemsBase.Items.Add(item);

            item = PGUtilidades.CrearMenuItem(Properties.Resources.FConfiguracionZonas_EliminarAreaDelPlano, Properties.Resources.FConfiguracionZonas_EliminaLaAreaSeleccionadaDelPlano, ContenedorCliente.CrearIconoCompuesto(PAComun.Properties.Resources.AreaZona, PGTipoIcono.ELIMINAR, tamaño), null, ItemEliminarZonaDePlano_Click);
            // Removing an area needs the selected zone to be one.
            if (_ArbolZonas.SoloLectura || _PermisoEliminar == false || _ArbolZonas.NodoSeleccionado == null || (_ArbolZonas.NodoSeleccionado.Tag as PLA_Zona).EsObjetoDePlano == false)
            {
                item.Enabled = false;
            }
            itemsBase.Items.Add(item);

            _Menu.Show(this);
        }

        private void ItemEliminarZonaDePlano_Click(object sender, EventArgs e)
        {
            if (_ArbolZonas.NodoSeleccionado == null)
            {
                return;
            }
            // The area is removed only after the user confirms.
            if (!PGMessageBox.Preguntar(Properties.Resources.FConfiguracionZonas_EstaSeguroDeQueDeseaContinuarYEliminarElAreaAsociadaALaZona, Properties.Resources.FConfiguracionZonas_GestionDeZonas))
            {
                return;
            }
            EliminarAreaDePlano(_ArbolZonas.NodoSeleccionado.Tag as PLA_Zona);
        }

        private void ItemNuevaZonaPlano_Click(object sender, EventArgs e)
        {
            if (_ArbolZonas.NodoSeleccionado == null)
            {
                return;
            }
            NuevaAreaEnPlano(_ArbolZonas.NodoSeleccionado.Tag as PLA_Zona);
        }

        private void ItemEliminarPlano_Click(object sender, EventArgs e)
        {
            if (_ArbolZonas.NodoSeleccionado == null)
            {
                return;
            }
            // The plan is removed only after the user confirms.
            if (!PGMessageBox.Preguntar(Properties.Resources.FConfiguracionZonas_EstaSeguroDeQueDeseaContinuarYEliminarElPlanoAsociadoALaZona, Properties.Resources.FConfiguracionZonas_GestionDeZonas))
            {
                return;
            }
            EliminarPlano(_ArbolZonas.NodoSeleccionado.Tag as PLA_Zona);
        }

        private void ItemNuevoPlano_Click(object sender, EventArgs e)
        {
            if (_ArbolZonas.NodoSeleccionado == null)
            {
                return;
            }
            NuevoPlano(_ArbolZonas.NodoSeleccionado.Tag as PLA_Zona);
        }

        private void ItemNuevoRecurso_Click(object sender, EventArgs e)
        {
            // Same path as the resource panel's new button.
            BuscarInstalarRecursos();
        }

        private void ItemCrearInstalarRecurso_Click(object sender, EventArgs e)
        {
            CrearInstalarRecurso();
        }

        private void ItemEliminarZona_Click(object sender, EventArgs e)
        {
            EliminarZona();
        }

        private void ItemNuevaZona_Click(object sender, EventArgs e)
        {
            NuevaZona();
        }
        private void ItemCopiarZona_Click(object sender, EventArgs e)
        {
            CopiarZona();
        }

        private void ItemPegarZona_Click(object sender, EventArgs e)
        {
            PegarZona();
        }
        #endregion

        /// <summary>
        /// Leer la información de los nodos y de la zona asociada a cada nodo
        /// </summary>
        /// <param name="padre"></param>
        /// <param name="treeNodeCollection"></param>
        private void LeerInfoNodos(TreeNode padre, TreeNodeCollection treeNodeCollection)
        {
            // Positions restart at 1 in each sibling group and follow display order, and each
            // child's parent is the entity of the node passed as padre. Example: root R with A and
            // B, and C under A, gives A (R, 1), B (R, 2), C (A, 1). The node passed at the top is
            // not itself updated.
            int contadorHijos = 1;
            foreach (TreeNode tN in treeNodeCollection)
            {
                (tN.Tag as PLA_Zona).IDPadrePLA_Zona = padre == null ? null : padre.Tag as PLA_Zona;
                (tN.Tag as PLA_Zona).Posicion = contadorHijos++;
                LeerInfoNodos(tN, tN.Nodes);
            }
        }

        /// <summary>
        /// The change is cancelled while the editor holds invalid fields, keeping the user on the
        /// current zone; otherwise its edits are committed to the entity before the new node is
        /// shown.
        /// </summary>
        private void _ArbolZonas_AntesSeleccionNodo(object sender, TreeViewCancelEventArgs e)
        {
            var nodoActual = _ArbolZonas.NodoSeleccionado;
            if (nodoActual == null)
            {
                return;
            }
            if (!_GCZona.ValidarCampos())
            {
                e.Cancel = true;
                return;
            }
            LeerInfoNodoActual(nodoActual);
        }

        private void _ArbolZonas_DespuesSeleccionNodo(object sender, TreeViewEventArgs e)
        {
            // Editor, plan and viewer title all follow the newly selected node.
            if (e.Node == null)
            {
                return;
            }
            PLA_Zona zona = e.Node.Tag as PLA_Zona;
            MostrarInfoNodo(e.Node);
            _VisorPlanos.MostrarPlano(zona);
            MostrarTituloVisor();
        }

        private void _ArbolZonas_NingunNodoSeleccionado(object sender)
        {

        }

        /// <summary>
        /// Attached in the Load handler. Each field change is applied to the zone at once, not at
        /// the next node switch, so the tree and the plan show it immediately.
        /// </summary>
        private void _GCZona_ValorCambiado(object sender, Campo campo, EventArgs e)
        {
            if (_ArbolZonas.SoloLectura)
            {
                return;
            }
            if (_ArbolZonas.NodoSeleccionado == null)
            {
                return;
            }
            // The zone comes from the editor's data source, which MostrarInfoNodo bound to the
            // selected node's entity.
            PLA_Zona zona = ((sender as GestorClase).OrigenDatos as OrigenDatos_Objeto).Objeto as PLA_Zona;
            if (zona == null)
            {
                return;
            }
            if (campo.Nombre == "Nombre")
            {
                if (campo.Valor == null)
                {
                    return;
                }
                // A cleared name is ignored, keeping the last non-null name on the entity.
                zona.Nombre = campo.Valor.ToString();
                _VisorPlanos.Refresh();
            }
            else if (campo.Nombre == "IDTipoZona")
            {
                // Changes raised while EscribirDatosEnControles binds controls are ignored.
                if (_RepintandoArbol)
                {
                    return;
                }
                if (campo.Valor == null)
                {
                    return;
                }
                // The combo value is the type ID; a value not in the list leaves the zone
                // untouched.
                PLA_TipoZona nuevoTipo = _ListaTipoZona.Find(x => x.ID == (int)campo.Valor);
                if (nuevoTipo == null)
                {
                    return;
                }
                // Moving to a type with no plaza type would drop the zone's plaza, so it is
                // refused while an assignment row points at that plaza, and the combo is reset to
                // the current type.
                if (zona.PLA_Plaza != null && nuevoTipo.PLA_TipoPlaza == null)
                {
                    // Comprobar si existe alguna plaza asignada a la zona
                    var asignacion = _DC.PLA_AsignacionPlazas.FirstOrDefault(x => x.IDPlaza == zona.PLA_Plaza.ID);
                    if (asignacion != null)
                    {
                        // No se puede cambiar a zona si tiene una plaza asignada
                        PGMessageBox.Avisar(Properties.Resources.ApartadoConfigZona_ErrorCambiandoTipoPlaza, "");
                        campo.Valor = zona.PLA_TipoZona.ID;
                        return;
                    }
                }

                // A zone that is an area in a plan needs confirmation before moving to a type
                // without plan position.
                if (zona.EsObjetoDePlano == true && nuevoTipo.TienePosicionEnPlano != true)
                {
                    if (!PGMessageBox.Preguntar(Properties.Resources.FConfiguracionZonas_ElNuevoTipoDeZonaNoPermiteAsignarAreasEnElPlanoDeseaContinuar, Properties.Resources.FConfiguracionZonas_GestionDeZonas))
                    {
                        // Declining leaves the entity unchanged and sets the combo back to the
                        // current type.
                        campo.Valor = zona.PLA_TipoZona.ID;
                        return;
                    }
                }

                // Same question for a zone that is a plan and a type that allows none; declining
                // resets the combo.
                if (zona.EsPlano == true && nuevoTipo.TienePlano != true)
                {
                    if (!PGMessageBox.Preguntar(Properties.Resources.FConfiguracionZonas_ElNuevoTipoDeZonaNoPermiteAsignarPlanosDeseaContinuar, Properties.Resources.FConfiguracionZonas_GestionDeZonas))
                    {
                        campo.Valor = zona.PLA_TipoZona.ID;
                        return;
                    }
                }

                // The plan or area is removed based on what the old and new types allow, not on
                // the zone's own flags.
                if (zona.PLA_TipoZona.TienePlano == true && nuevoTipo.TienePlano != true)
                {
                    EliminarPlano(zona);
                }
                if (zona.PLA_TipoZona.TienePosicionEnPlano == true && nuevoTipo.TienePosicionEnPlano != true)
                {
                    EliminarAreaDePlano(zona);
                }

                // After the type is set the plaza follows it: a type with no plaza type detaches
                // and deletes the current plaza, while a type with one creates a plaza if the zone
                // lacks it.
                zona.PLA_TipoZona = nuevoTipo;
                if (zona.PLA_TipoZona.PLA_TipoPlaza == null)
                {
                    PLA_Plaza plaza = zona.PLA_Plaza;
                    zona.PLA_Plaza = null;
                    if (plaza != null)
                    {
                        plaza.EliminarDeBD(_DC);
                    }                   
                }
                else if (zona.PLA_Plaza == null)
                {
                    zona.CrearPlaza();
                }
                // The node's icon is chosen again by the new type's name.
                _ArbolZonas.ActualizarImagenObjecto(zona, nuevoTipo.Nombre);
                _VisorPlanos.Refresh();
            }
            else if (campo.Nombre == "Descripcion")
            {
                zona.Descripcion = campo.Valor?.ToString();
            }
            if (_ArbolZonas.NodoSeleccionado != null)
            {
                // The node keeps pointing at the entity the editor changed.
                _ArbolZonas.NodoSeleccionado.Tag = zona;
            }
            _ArbolZonas.ActualizarObjetoEnArbol(zona);
        }

        /// <summary>
        /// Mostrar la información asociada a una zona y sus recursos
        /// </summary>
        /// <param name="nodo"></param>
        private void MostrarInfoNodo(TreeNode nodo)
        {
            // With no node the editor is emptied and locked and the resource grid cleared.
            if (nodo == null)
            {
                _GCZona.VaciarCampos();
                _DGVRecursos.Rows.Clear();
                _GCZona.SoloLectura = true;
                return;
            }
            PLA_Zona zona = nodo.Tag as PLA_Zona;
            // Binding the zone entity as data source means the editor's LeerDatosDeControles later
            // writes straight into it.
            _GCZona.OrigenDatos = new OrigenDatos_Objeto(typeof(PLA_Zona), zona);
            _GCZona.EscribirDatosEnControles();
            // The zones with IDs 1 and -2 keep their name and type fixed.
            if (zona.ID == 1 ||
                zona.ID == -2)
            {
                _GCZona["Nombre"].SoloLectura = true;
                _GCZona["IDTipoZona"].SoloLectura = true;
            }
            else
            {
                _GCZona["Nombre"].SoloLectura = false;
                _GCZona["IDTipoZona"].SoloLectura = false;
            }

            // For the zone with ID -2 the resource panel is read-only and the new, delete, up and
            // down tree buttons are disabled; for every other zone those four buttons are enabled.
            if (zona.ID == -2)
            {
                _PanelRecursos.SoloLectura = true;
                _PanelArbolZonas.BotonEliminarEnabled = false;
                _PanelArbolZonas.BotonNuevoEnabled = false;
                _PanelArbolZonas.BotonSubirEnabled = false;
                _PanelArbolZonas.BotonBajarEnabled = false;

            }
            else
            {
                _PanelRecursos.SoloLectura = false;
                _PanelArbolZonas.BotonEliminarEnabled = true;
                _PanelArbolZonas.BotonNuevoEnabled = true;
                _PanelArbolZonas.BotonSubirEnabled = true;
                _PanelArbolZonas.BotonBajarEnabled = true;
            }

            _DGVRecursos.Rows.Clear();
            // A snapshot of the zone's resources fills the grid, each row tagged with its entity.
            foreach (REC_Recurso recurso in zona.REC_Recursos.ToList())
            {
                InsertarFilaGridRecursos(_DGVRecursos.Rows.Add(1), recurso);
            }
        }

        /// <summary>
        /// Antes de cambiar de nodo, guardar los cambios en la zona
        /// </summary>
        /// <param name="nodoActual"></param>
        private void LeerInfoNodoActual(TreeNode nodoActual)
        {
            // Does nothing without a node.
            if (nodoActual == null)
            {
                return;
            }
            PLA_Zona zona = nodoActual.Tag as PLA_Zona;
            // Reads the editor into the bound zone, then the viewer's data, then refreshes the
            // node's icon and text.
            _GCZona.LeerDatosDeControles();
            _VisorPlanos.LeerDatos();
            _ArbolZonas.ActualizarImagenObjecto(zona, zona.PLA_TipoZona.Nombre);
            _ArbolZonas.ActualizarObjetoEnArbol(zona);
            // A zone with a plaza copies its name, description and plaza type onto the plaza; when
            // the zone is also a plan, its image takes the zone's name.
            if (zona.PLA_Plaza != null)
            {
                zona.PLA_Plaza.Nombre = zona.Nombre;
                zona.PLA_Plaza.Descripcion = zona.Descripcion;
                zona.PLA_Plaza.PLA_TipoPlaza = zona.PLA_TipoZona.PLA_TipoPlaza;
                if (zona.EsPlano)
                {
                    zona.PAC_Imagen.Nombre = zona.Nombre;
                }
            }
            _VisorPlanos.Refresh();
        }

        private void _PanelArbolZonas_BotonBajarPulsado(object sender)
        {
            if (_ArbolZonas.NodoSeleccionado == null)
            {
                return;
            }
            _ArbolZonas.BajarNodo(_ArbolZonas.NodoSeleccionado);
        }

        private void _PanelArbolZonas_BotonSubirPulsado(object sender)
        {
            if (_ArbolZonas.NodoSeleccionado == null)
            {
                return;
            }
            _ArbolZonas.SubirNodo(_ArbolZonas.NodoSeleccionado);
        }

        private void _PanelArbolZonas_BotonNuevoPulsado(object sender)
        {
            NuevaZona();
        }

        private void _PanelArbolZonas_BotonEliminarPulsado(object sender)
        {
            EliminarZona();
        }

        private void _ArbolZonas_RatonBotonIzquierdo(object sender, MouseEventArgs e)
        {
            // Shows the node's fields before building the context menu.
            MostrarInfoNodo(_ArbolZonas.NodoSeleccionado);
            MostrarMenuContextualZonas();
        }

        #endregion

        #region Métodos para gestión de recursos
        private void ItemCopiarRecurso_Click(object sender, EventArgs e)
        {
            CopiarRecurso();
        }

        private void ItemPegarRecurso_Click(object sender, EventArgs e)
        {
            PegarRecurso();
        }

        /// <summary>
        /// Keeps only a reference to the grid's current resource; nothing is cloned until paste.
        /// </summary>
        private void CopiarRecurso()
        {
            if (_DGVRecursos.CurrentRow != null && _DGVRecursos.CurrentRow.Index != -1)
            {
                _RecursoCopiar = _DGVRecursos.CurrentRow.Tag as REC_Recurso;
            }
        }

        /// <summary>
        /// Pastes the copied resource into the selected zone in stages, and each later stage undoes
        /// the earlier ones on failure: build the copy, queue it for insert with a wrapper, let the
        /// user configure it, then install it.
        /// </summary>
        private void PegarRecurso()
        {
            PLA_Zona zonaDest = null;
            REC_Recurso nuevoRec = null;

            // Comprobar que hay recurso copiado
            if (_RecursoCopiar == null)
            {
                return;
            }

            // Recoger zona donde se pegará
            if (_ArbolZonas.NodoSeleccionado == null)
            {
                return;
            }
            zonaDest = _ArbolZonas.NodoSeleccionado.Tag as PLA_Zona;
            if (zonaDest == null)
            {
                return;
            }

            // Type and state are fetched from this context by the original's IDs; First throws if
            // either is missing, and that is reported as a paste error.
            try
            {
                // Crear recurso a copiar
                nuevoRec = CrearRecursoCopiado(_RecursoCopiar, _DC.REC_TipoRecursos.First(x => x.ID == _RecursoCopiar.IDTipoRecurso), _DC.REC_TipoEstadoRecursos.First(x => x.ID == _RecursoCopiar.IDTipoEstadoRecurso), zonaDest);
            }
            catch (System.Exception e)
            {
                PGMessageBox.Avisar(Properties.Resources.FConfiguracionZonas_ErrorPegandoElRecurso + ": " + e.Message, Properties.Resources.FConfiguracionZonas_PegarRecurso);
                return;
            }
            try
            {
                // Poner el recurso en la BD
                _DC.REC_Recursos.InsertOnSubmit(nuevoRec);
                // The wrapper has to exist before the modal editor runs, because that editor
                // receives _ListaRecursos.
                _ListaRecursos.Add(new RecursoConfiguracion(nuevoRec));
            }
            catch
            {
                PGMessageBox.Avisar(Properties.Resources.FConfiguracionZonas_ErrorPegandoElRecurso + ": " + Properties.Resources.FConfiguracionZonas_NoSeHaPodidoGuardarEnLaBD, Properties.Resources.FConfiguracionZonas_PegarRecurso);
                return;
            }

            try
            {
                // Preguntar por configuración
                try
                {
                    // The unsaved copy gets a temporary negative ID for the editor and is set back
                    // to 0 whether the editor accepts or not; a null result counts as a cancel.
                    nuevoRec.ID = IDRecursoGenerado;
                    Object configuracion = ContenedorCliente.AbrirEntidadModalDesdeArbolZonas(typeof(Entidad_Recurso), nuevoRec.ID, _DC, _ListaRecursos);
                    if (configuracion == null)
                    {
                        throw new System.Exception();
                    }
                    nuevoRec.ID = 0;
                }
                catch
                {
                    nuevoRec.ID = 0;
                    throw new System.Exception(Properties.Resources.FConfiguracionZonas_AccionCanceladaPorElUsuarioElRecursoNoSeCreara);
                }

                // The configuration the editor left on the entity is read into the wrapper before
                // installing.
                _ListaRecursos.First(x => x.Recurso == nuevoRec).Configuracion = nuevoRec.LeerConfiguracion();

                // Installed as a normal install, not a copy, so the parent choice and the
                // configuration checks run.
                InstalarRecurso(nuevoRec, zonaDest, false);
                if (nuevoRec.PLA_Zona == null)
                {
                    throw new System.Exception(Properties.Resources.FConfiguracionZonas_ElRecursoNoSeHaPodidoInstalar);
                }
            }
            catch (System.Exception e)
            {
                // Any failure after the insert was queued deletes the copy through EliminarDeBD
                // and drops its wrapper.
                nuevoRec.EliminarDeBD(_DC);
                _ListaRecursos.RemoveAll(x => x.Recurso == nuevoRec);
                PGMessageBox.Avisar(e.Message, Properties.Resources.FConfiguracionZonas_PegarRecurso);
            }
        }

        private void InsertarFilaGridRecursos(int fila, REC_Recurso recurso)
        {
            _DGVRecursos.Rows[fila].Tag = recurso;
            PGTextoCompuesto tc = new PGTextoCompuesto();
            tc.Titulo = String.Format("{0} {1}", recurso.REC_TipoRecurso.Nombre, recurso.NSerie);
            tc.Descripcion = recurso.Descripcion;
            // When the resource is linked to a parent, ". " is added only if the description
            // already has text, followed by the parent's type and serial.
            if (recurso.IDRecursoPadreREC_Recurso != null)
            {
                if (!String.IsNullOrEmpty(tc.Descripcion))
                {
                    tc.Descripcion += ". ";
                }
                tc.Descripcion += String.Format(Properties.Resources.FConfiguracionZonas_AsignadoA01, recurso.IDRecursoPadreREC_Recurso.REC_TipoRecurso.Nombre, recurso.IDRecursoPadreREC_Recurso.NSerie);
            }

            Image imagen;
            Size tamanoImagen;
            // An image ID of 0 gives the 1x1 placeholder; any other gives the type's image at
            // 40x40.
            if (recurso.REC_TipoRecurso.IDImagen == 0)
            {
                imagen = PAComun.Properties.Resources.Alarma;
                tamanoImagen = new Size(1, 1);
            }
            else
            {
                imagen = recurso.REC_TipoRecurso.PAC_Imagen.LeerImagen();
                tamanoImagen = new Size(40, 40);
            }

            _DGVRecursos.Rows[fila].Cells["ImagenRecurso"].Value = PGNucleo.PGUtilidades.GenerarBitmapDeImagen(imagen, tamanoImagen);
            _DGVRecursos.Rows[fila].Cells["Info"].Value = tc;
        }

        private void _PanelRecursos_BotonNuevoPulsado(object sender)
        {
            BuscarInstalarRecursos();
        }

        /// <summary>
        /// Two questions about the selected resource: uninstall it, and then also delete it for
        /// good. Uninstalling clears its parent and zone; permanent deletion happens only when
        /// SePuedeEliminar allows it, otherwise it stays uninstalled with a message.
        /// </summary>
        private void _PanelRecursos_BotonEliminarPulsado(object sender)
        {
            Boolean eliminarRecursoHijo = false;
            Boolean eliminarPermanentementeHijos = false;

            if (_DGVRecursos.CurrentRow == null)
            {
                return;
            }

            if (PGMessageBox.Preguntar(Properties.Resources.FConfiguracionZonas_PreguntarDesinstalarRecurso, Properties.Resources.ApartadoConfigZona_ApartadoNombre))
            {
                if (PGMessageBox.Preguntar(Properties.Resources.FConfiguracionZonas_DeseaQueElRecursoSeleccionadoSeElimineDefiniti_Etc, Properties.Resources.ApartadoConfigZona_ApartadoNombre))
                {
                    eliminarRecursoHijo = true;
                }
            }
            else
            {
                return;
            }

            REC_Recurso recurso = _DGVRecursos.CurrentRow.Tag as REC_Recurso;
            // A resource that accepts children and has some asks separately about them; if the
            // user agrees they are uninstalled, and optionally deleted, before the resource
            // itself.
            if (recurso.REC_TipoRecurso.PermiteRecursosHijos == true && recurso.REC_Recurso_REC_Recursos.Count > 0)
            {
                if (PGMessageBox.Preguntar(Properties.Resources.FConfiguracionZonas_PreguntarDesinstalarRecursoConRecursosAsociados, Properties.Resources.ApartadoConfigZona_ApartadoNombre))
                {
                    if (PGMessageBox.Preguntar(Properties.Resources.FConfiguracionZonas_DeseaEliminarDefinitivamenteLosRecursosDesinst_Etc, Properties.Resources.ApartadoConfigZona_ApartadoNombre))
                    {
                        eliminarPermanentementeHijos = true;
                    }
                    // Clearing a child's parent removes it from this resource's child set, so
                    // Count shrinks on each pass and the loop ends.
                    while (recurso.REC_Recurso_REC_Recursos.Count > 0)
                    {
                        REC_Recurso hijo = recurso.REC_Recurso_REC_Recursos.First();
                        hijo.IDRecursoPadreREC_Recurso = null;
                        hijo.PLA_Zona = null;
                        // Children that can't be deleted stay uninstalled with a message; the
                        // others are deleted only when permanent deletion was chosen.
                        if (hijo.SePuedeEliminar() == false)
                        {
                            PGMessageBox.Avisar(String.Format("El recurso {0} no se puede eliminar del sistema. Permanecerá desinstalado", hijo.Nombre));
                        }
                        else
                        {
                            if (eliminarPermanentementeHijos)
                            {
                                hijo.EliminarDeBD(_DC);
                                _ListaRecursos.RemoveAll(x => x.Recurso == hijo);
                            }
                        }
                    }
                }
            }
            // If the user declined the question about children, they keep their link to this
            // resource while it is uninstalled.
            recurso.IDRecursoPadreREC_Recurso = null;
            recurso.PLA_Zona = null;
            if (eliminarRecursoHijo)
            {
                if (recurso.SePuedeEliminar())
                {
                    recurso.EliminarDeBD(_DC);
                    _ListaRecursos.RemoveAll(x => x.Recurso == recurso);
                }
                else
                {
                    PGMessageBox.Avisar(String.Format("El recurso {0} no se puede eliminar del sistema. Permanecerá desinstalado", recurso.Nombre));
                }     
            }
            MostrarInfoNodo(_ArbolZonas.NodoSeleccionado);
        }

        private void _PanelRecursos_BotonEditarPulsado(object sender)
        {
            EditarRecurso();
        }

        private void _PanelRecursos_BotonExtra1Pulsado(object sender)
        {
            AsociacionRecursos();
        }

        /// <summary>
        /// Opens the entity editor for the current resource. An unsaved one gets a temporary
        /// negative ID while the editor runs, and the original ID is restored afterwards, also
        /// after an error.
        /// </summary>
        private void EditarRecurso()
        {
            if (_DGVRecursos.CurrentRow == null)
            {
                return;
            }
            REC_Recurso recurso = _DGVRecursos.CurrentRow.Tag as REC_Recurso;
            int IDRecurso = recurso.ID;
            try
            {
                if (recurso.ID == 0)
                {
                    recurso.ID = IDRecursoGenerado;
                }
                // A non-null result means accepted, and the wrapper takes the configuration now on
                // the entity. On cancel the wrapper's configuration is written back to the entity,
                // undoing what the editor stored.
                if (ContenedorCliente.AbrirEntidadModalDesdeArbolZonas(typeof(Entidad_Recurso), recurso.ID, _DC, _ListaRecursos) != null)
                {
                    _ListaRecursos.First(x => x.Recurso == recurso).Configuracion = recurso.LeerConfiguracion();
                }
                else
                {
                    recurso.EscribirConfiguracion(_ListaRecursos.First(x => x.Recurso == recurso).Configuracion);
                }
            }
            catch (System.Exception ex)
            {
                PGMessageBox.Avisar(Properties.Resources.FConfiguracionZonas_ErrorBuscandoRecurso + ex.Message + Properties.Resources.FConfiguracionZonas_SeRecomiendaActualizarLaVentanaDeConfiguracion, Properties.Resources.ApartadoConfigZona_ApartadoNombre);
            }
            recurso.ID = IDRecurso;
            MostrarInfoNodo(_ArbolZonas.NodoSeleccionado);
        }

        /// <summary>
        /// Crear un nuevo recurso e instalarlo directamente en la zona seleccionada
        /// </summary>
        private void CrearInstalarRecurso()
        {
            // The creation editor returns the new resource's ID, or null when cancelled; the row
            // is then read through this form's context.
            int? id = ContenedorCliente.CrearEntidadModal(typeof(Entidad_Recurso));
            if (id == null)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;

            REC_Recurso recurso = _DC.REC_Recursos.FirstOrDefault(x => x.ID == (int)id);
            if (recurso == null)
            {
                Cursor.Current = Cursors.Default;
                return;
            }
            try
            {
                // Only installable types can go into a zone; any other type throws, which runs the
                // cleanup below.
                if (!recurso.REC_TipoRecurso.Instalable)
                {
                    throw new System.Exception(Properties.Resources.FConfiguracionZonas_RecursoCreadoNoEsInstalable);
                }
                PLA_Zona zonaDest = _ArbolZonas.NodoSeleccionado.Tag as PLA_Zona;
                InstalarRecurso(recurso, zonaDest, false);
                Cursor.Current = Cursors.Default;
            }
            catch (System.Exception ex)
            {
                try
                {
                    // Cleanup uses a separate short-lived context, so the deletion is submitted at
                    // once without submitting the pending changes in _DC; errors during cleanup
                    // are ignored and the original message is shown.
                    using (BDDataContext DC = new BDDataContext())
                    {
                        REC_Recurso rec = DC.REC_Recursos.FirstOrDefault(x => x.ID == (int)id);
                        if (rec != null)
                        {
                            rec.EliminarDeBD(DC);
                            _ListaRecursos.RemoveAll(x => x.Recurso.ID == rec.ID);                            
                        }
                        DC.SubmitChanges();
                    }
                }
                catch { }

                Cursor.Current = Cursors.Default;
                PGMessageBox.Avisar(ex.Message, Properties.Resources.FConfiguracionZonas_GestionDeRecursos);
            }
        }

        /// <summary>
        /// Lets the user pick installable resources in a search dialog and installs each in the
        /// selected zone.
        /// </summary>
        private void BuscarInstalarRecursos()
        {
            if (_ArbolZonas.NodoSeleccionado == null)
            {
                PGMessageBox.Avisar(Properties.Resources.ApartadoConfigZona_SeleccionarRama, Properties.Resources.ApartadoConfigZona_ApartadoNombre);
                return;
            }

            PLA_Zona zonaDest = _ArbolZonas.NodoSeleccionado.Tag as PLA_Zona;
            PGLog.LogInfoDebug("Cargando lista de recursos instalables");

            // Every resource is loaded and the non-installable ones are dropped in memory; the
            // projection then keeps only the columns the search dialog shows, including the
            // current zone's name or null.
            List<REC_Recurso> recursos = _DC.REC_Recursos.ToList();
            recursos.RemoveAll(x => x.REC_TipoRecurso.Instalable == false);
            PGLog.LogInfoDebug("Cogiendo sólo los campos necesarios");
            var recs = recursos.Select(x => new { x.ID, x.REC_TipoRecurso.PAC_Imagen.Icono32, x.REC_TipoRecurso.Nombre, x.NSerie, x.Descripcion, IDTipoRecurso = x.REC_TipoRecurso.ID, IDTipoEstadoRecurso = x.REC_TipoEstadoRecurso.ID, TipoEstadoRecurso = x.REC_TipoEstadoRecurso.Nombre, NombreZona = x.PLA_Zona?.Nombre }); // La imagen se puede pasar como Binary
            PGLog.LogInfoDebug("Convirtiéndolo en tabla");
            DataTable dt = BDDataContext.LINQToDataTable("RecursosInstalables", recs);
            PGLog.LogInfoDebug("Fin de la conversión en tabla");
            var lista = ContenedorCliente.BuscarElementosModal(BuscadoresRecursos.DarBuscadorRecursosInstalables(dt));
            if (lista != null && lista.Count > 0)
            {
                Cursor.Current = Cursors.WaitCursor;
                // The chosen IDs are queried again; Refresh with KeepChanges brings in database
                // values for members not changed in this form.
                var recursosInstalar = _DC.REC_Recursos.Where(x => lista.Contains(x.ID));
                _DC.Refresh(RefreshMode.KeepChanges, recursosInstalar);

                foreach (REC_Recurso recurso in recursosInstalar.ToList())
                {
                    try
                    {
                        // Each install failure is reported on its own, so the other chosen
                        // resources are still installed.
                        InstalarRecurso(recurso, zonaDest, false);
                    }
                    catch (System.Exception ex)
                    {
                        PGMessageBox.Avisar(ex.Message, Properties.Resources.ApartadoConfigZona_ApartadoNombre);
                    }
                }
                Cursor.Current = Cursors.Default;
            }
            return;
        }

        /// <summary>
        /// Buscar a qué recurso de los que pueden tener hijos se puede asociar el recurso, subiendo por las zonas padre
        /// </summary>
        /// <param name="zonaActual"></param>
        /// <param name="hijo"></param>
        /// <returns></returns>
        private REC_Recurso BuscarRecursoPadreParaAsociar(PLA_Zona zonaActual, REC_Recurso hijo)
        {
            // Walks from the given zone up through its parents and returns the first resource
            // whose type accepts children and is one of the child's allowed parent types. Example:
            // a sensor in a room under a floor that holds a terminal finds the terminal on the
            // second step, unless the room itself has a suitable resource. Returns null when the
            // top is reached without a match.
            PLA_Zona z = zonaActual;
            REC_Recurso recPadre = null;
            do
            {
                recPadre = z.REC_Recursos.FirstOrDefault(x => x.REC_TipoRecurso.PermiteRecursosHijos == true && hijo.REC_TipoRecurso.ListaTiposRecursoPadre.Contains(x.REC_TipoRecurso));
                if (recPadre != null)
                {
                    break;
                }
                z = z.IDPadrePLA_Zona;
            }
            while (z != null);
            return recPadre;
        }

        /// <summary>
        /// Moves the resource into the zone and checks it there, restoring its old zone on failure.
        /// When copiando is true the parent dialog and the configuration check are skipped; copies
        /// get their parent links afterwards from CopiarAsociacionRecurso.
        /// </summary>
        private void InstalarRecurso(REC_Recurso recurso, PLA_Zona zona, Boolean copiando)
        {
            try
            {
                // The previous zone ID is kept so it can be restored if a check fails.
                int? idZonaOriginal = recurso.IDZona;

                // Clearing the zone before adding the resource to the new zone's set takes it out
                // of its old zone's resources.
                recurso.PLA_Zona = null;
                zona.REC_Recursos.Add(recurso);
                try
                {
                    // A wrapper is created if the resource has none, so the lookup on the next
                    // line finds one.
                    RecursoConfiguracion rec = _ListaRecursos.FirstOrDefault(x => x.Recurso == recurso);
                    if (rec == null)
                    {
                        _ListaRecursos.Add(new RecursoConfiguracion(recurso));
                    }

                    ConfiguracionRecursosXML.ConfiguracionRecursoXML configuracion = _ListaRecursos.FirstOrDefault(x => x.Recurso == recurso).Configuracion;
                    // Terminal configurations go to InstalarTerminal; the zone type restriction
                    // below is checked only for the other resources.
                    if (configuracion is ConfiguracionRecursosXML.Terminal
                        || configuracion is ConfiguracionRecursosXML.NX0015
                        || configuracion is ConfiguracionRecursosXML.NewTerminalIP)
                    {
                        InstalacionRecursos.InstalarTerminal(_DC, recurso, zona, copiando);
                    }
                    else
                    {
                        if (!copiando)
                        {
                            // An assignable resource needs a parent picked through
                            // BuscarRecursoPadre; a cancelled dialog gives null and aborts the
                            // install. The configuration is validated with that parent before the
                            // link is set.
                            if (recurso.REC_TipoRecurso.AsignableARecurso == true)
                            {
                                REC_Recurso padre = BuscarRecursoPadre(zona, recurso);
                                if (padre == null)
                                {
                                    throw new System.Exception("No se han encontrado recursos a los que conectar");
                                }
                                ValidacionRecurso.ValidarConfiguracion(_DC, _ListaRecursos.First(x => x.Recurso == recurso), zona, true, padre, _ListaRecursos);
                                recurso.IDRecursoPadreREC_Recurso = padre;
                            }
                            else
                            {
                                ValidacionRecurso.ValidarConfiguracion(_DC, _ListaRecursos.First(x => x.Recurso == recurso), zona, true, null, _ListaRecursos);
                            }
                        }

                        if (!ValidacionRecurso.ValidarRestriccionInstalacionEnZona(recurso, zona.IDTipoZona))
                        {
                            throw new System.Exception(PAComun.Properties.Resources.ElRecursoNoSePuedeInstalarEnZonasDeEsteTipo);
                        }
                    }
                }
                catch
                {
                    // Restores the resource's zone ID before rethrowing.
                    recurso.PLA_Zona = null;
                    recurso.IDZona = idZonaOriginal;
                    throw;
                }
                // A resource without a description gets one naming its type and zone.
                if (recurso.Descripcion == null)
                {
                    recurso.Descripcion = string.Format(Properties.Resources.FConfiguracionZonas_En1, recurso.REC_TipoRecurso.Nombre, zona.Nombre);
                }
                MostrarInfoNodo(_ArbolZonas.NodoSeleccionado);
            }
            catch (System.Exception e)
            {
                // Messages are prefixed differently for copying and installing; the callers show
                // or collect them.
                if (copiando)
                {
                    throw new System.Exception(Properties.Resources.FConfiguracionZonas_ErrorCopiandoElRecurso + recurso.NombreRecurso + ": " + e.Message);
                }
                else
                {
                    throw new System.Exception(String.Format(Properties.Resources.ApartadoConfigZona_ErrorInstalandoRecurso, recurso.NombreRecurso, e.Message));
                }
            }
        }

        /// <summary>
        /// Realizar la asociación entre el terminal recomendado y el recurso seleccionado (menú)
        /// </summary>
        private void AsociacionRecursos()
        {
            // Links the current grid resource to a parent chosen by the user; a resource whose
            // type is not assignable gets a warning instead.
            if (_DGVRecursos.CurrentRow == null)
            {
                return;
            }
            REC_Recurso recurso = _DGVRecursos.CurrentRow.Tag as REC_Recurso;
            if (recurso == null)
            {
                return;
            }

            if (recurso.REC_TipoRecurso.AsignableARecurso == false)
            {
                PGMessageBox.Avisar(Properties.Resources.ApartadoConfigZona_ErrorRecursoNoAsignable, Properties.Resources.ApartadoConfigZona_AsociarRecursos);
                return;
            }
            try
            {
                // A cancelled choice gives null and leaves the resource unchanged; otherwise the
                // configuration is validated with the chosen parent before the link is stored.
                REC_Recurso recursoPadre = BuscarRecursoPadre(recurso.PLA_Zona, recurso);
                if (recursoPadre != null)
                {
                    ValidacionRecurso.ValidarConfiguracion(_DC, recurso, recurso.PLA_Zona, true, recursoPadre);
                    recurso.IDRecursoPadreREC_Recurso = recursoPadre;
                    MostrarInfoNodo(_ArbolZonas.NodoSeleccionado);
                }
            }
            catch (System.Exception ex)
            {
                PGMessageBox.Avisar(Properties.Resources.FConfiguracionZonas_ErrorAsociandoElRecurso + recurso.NombreRecurso + ": " + ex.Message, Properties.Resources.ApartadoConfigZona_AsociarRecursos);
                return;
            }
        }

        private void AsociacionRecurso(REC_Recurso recurso, PLA_Zona zona)
        {
            if (recurso.REC_TipoRecurso.PermiteRecursosHijos == true)
            {
                PAComun.Clases.Recursos.AsociacionRecursos.AsociarRecursosHijos(_DC, recurso, zona);
            }
            if (recurso.REC_TipoRecurso.AsignableARecurso == true)
            {
                REC_Recurso padre = BuscarRecursoPadre(zona, recurso);
                if (padre != null)
                {
                    recurso.IDRecursoPadreREC_Recurso = padre;
                }
            }
            MostrarInfoNodo(_ArbolZonas.NodoSeleccionado);
        }

        #region Métodos comunes/Buscadores asociación
        /// <summary>
        /// Preguntar al usuario a qué recurso conectar el recurso: al terminal recomendado (si existe) o a uno elegido en el buscador
        /// </summary>
        /// <param name="zona"></param>
        /// <param name="recurso"></param>
        /// <returns></returns>
        private REC_Recurso BuscarRecursoPadre(PLA_Zona zona, REC_Recurso recurso)
        {
            // The recommended parent is the one found by walking up the zones. Option 1 is offered
            // only when it exists and is then preselected; option 2 opens a search. Cancelling the
            // dialog returns null.
            REC_Recurso terminalRecomendado = BuscarRecursoPadreParaAsociar(zona, recurso);

            // Usar GestorClase para preguntar posibilidades: seleccionar terminal sugerido (si existe); buscar terminal de la BD
            GestorClase control = new GestorClase();
            control.MostrarCabecera = false;
            var campoElegir = new PGNucleo.GestorClase.CampoRadioButtons();
            control.Configuracion.Add(campoElegir);
            campoElegir.Nombre = "Elegir";
            campoElegir.Etiqueta = "";
            List<ParCombo> parejas = new List<ParCombo>();
            if (terminalRecomendado != null)
            {
                parejas.Add(new ParCombo(String.Format(Properties.Resources.FConfiguracionZonas_ConectarElRecursoAlTerminalRecomendadoCuyoNpme_Etc, terminalRecomendado.NSerie, String.IsNullOrEmpty(terminalRecomendado.Descripcion) ? "" : "(" + terminalRecomendado.Descripcion + ")"), 1));
            }
            parejas.Add(new ParCombo(Properties.Resources.FConfiguracionZonas_SeleccionarUnTerminalAlQueConectarElRecursoDeE_Etc, 2));
            campoElegir.SetDataSource(parejas, "Texto", "Valor");
            if (terminalRecomendado != null)
            {
                control["Elegir"].Valor = 1;
            }
            else
            {
                control["Elegir"].Valor = 2;
            }

            PGDialogoModal dialogo = new PGDialogoModal();
            REC_Recurso recursoPadre;
            if (dialogo.Mostrar(Properties.Resources.FConfiguracionZonas_SeleccioneUnTerminalAlQueConectarElRecurso, Properties.Resources.FConfiguracionZonas_ElRecursoTieneQueEstarConectadoAUnTerminalSele_Etc, control))
            {
                // The radio value is read back as int: 1 picks the recommended parent, anything
                // else runs the search.
                if ((int)control["Elegir"].Valor == 1)
                {
                    recursoPadre = terminalRecomendado;
                }
                else
                {
                    recursoPadre = BuscarRecursoPadreBuscador(recurso);
                }
            }
            else
            {
                recursoPadre = null;
            }
            dialogo.Dispose();
            return recursoPadre;
        }

        private REC_Recurso BuscarRecursoPadreBuscador(REC_Recurso recurso)
        {
            // Candidates are resources placed in a zone whose type has a parent type set and is
            // among the child's allowed parent types.
            List<REC_Recurso> recs = _DC.REC_Recursos.Where(x => x.REC_TipoRecurso.REC_TipoRecursoPadre != null && recurso.REC_TipoRecurso.ListaTiposRecursoPadre.Contains(x.REC_TipoRecurso) && x.PLA_Zona != null).ToList();

            var nueva = recs.Select(x => new { x.ID, x.NSerie, x.Descripcion, IDTipoRecurso = x.REC_TipoRecurso.ID, x.REC_TipoRecurso.Nombre, IDTipoEstadoRecurso = x.REC_TipoEstadoRecurso.ID, TipoEstadoRecurso = x.REC_TipoEstadoRecurso.Nombre, NombreZona = x.PLA_Zona?.Nombre});
            var dt = BDDataContext.LINQToDataTable("RecursosAsociables", nueva);
            var res = ContenedorCliente.BuscarElementoModal(BuscadoresRecursos.DarBuscadorRecursosPadre(dt));
            // The search returns the chosen ID, which is mapped back to the candidate entity; null
            // when nothing was chosen.
            if (res != null)
            {
                return recs.FirstOrDefault(x => x.ID == (int)res.Value);
            }
            return null;
        }
        #endregion
        #endregion

        #region Métodos para gestión de ZONAS PLANO
        /// <summary>
        /// Asignar un plano a la zona, sustituyendo la imagen anterior
        /// </summary>
        /// <param name="zona"></param>
        /// <param name="imagen"></param>
        public void AsignarPlano(PLA_Zona zona, Image imagen)
        {
            // The old image is released first, and deleted only if nothing else uses it; a new
            // image entity named "Zona " plus the zone's name then holds the plan.
            EliminarImagenPlano(zona);
            zona.PAC_Imagen = new PAC_Imagen();
            zona.PAC_Imagen.EscribirImagen(imagen, "Zona " + zona.Nombre);
        }

        /// <summary>
        /// Eliminar una imagen asociada a una Zona. Eliminarla de la BD sólo ocurrirá si no está asociada a otra entidad
        /// </summary>
        /// <param name="zona"></param>
        private void EliminarImagenPlano(PLA_Zona zona)
        {
            // Image rows used by more than this zone are kept; the zone's reference is cleared in
            // both cases.
            if (zona.PAC_Imagen != null)
            {
                if (zona.PAC_Imagen.UtilizacionesImagen == 1)
                {
                    zona.PAC_Imagen.EliminarDeBD(_DC);
                }
                zona.PAC_Imagen = null;
            }
        }

        private void NuevoPlano(PLA_Zona zona)
        {
            // The dialog starts with the current plan, if any. A plan is assigned only when the
            // dialog is accepted and returns an image.
            FNuevoPlano control = new FNuevoPlano();
            if (zona.PAC_Imagen == null)
            {
                control.Plano = null;
            }
            else
            {
                control.Plano = zona.PAC_Imagen.LeerImagen();
            }

            PGDialogoModal dialogo = new PGDialogoModal();
            dialogo.OnAceptar += Dialogo_OnAceptar;
            if (dialogo.Mostrar(Properties.Resources.FConfiguracionZonas_NuevoPlano, "", control) && control.Plano != null)
            {
                AsignarPlano(zona, control.Plano);
                // The zone with ID 1 shares its plan with the zone whose ID is -2; each gets its
                // own image entity built from the same picture.
                if (zona.ID == 1)
                {
                    PLA_Zona zonaVirtual = _DC.PLA_Zonas.FirstOrDefault(x => x.ID == -2);
                    AsignarPlano(zonaVirtual, control.Plano);
                }
                _VisorPlanos.MostrarPlano(zona);
            }
            dialogo.Dispose();
        }

        private void EliminarPlano(PLA_Zona zona)
        {
            // No image means no plan to remove, and the zone with ID 1 keeps its plan.
            if (zona.PAC_Imagen == null)
            {
                return;
            }
            if (zona.ID == 1)
            {
                PGMessageBox.Avisar(Properties.Resources.FConfiguracionZonas_ElPlanoAsociadoALaZonaCentroNoSePuedeEliminar);
                return;
            }
            EliminarImagenPlano(zona);
            // The zone's drawn object leaves the viewer; when the selected node is the root the
            // viewer is emptied, otherwise it shows the zone again.
            _VisorPlanos.EliminarObjetoZona(zona);
            if (_ArbolZonas.NodoSeleccionado.Parent == null)
            {
                _VisorPlanos.MostrarPlano(null);
                _VisorPlanos.Refresh();
            }
            else
            {
                _VisorPlanos.MostrarPlano(zona);
            }
        }

        private void NuevaAreaEnPlano(PLA_Zona zona)
        {
            _VisorPlanos.NuevoObjetoZona(zona, false);
        }

        private void EliminarAreaDePlano(PLA_Zona zona)
        {
            _VisorPlanos.EliminarObjetoZona(zona);
        }

        /// <summary>
        /// Accepts in every case after reading the chosen plan into the control's Plano.
        /// </summary>
        private Boolean Dialogo_OnAceptar(object sender)
        {
            ((sender as PGDialogoModal).Control as FNuevoPlano).LeerDatosDeControles();
            return true;
        }

        private void _VisorPlanos_OnZonaSeleccionadaCambiada(object sender, PLA_Zona zona)
        {
            // Selecting a zone on the plan selects its node in the tree; a null selection leaves
            // the tree as it is.
            if (zona != null)
            {
                _ArbolZonas.NodoSeleccionado = _ArbolZonas.BuscarObjetoEnArbol(zona);
            }
        }

        private void MostrarTituloVisor()
        {
            // The title names the plan shown, or says there is none.
            if (_VisorPlanos.BDZonaPlanoActual == null)
            {
                _VisorPlanos.TituloVisor = Properties.Resources.ApartadoConfigZona_NoPlano;
            }
            else
            {
                _VisorPlanos.TituloVisor = String.Format(Properties.Resources.ApartadoConfigZona_PlanoSeleccionado, _VisorPlanos.BDZonaPlanoActual.Nombre);
            }
        }

        private void RecargarVisorPlanos(PLA_Zona zona)
        {
            // The viewer is rebuilt from the whole zone list, so it includes zones added or
            // removed since the last Iniciar.
            _VisorPlanos.Iniciar(_ListaZonas);
            _VisorPlanos.MostrarPlano(zona);
        }
        #endregion

        #region Métodos para gestión de zonas del árbol
        private void _ArbolZonas_NodoDragNDropped(object sender, DragEventArgs e)
        {
            // After a drop the node under the drop point is found; the viewer is rebuilt and shows
            // that zone's plan.
            TreeNode treeNode = _ArbolZonas.DarNodoPosicion(e.X, e.Y);
            if (treeNode == null)
            {
                return;
            }
            _VisorPlanos.Iniciar(_ListaZonas);
            _VisorPlanos.MostrarPlano(treeNode.Tag as PLA_Zona);
        }

        /// <summary>
        /// Crear una nueva zona
        /// </summary>
        private void NuevaZona()
        {
            // Invalid fields in the editor stop the creation.
            if (!_GCZona.ValidarCampos())
            {
                return;
            }

            // El zona que se instanciará, será del tipo seleccionado en el combo
            PLA_Zona zona = new PLA_Zona();
            if (_ArbolZonas.NodoSeleccionado != null && _ArbolZonas.NodoSeleccionado.Nodes.Count > 0)
            {
                // Si el nodo seleccionado tiene hijos, la zona tiene que ser igual a la que tengan sus hijos
                zona.PLA_TipoZona = (_ArbolZonas.NodoSeleccionado.Nodes[0].Tag as PLA_Zona).PLA_TipoZona;
            }
            else
            {
                // Si el nodo seleccionado no tiene hijos, dejar que el usuario defina la el tipo de zona
                zona.PLA_TipoZona = _ListaTipoZona.Find(x => x.ID == (int)_GCZona["IDTipoZona"].Valor);
            }
            // Example: selecting a floor that has rooms gives the new zone the first room's type;
            // selecting a zone without children gives the type in the combo, which shows the
            // selected zone's type.
            NuevaZona(zona, _ArbolZonas.NodoSeleccionado);
        }

        private void NuevaZona(PLA_Zona zona, TreeNode nodoPadre)
        {
            // Also used by PegarZona for a copied subtree: the zone is inserted, and then each of
            // its children is inserted recursively under its node.
            if (nodoPadre == null)
            {
                zona.IDPadrePLA_Zona = null;
            }
            else
            {
                zona.IDPadrePLA_Zona = nodoPadre.Tag as PLA_Zona;
            }
            TreeNode nodoInsertado;
            try
            {
                // The tree allows a single root; a second root raises
                // PGException_ArbolNodoRaizUnico, which is shown, and the zone is not added to the
                // list.
                nodoInsertado = _ArbolZonas.InsertarObjeto(zona, zona.PLA_TipoZona.Nombre, PGArbolGenerico.TipoRepintado.TodosNodos);
            }
            catch (PGException_ArbolNodoRaizUnico ex)
            {
                PGMessageBox.Avisar(ex.Message, Properties.Resources.ApartadoConfigZona_ApartadoNombre);
                return;
            }
            _GCZona.Focus();
            // Added to _ListaZonas only after the tree accepted it.
            _ListaZonas.Add(zona);
            // A zone that is a plan object gets an area right away; the viewer is then rebuilt and
            // shows the zone.
            if (zona.EsObjetoDePlano == true)
            {
                NuevaAreaEnPlano(zona);
            }
            RecargarVisorPlanos(zona);

            // Children are inserted after their parent so their nodes have one. Each recursive
            // call selects its own node, and the outermost call selects last, leaving the top zone
            // selected.
            foreach (PLA_Zona hijo in zona.PLA_Zona_PLA_Zonas)
            {
                NuevaZona(hijo, nodoInsertado);
            }
            _ArbolZonas.NodoSeleccionado = nodoInsertado;
        }

        private void EliminarZona()
        {
            if (_ArbolZonas.NodoSeleccionado == null)
            {
                return;
            }
            EliminarZona(_ArbolZonas.NodoSeleccionado.Tag as PLA_Zona);
        }

        /// <summary>
        /// Eliminar una zona del árbol
        /// </summary>
        /// <param name="zona"></param>
        private void EliminarZona(PLA_Zona zona)
        {
            // Deletes a zone and its subtree after confirmation, optionally with its resources;
            // the zone with ID 1 is refused and zones not found in the tree are ignored.
            if (zona == null)
            {
                return;
            }
            if (zona.ID == 1)
            {
                PGMessageBox.Avisar(Properties.Resources.FConfiguracionZonas_LaZonaQueRepresentaElCentroNoDePuedeEliminarPo_Etc);
                return;
            }
            Boolean eliminarConRecursos = false;

            TreeNode nodoZona = _ArbolZonas.BuscarObjetoEnArbol(zona);
            if (nodoZona == null)
            {
                return;
            }
            if (PGMessageBox.Preguntar(Properties.Resources.ApartadoConfigZona_EliminarZona, Properties.Resources.ApartadoConfigZona_ApartadoNombre))
            {
                // A zone for which TieneTarificaciones is true needs a second confirmation, and
                // declining cancels the whole deletion.
                if (zona.TieneTarificaciones())
                {
                    if (!PGMessageBox.Preguntar(Properties.Resources.FConfiguracionZonas_LaZonaQueDeseaEliminarTieneAsociadasLlamadasTa_Etc, Properties.Resources.ApartadoConfigZona_ApartadoNombre))
                    {
                        return;
                    }
                }
                // The resource question is asked only when the zone has resources; declining still
                // deletes the zone, with eliminarConRecursos false.
                if (zona.TieneRecursosAsociados() == true && PGMessageBox.Preguntar(Properties.Resources.ApartadoConfigZonas_EliminarRecursosAlEliminarZona, Properties.Resources.ApartadoConfigZona_ApartadoNombre))
                {
                    eliminarConRecursos = true;
                }
                Cursor.Current = Cursors.WaitCursor;

                TreeNode nodoPadre = nodoZona.Parent;
                try
                {
                    // The node leaves the tree first; EliminarDeBD then returns every zone and
                    // resource it deleted so the form's lists can drop them.
                    _ArbolZonas.EliminarObjeto(zona);
                    List<PLA_Zona> zonasEliminadas = zona.EliminarDeBD(_DC, eliminarConRecursos, out List<REC_Recurso> recursosEliminados);
                    foreach (REC_Recurso rec in recursosEliminados)
                    {
                        _ListaRecursos.RemoveAll(x => x.Recurso == rec);
                    }
                    foreach (PLA_Zona z in zonasEliminadas)
                    {
                        _ListaZonas.Remove(z);
                    }
                    TreeNode nodoAMarcar;
                    // Selection moves to the first remaining sibling, or to the parent when none
                    // is left.
                    if (nodoPadre.Nodes.Count > 0)
                    {
                        nodoAMarcar = nodoPadre.Nodes[0];
                    }
                    else
                    {
                        nodoAMarcar = nodoPadre;
                    }
                    RecargarVisorPlanos(nodoAMarcar.Tag as PLA_Zona);
                    _ArbolZonas.NodoSeleccionado = nodoAMarcar;
                    // A deleted copy source is cleared so it can no longer be pasted.
                    if (zona == _ZonaCopiar)
                    {
                        _ZonaCopiar = null;
                    }
                    // The user is reminded that the deletion is only stored on save.
                    PGMessageBox.Avisar(Properties.Resources.FConfiguracionZonas_RecuerdeQueLosCambiosSeAplicaranEnLaBaseDeDato_Etc);
                }
                catch (System.Exception ex)
                {
                    PGMessageBox.Error(ex.Message, Properties.Resources.ApartadoConfigZona_ApartadoNombre);
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Comprobar que los recursos de la zona seleccioanda y de sus hijas están en la base de datos
        /// </summary>
        /// <param name="zona"></param>
        private Boolean ComprobarRecursosACopiar(PLA_Zona zona)
        {
            // Returns false as soon as the zone or any descendant holds a resource with ID 0, that
            // is, one not yet stored.
            foreach (REC_Recurso rec in zona.REC_Recursos)
            {
                if (rec.ID == 0)
                {
                    return false;
                }
            }
            foreach (PLA_Zona hijo in zona.PLA_Zona_PLA_Zonas)
            {
                if (ComprobarRecursosACopiar(hijo) == false)
                {
                    return false;
                }
            }
            return true;
        }

        private void CopiarZona()
        {
            // Only a reference is stored. The zone with ID -2 can't be copied, and a subtree with
            // unsaved resources is refused with a message.
            if (_ArbolZonas.NodoSeleccionado == null)
            {
                return;
            }
            if ((_ArbolZonas.NodoSeleccionado.Tag as PLA_Zona).ID == -2)
            {
                return;
            }
            PLA_Zona zona = _ArbolZonas.NodoSeleccionado.Tag as PLA_Zona;
            if (ComprobarRecursosACopiar(zona) == true)
            {
                _ZonaCopiar = zona;
            }
            else
            {
                PGMessageBox.Avisar(Properties.Resources.AlgunaDeLasZonasQueHaIntentadoCopiarContieneRecursosQueNoEstanGuardadosEnLaBaseDeDatosAntesDeCopiarDebeGuardarTodosLosCambios);
                _ZonaCopiar = null;
            }
        }

        private void PegarZona()
        {
            // Needs a selection other than the zone with ID -2 and a copied zone.
            if (_ArbolZonas.NodoSeleccionado == null)
            {
                return;
            }
            if ((_ArbolZonas.NodoSeleccionado.Tag as PLA_Zona).ID == -2)
            {
                return;
            }
            if (_ZonaCopiar == null)
            {
                return;
            }

            // Commits pending edits of the selected zone before the paste changes the tree.
            LeerInfoNodoActual(_ArbolZonas.NodoSeleccionado);

            PLA_Zona zonaDestino = _ArbolZonas.NodoSeleccionado.Tag as PLA_Zona;
            // Si la zona destino no está en planta, no está dibujada. Siempre seleccionar plantas como destino
            if (zonaDestino.IDPadrePLA_Zona != null)
            {
                // Example: pasting while a room under a floor is selected puts the copy under the
                // floor; with the root selected the copy goes under the root.
                zonaDestino = zonaDestino.IDPadrePLA_Zona;
            }
            // Pasting into the copied zone itself or into one of its subzones is refused.
            if (zonaDestino.ExisteZonaEnPadres(_ZonaCopiar))
            {
                PGMessageBox.Error(Properties.Resources.FConfiguracionZonas_NoSePuedeCopiarLaZona + _ZonaCopiar.Nombre + Properties.Resources.FConfiguracionZonas_LaZonaDestinoNoPuedeSerLaZonaOrigenOUnaDeSusSubzonas, Properties.Resources.FConfiguracionZonas_PegarZona);
                return;
            }

            try
            {
                // Errors collected while copying abort the paste; those from linking resources are
                // only reported.
                List<String> errores = new List<string>();
                // Limpiar recursos copiados para no tener confusiones
                foreach (REC_Recurso rec in _DC.REC_Recursos)
                {
                    // Every resource's RecursoCopiado link is cleared, so only resources copied in
                    // this paste have one; CopiarAsociacionRecurso reads a missing link as a
                    // parent lying outside the copied subtree.
                    rec.RecursoCopiado = null;
                }
                Cursor.Current = Cursors.WaitCursor;
                // Builds the whole copy subtree under the destination and queues its resources.
                PLA_Zona zonaNueva = CopiarZona(_ZonaCopiar, zonaDestino, errores);
                if (errores.Count > 0)
                {
                    throw new System.Exception(String.Format(Properties.Resources.SeHanProducido0ExcepcionesAlPegarLaZonaElPrimeroEs1, errores.Count, errores[0]));
                }
                // A copy that is an area in a plan is shifted so it doesn't cover the original: an
                // area at (100, 200) moves to (130, 170).
                if (zonaNueva.EsObjetoDePlano == true)
                {
                    // Mover la zona 30 pixels para que no se quede en el mismo sitio que la zona original
                    var conf = zonaNueva.LeerConfiguracion();
                    if (conf != null)
                    {
                        conf.Area = new RectangleF(conf.Area.X + 30, conf.Area.Y - 30, conf.Area.Width, conf.Area.Height);
                        zonaNueva.EscribirConfiguracion(conf);
                    }  
                }
                // The copy and its children join the tree and _ListaZonas under the destination's
                // node.
                NuevaZona(zonaNueva, _ArbolZonas.BuscarObjetoEnArbol(zonaDestino));

                // Parent links between copied resources are rebuilt from the originals; problems
                // are listed but don't undo the paste.
                CopiarAsociacionRecurso(_ZonaCopiar, errores);

                Cursor.Current = Cursors.Default;
                if (errores.Count > 0)
                {
                    string mensaje = "";
                    foreach (string s in errores)
                    {
                        mensaje += s + "\n";
                    }
                    PGMessageBox.Avisar(Properties.Resources.FConfiguracionZonas_ErroresAlPegar + mensaje, Properties.Resources.FConfiguracionZonas_PegarZona);
                }
                MostrarInfoNodo(_ArbolZonas.NodoSeleccionado);

                _ArbolZonas.Focus();
            }
            catch (System.Exception e)
            {
                Cursor.Current = Cursors.Default;
                PGMessageBox.Error(Properties.Resources.FConfiguracionZonas_ErrorGraveAlPegar + e.Message, Properties.Resources.FConfiguracionZonas_PegarZona);
            }
        }

        /// <summary>
        /// Copiar una zona, cuyo padre tiene que ser una planta
        /// </summary>
        /// <param name="zona"></param>
        /// <param name="padre"></param>
        /// <param name="listaErrores"></param>
        private PLA_Zona CopiarZona(PLA_Zona zona, PLA_Zona padre, List<String> listaErrores)
        {
            // Recursively clones a zone under padre: name from ProponerNombreZona, the same type,
            // configuration and description, a copied image, a new plaza when the original had
            // one, copies of its resources and then of its children in Posicion order.
            PLA_Zona nueva = new PLA_Zona();
            nueva.IDPadrePLA_Zona = padre;
            nueva.Configuracion = zona.Configuracion;
            nueva.Descripcion = zona.Descripcion;
            nueva.PLA_TipoZona = zona.PLA_TipoZona;
            // Position is the parent's child count at this point; LeerInfoNodos renumbers
            // positions from the tree when controls are read.
            nueva.Posicion = padre.PLA_Zona_PLA_Zonas.Count;
            // The parent is assigned before this call because ProponerNombreZona reads the new
            // parent's name.
            nueva.Nombre = ProponerNombreZona(nueva, zona);
            if (zona.PAC_Imagen != null)
            {
                nueva.PAC_Imagen = zona.PAC_Imagen.Copiar();
            }
            if (zona.PLA_Plaza != null)
            {
                nueva.CrearPlaza();
            }

            // Resources are copied in descending type ID order. Copies take the state with ID -1,
            // or the first state found when that one doesn't exist.
            foreach (REC_Recurso rec in zona.REC_Recursos.OrderByDescending(x => x.REC_TipoRecurso.ID).ToList())
            {
                REC_TipoEstadoRecurso tipoEstadoRecurso = _DC.REC_TipoEstadoRecursos.FirstOrDefault(x => x.ID == -1);
                if (tipoEstadoRecurso == null)
                {
                    tipoEstadoRecurso = _DC.REC_TipoEstadoRecursos.First();
                }
                REC_Recurso nuevoRec = null;
                try
                {
                    nuevoRec = CrearRecursoCopiado(rec, rec.REC_TipoRecurso, tipoEstadoRecurso, nueva);
                    _DC.REC_Recursos.InsertOnSubmit(nuevoRec);
                    _ListaRecursos.Add(new RecursoConfiguracion(nuevoRec));
                    // The copy points to its original before installing, and the original points
                    // to its copy only after a successful install; CopiarAsociacionRecurso follows
                    // the second link.
                    nuevoRec.RecursoCopiado = rec;
                    InstalarRecurso(nuevoRec, nueva, true);
                    rec.RecursoCopiado = nuevoRec;
                }
                catch (System.Exception e)
                {
                    // On failure the original loses its link and the error is kept; the copy is
                    // attached if needed so EliminarDeBD can remove it, and its wrapper is
                    // dropped.
                    rec.RecursoCopiado = null;
                    listaErrores.Add(e.Message);
                    if (nuevoRec != null)
                    {
                        if (!_DC.IsAttached(nuevoRec))
                        {
                            _DC.REC_Recursos.InsertOnSubmit(nuevoRec);
                        }
                        nuevoRec.EliminarDeBD(_DC);
                        _ListaRecursos.RemoveAll(x => x.Recurso == nuevoRec);
                    }
                    continue;
                }
                // Successful copies are recorded for the post-processing done in Guardar.
                _RecursosCopiados[nuevoRec] = rec;
            }
            foreach (PLA_Zona hijo in zona.PLA_Zona_PLA_Zonas.OrderBy(x => x.Posicion))
            {
                PLA_Zona zonaHijo = CopiarZona(hijo, nueva, listaErrores);
                // Each child copy is also added to the new zone's child set, which NuevaZona walks
                // when inserting into the tree.
                nueva.PLA_Zona_PLA_Zonas.Add(zonaHijo);
            }
            return nueva;
        }

        private void CopiarAsociacionRecurso(PLA_Zona zona, List<String> listaErrores)
        {
            // Walks the original subtree. Each assignable resource whose parent was copied in this
            // paste gets its copy linked to the parent's copy; for example, a sensor tied to a
            // terminal in the same copied floor ends up tied to the terminal's copy. A parent
            // outside the subtree, or no parent at all, adds a message instead.
            foreach (REC_Recurso rec in zona.REC_Recursos)
            {
                if (rec.REC_TipoRecurso.AsignableARecurso)
                {
                    if (rec.IDRecursoPadreREC_Recurso != null)
                    {
                        if (rec.IDRecursoPadreREC_Recurso.RecursoCopiado != null)
                        {
                            rec.RecursoCopiado.IDRecursoPadreREC_Recurso = rec.IDRecursoPadreREC_Recurso.RecursoCopiado;
                        }
                        else
                        {
                            listaErrores.Add(String.Format(Properties.Resources.FConfiguracionZonas_RecursoNoAsociadoANingunRecursoPorqueRecursoAAsociarNoEstabaDentroDeLaZonaDeCopia, rec.RecursoCopiado.REC_TipoRecurso.Nombre, rec.RecursoCopiado.NSerie));
                        }
                    }
                    else
                    {
                        listaErrores.Add(String.Format(Properties.Resources.FConfiguracionZonas_RecursoNoAsociado, rec.RecursoCopiado.REC_TipoRecurso.Nombre, rec.RecursoCopiado.NSerie));
                    }
                }
            }
            foreach (PLA_Zona hijo in zona.PLA_Zona_PLA_Zonas)
            {
                CopiarAsociacionRecurso(hijo, listaErrores);
            }
        }

        /// <summary>
        /// One run of digits in a name: the index where it starts and its integer value.
        /// </summary>
        internal class NumerosEnNombre
        {
            internal int Posicion { get; set; }

            internal int Valor { get; set; }
        }

        private List<NumerosEnNombre> BuscarNumerosEnNombre(string nombre)
        {
            // Collects each maximal run of digits with its start index. Example: "Planta 2 Hab 14"
            // gives (7, 2) and (13, 14). Runs that int.TryParse can't read, such as more digits
            // than an int holds, are dropped.
            string numMemoria = "";
            List<NumerosEnNombre> listaNumsEncontrados = new List<NumerosEnNombre>();
            NumerosEnNombre actual = null;

            for (int i = 0; i < nombre.Length; i++)
            {
                if (char.IsDigit(nombre[i]))
                {
                    if (actual == null)
                    {
                        // Inicializar los detectados
                        actual = new NumerosEnNombre();
                        actual.Posicion = i;
                        numMemoria = nombre[i].ToString();
                    }
                    else
                    {
                        // Seguir almacenando el valor
                        numMemoria += nombre[i].ToString();
                    }
                }
                else
                {
                    if (actual != null)
                    {
                        int num;
                        if (int.TryParse(numMemoria, out num) == true)
                        {
                            actual.Valor = num;
                            listaNumsEncontrados.Add(actual);
                        }
                        actual = null;
                    }
                }
            }
            // Si al salir del bucle seguía guardando datos en el número, guardarlos
            if (actual != null)
            {
                int num;
                if (int.TryParse(numMemoria, out num) == true)
                {
                    actual.Valor = num;
                    listaNumsEncontrados.Add(actual);
                }
                actual = null;
            }
            return listaNumsEncontrados;
        }

        private int BuscarNumeroEnLista(int numero, List<NumerosEnNombre> lista)
        {
            // Index of the first entry with that value, or -1: IndexOf of the null returned by
            // FirstOrDefault is -1 because the list holds no nulls.
            try
            {
                NumerosEnNombre buscado = lista.FirstOrDefault(x => x.Valor == numero);
                return lista.IndexOf(buscado);
            }
            catch
            {
                return -1;
            }
        }

        private int BuscarNumeroEnElementoDeLista(int numero, List<NumerosEnNombre> lista)
        {
            try
            {
                NumerosEnNombre buscado = lista.FirstOrDefault(x => x.Valor.ToString().StartsWith(numero.ToString()));
                return lista.IndexOf(buscado);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Buscar un nombre nuevo para una zona de tal manera que no haya otras zonas con ese nombre
        /// </summary>
        /// <param name="nombreOriginal"></param>
        /// <param name="ValorInicial"></param>
        /// <param name="PosicionInicial"></param>
        private string BuscarNombreLibre(string nombreOriginal, int ValorInicial, int PosicionInicial)
        {
            // Replaces the text at PosicionInicial, as many characters as ValorInicial has digits,
            // with increasing values until no zone has that name. Example: "Sala 3" with position
            // 5 and value 4 tries "Sala 4", then "Sala 5" if that is taken.
            int valor = ValorInicial;
            while (true)
            {
                string nombreCandidato = nombreOriginal.Substring(0, PosicionInicial) + valor.ToString() + nombreOriginal.Substring(PosicionInicial + ValorInicial.ToString().Length);
                if (!_ListaZonas.Select(x => x.Nombre).Contains(nombreCandidato))
                {
                    return nombreCandidato;
                }
                valor++;
            }
        }

        /// <summary>
        /// Poner como nombre de la zona el original, cambiándole sólo los números por los del nuevo padre, pero de forma que no se diga el mismo nombre que otra zona. 
        /// </summary>
        /// <param name="zona"></param>
        /// <param name="zonaOriginal"></param>
        private string ProponerNombreZona(PLA_Zona zona, PLA_Zona zonaOriginal)
        {
            // Each rule that settles the name throws to jump to the catch, which ends the search,
            // so rules are tried in order and the first hit wins. The original zone must have a
            // parent, since its name is read.
            string nombreOriginal = zonaOriginal.Nombre;
            string nombrePadreOriginal = zonaOriginal.IDPadrePLA_Zona.Nombre;
            string nuevoNombre = "";
            try
            {
                // First rule: the original name contains its parent's name, which is swapped for
                // the new parent's. Example: "Planta 1 - Aseo" under "Planta 1" pasted under
                // "Planta 2" becomes "Planta 2 - Aseo".
                if (nombreOriginal.Contains(nombrePadreOriginal))
                {
                    nuevoNombre = nombreOriginal.Replace(nombrePadreOriginal, zona.IDPadrePLA_Zona.Nombre);
                    throw new System.Exception();
                }
                // Buscar los números en el nombre y vers si contienen alguno de planta. Si lo contienen, es que hay que sustituir los números de la planta por los de la nueva planta
                List<NumerosEnNombre> numsPlantaOriginal = BuscarNumerosEnNombre(nombrePadreOriginal);
                List<NumerosEnNombre> numsZonaOriginal = BuscarNumerosEnNombre(nombreOriginal);
                List<NumerosEnNombre> numsPlantaNueva = BuscarNumerosEnNombre(zona.IDPadrePLA_Zona.Nombre);

                // Second rule, exactly one number in the name. Under the same parent the next free
                // number is used: "Hab 3" becomes "Hab 4", or "Hab 5" if that is taken.
                if (numsZonaOriginal.Count == 1)
                {
                    // Si copiamos una zona a la misma planta, el nombre no puede ser el mismo, darle un valor mayor al número que cambiamos
                    if (zona.IDPadrePLA_Zona == zonaOriginal.IDPadrePLA_Zona)
                    {
                        nuevoNombre = BuscarNombreLibre(nombreOriginal, numsZonaOriginal[0].Valor + 1, numsZonaOriginal[0].Posicion);
                        throw new System.Exception();
                    }
                    else
                    {
                        // Buscar entre los números de la planta original el que coincida con el de la zona y sustituirlo por el de la planta destino
                        NumerosEnNombre buscado = numsPlantaOriginal.FirstOrDefault(x => x.Valor == numsZonaOriginal.First().Valor);
                        // If that number equals a number in the old parent's name, it is replaced
                        // by the number at the same index in the new parent's name. Example: "Hab
                        // 3" under "Bloque 3" pasted under "Bloque 5" gives "Hab 5". Replace
                        // changes every occurrence of the digits.
                        if (buscado != null)
                        {
                            int busIndice = numsPlantaOriginal.IndexOf(buscado);
                            nuevoNombre = nombreOriginal.Replace(numsZonaOriginal.First().Valor.ToString(), numsPlantaNueva[busIndice].Valor.ToString());
                            throw new System.Exception();
                        }
                        // Si los primeros dígitos no son iguales, pero se copia en planta con números, como e un caso raro, guardar un nombre libre que empiece por esos dígitos
                        else if (numsPlantaNueva.Count > 0)
                        {
                            // Otherwise, when the number begins with the old parent's first
                            // number, those leading digits become the new parent's first number
                            // and the remaining digits are kept. Example: "Hab 105" under "Planta
                            // 1" pasted under "Planta 2" tries "Hab 205", then "Hab 206".
                            if (numsZonaOriginal[0].Valor.ToString().StartsWith(numsPlantaOriginal[0].Valor.ToString()))
                            {
                                int valor = numsZonaOriginal[0].Valor;
                                while (true)
                                {
                                    // Unir el nombre de la zona con su número original cambiando el nuevo origen por el destino y buscar si ya existe, en ese caso aumentar el número
                                    string nombreCandidato = nombreOriginal.Substring(0, numsZonaOriginal[0].Posicion) + numsPlantaNueva[0].Valor.ToString() + valor.ToString().Substring(numsPlantaNueva[0].Valor.ToString().Length);
                                    if (!_ListaZonas.Select(x => x.Nombre).Contains(nombreCandidato))
                                    {
                                        nuevoNombre = nombreCandidato;
                                        throw new System.Exception();
                                    }
                                    valor++;
                                }
                            }

                        }
                        // Si no se encuentra o no había números en la nueva planta, buscar el primer número que no sirva y buscarle uno libre
                        nuevoNombre = BuscarNombreLibre(nombreOriginal, numsZonaOriginal[0].Valor + 1, numsZonaOriginal[0].Posicion);
                        throw new System.Exception();
                    }
                }
                else if (numsZonaOriginal.Count > 1)
                {
                    // Si hay más de un número en el nombre, recorrer la lista de los números y buscar el menor que coincida con el de la planta
                    foreach (NumerosEnNombre numZona in numsZonaOriginal)
                    {
                        // Comprobar si algún número de la zona original cuadra con la planta original
                        int posicionBuscado = BuscarNumeroEnLista(numZona.Valor, numsPlantaOriginal);
                        // Si se encuentra, ese número se sustituye por su coincidente en el nombre de la nueva planta. En caso de que no se encuentre, devuelve -1
                        if (posicionBuscado != -1)
                        {
                            // Third rule, several numbers: the first number in the name that
                            // equals a number in the old parent's name is replaced by the one at
                            // the same index in the new parent's name, keeping the text around it.
                            // Example: "P1 Hab 12" under "Planta 1" pasted under "Planta 3" gives
                            // "P3 Hab 12". If none match, the default below applies.
                            nuevoNombre = nombreOriginal.Substring(0, numZona.Posicion) + numsPlantaNueva[posicionBuscado].Valor.ToString() + nombreOriginal.Substring(numZona.Posicion + numsPlantaOriginal[posicionBuscado].Valor.ToString().Length);
                            throw new System.Exception();
                        }
                    }
                    throw new System.Exception();
                }
            }
            catch (System.Exception)
            {

            }
            // Si al buscar los nombres aún no se ha encontrado un nombre, por defecto un nombre de zona y la planta destino
            if (string.IsNullOrEmpty(nuevoNombre))
            {
                // Default when no rule gave a name, including names without digits: the original
                // name, " - " and the new parent's name.
                nuevoNombre = nombreOriginal + " - " + zona.IDPadrePLA_Zona.Nombre;
            }
            // A name already in use gets "_1", "_2" and so on until one is free; an unused name is
            // cut to 50 characters, the size set for the Nombre field in the editor.
            if (_ListaZonas.Select(x => x.Nombre).Contains(nuevoNombre))
            {
                // Si ya existe el nombre, se le añade un +1 detrás
                int valor = 1;
                while (true)
                {
                    string nombreCandidato = nuevoNombre + "_" + valor.ToString();
                    if (!_ListaZonas.Select(x => x.Nombre).Contains(nombreCandidato))
                    {
                        return nombreCandidato;
                    }
                    valor++;
                }
            }
            else
            {
                if (nuevoNombre.Length > 50)
                {
                    return nuevoNombre.Substring(0, 50);
                }
                return nuevoNombre;
            }            
        }

        /// <summary>
        /// Crea, sin ponerlo en la BD, un recurso copia del original con el tipo y el estado dados: su configuración, y el nombre y la descripción propuestos para la zona destino.
        /// </summary>
        private REC_Recurso CrearRecursoCopiado(REC_Recurso original, REC_TipoRecurso tipo, REC_TipoEstadoRecurso estado, PLA_Zona zonaDestino)
        {
            // NSerie and description go through ProponerNombreRecurso with the original resource's
            // zone name and the destination's name; the configuration is copied by reading it from
            // the original and writing it onto the copy.
            REC_Recurso nuevoRec = new REC_Recurso();
            nuevoRec.REC_TipoRecurso = tipo;
            nuevoRec.REC_TipoEstadoRecurso = estado;
            string zonaOriginal = original.PLA_Zona == null ? "" : original.PLA_Zona.Nombre;
            nuevoRec.NSerie = ProponerNombreRecurso(zonaOriginal, original.NSerie, tipo.Nombre, zonaDestino.Nombre, false);
            nuevoRec.Descripcion = ProponerNombreRecurso(zonaOriginal, original.Descripcion, tipo.Nombre, zonaDestino.Nombre, true);
            nuevoRec.EscribirConfiguracion(original.LeerConfiguracion());
            return nuevoRec;
        }

        /// <summary>
        /// Poner como nombre del recurso el original, cambiándole sólo los números por los de la zona, pero de forma que no se diga el mismo nombre que otra recurso. 
        /// </summary>
        /// <param name="zonaOriginal"></param>
        /// <param name="recursoOriginal"></param>
        /// <param name="nombreTipo"></param>
        /// <param name="zona"></param>
        /// <param name="esDescripcion"></param>
        private string ProponerNombreRecurso(string zonaOriginal, string recursoOriginal, string nombreTipo, string zona, Boolean esDescripcion)
        {
            // A null text stays null.
            if (recursoOriginal == null)
            {
                return null;
            }
            // Buscar los números en el nombre y vers si contienen alguno de planta. Si lo contienen, es que hay que sustituir los números de la planta por los de la nueva planta
            List<NumerosEnNombre> numsZonaOriginal = BuscarNumerosEnNombre(zonaOriginal);
            List<NumerosEnNombre> numsRecursoOriginal = BuscarNumerosEnNombre(recursoOriginal);
            List<NumerosEnNombre> numsZonaNueva = BuscarNumerosEnNombre(zona);
            try
            {
                // Comprobar si en el recurso original hay algún número relacionado con algún número de la zona original
                NumerosEnNombre buscado = numsZonaOriginal.FirstOrDefault(r => numsRecursoOriginal.Any(x => x.Valor == r.Valor));
                // The first number of the old zone's name that also appears as a number in the
                // resource's text is replaced, everywhere in that text, by the number at the same
                // index in the new zone's name. Example: zone "Hab 12", serial "Sensor 12", new
                // zone "Hab 14" gives "Sensor 14".
                if (buscado != null)
                {
                    int indBuscado = numsZonaOriginal.IndexOf(buscado);
                    return recursoOriginal.Replace(buscado.Valor.ToString(), numsZonaNueva[indBuscado].Valor.ToString());
                }
                throw new System.Exception();
            }
            catch
            {
                // Las descripciones repetidas están permitidas; los nombres no se pueden repetir
                if (esDescripcion == true)
                {
                    // Reached when no number links them or the new zone has too few numbers. A
                    // description is kept as it was; a serial becomes the type name plus the new
                    // zone's first number, such as "Sensor 14", or, with no number in the zone
                    // name, the FConfiguracionZonas_En1 text with the type and zone names.
                    return recursoOriginal;
                }
                else
                {
                    if (numsZonaNueva.Count > 0)
                    {
                        return nombreTipo + " " + numsZonaNueva.First().Valor.ToString();
                    }
                    // No había números en la zona ni en el recurso. Llamar al recurso con el nombre de la zona
                    return String.Format(Properties.Resources.FConfiguracionZonas_En1, nombreTipo, zona);
                }
            }
        }

        private void _ArbolZonas_TeclaAbajo(object sender, KeyEventArgs e)
        {
            // Key down on the tree copies or pastes on Ctrl+C and Ctrl+V; key up only marks the
            // same combinations handled.
            TeclaPulsadaAbajo(e);
        }

        private void _ArbolZonas_TeclaArriba(object sender, KeyEventArgs e)
        {
            TeclaPulsadaArriba(e);
        }
        private void _VisorPlanos_KeyDown(object sender, KeyEventArgs e)
        {
            // Key down on the viewer runs the same shortcuts as the tree.
            TeclaPulsadaAbajo(e);
        }

        private void _VisorPlanos_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void TeclaPulsadaAbajo(KeyEventArgs e)
        {
            // Ctrl+C copies the selected zone and Ctrl+V pastes into it.
            if (e.KeyCode == Keys.C && e.Control)
            {
                CopiarZona();
            }
            else if (e.KeyCode == Keys.V && e.Control)
            {
                PegarZona();
            }
        }

        private void TeclaPulsadaArriba(KeyEventArgs e)
        {
            // Only marks the shortcuts handled; the copy or paste already ran on key down.
            if (e.KeyCode == Keys.C && e.Control)
            {
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.V && e.Control)
            {
                e.Handled = true;
            }
        }
        #endregion

        /// <summary>
        /// Loads the data and applies the window's read-only state to the editor; the field change
        /// handler is attached here.
        /// </summary>
        private void FConfiguracionZonas_Load(object sender, EventArgs e)
        {
            CargarTrasDescartarCambiosOActualizar();
            _GCZona.SoloLectura = SoloLectura;
            _PanelTiposZona.Descripcion = "";
            _PanelArbolZonas.Titulo = "";
            _GCZona.ValorCambiado += _GCZona_ValorCambiado;
            // The delete permission comes from the session's rights for the section with ID 7002;
            // if the session doesn't have that section, the default of true stays.
            var apartado = ContenedorCliente.Sesion.Apartados.FirstOrDefault(a => a.ID == 7002);
            if (apartado != null)
            {
                _PermisoEliminar = ContenedorCliente.Sesion.PermisoApartado[apartado].Eliminar;
            }
            // The delete buttons of all three panels follow that permission.
            _PanelTiposZona.BotonEliminarEnabled = _PermisoEliminar;
            _PanelRecursos.BotonEliminarEnabled = _PermisoEliminar;
            _PanelArbolZonas.BotonEliminarEnabled = _PermisoEliminar;

            using (var heading = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading(Properties.Resources.FConfiguracionZonas_EdicionDeRecursos))
            {
                _DGVRecursos.InsertarItem(heading);
            }
            Size tamaño = new Size(32, 32);
            // The resource grid gets copy and paste items, each enabled through the predicate
            // passed with it.
            _DGVRecursos.InsertarItem(Properties.Resources.FConfiguracionZonas_CopiarRecurso, Properties.Resources.FConfiguracionZonas_CopiaUnRecursoJuntoConSuConfiguracion, ContenedorCliente.CrearIconoCompuesto(PGNucleo.Properties.Resources.Copiar, PGTipoIcono.NONE, tamaño), null, ItemCopiarRecurso_Click, ActivarBotonCopiarRecurso);
            _DGVRecursos.InsertarItem(Properties.Resources.FConfiguracionZonas_PegarRecurso, Properties.Resources.FConfiguracionZonas_PegaUnRecursoCopiadoJuntoConSuConfiguracion, ContenedorCliente.CrearIconoCompuesto(PGNucleo.Properties.Resources.Pegar, PGTipoIcono.NONE, tamaño), null, ItemPegarRecurso_Click, ActivarBotonPegarRecurso);

        }

        private Boolean ActivarBotonCopiarRecurso()
        {
            // Copy is enabled while the grid has a current row.
            return _DGVRecursos.CurrentRow != null;
        }

        private Boolean ActivarBotonPegarRecurso()
        {
            // Paste is enabled once a resource has been copied.
            return _RecursoCopiar != null;
        }

        private void _ArbolZonas_Load(object sender, EventArgs e)
        {

        }

        public void ActualizarZonasColorClasificacion(BDDataContext dc)
        {
            // Works on the context passed in and only queues changes, so the caller has to submit
            // them. Without any resource of type -75, every LAV_CodigoColor row is queued for
            // deletion.
            var recClasificacionLav = dc.REC_Recursos.Where(x => x.IDTipoRecurso == -75).ToList();
            if (recClasificacionLav.Count == 0)
            {
                dc.LAV_CodigoColors.DeleteAllOnSubmit(dc.LAV_CodigoColors);
                return;
            }

            // Otherwise each row of VLAV_ColorZonas updates or creates the color row for its zone;
            // CodigoColor is read with int.Parse, which throws on text that isn't an integer, and
            // IDZona.Value throws when the zone ID is missing.
            var lCodigos = dc.VLAV_ColorZonas.ToList();
            foreach (var cod in lCodigos)
            {
                var codG = dc.LAV_CodigoColors.FirstOrDefault(x => x.IDZona == cod.IDZona);
                if (codG == null)
                {
                    codG = new LAV_CodigoColor();
                    codG.Color = int.Parse(cod.CodigoColor);
                    codG.IDZona = cod.IDZona.Value;
                    dc.LAV_CodigoColors.InsertOnSubmit(codG);
                }
                else
                {
                    codG.Color = int.Parse(cod.CodigoColor);
                }
            }

            // Color rows whose zone is not in the view are queued for deletion.
            var eliminar = dc.LAV_CodigoColors.Where(x => !lCodigos.Select(c => c.IDZona).Contains(x.IDZona)).ToList();
            dc.LAV_CodigoColors.DeleteAllOnSubmit(eliminar);

        }
    }
}
