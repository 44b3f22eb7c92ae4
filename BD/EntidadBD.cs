using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;

namespace BD
{
    /// <summary>
    /// Base de las entidades (la EntityBase de SqlMetal): avisa a LINQ to SQL de cada cambio
    /// </summary>
    public abstract class EntidadBD : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region Eventos
        private static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            PropertyChanging?.Invoke(this, emptyChangingEventArgs);
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Asigna una columna, avisando solo si el valor cambia
        /// </summary>
        protected void Asignar<T>(ref T campo, T valor, string propiedad)
        {
            if (!EqualityComparer<T>.Default.Equals(campo, valor))
            {
                SendPropertyChanging();
                campo = valor;
                SendPropertyChanged(propiedad);
            }
        }

        /// <summary>
        /// Asigna la clave ajena de una asociación. Como en SqlMetal, no puede cambiar si la referencia ya está cargada o asignada
        /// </summary>
        protected void AsignarClave<T>(ref T campo, T valor, string propiedad, bool referenciaAsignada)
        {
            if (!EqualityComparer<T>.Default.Equals(campo, valor))
            {
                if (referenciaAsignada)
                {
                    throw new ForeignKeyReferenceAlreadyHasValueException();
                }
                SendPropertyChanging();
                campo = valor;
                SendPropertyChanged(propiedad);
            }
        }
        #endregion
    }
}
