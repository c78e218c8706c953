/*
 * Base class that raises PropertyChanged for bound views, and lets setters skip the event when the
 * value has not changed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Talvavio
{
    /// <summary>
    /// Base of the classes that the views bind to.
    /// </summary>
    public class NotifyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // An equal value leaves the field as it is, raises no event and returns false.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            // The compiler fills propertyName with the calling property's name.
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
