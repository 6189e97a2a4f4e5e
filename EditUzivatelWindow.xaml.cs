/*
 * Lets the signed-in user change their first name, surname and phone number. The window receives
 * the profile page and the login email. On load it reads that user's row by email into the three
 * boxes. On confirm it writes them back with the email, role and password kept, asks the page to
 * refresh, and closes. Cancel closes without writing.
 */
using System;
using System.Data;
using System.Windows;

namespace BP_IS
{
    /// <summary>
    /// Interaction logic for EditUzivatelWindow.xaml
    /// </summary>
    public partial class EditUzivatelWindow : Window
    {
        /// <summary>
        /// Page whose refreshProfil is called after a successful save.
        /// </summary>
        private Page_profil profilPage;
        private string prihlasenyMail;

        public EditUzivatelWindow(Page_profil profilPage, string prihlasenyMail)
        {
            InitializeComponent();
            this.profilPage = profilPage;
            this.prihlasenyMail = prihlasenyMail;
        }

        private void zrusit_button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void potvrdit_button_Click(object sender, RoutedEventArgs e)
        {
            db_localdabázeTableAdapters.UzivateleTableAdapter uzivateleTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
            try
            {
                // Only the exact empty string counts as blank, so a box holding a single space
                // passes. The exception only routes control to the message below.
                if (textBoxJmeno.Text == "" || textBoxPrijmeni.Text == "" || textBoxTelcis.Text == "")
                    throw new ArgumentNullException();
                // The email, role and password stay as they are: the page looks the user up by the
                // email.
                DataRow uzivatel = uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail)[0];
                // Row positions follow the adapter's Prihlaseny query: 3 is Email, 5 is ID_role, 8
                // is Heslo and 0 is ID. Passing the stored hash back as the password makes
                // UpdateUzivateleFull keep it unchanged.
                uzivateleTableAdapter.UpdateUzivateleFull(textBoxJmeno.Text, textBoxPrijmeni.Text, uzivatel[3].ToString(), textBoxTelcis.Text, Convert.ToInt32(uzivatel[5]), uzivatel[8].ToString(), Convert.ToInt32(uzivatel[0]));
                profilPage.refreshProfil();
                this.Close();
            }
            catch (ArgumentNullException)
            {
                MessageBox.Show("Všechna povnná pole musí být vyplněna", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            db_localdabázeTableAdapters.UzivateleTableAdapter uzivateleTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
            // Expects a row for this email, since row 0 is indexed directly.
            DataRow uzivatel = uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail)[0];
            textBoxJmeno.Text = uzivatel[1].ToString();
            textBoxPrijmeni.Text = uzivatel[2].ToString();
            textBoxTelcis.Text = uzivatel[4].ToString();
        }
    }
}
