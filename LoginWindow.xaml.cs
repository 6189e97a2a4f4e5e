/*
 * Logs a user in: it looks up the typed email, checks the typed password with OverHeslo against
 * column 8 of the first matching row and, on success, opens MainWindow with that email and closes
 * itself. xButtonClick separates closing by the user, which ends the whole process, from the close
 * after a successful login.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace BP_IS
{
    /// <summary>
    /// Interaction logic for LoginWindow.xaml
    /// </summary>
    public partial class LoginWindow : Window
    {
        private bool xButtonClick=true;
        public LoginWindow()
        {
            InitializeComponent();
        }

        private void login_button_Click(object sender, RoutedEventArgs e)
        {
            userExistsInDB();
        }

        private void loginWindow_Loaded(object sender, RoutedEventArgs e)
        {
           
        }

        public void userExistsInDB()
        {
            try
            {
                // FindResource throws if the resource is missing; the fill puts the matching user
                // rows into that resource's Uzivatele table.
                db_localdabáze dbLocaldabáze = (db_localdabáze)FindResource("db_localdabáze");
                db_localdabázeTableAdapters.UzivateleTableAdapter uzivateleTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
                uzivateleTableAdapter.FillByPrihlasenyUzivatel(dbLocaldabáze.Uzivatele, loginTextbox.Text);
                // With an unknown email no row comes back and Rows[0] throws
                // IndexOutOfRangeException, shown as the wrong-email message.
                string heslo = uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(loginTextbox.Text).Rows[0][8].ToString();
                if (db_localdabázeTableAdapters.UzivateleTableAdapter.OverHeslo(passwordTextbox.Password, heslo))
                {
                    MainWindow mainwindow = new MainWindow(loginTextbox.Text);
                    // Cleared before Close so that loginWindow_Closing does not exit the process
                    // while MainWindow is opening.
                    xButtonClick = false;
                    mainwindow.Show();
                    this.Close();
                }
                else
                {
                    // Caught by the general catch, which shows this message, and every other
                    // failure, under the wrong-password title.
                    throw new Exception("Zadali jste špatné přihlašovací heslo k vašemu účtu");
                }
            }
            catch (IndexOutOfRangeException)
            {
                MessageBox.Show("Zadali jste špatný přihlašovací email. Uživatel neexistuje.", "Chybně zadané uživatelské jméno", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chybně zadané heslo", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void loginWindow_Closing(object sender, CancelEventArgs e)
        {
            // Environment.Exit(0) ends the process at once, so closing this window by any other
            // means quits the application.
            if (xButtonClick)
                Environment.Exit(0);
        }
    }
}
