/*
 * Holds the connection settings of one panel as properties whose setters all go through
 * SetProperty of NotifyChangedBase, together with a ProfileState that records what the last
 * refresh of that panel found. The state is excluded from JSON, so only the settings are stored
 * with the profile. ProfileState keeps the counters as strings, where "" means no value has
 * arrived. ClearState empties everything, and CheckForDisconnect turns a refresh that filled
 * nothing into a localized error.
 */
using System;
using System.Text.Json.Serialization;

namespace Talvavio
{
    /// <summary>
    /// Connection profile of one panel. LoadCollection and SaveCollection are in ProfileCollection.cs.
    /// </summary>
    public partial class Profile : NotifyChangedBase
    {
        /// <summary>
        /// A new profile gets a random int from the hash of a fresh Guid. When a profile is read
        /// from JSON, the public setter replaces that value with the stored Id.
        /// </summary>
        public int Id { get; set; } = Guid.NewGuid().GetHashCode();

        private string name = "";
        public string Name
        {
            get => name;
            set => SetProperty(ref name, value);
        }

        private string portNamesSelectedItem = "";
        public string PortNamesSelectedItem
        {
            get => portNamesSelectedItem;
            set => SetProperty(ref portNamesSelectedItem, value);
        }

        private string ipAddress = "";
        public string IpAddress
        {
            get => ipAddress;
            set => SetProperty(ref ipAddress, value);
        }

        private string ipPort = "";
        public string IpPort
        {
            get => ipPort;
            set => SetProperty(ref ipPort, value);
        }

        private int externalPassword;
        public int ExternalPassword
        {
            get => externalPassword;
            set => SetProperty(ref externalPassword, value);
        }

        private string pairingKey = "";
        public string PairingKey
        {
            get => pairingKey;
            set => SetProperty(ref pairingKey, value);
        }

        private bool synchronousPeriphery;
        public bool SynchronousPeriphery
        {
            get => synchronousPeriphery;
            set => SetProperty(ref synchronousPeriphery, value);
        }

        /// <summary>
        /// Because of JsonIgnore, the state is never written to profiles.json, and a loaded profile
        /// starts with an empty state. The property has no setter, so the instance is never
        /// replaced and bindings to it stay valid.
        /// </summary>
        [JsonIgnore]
        public ProfileState ProfileState { get; } = new ProfileState();
    }

    /// <summary>
    /// State of a profile's panel as the last refresh found it.
    /// </summary>
    public class ProfileState : NotifyChangedBase
    {
        private string error = "";
        public string Error
        {
            get => error;
            set => SetProperty(ref error, value);
        }

        /// <summary>
        /// Like the other counters, this is a string, so "" can stand for a refresh that got no
        /// counters. CheckForDisconnect tests this property for exactly that case.
        /// </summary>
        private string alarmCount = "";
        public string AlarmCount
        {
            get => alarmCount;
            set => SetProperty(ref alarmCount, value);
        }

        private string errorCount = "";
        public string ErrorCount
        {
            get => errorCount;
            set => SetProperty(ref errorCount, value);
        }

        private string offCount = "";
        public string OffCount
        {
            get => offCount;
            set => SetProperty(ref offCount, value);
        }

        private string outputCount = "";
        public string OutputCount
        {
            get => outputCount;
            set => SetProperty(ref outputCount, value);
        }

        private string testCount = "";
        public string TestCount
        {
            get => testCount;
            set => SetProperty(ref testCount, value);
        }

        private bool isAlarm;
        public bool IsAlarm
        {
            get => isAlarm;
            set => SetProperty(ref isAlarm, value);
        }

        private bool isError;
        public bool IsError
        {
            get => isError;
            set => SetProperty(ref isError, value);
        }

        private bool isCalm;
        public bool IsCalm
        {
            get => isCalm;
            set => SetProperty(ref isCalm, value);
        }

        private int alarmErrorCount;
        public int AlarmErrorCount
        {
            get => alarmErrorCount;
            set => SetProperty(ref alarmErrorCount, value);
        }

        /// <summary>
        /// Sets each property separately, so each one raises its own change through SetProperty. If
        /// values from an earlier refresh are not cleared, a non-empty AlarmCount left over from it
        /// would stop CheckForDisconnect from reporting the lost connection.
        /// </summary>
        public void ClearState()
        {
            Error = "";
            AlarmCount = "";
            ErrorCount = "";
            OffCount = "";
            OutputCount = "";
            TestCount = "";
            IsAlarm = false;
            IsError = false;
            IsCalm = false;
            AlarmErrorCount = 0;
        }

        /// <summary>
        /// A refresh that ended with neither counters nor an error got no answer.
        /// </summary>
        public void CheckForDisconnect()
        {
            // Both fields must still be empty for the error to be set. For example, after
            // ClearState a refresh that set nothing leaves both as "", so Error gets the localized
            // text. If the refresh set AlarmCount to "0", or wrote its own Error, nothing is
            // changed.
            if (Error == "" && AlarmCount == "")
            {
                Error = LocalizationData.GetLocalizedText(TEXT.Spojení_přerušeno);
            }
        }
    }
}
