/*
 * Holds the shared WPF state for a remote view of a panel: connection flags, LED colour timers,
 * the display bitmap, the event book, the connection profiles and a capped copy of the log, all
 * pushed to bindings through property-change notifications. One instance is built by the static
 * initializer. The constructor only creates collections, stopwatches, the display and the
 * commands; RemoteDisplayViewModelInit must run afterwards to create the LED timers, hook the log
 * callback, hand the instance to RelayCommand and fill PortNames. LoadConfiguration reads the
 * exe's app settings and the profile collection, and SaveConfiguration rewrites those settings
 * from the current state. RefreshProfilesStates builds one CieWorkerSimple per profile on its own
 * thread, StopRefreshProfilesStates detaches, cancels and disposes them, and Dispose releases the
 * log hook, the worker and the LED timers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Threading;
using System.Reflection;
using System.Configuration;
using System.Windows.Media;
using System.IO.Ports;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Input;
using System.Linq;

namespace Talvavio
{
    /// <summary>
    /// Single shared view model: the constructor is private and Instance returns the one object
    /// built by the static field initializer, so every binding and every RelayCommand handler works
    /// on the same state.
    /// </summary>
    public class RemoteDisplayViewModel : NotifyChangedBase, INotifyPropertyChanged, IDisposable
    {
        private UserControl mainContent;
        /// <summary>
        /// Content control currently shown in the main area; SetProperty raises the change
        /// notification for bindings.
        /// </summary>
        public UserControl MainContent
        {
            get => mainContent;
            set => SetProperty(ref mainContent, value);
        }

        /// <summary>
        /// Built eagerly when the type is first used, so Instance is never null and later code does
        /// not need to create or check it.
        /// </summary>
        private static RemoteDisplayViewModel instance = new RemoteDisplayViewModel();
        public static RemoteDisplayViewModel Instance =>  instance;

        /// <summary>
        /// Creates the collections, watches, display and commands. Nothing here may use
        /// Application.Current or Instance: App's field initializer creates the instance before
        /// the Application exists.
        /// </summary>
        private RemoteDisplayViewModel()
        {
            PortNames = new ObservableCollection<string>();
            Errors = new ObservableCollection<string>();
            // Events shown in the event book grid; CieEventsNew below is a plain list that raises
            // no change notifications.
            CieEvents = new MyObservableCollection<EventItem>();
            CieEventsNew = new List<EventItem>();
            profiles = new MyObservableCollection<Profile>();
            RefreshCieWorkers = new List<CieWorkerSimple>();
            watch = new Stopwatch();
            // Hold timer for a pressed key, configured with KeyHoldTimeMs (100 ms).
            KeyHoldTime = new MyStopwatch(KeyHoldTimeMs);
            // Timer for event refreshes, configured with eventsRefreshTimeoutMs (5000 ms).
            RefreshEventsStopwatch = new MyStopwatch(eventsRefreshTimeoutMs);
            DisplayBitmap = new RemoteDisplayDraw();
            // The field is set, as the Filter setter refreshes EventsDataView, which the events
            // page creates later.
            filter = new string[EventFiltersCount];

            // The colours start from the bright palette of RemoteDisplayDraw; LoadConfiguration
            // replaces each one for which a saved value exists.
            TalvavioButtonBackgroundColor = RemoteDisplayDraw.TalvavioButtonBackgroundColorBright;
            TalvavioBackgroundColor = RemoteDisplayDraw.TalvavioBackgroundColorBright;
            TalvavioWhiteBackgroundColor = RemoteDisplayDraw.TalvavioWhiteBackgroundColorBright;
            TalvavioTextColor = RemoteDisplayDraw.TalvavioTextColorBright;

            // Each command takes its Execute and CanExecute handlers from static RelayCommand
            // methods, which reach this object through RelayCommand.ViewModel; that field is
            // assigned only in RemoteDisplayViewModelInit.
            ConnectCommand = new RelayCommand(RelayCommand.ConnectCommand_Execute, RelayCommand.ConnectCommand_CanExecute);
            DisconnectCommand = new RelayCommand(RelayCommand.DisconnectCommand_Execute, RelayCommand.DisconnectCommand_CanExecute);
            KeyCommand = new RelayCommand(RelayCommand.KeyCommand_Execute, RelayCommand.KeyCommand_CanExecute);
            RefreshCommand = new RelayCommand(RelayCommand.RefreshCommand_Execute);
            FullscreenCommand = new RelayCommand(RelayCommand.FullscreenCommand_Execute);
            CopyLogToClipboardCommand = new RelayCommand(RelayCommand.CopyLogToClipboardCommand_Execute);
            CopyEventsToClipboardCommand = new RelayCommand(RelayCommand.CopyEventsToClipboardCommand_Execute);
            LanguageCommand = new RelayCommand(RelayCommand.LanguageCommand_Execute);
            DownloadEventsCommand = new RelayCommand(RelayCommand.DownloadEventsCommand_Execute, RelayCommand.DownloadEventsCommand_CanExecute);
            HelpCommand = new RelayCommand(RelayCommand.HelpCommand_Execute);
            RefreshStatesCommand = new RelayCommand(RelayCommand.RefreshStatesCommand_Execute, RelayCommand.RefreshStatesCommand_CanExecute);
            HideWrongVersionCommand = new RelayCommand(RelayCommand.HideWrongVersionCommand_Execute, RelayCommand.HideWrongVersionCommand_CanExecute);
            AddProfileCommand = new RelayCommand(RelayCommand.AddProfileCommand_Execute);
            DeleteProfileCommand = new RelayCommand(RelayCommand.DeleteProfileCommand_Execute);
            EditProfileCommand = new RelayCommand(RelayCommand.EditProfileCommand_Execute);
        }

        /// <summary>
        /// Not created here: AddInputBindings adds straight to this collection, so an owner must
        /// assign it before that call.
        /// </summary>
        public InputBindingCollection InputBindings;
        
        private RemoteDisplayDraw displayBitmap;
        /// <summary>
        /// The setter raises no change notification, so replacing the display object does not
        /// update existing bindings.
        /// </summary>
        public RemoteDisplayDraw DisplayBitmap
        {
            get => displayBitmap;
            set => displayBitmap = value;
        }

        // Nastaveni release verze, nutno updatovat pokazde pri zmene SW
        public const byte FinalVersion = 1;
        // cislo verze nasobeno 100, 1.1. => 110
        private const Int16 version = 1800;

        /// <summary>
        /// Compatibility number kept next to Version and FinalVersion; it is not read in this
        /// class.
        /// </summary>
        public const byte CompatibilityVersion = 2;

        /// <summary>
        /// Version stored as a whole number times one hundred; SaveConfiguration writes it under
        /// "Version", and LoadConfiguration treats a missing key as a settings file in the older
        /// format.
        /// </summary>
        public static Int16 Version => version;

        /// <summary>
        /// Divides by 100.0 to get the decimal form, e.g. 1800 gives 18 and prints "18"; ToString
        /// uses the current culture, so a value such as 1850 would print "18.5" or "18,5" depending
        /// on the culture.
        /// </summary>
        public static string VersionText => (version / 100.0).ToString();

        /// <summary>
        /// The events page and its collection view are assigned from outside; EventsDataView stays
        /// null until the events page sets it.
        /// </summary>
        public EventsPageRD EventsWindow;
        public ICollectionView EventsDataView;
        private const int eventsRefreshTimeoutMs = 5000;
        /// <summary>
        /// Pause in milliseconds between starting two profile workers in RefreshProfilesStates;
        /// with 10 profiles the loop lasts about 1.5 s.
        /// </summary>
        private const int RefreshProfileStatesPauseMs = 150;
        /// <summary>
        /// One text slot per event filter, EventFiltersCount (3) entries, all null at start.
        /// </summary>
        private string[] filter;
        /// <summary>
        /// Replacing the array notifies bindings and then refreshes EventsDataView, so the view
        /// filters again; EventsDataView must already be assigned, or the Refresh call throws.
        /// </summary>
        public string[] Filter
        {
            get => filter;
            set
            {
                filter = value;
                OnPropertyChanged("Filter");
                EventsDataView.Refresh();
            }
        }
        public EventHandler LanguageChanged;
        // rychlost komunikace v radku statusu (pocet bajtu/s z PC na panel)
        public int IncomingBytesInternal;
        /// <summary>
        /// Shown rate of bytes per second; this setter, like those of PixelWrites and
        /// IncomingBufferPosition, notifies on every assignment, even when the value does not
        /// change.
        /// </summary>
        private int incomingBytes;
        public int IncomingBytes
        {
            get => incomingBytes;
            set
            {
                incomingBytes = value;
                OnPropertyChanged("IncomingBytes");
            }
        }

        private int pixelWrites;
        public int PixelWrites
        {
            get => pixelWrites;
            set
            {
                pixelWrites = value;
                OnPropertyChanged("PixelWrites");
            }
        }

        private int incomingBufferPosition;
        public int IncomingBufferPosition
        {
            get => incomingBufferPosition;
            set
            {
                incomingBufferPosition = value;
                OnPropertyChanged("IncomingBufferPosition");
            }
        }

        // rychlost risovani cele klavesnice
        public int IncomingDisplayCyclesInternal;
        /// <summary>
        /// Displayed count of full keyboard drawing cycles; IncomingDisplayCyclesInternal is the
        /// separate public counter next to it.
        /// </summary>
        private int incomingDisplayCycles;
        public int IncomingDisplayCycles
        {
            get => incomingDisplayCycles;
            set
            {
                incomingDisplayCycles = value;
                OnPropertyChanged("IncomingDisplayCycles");
            }
        }

        /// <summary>
        /// Opacity for debug elements is fixed at 0, so anything bound to it is invisible.
        /// </summary>
        public int DebugOpacity => 0;

        public const string ConfigurationFileName = "WelraLia.ini";
        /// <summary>
        /// Cap on the Errors collection: LogWriteFunctionVzdaleneZobrazeni drops the oldest entries
        /// above 100.
        /// </summary>
        public const ushort maxErrorLogItems = 100;
        /// <summary>
        /// Size of the Filter array created in the constructor.
        /// </summary>
        public const byte EventFiltersCount = 3;
        // The panel's event history holds MAX_EVENTS_RAM positions.
        public const int EVENTS_MAX_COUNT = CieMessageClass.MAX_EVENTS_RAM;
        /// <summary>
        /// Hold time in milliseconds handed to KeyHoldTime.
        /// </summary>
        public const byte KeyHoldTimeMs = 100;

        /// <summary>
        /// Lets the window switch pages; GotoLog calls it with a null check, so without a
        /// subscriber the call does nothing.
        /// </summary>
        public ChangeMainContentDelegate ChangeMainContent;
        public delegate void ChangeMainContentDelegate(Page page);

        private Color talvavioButtonBackgroundColor;
        private Color talvavioBackgroundColor;
        private Color talvavioWhiteBackgroundColor;
        private Color talvavioTextColor;
        /// <summary>
        /// The four theme colours are saved with Color.ToString (an #AARRGGBB string) and read back
        /// with ColorConverter in LoadConfiguration.
        /// </summary>
        public Color TalvavioButtonBackgroundColor
        {
            get => talvavioButtonBackgroundColor;
            set => SetProperty(ref talvavioButtonBackgroundColor, value);
        }
        public Color TalvavioBackgroundColor
        {
            get => talvavioBackgroundColor;
            set => SetProperty(ref talvavioBackgroundColor, value);
        }
        public Color TalvavioWhiteBackgroundColor
        {
            get => talvavioWhiteBackgroundColor;
            set => SetProperty(ref talvavioWhiteBackgroundColor, value);
        }
        public Color TalvavioTextColor
        {
            get => talvavioTextColor;
            set => SetProperty(ref talvavioTextColor, value);
        }

        // timer ktery se spusti pri zmacknuti klavesy, odesilaji se opakovane hodnoty a na zacatku se ceka delsi cas nez se zacnou opakovat
        public MyStopwatch KeyHoldTime;
        /// <summary>
        /// Started in RemoteDisplayViewModelInit and never stopped or reset in this class, so it
        /// measures the time since initialisation.
        /// </summary>
        public Stopwatch watch;

        private bool connected;
        /// <summary>
        /// Equal values are ignored; a real change goes through ControlsOnPropertyChanged, which
        /// also notifies Disconnected and the editable flags and re-evaluates ConnectCommand.
        /// </summary>
        public bool Connected
        {
            get => connected;
            set
            {
                if (connected == value)
                    return;
                connected = value;
                ControlsOnPropertyChanged();
            }
        }

        /// <summary>
        /// Has no field of its own, so it is notified only through ControlsOnPropertyChanged when
        /// Connected changes.
        /// </summary>
        public bool Disconnected => !connected;

        private bool connectionLost;
        /// <summary>
        /// The setter returns early on an equal value, so bindings hear about ConnectionLost only
        /// when it actually flips.
        /// </summary>
        public bool ConnectionLost
        {
            get => connectionLost;
            set
            {
                if (connectionLost == value)
                    return;
                connectionLost = value;
                OnPropertyChanged("ConnectionLost");
            }
        }

        /// <summary>
        /// Both flags come from IsIpConnectionUsed: with LAN selected both are true, with SSL_přímo
        /// only the port is editable, and with a serial port such as COM3 neither is.
        /// </summary>
        public bool IpAddressEditable => IsIpConnectionUsed(true);
        public bool IpPortEditable => IsIpConnectionUsed(false);
        /// <summary>
        /// Compares with the label in the current language; with no selected profile the
        /// null-conditional gives null, which never equals the label, so the result is false.
        /// </summary>
        public bool IsPairingKeyEditable => SelectedProfile?.PortNamesSelectedItem == LocalizationData.GetLocalizedText(TEXT.SSL_server);
        /// <summary>
        /// True for either SSL mode, direct or server, and false with no profile selected.
        /// </summary>
        public bool IsCertificateKeyPasswordEditable => SelectedProfile?.PortNamesSelectedItem == LocalizationData.GetLocalizedText(TEXT.SSL_přímo) || SelectedProfile?.PortNamesSelectedItem == LocalizationData.GetLocalizedText(TEXT.SSL_server);

        /// <summary>
        /// Filled by RefreshPorts with sorted serial port names followed by the LAN and SSL_server
        /// labels.
        /// </summary>
        public ObservableCollection<String> PortNames { get; set; }

        /// <summary>
        /// Raises notifications for every property that depends on the connection or on the
        /// selected port type, then asks ConnectCommand to recheck CanExecute; call it after
        /// changing Connected or SelectedProfile.PortNamesSelectedItem so the UI enables the right
        /// fields.
        /// </summary>
        public void ControlsOnPropertyChanged()
        {
            OnPropertyChanged("PortNamesSelectedItem");
            OnPropertyChanged("IpAddressEditable");
            OnPropertyChanged("IpPortEditable");
            OnPropertyChanged("IsPairingKeyEditable");
            OnPropertyChanged("IsCertificateKeyPasswordEditable");
            OnPropertyChanged("Connected");
            OnPropertyChanged("Disconnected");
            OnPropertyChanged("CanSaveProfile");
            ConnectCommand?.ChangeCanExecute();
        }

        /// <summary>
        /// The LED timers and brushes are created in RemoteDisplayViewModelInit, not in the
        /// constructor, so they are null until that call.
        /// </summary>
        private LedColorTimer ledT1ColorTimer;
        private LedColorTimer ledT2ColorTimer;
        private LedColorTimer ledAlarmNewColorTimer;
        private LedColorTimer[] ledUserColorTimer;
        private Brush ledOffBrush;
        private Brush ledTestBrush;

        public LedColorTimer LedT1ColorTimer
        {
            get => ledT1ColorTimer;
            set
            {
                ledT1ColorTimer = value;
                OnPropertyChanged("LedT1ColorTimer");
            }
        }

        public LedColorTimer LedT2ColorTimer
        {
            get => ledT2ColorTimer;
            set
            {
                ledT2ColorTimer = value;
                OnPropertyChanged("LedT2ColorTimer");
            }
        }

        public LedColorTimer LedAlarmNewColorTimer
        {
            get => ledAlarmNewColorTimer;
            set
            {
                ledAlarmNewColorTimer = value;
                OnPropertyChanged("LedAlarmNewColorTimer");
            }
        }

        /// <summary>
        /// Array of MAX_USER_LED timers, one per user LED, filled in RemoteDisplayViewModelInit.
        /// </summary>
        public LedColorTimer[] LedUserColorTimer
        {
            get => ledUserColorTimer;
            set
            {
                ledUserColorTimer = value;
                OnPropertyChanged("LedUserColorTimer");
            }
        }

        public Brush LedOffBrush
        {
            get => ledOffBrush;
            set
            {
                ledOffBrush = value;
                OnPropertyChanged("LedOffBrush");
            }
        }

        public Brush LedTestBrush
        {
            get => ledTestBrush;
            set
            {
                ledTestBrush = value;
                OnPropertyChanged("LedTestBrush");
            }
        }

        private LedColorTimer ledErrorColorTimer;
        public LedColorTimer LedErrorColorTimer
        {
            get => ledErrorColorTimer;
            set
            {
                ledErrorColorTimer = value;
                OnPropertyChanged("LedErrorColorTimer");
            }
        }
        private LedColorTimer ledSystemErrorColorTimer;
        public LedColorTimer LedSystemErrorColorTimer
        {
            get => ledSystemErrorColorTimer;
            set
            {
                ledSystemErrorColorTimer = value;
                OnPropertyChanged("LedSystemErrorColorTimer");
            }
        }

        /// <summary>
        /// Always returns the shared run brush of LedColorTimer; it has no backing field and is
        /// never notified.
        /// </summary>
        public Brush LedRunBrush => LedColorTimer.LedStateRunBrush;

        private string certificateKeyPassword;
        /// <summary>
        /// Notifies only when the text actually changes.
        /// </summary>
        public string CertificateKeyPassword
        {
            get => certificateKeyPassword;
            set
            {
                if (certificateKeyPassword != value)
                {
                    certificateKeyPassword = value;
                    OnPropertyChanged("CertificateKeyPassword");
                }
            }
        }

        private bool isHelpVisible;
        public bool IsHelpVisible
        {
            get => isHelpVisible;
            set
            {
                if (isHelpVisible == value)
                    return;
                isHelpVisible = value;
                OnPropertyChanged("IsHelpVisible");
            }
        }
        private bool isScrolledToBottomLog;

        /// <summary>
        /// Tracks whether the log list is scrolled to the end; ScrollLastCount and the two event
        /// counterparts below are plain properties without notifications, meant for code that reads
        /// and writes them directly.
        /// </summary>
        public bool IsScrolledToBottomLog
        {
            get => isScrolledToBottomLog;
            set
            {
                SetProperty(ref isScrolledToBottomLog, value);
            }
        }

        public int ScrollLastCount { get; set; }

        public bool IsScrolledToBottomEvent { get; set; }

        public int ScrollLastCountEvent { get; set; }

        /// <summary>
        /// All commands are created once in the constructor; the setters allow replacement, but
        /// ControlsOnPropertyChanged re-evaluates only ConnectCommand.
        /// </summary>
        public RelayCommand ConnectCommand { get; set; }
        public RelayCommand DisconnectCommand { get; set; }
        public RelayCommand KeyCommand { get; set; }
        public RelayCommand RefreshCommand { get; set; }
        public RelayCommand FullscreenCommand { get; set; }
        public RelayCommand CopyLogToClipboardCommand { get; set; }
        public RelayCommand CopyEventsToClipboardCommand { get; set; }
        public RelayCommand LanguageCommand { get; set; }
        public RelayCommand DownloadEventsCommand { get; set; }
        public RelayCommand HelpCommand { get; set; }
        public RelayCommand RefreshStatesCommand { get; set; }
        public RelayCommand HideWrongVersionCommand { get; set; }
        public RelayCommand AddProfileCommand { get; set; }
        public RelayCommand DeleteProfileCommand { get; set; }
        public RelayCommand EditProfileCommand { get; set; }

        // kolekce zachycenych chyb, zdroj seznamu vyhledanych chyb v LOGu
        public ObservableCollection<string> Errors { get; set; }

        // The last line that the log wrote, shown under the profile list
        private string stateLine = "";
        /// <summary>
        /// Only LogWriteFunctionVzdaleneZobrazeni assigns it, on the UI thread, so it always shows
        /// the text of the last log item received.
        /// </summary>
        public string StateLine
        {
            get => stateLine;
            private set => SetProperty(ref stateLine, value);
        }

        private bool showLog;
        /// <summary>
        /// Notifies on every assignment, even when the value is unchanged.
        /// </summary>
        public bool ShowLog { get => showLog;
            set
            {
                showLog = value;
                OnPropertyChanged("ShowLog");
            }
        }

        // Kniha udalosti
        public CieWorker CieWorker;
        /// <summary>
        /// Event book items bound to the events page through EventsDataView.
        /// </summary>
        public MyObservableCollection<EventItem> CieEvents { get; set; }
        public List<EventItem> CieEventsNew;
        public MyStopwatch RefreshEventsStopwatch;

        private string eventCountString;
        /// <summary>
        /// Notifies only when the text changes.
        /// </summary>
        public string EventCountString
        {
            get => eventCountString;
            set
            {
                if (eventCountString != value)
                {
                    eventCountString = value;
                    OnPropertyChanged("EventCountString");
                }
            }
        }

        // Profily
        private MyObservableCollection<Profile> profiles;
        /// <summary>
        /// Read-only: the collection object is created once, and LoadConfiguration and
        /// Profile.LoadCollection work on its contents.
        /// </summary>
        public MyObservableCollection<Profile> Profiles => profiles;

        /// <summary>
        /// Constant true, so anything bound to it stays enabled.
        /// </summary>
        public bool CanSaveProfile => true;
        private Profile selectedProfile;
        /// <summary>
        /// Raises only SelectedProfile; the editable flags that depend on the profile are
        /// re-notified when ControlsOnPropertyChanged is called, as RefreshPorts does.
        /// </summary>
        public Profile SelectedProfile
        {
            get => selectedProfile;
            set
            {
                if (selectedProfile != value)
                {
                    selectedProfile = value;
                    OnPropertyChanged("SelectedProfile");
                }
            }
        }

        // EULA Licences
        private bool isEulaAcknowledged;
        /// <summary>
        /// Saved and loaded through the "IsEulaAcknowledged" setting.
        /// </summary>
        public bool IsEulaAcknowledged
        {
            get => isEulaAcknowledged;
            set
            {
                SetProperty(ref isEulaAcknowledged, value);
            }
        }
        /// <summary>
        /// Plain property without notification; it is persisted as "IsLanguageSelected".
        /// </summary>
        public bool IsLanguageSelected { get; set; }
        public bool IsLastMainPageClassic { get; set; }
        public string Licence { get; set; }

        // Wrong version
        private bool wrongVersion;
        /// <summary>
        /// Setting it also sets IsWrongVersionVisible to the same value, so each new mismatch shows
        /// the message again, while the visibility can be cleared on its own and WrongVersion stays
        /// true.
        /// </summary>
        public bool WrongVersion
        {
            get => wrongVersion;
            set
            {
                if (wrongVersion == value)
                    return;
                wrongVersion = value;
                OnPropertyChanged("WrongVersion");
                IsWrongVersionVisible = value;
            }
        }

        // Wrong version Message visible
        private bool wrongVersionVisible;
        public bool IsWrongVersionVisible
        {
            get => wrongVersionVisible;
            set
            {
                SetProperty(ref wrongVersionVisible, value);
            }
        }

        public int BitmapLockNr;
        /// <summary>
        /// Restored from the saved "Connected" setting and set by CheckConnectedProfile and
        /// CheckDisconnected; this class only stores it.
        /// </summary>
        public bool WasConnected;

        /// <summary>
        /// Second stage of setup, to run once after the constructor: ClearState and Dispose use the
        /// LED timers created here, commands need RelayCommand.ViewModel, and the port list needs
        /// RefreshPorts.
        /// </summary>
        public void RemoteDisplayViewModelInit()
        {
            // The array is created first so the loop below can fill each of its MAX_USER_LED
            // slots.
            LedUserColorTimer = new LedColorTimer[CieMessageClass.MAX_USER_LED];

            LedOffBrush = LedColorTimer.LedStateOffBrush;
            LedTestBrush = LedColorTimer.LedStateOffBrush;
            // Each timer starts with its "off" item set; ClearState later resets them to the same
            // sets without creating new objects.
            LedErrorColorTimer = new LedColorTimer(LedColorTimer.LedErrorTimerItemsOff);
            LedSystemErrorColorTimer = new LedColorTimer(LedColorTimer.LedSystemErrorTimerItemsOff);
            LedT1ColorTimer = new LedColorTimer(LedColorTimer.LedVpTimerItemsOff);
            LedT2ColorTimer = new LedColorTimer(LedColorTimer.LedVpTimerItemsOff);
            LedAlarmNewColorTimer = new LedColorTimer(LedColorTimer.LedVpTimerItemsOff);
            for (int i = 0; i < CieMessageClass.MAX_USER_LED; i++)
            {
                LedUserColorTimer[i] = new LedColorTimer(LedColorTimer.LedUserTimerItemsOff);
            }

            // Starts the shared stopwatch, which keeps running from here on.
            watch.Start();
            // From here on every log write also lands in Errors and StateLine; Dispose(true)
            // removes this handler.
            Log.LogWriteFunction += LogWriteFunctionVzdaleneZobrazeni;
            // Gives the static command handlers access to this instance; commands run before this
            // point have no view model.
            RelayCommand.ViewModel = this;
            // Fills PortNames and corrects the selected profile's port choice to an entry of the
            // new list.
            RefreshPorts();
        }

        /// <summary>
        /// Builds one key binding whose parameter is the panel key, so KeyCommand receives the KEY
        /// value, not the keyboard key.
        /// </summary>
        private KeyBinding KeyBind(KEY cieKey, Key key)
        {
            return new KeyBinding { Command = KeyCommand, Key = key, CommandParameter = cieKey };
        }

        /// <summary>
        /// Maps PC keys to panel keys on the owner's InputBindings, which must already be assigned;
        /// each digit is bound twice, to the main row and to the numpad.
        /// </summary>
        public void AddInputBindings()
        {
            InputBindings.Add(KeyBind(KEY.KEY_0, Key.D0));
            InputBindings.Add(KeyBind(KEY.KEY_0, Key.NumPad0));
            InputBindings.Add(KeyBind(KEY.KEY_1, Key.D1));
            InputBindings.Add(KeyBind(KEY.KEY_1, Key.NumPad1));
            InputBindings.Add(KeyBind(KEY.KEY_2, Key.D2));
            InputBindings.Add(KeyBind(KEY.KEY_2, Key.NumPad2));
            InputBindings.Add(KeyBind(KEY.KEY_3, Key.D3));
            InputBindings.Add(KeyBind(KEY.KEY_3, Key.NumPad3));
            InputBindings.Add(KeyBind(KEY.KEY_4, Key.D4));
            InputBindings.Add(KeyBind(KEY.KEY_4, Key.NumPad4));
            InputBindings.Add(KeyBind(KEY.KEY_5, Key.D5));
            InputBindings.Add(KeyBind(KEY.KEY_5, Key.NumPad5));
            InputBindings.Add(KeyBind(KEY.KEY_6, Key.D6));
            InputBindings.Add(KeyBind(KEY.KEY_6, Key.NumPad6));
            InputBindings.Add(KeyBind(KEY.KEY_7, Key.D7));
            InputBindings.Add(KeyBind(KEY.KEY_7, Key.NumPad7));
            InputBindings.Add(KeyBind(KEY.KEY_8, Key.D8));
            InputBindings.Add(KeyBind(KEY.KEY_8, Key.NumPad8));
            InputBindings.Add(KeyBind(KEY.KEY_9, Key.D9));
            InputBindings.Add(KeyBind(KEY.KEY_9, Key.NumPad9));
            // Function keys F9 to F12 stand for the ALARM, BUZZER, RESET and SIREN panel keys.
            InputBindings.Add(KeyBind(KEY.KEY_ALARM, Key.F9));
            InputBindings.Add(KeyBind(KEY.KEY_BUZZER, Key.F10));
            InputBindings.Add(KeyBind(KEY.KEY_RESET, Key.F11));
            InputBindings.Add(KeyBind(KEY.KEY_SIREN, Key.F12));
            // Both Escape and Backspace send KEY_ESC.
            InputBindings.Add(KeyBind(KEY.KEY_ESC, Key.Escape));
            InputBindings.Add(KeyBind(KEY.KEY_ESC, Key.Back));
            InputBindings.Add(KeyBind(KEY.KEY_LEFT_ARROW, Key.Left));
            InputBindings.Add(KeyBind(KEY.KEY_UP_ARROW, Key.Up));
            InputBindings.Add(KeyBind(KEY.KEY_DOWN_ARROW, Key.Down));
            InputBindings.Add(KeyBind(KEY.KEY_RIGHT_ARROW, Key.Right));
            // Return sends OK and the numpad Multiply key sends the asterisk.
            InputBindings.Add(KeyBind(KEY.KEY_OK, Key.Return));
            InputBindings.Add(KeyBind(KEY.KEY_ASTERISK, Key.Multiply));
        }
        // smazani vsech barev ledek a klavesnice, mel by byt v lite
        public void ClearState()
        {
            // Puts all LEDs back to their off state using the existing timer objects, so
            // RemoteDisplayViewModelInit must have run first.
            LedOffBrush = LedColorTimer.LedStateOffBrush;
            LedTestBrush = LedColorTimer.LedStateOffBrush;
            LedErrorColorTimer.LedColorTimerSetup(LedColorTimer.LedErrorTimerItemsOff);
            LedSystemErrorColorTimer.LedColorTimerSetup(LedColorTimer.LedSystemErrorTimerItemsOff);
            LedT1ColorTimer.LedColorTimerSetup(LedColorTimer.LedVpTimerItemsOff);
            LedT2ColorTimer.LedColorTimerSetup(LedColorTimer.LedVpTimerItemsOff);
            LedAlarmNewColorTimer.LedColorTimerSetup(LedColorTimer.LedVpTimerItemsOff);

            for (int i = 0; i < CieMessageClass.MAX_USER_LED; i++)
            {
                LedUserColorTimer[i].LedColorTimerSetup(LedColorTimer.LedUserTimerItemsOff);
            }

            // The panel image is redrawn after the LEDs are reset.
            DisplayBitmap.DrawBitmap();
            DisplayBitmap.DrawBitmap();
        }

        // ukladani konfigurace do ini
        public void SaveConfiguration()
        {
            // Any exception is written to the error log and not rethrown, so a failed save leaves
            // the settings as they were on disk.
            try
            {
                Configuration configuration = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
                // Clears every key before writing, so only the keys below remain; older keys such
                // as PortNamesSelectedItem or IpAddress disappear after the first save.
                configuration.AppSettings.Settings.Clear();

                // With no selected profile the null-conditional gives a null value for ProfileId.
                configuration.AppSettings.Settings.Add("ProfileId", SelectedProfile?.Id.ToString());
                configuration.AppSettings.Settings.Add("LocalizationExtension.Language", LocalizationExtension.Language.ToString());
                configuration.AppSettings.Settings.Add("IsEulaAcknowledged", IsEulaAcknowledged.ToString());
                configuration.AppSettings.Settings.Add("IsLanguageSelected", IsLanguageSelected.ToString());
                // Writing Version marks the file as the current format, so the import of an older
                // profile in LoadConfiguration does not run again while profiles exist.
                configuration.AppSettings.Settings.Add("Version", Version.ToString());
                configuration.AppSettings.Settings.Add("Connected", Connected.ToString());
                configuration.AppSettings.Settings.Add("TalvavioButtonBackgroundColor", TalvavioButtonBackgroundColor.ToString());
                configuration.AppSettings.Settings.Add("TalvavioBackgroundColor", TalvavioBackgroundColor.ToString());
                configuration.AppSettings.Settings.Add("TalvavioWhiteBackgroundColor", TalvavioWhiteBackgroundColor.ToString());
                configuration.AppSettings.Settings.Add("TalvavioTextColor", TalvavioTextColor.ToString());

                // Profiles are saved through Profile.SaveCollection before the app settings; if
                // that throws, configuration.Save is skipped as well.
                Profile.SaveCollection();

                configuration.Save();
            }
            catch (Exception ex)
            {
                Log.WriteErrorLine(ex.ToString());
            }
        }

        // nacitani konfigurace z ini souboru
        public void LoadConfiguration()
        {
            // The first exception stops the load: later settings keep their current values and the
            // error goes to the log.
            try
            {
                // Profiles must be loaded first so that the saved ProfileId below can be matched
                // against them.
                Profile.LoadCollection();

                Configuration configuration = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);

                // Values are read through the static ConfigurationManager.AppSettings; the
                // configuration object opened above is not used for reading.
                if (ConfigurationManager.AppSettings["LocalizationExtension.Language"] != null)
                {
                    // If TryParse fails, language is the default LANGUAGE value, and that value is
                    // still assigned.
                    Enum.TryParse(ConfigurationManager.AppSettings["LocalizationExtension.Language"], out LANGUAGE language);
                    LocalizationExtension.Language = language;
                    // The LAN and SSL labels in PortNames depend on the language, so the list is
                    // rebuilt and the selected entry translated.
                    RefreshPorts();
                }
                if (ConfigurationManager.AppSettings["IsLanguageSelected"] != null)
                {
                    // Convert.ToBoolean throws a FormatException for text other than "True" or
                    // "False", which ends the load through the outer catch.
                    IsLanguageSelected = Convert.ToBoolean(ConfigurationManager.AppSettings["IsLanguageSelected"]);
                }
                if (ConfigurationManager.AppSettings["IsEulaAcknowledged"] != null)
                {
                    IsEulaAcknowledged = Convert.ToBoolean(ConfigurationManager.AppSettings["IsEulaAcknowledged"]);
                }
                if (ConfigurationManager.AppSettings["Connected"] != null)
                {
                    WasConnected = Convert.ToBoolean(ConfigurationManager.AppSettings["Connected"]);
                }

                if (ConfigurationManager.AppSettings["TalvavioButtonBackgroundColor"] != null)
                {
                    // Parses the #AARRGGBB text written by SaveConfiguration; unparsable text
                    // throws and ends the load.
                    TalvavioButtonBackgroundColor = (Color)ColorConverter.ConvertFromString(ConfigurationManager.AppSettings["TalvavioButtonBackgroundColor"]);
                }
                if (ConfigurationManager.AppSettings["TalvavioBackgroundColor"] != null)
                {
                    TalvavioBackgroundColor = (Color)ColorConverter.ConvertFromString(ConfigurationManager.AppSettings["TalvavioBackgroundColor"]);
                }
                if (ConfigurationManager.AppSettings["TalvavioWhiteBackgroundColor"] != null)
                {
                    TalvavioWhiteBackgroundColor = (Color)ColorConverter.ConvertFromString(ConfigurationManager.AppSettings["TalvavioWhiteBackgroundColor"]);
                }
                if (ConfigurationManager.AppSettings["TalvavioTextColor"] != null)
                {
                    TalvavioTextColor = (Color)ColorConverter.ConvertFromString(ConfigurationManager.AppSettings["TalvavioTextColor"]);
                }

                if (ConfigurationManager.AppSettings["ProfileId"] != null)
                {
                    // A text that is not a number gives id 0; FirstOrDefault returns null when no
                    // profile has that id.
                    Int32.TryParse(ConfigurationManager.AppSettings["ProfileId"], out var id);
                    SelectedProfile = Profiles.FirstOrDefault(a => a.Id == id);
                }
                // Falls back to the first profile, and stays null when the collection is empty.
                if (SelectedProfile == null)
                {
                    SelectedProfile = Profiles.FirstOrDefault();
                }

                // Nacteni profilu z profiles.json
                // Verze 9.2 nacita profil z lite.ini
                if (ConfigurationManager.AppSettings["Version"] == null && ConfigurationManager.AppSettings.Count > 0 || Profiles.Count == 0)
                {
                    Profile profile = new Profile();
                    if (ConfigurationManager.AppSettings["PortNamesSelectedItem"] != null)
                    {
                        // A saved port is used only if it is in the current PortNames list, so a
                        // serial port that no longer exists is not carried over.
                        if (PortNames.Contains(ConfigurationManager.AppSettings["PortNamesSelectedItem"]))
                        {
                            profile.PortNamesSelectedItem = ConfigurationManager.AppSettings["PortNamesSelectedItem"];
                        }
                    }
                    if (ConfigurationManager.AppSettings["IpAddress"] != null)
                    {
                        profile.IpAddress = ConfigurationManager.AppSettings["IpAddress"];
                    }
                    if (ConfigurationManager.AppSettings["IpPort"] != null)
                    {
                        profile.IpPort = ConfigurationManager.AppSettings["IpPort"];
                    }
                    if (ConfigurationManager.AppSettings["SynchronousPeriphery"] != null)
                    {
                        profile.SynchronousPeriphery = Convert.ToBoolean(ConfigurationManager.AppSettings["SynchronousPeriphery"]);
                    }
                    if (ConfigurationManager.AppSettings["ExternalPassword"] != null)
                    {
                        // The stored password is decrypted and parsed; a value that does not parse
                        // gives 0.
                        Int32.TryParse(Cryptography.DecryptString(ConfigurationManager.AppSettings["ExternalPassword"]), out var password);
                        profile.ExternalPassword = password;
                    }
                    if (ConfigurationManager.AppSettings["SslPairingKey"] != null)
                    {
                        profile.PairingKey = Cryptography.DecryptString(ConfigurationManager.AppSettings["SslPairingKey"]);
                    }
                    if (ConfigurationManager.AppSettings["ProfileName"] != null)
                    {
                        profile.Name = ConfigurationManager.AppSettings["ProfileName"];
                    }
                    // Compares every connection field with the existing profiles, so loading the
                    // same older settings twice reuses the match instead of adding a duplicate.
                    bool found = false;
                    foreach (Profile p in Profiles)
                    {
                        if (profile.Name == p.Name &&
                            profile.IpAddress == p.IpAddress &&
                            profile.IpPort == p.IpPort &&
                            profile.ExternalPassword == p.ExternalPassword &&
                            profile.PortNamesSelectedItem == p.PortNamesSelectedItem &&
                            profile.SynchronousPeriphery == p.SynchronousPeriphery &&
                            profile.PairingKey == p.PairingKey)
                        {
                            found = true;
                            SelectedProfile = p;
                            break;
                        }
                    }
                    // A profile that is not there yet is added and selected.
                    if (!found)
                    {
                        Profiles.Add(profile);
                        SelectedProfile = profile;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteErrorLine(ex.ToString());
            }
        }

        /// <summary>
        /// Switches the main area to the log page through ChangeMainContent.
        /// </summary>
        public void GotoLog()
        {
            ChangeMainContent?.Invoke(Page.Log);
        }

        // zapsani vzd chyby do kolekce, callback pro zapisovac LOGu
        public void LogWriteFunctionVzdaleneZobrazeni(LogItem item)
        {
            MyDispatcher.BeginInvokeOnMainThread(() =>
            {
                Errors.Add(item.Text);
                StateLine = item.Text;
                // Keeps at most maxErrorLogItems entries: with 100 items, adding the 101st removes
                // the oldest, so the list holds 100 again.
                while (Errors.Count > maxErrorLogItems)
                {
                    Errors.RemoveAt(0);
                }
                OnPropertyChanged("Errors");
            });
        }

        // Zjistuje zda jsou vladne port (moxa atd) navic oproti normalniho com portu, takze přidat Ethernet
        public bool IsIpConnectionUsed(bool address)
        {
            if (address == true)
                return SelectedProfile?.PortNamesSelectedItem == LocalizationData.GetLocalizedText(TEXT.LAN)
                    || SelectedProfile?.PortNamesSelectedItem == LocalizationData.GetLocalizedText(TEXT.SSL_server);
            else
                return SelectedProfile?.PortNamesSelectedItem == LocalizationData.GetLocalizedText(TEXT.LAN)
                    || SelectedProfile?.PortNamesSelectedItem == LocalizationData.GetLocalizedText(TEXT.SSL_přímo)
                    || SelectedProfile?.PortNamesSelectedItem == LocalizationData.GetLocalizedText(TEXT.SSL_server);
        }

        // naplneni comServer.portNames z registru Windows (cteni dostupnych portu), zobrazeni do okna hw  
        public void RefreshPorts()
        {
            // Read before Clear, because clearing the list can reset a bound selection.
            string selected = SelectedProfile?.PortNamesSelectedItem;
            PortNames.Clear();

            string[] sortPorts = SerialPort.GetPortNames();
            // Sorted with the invariant culture, so the order does not change with the user's
            // culture.
            Array.Sort(sortPorts, StringComparer.InvariantCulture);

            foreach (string portname in sortPorts)
            {
                PortNames.Add(portname);
            }

            // Add LAN and SSL_server protocol option into serial ports comboBox
            PortNames.Add(LocalizationData.GetLocalizedText(TEXT.LAN));
            PortNames.Add(LocalizationData.GetLocalizedText(TEXT.SSL_server));

            // Default choice: the first serial port, or the LAN label when no serial port exists;
            // the list is never empty because the two network labels are always added.
            string portName = PortNames[0];
            // pokud je stary nastaveny port v novem listu, tak ho vem porovnavam i anglicky tak i aktualni jazyk
            if (PortNames.Contains(selected))
            {
                portName = selected;
            }
            // nastaveni posledniho pripojeni, pokud je budeme menit v selected listu tak to zapise do ini souboru
            else
            {
                // zjistim co to bylo za protokol v message boxu
                foreach (LANGUAGE language in Enum.GetValues(typeof(LANGUAGE)))
                {
                    if (selected == LocalizationData.GetLocalizedTextLanguage(TEXT.LAN, language))
                    {
                        portName = LocalizationData.GetLocalizedText(TEXT.LAN);
                        break;
                    }
                    if (selected == LocalizationData.GetLocalizedTextLanguage(TEXT.SSL_přímo, language))
                    {
                        portName = LocalizationData.GetLocalizedText(TEXT.SSL_přímo);
                        break;
                    }
                    if (selected == LocalizationData.GetLocalizedTextLanguage(TEXT.SSL_server, language))
                    {
                        portName = LocalizationData.GetLocalizedText(TEXT.SSL_server);
                        break;
                    }
                }
            }

            // The result is written back into the profile, and ControlsOnPropertyChanged updates
            // the editable fields and ConnectCommand.
            if (SelectedProfile != null)
            {
                SelectedProfile.PortNamesSelectedItem = portName;
            }
            ControlsOnPropertyChanged();
        }

        /// <summary>
        /// Ends all profile-state workers: optionally lets each profile check whether it lost its
        /// connection, then points each worker at a throwaway empty profile and sets its cancel
        /// flag, so late results no longer reach a real profile.
        /// </summary>
        public void StopRefreshProfilesStates(bool checkForDisconnect)
        {
            Profile emptyProfile = new Profile();

            foreach (CieWorkerSimple worker in RefreshCieWorkers)
            {
                if (checkForDisconnect)
                {
                    worker.profile.ProfileState.CheckForDisconnect();
                }
                worker.profile = emptyProfile;
                worker.IsCancelRequested = true;
            }

            // Disposal runs in a second pass, after every worker has been detached and told to
            // stop.
            foreach (CieWorkerSimple worker in RefreshCieWorkers)
            {
                worker?.Dispose();
            }

            // Empties the list so the next refresh starts with no workers.
            RefreshCieWorkers.Clear();
        }

        /// <summary>
        /// The list also serves as the lock object guarding IsProfileRefreshProcessing.
        /// </summary>
        public List<CieWorkerSimple> RefreshCieWorkers;
        /// <summary>
        /// True while a refresh thread is creating workers; a second call during that time ends at
        /// once.
        /// </summary>
        public bool IsProfileRefreshProcessing;

        /// <summary>
        /// Starts a new thread on each call; the lock makes the check and set of
        /// IsProfileRefreshProcessing one step, so only one thread at a time rebuilds the workers,
        /// while later calls return without waiting.
        /// </summary>
        public void RefreshProfilesStates()
        {
            Thread refreshProfilesStatesThread = new Thread(new ThreadStart(() =>
            {
                lock (RefreshCieWorkers)
                {
                    if (IsProfileRefreshProcessing)
                    {
                        return;
                    }
                    IsProfileRefreshProcessing = true;
                }
                try
                {
                    // Old workers are stopped first, without the disconnect check, so each profile
                    // ends up with at most one worker.
                    StopRefreshProfilesStates(false);

                    foreach (Profile p in Profiles)
                    {
                        try
                        {
                            // Vynulovat stav profilů
                            p.ProfileState.ClearState();
                            // Vytvořit workera simple profilů a nastavit mu profil p
                            CieWorkerSimple worker = new CieWorkerSimple(p);
                            // Ten se pak připojí k profilu a získá data a přiřadí je tomu profilu
                            // K profilu stav a nalistovaná stránka
                            // Tyto položky se pak zobrazí pro každý jeden profil ve wpf stránce Profily
                            RefreshCieWorkers.Add(worker);
                        }
                        catch (Exception ex)
                        {
                            // A failure for one profile is logged under its name and the loop goes
                            // on with the next profile.
                            Log.WriteConnectionLine(LogType.Error, p.Name, "Chyba {0}", ex.Message);
                        }
                        // The pause follows every profile, including failed ones.
                        Thread.Sleep(RefreshProfileStatesPauseMs);
                    }
                }
                finally
                {
                    // Cleared in finally so that an exception does not block every later refresh;
                    // this write happens outside the lock.
                    IsProfileRefreshProcessing = false;
                }
            }));
            // The thread is not marked as background, so the process stays alive until the loop
            // has finished.
            refreshProfilesStatesThread.Start();
        }

        /// <summary>
        /// Upraví v údajích připojení připojit za každou cenu, bez ohledu na aktuální stav
        /// </summary>
        public void CheckConnectedProfile()
        {
            // Logs the connection state and whether ConnectCommand may run, before deciding.
            Log.WriteDebugLine($"connected: {Connected.ToString()} CanConnect:{ConnectCommand.CanExecute(null).ToString()}");

            // Connects only when not connected; WasConnected is set afterwards in both cases.
            if (Connected == false)
            {
                ConnectCommand.Execute(null);
            }

            WasConnected = true;
        }

        /// <summary>
        /// Zkontroluje zda je profil připojen a pokud ano odpojí jej
        /// </summary>
        public void CheckDisconnected()
        {
            // Disconnects only when connected; WasConnected is cleared in both cases.
            if (Connected == true)
            {
                DisconnectCommand.Execute(null);
            }

            WasConnected = false;
        }

        #region IDisposable Support

        /// <summary>
        /// Set after the first cleanup, so further calls to Dispose do nothing.
        /// </summary>
        bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// Only the managed cleanup path removes the log handler; the worker and the LED timers are
        /// disposed on both paths, so RemoteDisplayViewModelInit must have created the timers.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Log.LogWriteFunction -= LogWriteFunctionVzdaleneZobrazeni;
                }

                CieWorker?.Dispose();

                LedErrorColorTimer.Dispose();
                LedSystemErrorColorTimer.Dispose();
                LedAlarmNewColorTimer.Dispose();
                LedT1ColorTimer.Dispose();
                ledT2ColorTimer.Dispose();
                for (int i = 0; i < CieMessageClass.MAX_USER_LED; i++)
                {
                    LedUserColorTimer[i].Dispose();
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// The finalizer runs the cleanup with disposing false, which skips removing the log
        /// handler.
        /// </summary>
        ~RemoteDisplayViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// Full cleanup; SuppressFinalize stops the finalizer from running the cleanup a second
        /// time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Support
    }
}
