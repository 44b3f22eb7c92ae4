using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

namespace BD
{
    public partial class BDDataContext
    {
        /// <summary>
        /// Marca la entidad para eliminar. Una entidad nueva que el contexto no sigue no llega a insertarse
        /// </summary>
        internal void Eliminar<T>(T entidad) where T : class
        {
            if (IsAttached(entidad))
            {
                GetTable<T>().DeleteOnSubmit(entidad);
            }
        }
    }

    #region PLA_Zona
    public partial class PLA_Zona
    {
        /// <summary>
        /// Configuración de la zona guardada en la columna Configuracion: su área en el plano del padre
        /// </summary>
        public class ConfiguracionZona
        {
            public RectangleF Area { get; set; }
        }

        /// <summary>
        /// La zona tiene un plano asociado
        /// </summary>
        public bool EsPlano
        {
            get { return PAC_Imagen != null; }
        }

        /// <summary>
        /// La zona tiene un área dibujada en el plano de una zona superior
        /// </summary>
        public bool EsObjetoDePlano
        {
            get
            {
                ConfiguracionZona conf = LeerConfiguracion();
                return conf != null && !conf.Area.IsEmpty;
            }
        }

        /// <summary>
        /// Configuración guardada, o null si no tiene
        /// </summary>
        public ConfiguracionZona LeerConfiguracion()
        {
            if (String.IsNullOrEmpty(Configuracion))
            {
                return null;
            }
            XElement area = XElement.Parse(Configuracion).Element("Area");
            ConfiguracionZona conf = new ConfiguracionZona();
            if (area != null)
            {
                conf.Area = new RectangleF((float)area.Attribute("X"), (float)area.Attribute("Y"), (float)area.Attribute("Width"), (float)area.Attribute("Height"));
            }
            return conf;
        }

