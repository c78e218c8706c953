/*
 * A yes/no dialog. The constructor puts the given text in a label, each button stores its answer
 * in Result and closes the window, and closing clears the localization cache.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Talvavio
{
    /// <summary>
    /// Interaction logic for MyMessageBox.xaml
    /// </summary>
    public partial class MyMessageBox
    {
        /// <summary>
        /// Stays Cancel if the window is closed without either button.
        /// </summary>
        public MessageBoxResult Result = MessageBoxResult.Cancel;

        public MyMessageBox(string text)
        {
            InitializeComponent();
            lbDelete.Content = text;


        }


        #region Buttons
        private void Yes_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Yes;
            Close();
        }

        private void No_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.No;
            Close();
        }

        #endregion

        protected override void OnClosed(EventArgs e)
        {
            LocalizationExtension.ClearLocalizationCache();
            base.OnClosed(e);
        }
    }
}
