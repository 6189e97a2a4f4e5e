/*
 * Logs out: the button opens a new LoginWindow and closes this one, while any other way of closing
 * ends the process; xButtonClick is cleared first so that the Closing handler lets the button's
 * close through.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace BP_IS
{
    /// <summary>
    /// Interaction logic for LogoutWindow.xaml
    /// </summary>
    public partial class LogoutWindow : Window
    {
        private bool xButtonClick=true;

        public LogoutWindow()
        {
            InitializeComponent();
        }

        private void logout_button_Click(object sender, RoutedEventArgs e)
        {
            Window loginWindow = new LoginWindow();
            xButtonClick = false;
            loginWindow.Show();
            this.Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (xButtonClick)
                Environment.Exit(0);
        }
    }
}
