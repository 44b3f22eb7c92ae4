using System;
using System.Collections.Generic;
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
            public int IdRecurso { get; set; }

            /// <summary>
            /// Tras guardar una copia de zona, cambia las referencias a recursos originales por sus copias (copia → original)
            /// </summary>
            public virtual void PostProcesarRecursosCopiados(Dictionary<REC_Recurso, REC_Recurso> copiaAOriginal)
            {
                throw new NotImplementedException();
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
