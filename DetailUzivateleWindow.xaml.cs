/*
 * Shows a dialog, opened from Page_cleni, that creates a user through InsertUzivatel or overwrites
 * user idSelectedRow through UpdateUzivateleFull, chosen by jeInsert. Both paths run the same
 * checks, in the same order: required fields, an @ in the email, and matching passwords; each
 * failure throws an exception whose type picks the message. The phone box is filtered keystroke by
 * keystroke through IsValid. In edit mode Window_Loaded fills the form from the stored row, and
 * every confirm attempt ends by refreshing the Page_cleni grid in a finally block.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BP_IS
{
    /// <summary>
    /// Interaction logic for DetailUzivateleWindow.xaml
    /// </summary>
    public partial class DetailUzivateleWindow : Window
    {
        private Page_cleni pageCleni;
        /// <summary>
        /// Set only by the three-argument constructor; read by the update path and LoadDataFromDB.
        /// </summary>
        private int idSelectedRow;
        private bool jeInsert;

        public DetailUzivateleWindow(Page_cleni pageCleni, bool jeInsert)
        {
            InitializeComponent();
            this.pageCleni = pageCleni;
            this.jeInsert = jeInsert;
        }

        public DetailUzivateleWindow(Page_cleni pageCleni, bool jeInsert, int idSelectedRow)
        {
            InitializeComponent();
            this.pageCleni = pageCleni;
            this.jeInsert = jeInsert;
            this.idSelectedRow = idSelectedRow;
        }

        private void zrusit_button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void potvrdit_button_Click(object sender, RoutedEventArgs e)
        {
            db_localdabázeTableAdapters.UzivateleTableAdapter uzivateleTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();

            if (jeInsert == true)
            {
                try
                {
                    // Only empty strings are refused; the password boxes are not part of this
                    // check, so an empty password passes when both boxes are empty.
                    if (textBoxJmeno.Text == "" || textBoxPrijmeni.Text == "" || textBoxEmail.Text == "" || textBoxTelcis.Text == "")
                        throw new ArgumentNullException();
                    // Only the presence of @ is checked, so "a@" passes.
                    if (!textBoxEmail.Text.Contains("@"))
                        throw new FormatException();
                    // A plain Exception, so its message reaches the last catch and is shown as is.
                    if(passwordbox.Password != passwordboxZnovu.Password)
                    {
                        throw new Exception("Zadaná hesla nejsou stejná");
                    }
                    int jevedouci = 2; // 1 - vedoucí 2 - není vedoucí
                    if(checkboxJeVedouci.IsChecked == true) { jevedouci = 1; }
                    else { jevedouci = 2; }             

                    // Both password boxes have already matched, so either one could be passed.
                    uzivateleTableAdapter.InsertUzivatel(textBoxJmeno.Text, textBoxPrijmeni.Text, textBoxEmail.Text, textBoxTelcis.Text, jevedouci, passwordbox.Password);
                    this.Close();
                }
                catch (ArgumentNullException)
                {
                    MessageBox.Show("Všechna povnná pole musí být vyplněna", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                catch (FormatException)
                {
                    MessageBox.Show("Pole emai musí obsahovat znak @", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                finally
                {
                    // Runs on success, after Close, as well as after any shown error.
                    pageCleni.refreshGridCleni();
                }
            }
            else
            {
                try
                {
                    if (textBoxJmeno.Text == "" || textBoxPrijmeni.Text == "" || textBoxEmail.Text == "" || textBoxTelcis.Text == "")
                        throw new ArgumentNullException();
                    if (!textBoxEmail.Text.Contains("@"))
                        throw new FormatException();
                    if (passwordbox.Password != passwordboxZnovu.Password)
                    {
                        throw new Exception("Zadaná hesla nejsou stejná");
                    }
                    int jevedouci = 2;
                    if (checkboxJeVedouci.IsChecked == true) { jevedouci = 1; }
                    else { jevedouci = 2; }
                    // Every column is rewritten, including the password taken from the boxes,
                    // which LoadDataFromDB filled with the stored value.
                    uzivateleTableAdapter.UpdateUzivateleFull(textBoxJmeno.Text, textBoxPrijmeni.Text, textBoxEmail.Text, textBoxTelcis.Text, jevedouci, passwordbox.Password, idSelectedRow);
                    this.Close();
                }
                catch (ArgumentNullException)
                {
                    MessageBox.Show("Všechna povnná pole musí být vyplněna", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                catch (FormatException)
                {
                    MessageBox.Show("Pole emai musí obsahovat znak @", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                finally
                {
                    pageCleni.refreshGridCleni();
                }

            }
        }

        /// <summary>
        /// True only when the whole string parses as an int from 1 to 999999999, so at most nine
        /// digits that are not all zero: "0" fails, "10" passes, and a tenth digit either exceeds
        /// the limit or overflows int.
        /// </summary>
        public static bool IsValid(string str)
        {
            int i;
            return int.TryParse(str, out i) && i >=1 && i <= 999999999;
        }



        private void textBoxTelcis_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Judges the box text with the new input appended at the end, whatever the caret
            // position, and setting Handled drops keystrokes that would make it invalid.
            e.Handled = !IsValid(((TextBox)sender).Text + e.Text);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if(jeInsert == false)
            {
                LoadDataFromDB();
            }
        }
        
        /// <summary>
        /// Queries GetDataByID once per field: columns 1 to 4 fill the text boxes, column 7 fills
        /// both password boxes so that they match unless changed, and column 5 sets the checkbox.
        /// </summary>
        public void LoadDataFromDB()
        {
            db_localdabázeTableAdapters.UzivateleTableAdapter uzivateleTableAdapter = new BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter();

            textBoxJmeno.Text = uzivateleTableAdapter.GetDataByID(idSelectedRow)[0][1].ToString();
            textBoxPrijmeni.Text = uzivateleTableAdapter.GetDataByID(idSelectedRow)[0][2].ToString();
            textBoxEmail.Text = uzivateleTableAdapter.GetDataByID(idSelectedRow)[0][3].ToString();
            textBoxTelcis.Text = uzivateleTableAdapter.GetDataByID(idSelectedRow)[0][4].ToString();
            passwordbox.Password = uzivateleTableAdapter.GetDataByID(idSelectedRow)[0][7].ToString();
            passwordboxZnovu.Password = uzivateleTableAdapter.GetDataByID(idSelectedRow)[0][7].ToString();

            // Stored code 1 checks the box and any other value unchecks it, the same 1 or 2 coding
            // used when saving.
            int jeVedouci = Convert.ToInt32(uzivateleTableAdapter.GetDataByID(idSelectedRow)[0][5].ToString());
            if(jeVedouci == 1) { checkboxJeVedouci.IsChecked = true; }
            else { checkboxJeVedouci.IsChecked = false; }
            // Relabels the password boxes in edit mode, since what is typed there replaces the
            // stored password.
            labelHeslo1.Content = "Nové heslo"; labelHeslo2.Content = "Nové heslo znovu";
        }
    }
}
