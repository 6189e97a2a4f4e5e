/*
 * Shows a WPF dialog that creates or edits one payment record for the signed-in user. The
 * constructor picks the mode: with jeInsert true it makes a new record; otherwise it keeps a row
 * id, and Window_Loaded fills the fields from that row through LoadDataFromDB. The confirm button
 * looks up the user id from the login email, sets the expense flag from the sign of the amount,
 * and calls the adapter's insert or update method. On failure it shows a message box and the
 * window stays open. After every confirm attempt the owning overview page refreshes its grid.
 */
using System;
using System.Windows;

namespace BP_IS
{
    /// <summary>
    /// Logika interakce pro DetailPlatbyWindow.xaml
    /// </summary>
    public partial class DetailPlatbyWindow : Window
    {
        private Page_prehled pagePrehled;
        private string prihlasenyMail;
        /// <summary>
        /// Set only by the edit-mode constructor, so in insert mode it stays 0 and is not used.
        /// </summary>
        private int idSelectedRow;
        /// <summary>
        /// True sends the confirm button to InsertPlatby; false sends it to UpdatePlatby and
        /// preloads the fields on load.
        /// </summary>
        private bool jeInsert;

        public DetailPlatbyWindow(Page_prehled pagePrehled, string prihlasenyMail, bool jeInsert)
        {
            InitializeComponent();
            this.pagePrehled = pagePrehled;
            this.prihlasenyMail = prihlasenyMail;
            this.jeInsert = jeInsert;
        }

        public DetailPlatbyWindow(Page_prehled pagePrehled, string prihlasenyMail, bool jeInsert, int idSelectedRow)
        {
            InitializeComponent();
            this.pagePrehled = pagePrehled;
            this.prihlasenyMail = prihlasenyMail;
            this.jeInsert = jeInsert;
            this.idSelectedRow = idSelectedRow;
        }

        private void zrusit_button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void potvrdit_button_Click(object sender, RoutedEventArgs e)
        {
            db_localdabázeTableAdapters.PlatbyTableAdapter platbyTableAdapter = new db_localdabázeTableAdapters.PlatbyTableAdapter();
            db_localdabázeTableAdapters.UzivateleTableAdapter uzivatelTA = new db_localdabázeTableAdapters.UzivateleTableAdapter();
            // The first column of the first row matching the login email is taken as the user id.
            // This runs before any try block.
            int IDuzivatele = Convert.ToInt32(uzivatelTA.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][0]);
            bool? vydaj;
            if (jeInsert)
            {
                try
                {
                    if (Convert.ToDouble(textBoxCastka.Text) < 0)
                    {
                        vydaj = true;
                    }
                    else
                    {
                        vydaj = false;
                    }
                    try
                    {
                        // SelectedDate.Value throws when no date is picked, which the inner catch
                        // reports as a missing required field; other errors show their own message. The date is stored as a
                        // culture-dependent short date string.
                        platbyTableAdapter.InsertPlatby(Convert.ToDouble(textBoxCastka.Text), dataPickerDatum.SelectedDate.Value.ToShortDateString(), textBoxPopis.Text, IDuzivatele, vydaj);
                        this.Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex is InvalidOperationException ? "Musíte vyplnit všechna povinná pole" : ex.Message, "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                catch (FormatException)
                {

                    MessageBox.Show("Do pole \"Částka\" lze vyplnit pouze číselnou hodnotu", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                catch (Exception)
                {
                    // Catches any other failure while parsing the amount and reports it as missing
                    // required fields.
                    MessageBox.Show("Musíte vyplnit všechna povinná pole", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                try
                {
                    if (Convert.ToDouble(textBoxCastka.Text) < 0)
                    {
                        vydaj = true;
                    }
                    else
                    {
                        vydaj = false;
                    }
                    try
                    {
                        // Takes the same steps as the insert branch, but also passes idSelectedRow
                        // as the key of the row to overwrite.
                        platbyTableAdapter.UpdatePlatby(Convert.ToDouble(textBoxCastka.Text), dataPickerDatum.SelectedDate.Value.ToShortDateString(), textBoxPopis.Text, IDuzivatele, vydaj, this.idSelectedRow);
                        this.Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex is InvalidOperationException ? "Musíte vyplnit všechna povinná pole" : ex.Message, "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                catch (FormatException)
                {

                    MessageBox.Show("Do pole \"Částka\" lze vyplnit pouze číselnou hodnotu", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                catch (Exception)
                {
                    MessageBox.Show("Musíte vyplnit všechna povinná pole", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            // Runs whether or not the save succeeded, so the grid is reloaded even after an error
            // message.
            pagePrehled.refreshGrid();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Only edit mode preloads values; a new record starts with empty fields.
            if (!jeInsert)
            {
                LoadDataFromDB();
            }
        }

        public void LoadDataFromDB()
        {
            db_localdabázeTableAdapters.PlatbyTableAdapter platbyTableAdapter = new db_localdabázeTableAdapters.PlatbyTableAdapter();

            // Each field runs its own query by id. Column 1 holds the amount, 2 the date and 3 the
            // description, matching the order of the insert arguments.
            textBoxPopis.Text = platbyTableAdapter.GetDataByDataByID(idSelectedRow)[0][3].ToString();
            textBoxCastka.Text = platbyTableAdapter.GetDataByDataByID(idSelectedRow)[0][1].ToString();
            // The date was saved as a short date string, so it is parsed back with the current
            // culture.
            dataPickerDatum.SelectedDate = Convert.ToDateTime(platbyTableAdapter.GetDataByDataByID(idSelectedRow)[0][2]);
        }
    }
}
