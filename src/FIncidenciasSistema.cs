/*
 * Shows a configuration window with two grids: open resource incidents, and notification rules
 * whose order can be changed. Both grids are filled from one shared data context, and every row's
 * Tag holds its entity. Finishing incidents and adding, editing, deleting or moving rules only
 * change that context in memory. Nothing reaches the database until LeerDatosDeControles has
 * copied the grid order into each rule and Guardar submits the pending changes.
 */
using BD;
using ComponentFactory.Krypton.Toolkit;
using PAComun;
using PAComun.Clases;
using PGNucleo;
using PGNucleo.Controles;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Windows.Forms;


namespace Modulo_HerramientasServidor
{
    public partial class FIncidenciasSistema : PGVentanaConfiguracion, PGIFormularioConfiguracion
    {

        #region [  CAMPOS  ]
        /// <summary>
        /// Unit of work for the whole window; Cargar replaces it, so changes still pending in the
        /// previous instance are dropped with it.
        /// </summary>
        private BDDataContext _DC;
        #endregion

        #region [  CREACION  ]

        public FIncidenciasSistema()
        {
            // When component initialization is turned off, the designer fields stay null and the
            // Load handler is never attached.
            if (!PGVentana.InicializarComponentes) { return; }
            InitializeComponent();
        }

        private void FIncidenciasSistema_Load(object sender, EventArgs e)
        {
            this.Titulo = Properties.Resources.ApartadoIncidenciasSistema_IncidenciasSistema;

            this.Categorias[0].Titulo = Properties.Resources.ApartadoIncidenciasSistema_IncidenciasRecursos;
            this.Categorias[0].Descripcion = Properties.Resources.ApartadoIncidenciasSistema_IncidenciasRecursos_Desc;

            this._PanelIncidencias.Titulo = Properties.Resources.ApartadoIncidenciasSistema_IncidenciasSistema;
            this._PanelIncidencias.BotonEliminarTexto = Properties.Resources.ApartadoIncidenciasSistema_FinalizarIncidencias;
            this._PanelIncidencias.BotonEliminarTooltip = Properties.Resources.ApartadoIncidenciasSistema_FinalizarIncidencias_Desc;
            // Overrides the designer's single selection, so several incidents can be finished in
            // one action.
            this._DGVIncidencias.MultiSelect = true;

            // If the session has no section with ID 4002, the finish button keeps its designer
            // state, which is disabled.
            PGNucleo.PGApartado apartado = ContenedorCliente.Sesion.Apartados.FirstOrDefault(a => a.ID == 4002);
            if (apartado != null)
            {
                _PanelIncidencias.BotonEliminarEnabled = ContenedorCliente.Sesion.PermisoApartado[apartado].Eliminar;
            }

            this.Cargar();
        }
        #endregion

