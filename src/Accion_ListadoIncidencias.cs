/*
 * Opens a modal, read-only report viewer that lists every incident recorded in the system, with
 * filters and sortable columns. EjecutarAccion builds one search configuration from a fixed SQL
 * query, then adds filter fields, result columns, sort order and a link from each row to a person
 * record. It passes that configuration to a PGVisorInformes, which loads it, runs the search and
 * shows the results. The configuration object is the only state carried from one step to the next.
 */
using System;
using PGNucleo;
using PGNucleo.Clases.Areas.PGBuscador;
using PGNucleo.Clases.Areas.PGConfigInforme;
using BD;

namespace Modulo_HerramientasServidor
{
	public class Accion_ListadoIncidencias : PGAccionApartado
	{
		public override Int32 IDApartado { get { return 4002; } }
		public override Int32 Posicion { get { return 1; } }
		public override String Grupo { get { return Properties.Resources.Acciones_Apartado_Incidencias; } }
		public override String Nombre { get { return Properties.Resources.Acciones_Apartado_ListadoDeIncidencias; } }
		public override String Descripcion { get { return Properties.Resources.Acciones_Apartado_MuestraUnListadoDeTodasLasIncidenciasRegistradasEnElSistema; } }
		public override System.Drawing.Image Imagen { get { return ContenedorCliente.CrearIconoCompuesto(PGNucleo.Properties.Resources.Historico, PGTipoIcono.NONE, TamañoImagenPorDefecto); } }
		/// <summary>
		/// No entity is needed, and EjecutarAccion never reads idEntidad, so the action behaves the
		/// same whether or not a row is selected when it is launched.
		/// </summary>
		public override Boolean RequiereIDEntidad { get { return false; } }
		public override Boolean ModificaDatos { get { return false; } }

