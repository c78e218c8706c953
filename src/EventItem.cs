/*
 * Holds one event record for display: a timestamp, three byte-sized addresses (master, module,
 * component), an event number and several text fields. The properties simply get and set private
 * fields, and only DateTimeText is computed. The setters do not raise PropertyChanged, so a change
 * notification is sent only when OnPropertyChanged is called with the property's name.
 */
using System;


using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Net.NetworkInformation;
using System.Windows;

namespace Talvavio
{
    public class EventItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Stays DateTime.MinValue until the DateTime property is assigned, and DateTimeText then
        /// formats that value.
        /// </summary>
        private DateTime dateTime;
        private byte componentAddress;
        private byte moduleAddress;
        private byte masterAddress;
        private string userText;
        private string addressText;
        private string eventText;
        private byte eventNumber;

        private string eventTypeText;


        public byte EventNumber
        {
            get { return eventNumber; }
            set
            {
                eventNumber = value;
            }
        }

        public string AddressText
        {
            get { return addressText; }
            set
            {
                addressText = value;
            }
        }

        public string UserText
        {
            get { return userText; }
            set
            {
                userText = value;
            }
        }

        public string EventText
        {
            get { return eventText; }
            set
            {
                eventText = value;
            }
        }

        public byte MasterAddress
        {
            get { return masterAddress; }
            set
            {
                masterAddress = value;
            }
        }

        public byte ModuleAddress
        {
            get { return moduleAddress; }
            set
            {
                moduleAddress = value;
            }
        }

        public byte ComponentAddress
        {
            get { return componentAddress; }
            set
            {
                componentAddress = value;
            }
        }

        public DateTime DateTime
        {
            get { return dateTime; }
            set
            {
                dateTime = value;
            }
        }

        public string EventTypeText
        {
            get
            {
                return eventTypeText;
            }
            set
            {
                eventTypeText = value;
            }
        }

        /// <summary>
        /// Recomputed on every read with DateTime.ToString(), which uses the current culture's
        /// general format. The same timestamp can therefore read differently under different
        /// regional settings.
        /// </summary>
        public string DateTimeText
        {
            get
            {
                return dateTime.ToString();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when at least one handler is attached, and does nothing
        /// otherwise. The name is passed through unchanged, so bindings react only if it matches a
        /// property name.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
