using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BD;
using PGNucleo;

namespace PAComun.Clases
{
    /// <summary>
    /// Configuraciones de los recursos, guardadas como XML en REC_Recurso.Configuracion
    /// </summary>
    public class ConfiguracionRecursosXML
    {
        /// <summary>
        /// Base de la configuración de un recurso
        /// </summary>
        public class ConfiguracionRecursoXML : PGObjetoSerializableXML
        {
            /// <summary>
            /// ID del recurso al que pertenece la configuración
            /// </summary>
            [Browsable(false)]
            public int IdRecurso { get; set; }

            /// <summary>
            /// IDs de los recursos a los que se refiere la configuración
            /// </summary>
            [Browsable(false)]
            public List<int> IDsRecursos { get; set; } = new List<int>();

            /// <summary>
            /// La que se supone a un recurso sin configuración (ValidacionRecurso.RecursoConfiguracion): escribirla no le da ninguna
            /// </summary>
            internal bool Supuesta;

            /// <summary>
            /// Tras guardar una copia de zona, cambia las referencias a recursos originales por sus copias (copia → original).
            /// Las referencias a recursos que no se copiaron se quedan como estaban
            /// </summary>
            public virtual void PostProcesarRecursosCopiados(Dictionary<REC_Recurso, REC_Recurso> copiaAOriginal)
            {
                for (int i = 0; i < IDsRecursos.Count; i++)
                {
                    int idOriginal = IDsRecursos[i];
                    REC_Recurso copia = copiaAOriginal.Where(x => x.Value.ID == idOriginal).Select(x => x.Key).FirstOrDefault();
                    if (copia != null)
                    {
                        IDsRecursos[i] = copia.ID;
                    }
                }
            }
        }

        public class Terminal : ConfiguracionRecursoXML
        {
        }

        public class NX0015 : ConfiguracionRecursoXML
        {
        }

        public class NewTerminalIP : ConfiguracionRecursoXML
        {
        }
    }
}