		public override void EjecutarAccion(Int32? idEntidad, PGVentanaCliente ventana)
		{
			//Variables
			PGConfigBuscador configBuscador = new PGConfigBuscadorSQL("SELECT i.ID, i.FechaInicio, i.FechaUltimoMensaje, i.Contador, i.IDTrabajadorFinalizador, i.FechaFinalizacion, i.Observaciones, r.NSerie, ti.ID as IDTipoIncidencia, ti.Nombre, ti.Descripcion, ti.Nombre AS TipoIncidencia, tr.ID AS IDTipoRecurso, tr.Nombre AS NombreTipoRecurso, p.NombreCompleto FROM REC_TipoRecurso tr INNER JOIN REC_Recurso r ON tr.ID = r.IDTipoRecurso RIGHT OUTER JOIN PAC_Persona p RIGHT OUTER JOIN REC_Incidencia i ON p.ID = i.IDTrabajadorFinalizador LEFT OUTER JOIN REC_TipoIncidencia ti ON i.IDTipoIncidencia = ti.ID ON r.ID = i.IDRecurso ");

			//Configurar Buscador
			configBuscador.Titulo = Properties.Resources.Acciones_Apartado_BuscadorDeIncidenciasDelSistema;
			configBuscador.Descripcion = Properties.Resources.Acciones_Apartado_MuestraUnListadoDeTodasLasIncidenciasRegistradasEnElSistema;

			//Campos Busqueda 
			configBuscador.CamposBusqueda.Add(PGCampoBusqueda.InsertarDescripcion(new PGCampoBusqueda_RangoFecha("FechaInicio", Properties.Resources.Acciones_Apartado_FechaDeInicio), Properties.Resources.Acciones_Apartado_SeleccioneRangoFechasInicioDeLaIncidencia));
			// The filter names here and below, such as IDTipoRecurso and IDTipoIncidencia, are
			// column aliases from the SELECT above. Renaming an alias in the query without
			// renaming the matching field here would leave the two out of step.
			configBuscador.CamposBusqueda.Add(PGCampoBusqueda.InsertarDescripcion(new PGCampoBusqueda_ComboBox("IDTipoRecurso", Properties.Resources.Acciones_Apartado_TipoDeRecurso, Tipo: typeof(REC_TipoRecurso), ValorMiembro: "ID", ValorVisible: "Nombre"), Properties.Resources.Acciones_Apartado_SeleccioneTipoRecursosIncidencias));
			configBuscador.CamposBusqueda.Add(PGCampoBusqueda.InsertarDescripcion(new PGCampoBusqueda_ComboBox("IDTipoIncidencia", Properties.Resources.Acciones_Apartado_TipoDeIncidencia, Tipo: typeof(REC_TipoIncidencia), ValorMiembro: "ID", ValorVisible: "Nombre"), Properties.Resources.Acciones_Apartado_SeleccioneLosTiposDeIncidencias));
			configBuscador.CamposBusqueda.Add(PGCampoBusqueda.InsertarDescripcion(new PGCampoBusqueda_RangoFecha("FechaUltimoMensaje", Properties.Resources.Acciones_Apartado_UltimoMensaje), Properties.Resources.Acciones_Apartado_SeleccioneRangoDeFechasIncidenciasDadasPorFinalizadas));
			// Whether an incident counts as finished is judged by IDTrabajadorFinalizador being
			// null or not (the EsNulo operator), not by FechaFinalizacion.
			configBuscador.CamposBusqueda.Add(PGCampoBusqueda.InsertarDescripcion(new PGCampoBusqueda_SiNo("IDTrabajadorFinalizador", Properties.Resources.Acciones_Apartado_Finalizada, null, PGCampoBusqueda.TipoOperadorCampoBusqueda.EsNulo, true), Properties.Resources.Acciones_Apartado_IndiqueSiDeseaObtenerLaIncidenciasQueHanSidoFinalizadas));
			configBuscador.CamposBusqueda.Add(PGCampoBusqueda.InsertarDescripcion(new PGCampoBusqueda_Cadena("NombreCompleto", Properties.Resources.Acciones_Apartado_Trabajador), Properties.Resources.Acciones_Apartado_IntroduzcaElTrabajadorQueFinalizoLasIncidencias));

			//Campos Resultado
			configBuscador.CampoID = "ID";
			configBuscador.CamposResultado.Add(new PGCampoResultado("ID", "ID", VisibleEnBusquedaRapida: false));
			configBuscador.CamposResultado.Add(new PGCampoResultado("NombreTipoRecurso", Properties.Resources.Acciones_Apartado_TipoDeRecurso));
			configBuscador.CamposResultado.Add(new PGCampoResultado("NSerie", Properties.Resources.Acciones_Apartado_Recurso));
			configBuscador.CamposResultado.Add(new PGCampoResultado("FechaInicio", Properties.Resources.Acciones_Apartado_FechaDeInicio));
			configBuscador.CamposResultado.Add(new PGCampoResultado("Nombre", Properties.Resources.Acciones_Apartado_TipoDeIncidencia));
			configBuscador.CamposResultado.Add(new PGCampoResultado("Observaciones", Properties.Resources.Acciones_Apartado_Observaciones));
			configBuscador.CamposResultado.Add(new PGCampoResultado("Contador", Properties.Resources.Acciones_Apartado_NDeErrores));
			configBuscador.CamposResultado.Add(new PGCampoResultado("FechaUltimoMensaje", Properties.Resources.Acciones_Apartado_UltimoMensaje));
			configBuscador.CamposResultado.Add(new PGCampoResultado("FechaFinalizacion", Properties.Resources.Acciones_Apartado_FechaDeFinalizacion));
			configBuscador.CamposResultado.Add(new PGCampoResultado("NombreCompleto", Properties.Resources.Acciones_Apartado_Trabajador));
			// IDTrabajadorFinalizador must stay in the results because the person link set up
			// below reads it.
			configBuscador.CamposResultado.Add(new PGCampoResultado("IDTrabajadorFinalizador", "IDTrabajadorFinalizador", VisibleEnBusquedaRapida: false));

			//Otros parámetros
			configBuscador.BusquedaPorCamposActiva = true;
			configBuscador.BusquedaPorCamposVisible = true;
			configBuscador.PermitirSeleccionMultiple = false;
			// FechaInicio in descending order puts the most recently opened incidents first.
			configBuscador.CampoOrden = "FechaInicio";
			configBuscador.OrdenarAscendente = false; //Indica que queremos los resultados de forma descendente
			configBuscador.BuscarAlIniciar = true;

			// Each row is tied to a Persona through IDTrabajadorFinalizador. Unfinished incidents
			// have a null value in that column, so they have no person attached.
			PGConfigBuscador.AccesoInfoPersonalizada generador = new PGConfigBuscador.AccesoInfoPersonalizada();
			generador.Entidad = PGConfigBuscador.AccesoInfoPersonalizada.EntidadInfoPersonalizada.Persona;
			generador.CampoID = "IDTrabajadorFinalizador";
			configBuscador.InformacionPersonalizada = generador;

			//Ejecutar Buscador
			using (PGVisorInformes visor = new PGVisorInformes { MostrarBuscador = true, PermitirCambiarDeInforme = false })
			{
				visor.Titulo = configBuscador.Titulo;
				visor.Descripcion = configBuscador.Descripcion;
				visor.CargarInforme(configBuscador, null);
				visor.EjecutarBusqueda();
				visor.ShowDialog();
			}
		}
	}
}
