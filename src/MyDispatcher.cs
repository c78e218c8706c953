using System;
using System.Windows;

namespace Talvavio
{
    /// <summary>
    /// Runs actions on the application's main (UI) thread.
    /// </summary>
    public static class MyDispatcher
    {
        public static void BeginInvokeOnMainThread(Action action)
        {
            Application.Current.Dispatcher.BeginInvoke(action);
        }

        public static void InvokeOnMainThread(Action action)
        {
            Application.Current.Dispatcher.Invoke(action);
        }
    }
}
