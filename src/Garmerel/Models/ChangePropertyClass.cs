using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Garmerel.Models
{
    /// <summary>
    /// Base of the bindable models and view models: raises PropertyChanged when SetProperty
    /// changes a value.
    /// </summary>
    public class ChangePropertyClass : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "")
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }
}