        public void EscribirConfiguracion(ConfiguracionZona conf)
        {
            XElement area = new XElement("Area",
                new XAttribute("X", conf.Area.X),
                new XAttribute("Y", conf.Area.Y),
                new XAttribute("Width", conf.Area.Width),
                new XAttribute("Height", conf.Area.Height));
            Configuracion = new XElement("ConfiguracionZona", area).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// true si zona es esta zona o una de sus superiores
        /// </summary>
        public bool ExisteZonaEnPadres(PLA_Zona zona)
        {
            for (PLA_Zona z = this; z != null; z = z.IDPadrePLA_Zona)
            {
                if (z == zona)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// true si la zona o alguna de sus zonas hijas tiene recursos
        /// </summary>
        public bool TieneRecursosAsociados()
        {
            return REC_Recursos.Count > 0 || PLA_Zona_PLA_Zonas.Any(z => z.TieneRecursosAsociados());
        }

        /// <summary>
        /// Crea la plaza de la zona, del tipo de plaza de su tipo de zona
        /// </summary>
        public void CrearPlaza()
        {
            PLA_Plaza plaza = new PLA_Plaza();
            plaza.Nombre = Nombre;
            plaza.Descripcion = Descripcion;
            plaza.PLA_TipoPlaza = PLA_TipoZona.PLA_TipoPlaza;
            PLA_Plaza = plaza;
        }

        /// <summary>
        /// true si la zona o alguna de sus zonas hijas tiene llamadas tarificadas
        /// </summary>
        public bool TieneTarificaciones()
        {
            return TAR_Tarificacions.Count > 0 || PLA_Zona_PLA_Zonas.Any(z => z.TieneTarificaciones());
        }

        /// <summary>
        /// Elimina la zona y sus hijas, con su plaza y su plano si nadie más lo usa. Los recursos de
        /// las zonas se eliminan si se pide, si no quedan desinstalados. Devuelve las zonas eliminadas
        /// </summary>
        public List<PLA_Zona> EliminarDeBD(BDDataContext dc, bool eliminarConRecursos, out List<REC_Recurso> recursosEliminados)
        {
            List<PLA_Zona> zonas = new List<PLA_Zona>();
            recursosEliminados = new List<REC_Recurso>();
            EliminarDeBD(dc, eliminarConRecursos, zonas, recursosEliminados);
            return zonas;
        }

        private void EliminarDeBD(BDDataContext dc, bool eliminarConRecursos, List<PLA_Zona> zonas, List<REC_Recurso> recursosEliminados)
        {
            foreach (PLA_Zona hija in PLA_Zona_PLA_Zonas.ToList())
            {
                hija.EliminarDeBD(dc, eliminarConRecursos, zonas, recursosEliminados);
            }
            foreach (REC_Recurso recurso in REC_Recursos.ToList())
            {
                if (eliminarConRecursos)
                {
                    recurso.EliminarDeBD(dc);
                    recursosEliminados.Add(recurso);
                }
                else
                {
                    recurso.IDRecursoPadreREC_Recurso = null;
                    recurso.PLA_Zona = null;
                }
            }
            if (PLA_Plaza != null)
            {
                PLA_Plaza.EliminarDeBD(dc);
            }
            if (PAC_Imagen != null && PAC_Imagen.UtilizacionesImagen == 1)
            {
                PAC_Imagen.EliminarDeBD(dc);
            }
            dc.Eliminar(this);
            zonas.Add(this);
        }
    }
    #endregion

    #region PLA_TipoZona
    public partial class PLA_TipoZona
    {
        /// <summary>
        /// Hay zonas de este tipo
        /// </summary>
        public bool EstaEnUso()
        {
            return PLA_Zonas.Count > 0;
        }

        /// <summary>
        /// Elimina el tipo con su tipo de plaza y su imagen si nadie más la usa. Sus zonas se eliminan antes
        /// </summary>
        public void EliminarDeBD(BDDataContext dc)
        {
            if (PLA_TipoPlaza != null)
            {
                PLA_TipoPlaza.EliminarDeBD(dc);
            }
            if (PAC_Imagen != null && PAC_Imagen.UtilizacionesImagen == 1)
            {
                PAC_Imagen.EliminarDeBD(dc);
            }
            dc.Eliminar(this);
        }
    }
    #endregion

    #region PLA_TipoPlaza y PLA_Plaza
    public partial class PLA_TipoPlaza
    {
        /// <summary>
        /// Elimina el tipo de plaza y sus plazas
        /// </summary>
        public void EliminarDeBD(BDDataContext dc)
        {
            foreach (PLA_Plaza plaza in PLA_Plazas.ToList())
            {
                plaza.EliminarDeBD(dc);
            }
            dc.Eliminar(this);
        }
    }

    public partial class PLA_Plaza
    {
        /// <summary>
        /// Elimina la plaza; las zonas que la tenían se quedan sin plaza
        /// </summary>
        public void EliminarDeBD(BDDataContext dc)
        {
            while (PLA_Zonas.Count > 0)
            {
                PLA_Zonas[0].PLA_Plaza = null;
            }
            dc.Eliminar(this);
        }
    }
    #endregion

    #region PAC_Imagen
    public partial class PAC_Imagen
    {
        /// <summary>
        /// Número de zonas, tipos de zona y tipos de recurso que usan la imagen guardada. Una imagen sin
        /// guardar sólo la usa la entidad que la creó
        /// </summary>
        public int UtilizacionesImagen
        {
            get
            {
                if (ID == 0)
                {
                    return 1;
                }
                using (BDDataContext dc = new BDDataContext())
                {
                    return dc.PLA_Zonas.Count(x => x.IDImagen == ID) + dc.PLA_TipoZonas.Count(x => x.IDImagen == ID) + dc.REC_TipoRecursos.Count(x => x.IDImagen == ID);
                }
            }
        }

        /// <summary>
        /// Imagen nueva (sin guardar) con los mismos datos
        /// </summary>
        public PAC_Imagen Copiar()
        {
            PAC_Imagen copia = new PAC_Imagen();
            copia.Nombre = Nombre;
            copia.Imagen = Imagen;
            copia.Icono32 = Icono32;
            return copia;
        }

        public void EliminarDeBD(BDDataContext dc)
        {
            dc.Eliminar(this);
        }
    }
    #endregion

    #region REC_Recurso
    public partial class REC_Recurso
    {
        /// <summary>
        /// Enlace temporal entre un recurso y su copia al pegar zonas (no se guarda)
        /// </summary>
        public REC_Recurso RecursoCopiado { get; set; }

        /// <summary>
        /// Tipo y número de serie
        /// </summary>
        public string Nombre
        {
            get { return REC_TipoRecurso.Nombre + " " + NSerie; }
        }

        /// <summary>
        /// Descripción del recurso, o su nombre si no tiene
        /// </summary>
        public string NombreRecurso
        {
            get { return String.IsNullOrEmpty(Descripcion) ? Nombre : Descripcion; }
        }

        /// <summary>
        /// Un recurso con incidencias no se puede eliminar: las incidencias lo referencian. Uno sin guardar siempre se puede
        /// </summary>
        public bool SePuedeEliminar()
        {
            if (ID <= 0)
            {
                return true;
            }
            using (BDDataContext dc = new BDDataContext())
            {
                return !dc.REC_Incidencias.Any(x => x.IDRecurso == ID);
            }
        }

        /// <summary>
        /// Elimina el recurso y sus marcas de plantilla; sus recursos hijos se quedan sin padre
        /// </summary>
        public void EliminarDeBD(BDDataContext dc)
        {
            while (REC_Recurso_REC_Recursos.Count > 0)
            {
                REC_Recurso_REC_Recursos[0].IDRecursoPadreREC_Recurso = null;
            }
            foreach (RON_MarcaPlantilla marca in RON_MarcaPlantillas)
            {
                dc.Eliminar(marca);
            }
            dc.Eliminar(this);
        }
    }
    #endregion

    #region REC_TipoRecurso
    public partial class REC_TipoRecurso
    {
        /// <summary>
        /// Los recursos de este tipo se asocian a un recurso padre
        /// </summary>
        public bool AsignableARecurso
        {
            get { return REC_TipoRecurso_TipoRecursoPadres.Count > 0; }
        }

        /// <summary>
        /// Los recursos de este tipo admiten recursos hijos
        /// </summary>
        public bool PermiteRecursosHijos
        {
            get { return REC_TipoRecursoPadre != null; }
        }

        /// <summary>
        /// Tipos de los recursos que pueden ser padre de uno de este tipo
        /// </summary>
        public List<REC_TipoRecurso> ListaTiposRecursoPadre
        {
            get { return REC_TipoRecurso_TipoRecursoPadres.Select(x => x.REC_TipoRecursoPadre.REC_TipoRecurso).ToList(); }
        }
    }
    #endregion
}
