using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace PGNucleo
{
    /// <summary>
    /// Base de los objetos de configuración que se guardan como XML. El elemento raíz lleva el nombre
    /// de la clase, así que el XML basta para saber qué clase crear.
    /// </summary>
    public class PGObjetoSerializableXML
    {
        #region Metodos
        public string SerializarXML()
        {
            using (StringWriter sw = new StringWriter())
            {
                new XmlSerializer(GetType()).Serialize(sw, this);
                return sw.ToString();
            }
        }

        public static PGObjetoSerializableXML DeserializarXML(string xml)
        {
            using (XmlReader lector = XmlReader.Create(new StringReader(xml)))
            {
                lector.MoveToContent();
                return (PGObjetoSerializableXML)new XmlSerializer(BuscarClase(lector.LocalName)).Deserialize(lector);
            }
        }

        /// <summary>
        /// Crea un objeto de la clase derivada con ese nombre (sin espacio de nombres), buscada en los
        /// ensamblados cargados.
        /// </summary>
        public static object CrearInstancia(string nombreClase)
        {
            return Activator.CreateInstance(BuscarClase(nombreClase));
        }

        private static Type BuscarClase(string nombreClase)
        {
            foreach (Assembly ensamblado in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] tipos;
                try
                {
                    tipos = ensamblado.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    tipos = ex.Types.Where(t => t != null).ToArray();
                }
                Type tipo = tipos.FirstOrDefault(t => t.Name == nombreClase && !t.IsAbstract && typeof(PGObjetoSerializableXML).IsAssignableFrom(t));
                if (tipo != null)
                {
                    return tipo;
                }
            }
            throw new ArgumentException("No existe la clase de configuración " + nombreClase, "nombreClase");
        }
        #endregion
    }
}
