using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

namespace BD
{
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
        /// La zona tiene plano porque su tipo lo permite
        /// </summary>
        public bool EsPlano
        {
            get { return PLA_TipoZona.TienePlano == true; }
        }

        /// <summary>
        /// La zona es un área dibujada en el plano de una zona superior
        /// </summary>
        public bool EsObjetoDePlano
        {
            get { return PLA_TipoZona.TienePosicionEnPlano; }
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

        public bool TieneTarificaciones()
        {
            // Issue de zonas
            throw new NotImplementedException();
        }

        /// <summary>
        /// Elimina la zona y sus hijas (y sus recursos si se pide). Devuelve las zonas eliminadas
        /// </summary>
        public List<PLA_Zona> EliminarDeBD(BDDataContext dc, bool eliminarConRecursos, out List<REC_Recurso> recursosEliminados)
        {
            // Issue de zonas
            throw new NotImplementedException();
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

        public void EliminarDeBD(BDDataContext dc)
        {
            // Issue de zonas
            throw new NotImplementedException();
        }
    }
    #endregion

    #region PLA_TipoPlaza y PLA_Plaza
    public partial class PLA_TipoPlaza
    {
        public void EliminarDeBD(BDDataContext dc)
        {
            // Issue de zonas
            throw new NotImplementedException();
        }
    }

    public partial class PLA_Plaza
    {
        public void EliminarDeBD(BDDataContext dc)
        {
            // Issue de zonas
            throw new NotImplementedException();
        }
    }
    #endregion

    #region PAC_Imagen
    public partial class PAC_Imagen
    {
        /// <summary>
        /// Número de entidades que usan la imagen
        /// </summary>
        public int UtilizacionesImagen
        {
            // Issue de zonas
            get { throw new NotImplementedException(); }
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
            // Issue de zonas
            throw new NotImplementedException();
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

        public bool SePuedeEliminar()
        {
            // Issue de zonas
            throw new NotImplementedException();
        }

        public void EliminarDeBD(BDDataContext dc)
        {
            // Issue de zonas
            throw new NotImplementedException();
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