        #region [  EVENTOS  ]
        /// <summary>
        /// Fills an existing row at index fila and keeps the entity in Tag for the finish handler.
        /// Incidents without a resource show empty Nombre and Tipo, while REC_TipoIncidencia is
        /// read without a null check.
        /// </summary>
        private void InsertarFilaIncidencias(int fila, BD.REC_Incidencia incidencia)
        {
            DataGridViewRow row = _DGVIncidencias.Rows[fila];
            row.Tag = incidencia;
            row.Cells["Nombre"].Value = incidencia.REC_Recurso == null ? "" : incidencia.REC_Recurso.NSerie;
            row.Cells["Tipo"].Value = incidencia.REC_Recurso == null ? "" : incidencia.REC_Recurso.REC_TipoRecurso.Referencia;
            row.Cells["FechaInicio"].Value = incidencia.FechaInicio;
            row.Cells["TipoIncidencia"].Value = incidencia.REC_TipoIncidencia.Nombre;
            row.Cells["Observaciones"].Value = incidencia.Observaciones;
            row.Cells["Contador"].Value = incidencia.Contador;
            row.Cells["FechaUltimoError"].Value = incidencia.FechaUltimoMensaje;
        }
        /// <summary>
        /// Stamps the current time and the session user's worker on each selected incident, then
        /// removes those rows. The worker is null when no record matches the user. Nothing is saved
        /// until Guardar. The catch only restores the cursor and rethrows.
        /// </summary>
        private void _PanelIncidencias_BotonEliminarPulsado(object sender)
        {
            if (_DGVIncidencias.SelectedRows.Count == 0) { return; }

            if (PGMessageBox.Preguntar(Properties.Resources.FIncidenciasSistema_PreguntarFinalizarIncidencias, Properties.Resources.ApartadoIncidenciasSistema_IncidenciasSistema))
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    TRA_Trabajador trabajador = _DC.TRA_Trabajadors.FirstOrDefault(x => x.IDUsuario == ContenedorCliente.Sesion.IDUsuario);
                    foreach (DataGridViewRow row in _DGVIncidencias.SelectedRows)
                    {
                        REC_Incidencia incidencia = row.Tag as REC_Incidencia;
                        incidencia.FechaFinalizacion = DateTime.Now;
                        incidencia.TRA_Trabajador = trabajador;
                    }
                    Cursor.Current = Cursors.Default;

                    foreach (DataGridViewRow row in _DGVIncidencias.SelectedRows)
                    {
                        _DGVIncidencias.Rows.Remove(row);
                    }

                    PGMessageBox.Avisar(Properties.Resources.FIncidenciasSistema_RecuerdeQueLasIncidenciasSeDaranPorFinalizadas_Etc);
                }
                catch { Cursor.Current = Cursors.Default; throw; }
            }
        }
        /// <summary>
        /// Does nothing on the last row, so fila_origen + 1 always stays inside the grid.
        /// </summary>
        private void _PanelNotificacion_BotonBajarPulsado(object sender)
        {
            if (this._DGVNotificaciones.SelectedRows.Count == 0) { return; }
            if (this._DGVNotificaciones.SelectedRows[0].Index == this._DGVNotificaciones.RowCount - 1) { return; }
            int fila_origen = this._DGVNotificaciones.SelectedRows[0].Index;
            this.IntercambiarReglasNotificacion(this._DGVNotificaciones, fila_origen, fila_origen + 1);
        }
        /// <summary>
        /// Does nothing on the first row, so fila_origen - 1 is never negative.
        /// </summary>
        private void _PanelNotificacion_BotonSubirPulsado(object sender)
        {
            if (this._DGVNotificaciones.SelectedRows.Count == 0) { return; }
            if (this._DGVNotificaciones.SelectedRows[0].Index == 0) { return; }
            int fila_origen = this._DGVNotificaciones.SelectedRows[0].Index;
            this.IntercambiarReglasNotificacion(this._DGVNotificaciones, fila_origen, fila_origen - 1);
        }
        /// <summary>
        /// The grid row is added and the insert is queued only if the dialog is accepted. Orden is
        /// assigned later by LeerDatosDeControles.
        /// </summary>
        private void _PanelNotificacion_BotonNuevoPulsado(object sender)
        {
            REC_ReglaNotificacion regla = new REC_ReglaNotificacion();
            if (this.MostrarVentanaEdicionReglaNotificacion(Properties.Resources.FIncidenciasSistema_NuevaReglaDeNotificacion, regla))
            {
                this.InsertarFilaReglaNotificacion(this._DGVNotificaciones.Rows.Add(1), regla);
                this._DC.REC_ReglaNotificacions.InsertOnSubmit(regla);
            }
        }
        /// <summary>
        /// Acts on CurrentRow rather than the selection, and queues the entity's delete in the
        /// context together with removing its row.
        /// </summary>
        private void _PanelNotificacion_BotonEliminarPulsado(object sender)
        {
            if (this._DGVNotificaciones.CurrentRow == null) { return; }
            if (PGMessageBox.Preguntar(Properties.Resources.FIncidenciasSistema_EstaSeguroDeQueDeseaContinuarYEliminarLaReglaS_Etc))
            {
                REC_ReglaNotificacion regla = this._DGVNotificaciones.CurrentRow.Tag as REC_ReglaNotificacion;
                this._DC.REC_ReglaNotificacions.DeleteOnSubmit(regla);
                this._DGVNotificaciones.Rows.Remove(this._DGVNotificaciones.CurrentRow);
            }
        }
        private void _PanelNotificacion_BotonEditarPulsado(object sender)
        {
            this.EditarReglaNotificacion();
        }
        #endregion

        #region [  FUNCIONES PRIVADAS  ]
        /// <summary>
        /// The dialog edits the same entity that is stored in the row's Tag, so after acceptance
        /// only the row text needs to be rebuilt at its current index.
        /// </summary>
        private void EditarReglaNotificacion()
        {
            if (this._DGVNotificaciones.CurrentRow == null) { return; }
            REC_ReglaNotificacion regla = this._DGVNotificaciones.CurrentRow.Tag as REC_ReglaNotificacion;
            if (this.MostrarVentanaEdicionReglaNotificacion(Properties.Resources.FIncidenciasSistema_EditandoReglaDeNotificacion, regla))
            {
                this.InsertarFilaReglaNotificacion(this._DGVNotificaciones.CurrentRow.Index, regla);
            }
        }
        /// <summary>
        /// Renders the two conditions, showing the "any" text when an ID is null. First throws if
        /// an ID matches no record. A rule without a configuration gets an empty one written back
        /// to it before its actions are listed.
        /// </summary>
        private void InsertarFilaReglaNotificacion(int fila, REC_ReglaNotificacion regla)
        {
            DataGridViewRow row = this._DGVNotificaciones.Rows[fila];
            row.Tag = regla;

            PGTextoCompuesto texto = new PGTextoCompuesto(Properties.Resources.FIncidenciasSistema_Condiciones);
            texto.AñadirApartado("", Properties.Resources.Acciones_Apartado_TipoDeRecurso, regla.IDTipoRecurso.HasValue == false ? Properties.Resources.FIncidenciasSistema_Cualquiera : this._DC.REC_TipoRecursos.First(x => x.ID == regla.IDTipoRecurso.Value).Referencia);
            texto.AñadirApartado("", Properties.Resources.Acciones_Apartado_TipoDeIncidencia, regla.IDTipoIncidencia.HasValue == false ? Properties.Resources.FIncidenciasSistema_Cualquiera : this._DC.REC_TipoIncidencias.First(x => x.ID == regla.IDTipoIncidencia.Value).Nombre);
            row.Cells[this.Col_Condicion.Name].Value = texto;

            ConfiguracionAccionesNotificacion config = regla.LeerConfiguracion();
            if (config == null)
            {
                config = new ConfiguracionAccionesNotificacion();
                regla.EscribirConfiguracion(config);
            }
            texto = new PGTextoCompuesto(Properties.Resources.FIncidenciasSistema_Acciones, "");
            foreach (AccionNotificacion accion in config.Acciones)
            {
                texto.AñadirApartado("", "", accion.ToString());
            }
            row.Cells[this.Col_Acciones.Name].Value = texto;
        }
        /// <summary>
        /// Moves the destination row to the origin index, which swaps the two adjacent rows. For
        /// example, moving row 2 down removes row 3 and inserts it at 2, so the original row is now
        /// at 3. Moving row 2 up removes row 1; the original row shifts into 1 and the removed row
        /// goes to 2. In both cases fila_destino then holds the moved rule, and that row is
        /// selected.
        /// </summary>
        private void IntercambiarReglasNotificacion(PGNucleo.Controles.PGDataGridEnPanel dgv, int fila_origen, int fila_destino)
        {
            DataGridViewRow row = dgv.Rows[fila_destino];
            dgv.Rows.RemoveAt(fila_destino);
            dgv.Rows.Insert(fila_origen, row);
            dgv.ClearSelection();
            dgv.Rows[fila_destino].Selected = true;
        }
        /// <summary>
        /// The editor gets this window's context, so lookups and changes stay in the same unit of
        /// work. The dialog is disposed before its result is returned.
        /// </summary>
        private bool MostrarVentanaEdicionReglaNotificacion(string titulo, BD.REC_ReglaNotificacion regla)
        {
            FReglaIncidencias ctrl = new FReglaIncidencias();
            ctrl.DC = this._DC;
            ctrl.Regla = regla;
            PGDialogoModal dialogo = new PGDialogoModal();
            dialogo.OnAceptar += this.dialogo_OnAceptarReglaNotificacion;
            bool resultado = dialogo.Mostrar(titulo, "", ctrl);
            dialogo.Dispose();
            return resultado;
        }
        /// <summary>
        /// Copies the controls into the rule only after validation passes. Otherwise it returns
        /// false to the dialog and leaves the entity untouched.
        /// </summary>
        private bool dialogo_OnAceptarReglaNotificacion(object sender)
        {
            FReglaIncidencias ctrl = (sender as PGNucleo.PGDialogoModal).Control as FReglaIncidencias;
            if (!ctrl.Validar()) { return false; }
            ctrl.LeerDatosDeControles();
            return true;
        }
        #endregion

        #region [ INTERFAZ PGIFormularioConfiguracion ]
        void PGIFormularioConfiguracion.CargarTrasDescartarCambiosOActualizar()
        {

        }
        /// <summary>
        /// Creates a fresh context only; the grids are refilled by EscribirDatosEnControles.
        /// </summary>
        public void Cargar()
        {
            this._DC = new BDDataContext();
        }
        /// <summary>
        /// True when the context holds any insert, update or delete.
        /// </summary>
        public bool HayDatosModificados()
        {
            return this._DC.GetChangeSet().Deletes.Count > 0 || this._DC.GetChangeSet().Inserts.Count > 0 || this._DC.GetChangeSet().Updates.Count > 0;
        }
        /// <summary>
        /// Needs _DC from Cargar. Only incidents with no end date are listed, newest start first.
        /// </summary>
        public void EscribirDatosEnControles()
        {
            #region Incidencias
            List<REC_Incidencia> incidencias = this._DC.REC_Incidencias.Where(x => x.FechaFinalizacion == null).OrderByDescending(x => x.FechaInicio).ToList();
            this._DGVIncidencias.Rows.Clear();
            foreach (REC_Incidencia incidencia in incidencias)
            {
                InsertarFilaIncidencias(_DGVIncidencias.Rows.Add(1), incidencia);
            }
            #endregion

            #region Notificaciones
            this._DGVNotificaciones.Rows.Clear();
            // Rules are listed by their stored Orden, so the grid position matches the saved
            // order.
            foreach (REC_ReglaNotificacion regla in this._DC.REC_ReglaNotificacions.OrderBy(x => x.Orden))
            {
                this.InsertarFilaReglaNotificacion(this._DGVNotificaciones.Rows.Add(1), regla);
            }
            #endregion
        }
        /// <summary>
        /// Renumbers the rules by grid position starting at 1; for example, three rows get 1, 2 and
        /// 3. This must run before Guardar or moves are lost. Deleted rows are no longer in the
        /// grid, so they are not renumbered.
        /// </summary>
        public void LeerDatosDeControles()
        {
            foreach (DataGridViewRow row in this._DGVNotificaciones.Rows)
            {
                ((REC_ReglaNotificacion)row.Tag).Orden = row.Index + 1;
            }
        }
        /// <summary>
        /// No checks are made, so this always reports the controls as valid.
        /// </summary>
        public bool ValidarControles()
        {
            return true;
        }
        /// <summary>
        /// Submits only when the change set is non-empty.
        /// </summary>
        public void Guardar()
        {
            if (this.HayDatosModificados())
            {
                this._DC.SubmitChanges();
            }
        }
        public void Validar()
        {
        }
        #endregion

    }
}
