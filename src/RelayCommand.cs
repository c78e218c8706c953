/*
 * Implements WPF ICommand by wrapping an execute action and an optional can-execute predicate. It
 * also holds static Execute and CanExecute handlers that all act on one static view model, which
 * must be assigned before any handler runs. CanExecuteChanged is tied to
 * CommandManager.RequerySuggested, so RefreshCanExecute makes WPF re-query every such command. The
 * connect and disconnect handlers create and dispose the CieWorker, toggle Connected and add or
 * clear input bindings. The profile handlers add, edit or delete entries in Profiles and switch
 * the main page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace Talvavio
{
    public class RelayCommand : System.Windows.Input.ICommand
    {
        protected Action<object> execute;
        protected Func<object, bool> canExecute;
        /// <summary>
        /// Shared by every static handler below; they dereference it directly.
        /// </summary>
        public static RemoteDisplayViewModel ViewModel { get; set; }


        /// <summary>
        /// Subscriptions go to CommandManager.RequerySuggested, so this instance never raises its
        /// own event; WPF re-evaluates CanExecute whenever the command manager requeries.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { System.Windows.Input.CommandManager.RequerySuggested += value; }
            remove { System.Windows.Input.CommandManager.RequerySuggested -= value; }
        }
        #region Commands

        #region RefreshCommand
        public static void RefreshCommand_Execute(object parameter)
        {
            ViewModel.RefreshPorts();
        }
        #endregion

        #region ConnectCommand
        /// <summary>
        /// Disabled when the port name is an empty string. For an IP connection, the IP port text
        /// must parse to an integer from 0 to IPEndPoint.MaxPort (65535). Otherwise the result
        /// follows Disconnected. Example: "70000" parses but fails the range test, so the command
        /// is disabled.
        /// </summary>
        public static bool ConnectCommand_CanExecute(object parameter)
        {
            if (ViewModel.SelectedProfile?.PortNamesSelectedItem == "")
            {
                return false;
            }
            if (ViewModel.IsIpConnectionUsed(false))
            {
                bool result = true;
                // If parsing fails, port is 0, which passes the range test; the false kept by &=
                // decides the result.
                result &= int.TryParse(ViewModel.SelectedProfile?.IpPort, out int port);
                result &= (port >= 0) && (port <= System.Net.IPEndPoint.MaxPort);
                if (!result)
                {
                    return false;
                }
            }
            return (ViewModel.Disconnected);
        }
        /// <summary>
        /// Connected is set before the worker is built. If the CieWorker constructor throws, the
        /// exception is logged, the disconnect command resets the state and the log page is shown.
        /// Input bindings are added only once a worker exists.
        /// </summary>
        public static void ConnectCommand_Execute(object parameter)
        {
            ViewModel.Connected = true;
            // Any earlier worker is disposed before a new one replaces it.
            if (ViewModel.CieWorker != null)
                ViewModel.CieWorker.Dispose();
            try
            {
                ViewModel.CieWorker = new CieWorker(ViewModel);
            }
            catch (Exception e)
            {
                Log.WriteExceptionLine(e);
                ViewModel.DisconnectCommand.Execute(null);
                ViewModel.ChangeMainContent?.Invoke(Page.Log);
                return;
            }
            ViewModel.AddInputBindings();
        }
        #endregion

        #region DisconnectCommand
        public static bool DisconnectCommand_CanExecute(object parameter)
        {
            return ViewModel.Connected;
        }
        /// <summary>
        /// Undoes a connection: input bindings are cleared, the worker is disposed and set to null
        /// so later key commands send nothing, and the state plus the ConnectionLost and
        /// WrongVersion flags are reset.
        /// </summary>
        public static void DisconnectCommand_Execute(object parameter)
        {
            ViewModel.InputBindings.Clear();
            ViewModel.Connected = false;
            if (ViewModel.CieWorker != null)
                ViewModel.CieWorker.Dispose();
            ViewModel.CieWorker = null;
            ViewModel.ClearState();
            ViewModel.ConnectionLost = false;
            ViewModel.WrongVersion = false;
        }
        #endregion

        #region KeyCommand
        public static bool KeyCommand_CanExecute(object parameter)
        {
            return ViewModel.Connected;
        }
        /// <summary>
        /// The parameter must be a KEY value. KEY_BUZZER also marks the system error as silenced
        /// and stops local audio playback. Nothing happens while no worker exists.
        /// </summary>
        public static void KeyCommand_Execute(object parameter)
        {
            if (ViewModel.CieWorker != null)
            {
                ViewModel.CieWorker.SendKeyRequest((KEY)parameter);
                switch ((KEY)parameter)
                {
                    case KEY.KEY_BUZZER:
                        ViewModel.CieWorker.SystemErrorSilenced = true;
                        ViewModel.CieWorker.PcAudio.Player.Stop();
                        break;
                }
            }
        }
        #endregion

        #region FullScreen
        /// <summary>
        /// Toggles the active RemoteDisplayWindow between borderless maximized and bordered normal;
        /// with no active window it does nothing.
        /// </summary>
        public static void FullscreenCommand_Execute(object parameter)
        {
            var window = Application.Current.Windows.OfType<RemoteDisplayWindow>().SingleOrDefault(x => x.IsActive);
            if (window != null)
            {
                if (window.WindowStyle == WindowStyle.None)
                {
                    window.WindowStyle = WindowStyle.SingleBorderWindow;
                    window.WindowState = WindowState.Normal;
                }
                else
                {
                    // The state is reset to Normal before the border is removed and maximized
                    // afterwards, so maximizing happens with the window already borderless.
                    window.WindowState = WindowState.Normal;
                    window.WindowStyle = WindowStyle.None;
                    window.WindowState = WindowState.Maximized;
                }
            }
        }
        #endregion

        #region CopyLogToClipboard
        public static void CopyLogToClipboardCommand_Execute(object parameter)
        {
            var sb = new StringBuilder();
            // Each entry of Errors goes on its own line.
            foreach (string error in ViewModel.Errors)
            {
                sb.AppendLine(error);
            }
            Clipboard.SetDataObject(sb.ToString());
        }
        #endregion

        #region LanguagesCommand
        /// <summary>
        /// The parameter must be a LANGUAGE value, and MainWindow must be a RemoteDisplayWindow for
        /// the cast below. LanguageChanged is raised with null sender and arguments before the
        /// mandatory-page check runs.
        /// </summary>
        public static void LanguageCommand_Execute(object parameter)
        {
            LocalizationExtension.Language = (LANGUAGE)parameter;
            ViewModel.LanguageChanged?.Invoke(null, null);
            ViewModel.IsLanguageSelected = true;
            ((RemoteDisplayWindow)Application.Current.MainWindow).CheckMandatoryPages();
        }
        #endregion

        #region DownloadEventsCommand
        public static bool DownloadEventsCommand_CanExecute(object parameter)
        {
            return ViewModel.Connected;
        }
        /// <summary>
        /// Its CanExecute enables this only while Connected.
        /// </summary>
        public static void DownloadEventsCommand_Execute(object parameter)
        {
            ViewModel.CieWorker.SendFindEventRequest();
        }
        #endregion

        #region HelpCommand
        public static void HelpCommand_Execute(object parameter)
        {

            if (ViewModel.IsHelpVisible)
            {
                ViewModel.IsHelpVisible = false;

            }
            else
            {
                ViewModel.IsHelpVisible = true;
            }
        }
        #endregion

        #region CopyEventsToClipboard
        public static void CopyEventsToClipboardCommand_Execute(object parameter)
        {
            var sb = new StringBuilder();
            foreach (EventItem e in ViewModel.EventsDataView)
            {
                // One line per event in the view, with tab-separated fields in the order date,
                // address, event type, event text, user text.
                sb.AppendLine(e.DateTime + "\t" + e.AddressText + "\t" + e.EventTypeText + "\t" + e.EventText + "\t" + Common.RemoveCrAndTab(e.UserText));
            }
            Clipboard.SetDataObject(sb.ToString());
        }
        #endregion

        #region RefreshStatesCommand
        public static bool RefreshStatesCommand_CanExecute(object parameter)
        {
            return true;
        }

        public static void RefreshStatesCommand_Execute(object parameter)
        {
            ViewModel.RefreshProfilesStates();
        }
        #endregion

        #region HideWrongVersionCommand
        public static bool HideWrongVersionCommand_CanExecute(object parameter)
        {
            return true;
        }

        public static void HideWrongVersionCommand_Execute(object parameter)
        {
            ViewModel.IsWrongVersionVisible = false;
        }
        #endregion

        #region DeleteProfileCommand
        /// <summary>
        /// Targets the parameter if it is a Profile, otherwise the selected profile, and deletes it
        /// only on a Yes answer; closing the dialog leaves Result as Cancel. If the list becomes
        /// empty, a new profile is added, which selects it and opens Settings.
        /// </summary>
        public static void DeleteProfileCommand_Execute(object parameter)
        {
            var profile = parameter as Profile;
            if (profile == null)
            {
                profile = ViewModel.SelectedProfile;
            }
            var messageBox = new MyMessageBox(LocalizationData.GetLocalizedText(TEXT.Smazat_profil) + " " + profile.Name + "?");
            messageBox.ShowDialog();

            if (messageBox.Result == MessageBoxResult.Yes)
            {
                // Taken before Remove, while SelectedProfile still reflects the old selection; a
                // null selection also counts as deleted so a new one gets chosen.
                bool isSelectedDeleted = (profile == ViewModel.SelectedProfile) || (ViewModel.SelectedProfile == null);
                ViewModel.Profiles.Remove(profile);
                if (ViewModel.Profiles.Count == 0)
                {
                    ViewModel.AddProfileCommand.Execute(null);
                }
                else
                {
                    if (isSelectedDeleted)
                    {
                        ViewModel.SelectedProfile = ViewModel.Profiles.FirstOrDefault();
                        ViewModel.ChangeMainContent(Page.Profiles);
                    }
                }
            }
        }
        #endregion

        #region EditProfileCommand
        /// <summary>
        /// Does nothing unless the parameter is a Profile; otherwise that profile is selected and
        /// Settings opens.
        /// </summary>
        public static void EditProfileCommand_Execute(object parameter)
        {
            var profile = parameter as Profile;
            if (profile == null)
            {
                return;
            }

            ViewModel.SelectedProfile = profile;
            ViewModel.ChangeMainContent(Page.Settings);
        }
        #endregion

        #region AddProfileCommand
        /// <summary>
        /// The new default profile is appended and selected; the page changes only if
        /// ChangeMainContent is set.
        /// </summary>
        public static void AddProfileCommand_Execute(object parameter)
        {
            var profile = new Profile();
            ViewModel.Profiles.Add(profile);
            ViewModel.SelectedProfile = profile;

            ViewModel.ChangeMainContent?.Invoke(Page.Settings);
        }
        #endregion
        #endregion

        #region RelayCommand
        /// <summary>
        /// Instance form of RefreshCanExecute; it re-queries all commands, not only this one.
        /// </summary>
        public void ChangeCanExecute()
        {
            RefreshCanExecute();
        }
        public static void RefreshCanExecute()
        {
            // Posts InvalidateRequerySuggested through MyDispatcher.BeginInvokeOnMainThread; that
            // raises RequerySuggested, which every RelayCommand forwards as CanExecuteChanged.
            MyDispatcher.BeginInvokeOnMainThread(() =>
            {
                System.Windows.Input.CommandManager.InvalidateRequerySuggested();
            });
        }
        public RelayCommand(Action<object> execute, Func<object, bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }
        public bool CanExecute(object parameter)
        {
            // A command built without a predicate can always execute.
            return canExecute == null || canExecute(parameter);
        }
        public void Execute(object parameter)
        {
            execute(parameter);
        }
        #endregion

    }
}
