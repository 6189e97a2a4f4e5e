using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BP_IS
{
    /// <summary>
    /// Interakční logika pro DetailPermiceWindow.xaml
    /// </summary>
    public partial class DetailPermiceWindow : Window
    {
        /// <summary>
        /// Owning page; its refreshGridPermice is called after every confirm attempt so the grid
        /// behind the dialog reflects the database.
        /// </summary>
        Page_klienti pageKlienti;
        /// <summary>
        /// True selects the insert path; false makes Window_Loaded prefill the controls from the
        /// row idSelectedRowGrid2 and Potvrdit update that row.
        /// </summary>
        bool jeInsert;
        /// <summary>
        /// Key of the pass row being edited; stays 0 when the insert constructor is used.
        /// </summary>
        int idSelectedRowGrid2;

        public ObservableCollection<ComboBoxItem> cbItems { get; set; }

        /// <summary>
        /// Způsobí hodnotu při načítání Control na XAML formuláři znamená, že zobrazuje se window na Insert do databáze 
        /// </summary>
        public DetailPermiceWindow(Page_klienti pageKlienti, bool jeInsert)
        {
            // Used for insert: idSelectedRowGrid2 is left unset, so jeInsert should be true here.
            InitializeComponent();
            this.pageKlienti = pageKlienti;
            this.jeInsert = jeInsert;
        }

        /// <summary>
        /// Způsobí hodnotu při načítání Control na XAML formuláři znamená, že zobrazuje se window na Update do databáze 
        /// </summary>
        public DetailPermiceWindow(Page_klienti pageKlienti, bool jeInsert, int idSelectedRowGrid2)
        {
            // Used for editing: the id picks which pass row LoadDataFromDB reads and UpdatePermice
            // overwrites.
            InitializeComponent();
            this.pageKlienti = pageKlienti;
            this.jeInsert = jeInsert;
            this.idSelectedRowGrid2 = idSelectedRowGrid2;
        }

        // Komentář slouží k tomu, že v celém programu budou v této podstatě opakovaní kód. 
        // Z toho důvodu se vždy použije jeden popisek u Eventů a funkcí, aby ušetřeny řádky kódu.
        /// <summary>
        /// Zalamknutí Window z XAML formuláři, který je vytvořen pro zadání data do databáze nebo upravení dat v databáze
        /// </summary>
        private void zrusit_button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Kontrola, že je vyplněno v XAML formulářů a kontrola že data nevyvolavají chybu při Insert a Update
        /// </summary>
        private void potvrdit_button_Click(object sender, RoutedEventArgs e)
        {
            BP_IS.db_localdabázeTableAdapters.PermiceTableAdapter permiceTableAdapter = new BP_IS.db_localdabázeTableAdapters.PermiceTableAdapter();
            BP_IS.db_localdabázeTableAdapters.KlientiTableAdapter klientiTableAdapter = new BP_IS.db_localdabázeTableAdapters.KlientiTableAdapter();

            int idKlienta;
            if (jeInsert == true)
            {
                try
                {
                    // An empty surname or either missing date raises ArgumentNullException, which
                    // the outer catch turns into the "fill all fields" message.
                    if (textBoxPrijmeniKlienta.Text == "" || !dataPickerOd.SelectedDate.HasValue || !dataPickerDo.SelectedDate.HasValue)
                    {
                        throw new ArgumentNullException();
                    }
                    // Equal dates are rejected too because the test is >=, so a pass must span at
                    // least one day even though the message says "smaller or equal".
                    if (dataPickerOd.SelectedDate.HasValue && dataPickerDo.SelectedDate.HasValue && dataPickerOd.SelectedDate >= dataPickerDo.SelectedDate)
                    {
                        throw new Exception("Datum platnosti od musí být menší nebo stejné než datum platnosti do");
                    }

                    // A failure in lookup or insert ends here and the window stays open: an unknown
                    // surname shows "client does not exist", any other error its own message.
                    try
                    {
                        // Takes the first column of the row matching the surname; with no match
                        // Rows[0] throws, and namesakes can't be told apart, so none is taken.
                        db_localdabáze.KlientiDataTable klienti = klientiTableAdapter.GetDataByPridatKlientaPrijmeni(textBoxPrijmeniKlienta.Text);
                        if (klienti.Rows.Count > 1) throw new Exception("Příjmení " + textBoxPrijmeniKlienta.Text + " má více klientů");
                        idKlienta = Convert.ToInt32(klienti.Rows[0][0]);
                        // New passes always start with 10 rides. Dates are stored as
                        // ToShortDateString text, so their format follows the current culture.
                        permiceTableAdapter.InsertPermice(10, dataPickerOd.SelectedDate.Value.ToShortDateString(), dataPickerDo.SelectedDate.Value.ToShortDateString(), checkboxZaplaceno.IsChecked.Value, idKlienta);
                        Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex is IndexOutOfRangeException ? "Vybraný klient v systému neexistuje" : ex.Message, "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                catch (ArgumentNullException)
                {
                    MessageBox.Show("Všechna povnná pole musí být vyplněna", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                catch (Exception)
                {
                    MessageBox.Show("Datum platnosti od musí být menší nebo stejné než datum platnosti do", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                finally
                {
                    // Runs on success and on every validation or database error, so the grid is
                    // reloaded even when nothing was saved.
                    pageKlienti.refreshGridPermice();
                }
            }
            else
            {
                try
                {
                    if (textBoxPrijmeniKlienta.Text == "" || !dataPickerOd.SelectedDate.HasValue || !dataPickerDo.SelectedDate.HasValue)
                    {
                        throw new ArgumentNullException();
                    }
                    if (dataPickerOd.SelectedDate.HasValue && dataPickerDo.SelectedDate.HasValue && dataPickerOd.SelectedDate >= dataPickerDo.SelectedDate)
                    {
                        throw new Exception("Datum platnosti od musí být menší nebo stejné než datum platnosti do");
                    }

                    try
                    {
                        // With namesakes the pass keeps its own client while its surname is left as
                        // it was; another surname must belong to one client only.
                        db_localdabáze.KlientiDataTable klienti = klientiTableAdapter.GetDataByPridatKlientaPrijmeni(textBoxPrijmeniKlienta.Text);
                        db_localdabáze.PermiceDataTable permice = permiceTableAdapter.GetDataByDataByID(idSelectedRowGrid2);
                        if (klienti.Rows.Count > 1 && textBoxPrijmeniKlienta.Text != permice[0][6].ToString()) throw new Exception("Příjmení " + textBoxPrijmeniKlienta.Text + " má více klientů");
                        idKlienta = Convert.ToInt32(klienti.Rows.Count > 1 ? permice[0][5] : klienti.Rows[0][0]);
                        // Ride count comes from the visible text box; an empty box makes
                        // Convert.ToInt32 throw, which shows its own message.
                        permiceTableAdapter.UpdatePermice(Convert.ToInt32(textBoxPocetJizd.Text), dataPickerOd.SelectedDate.Value.ToShortDateString(), dataPickerDo.SelectedDate.Value.ToShortDateString(), checkboxZaplaceno.IsChecked.Value, idKlienta, idSelectedRowGrid2);
                        Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex is IndexOutOfRangeException ? "Vybraný klient v systému neexistuje" : ex.Message, "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                catch (ArgumentNullException)
                {
                    MessageBox.Show("Všechna povnná pole musí být vyplněna", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                catch (Exception)
                {
                    MessageBox.Show("Datum platnosti od musí být menší nebo stejné než datum platnosti do", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                finally
                {
                    pageKlienti.refreshGridPermice();
                }
            }
        }

        /// <summary>
        /// Funkce pro nahrání dat z databáze do XAML formuláře, když uživatel klikne na Update
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Only the edit path reads from the database; an insert opens with empty controls.
            if (jeInsert == false)
            {
                LoadDataFromDB();
            }
        }

        /// <summary>
        /// Funkce pro zadání dat do control XAML formuláři při Update 
        /// </summary>
        public void LoadDataFromDB()
        {
            BP_IS.db_localdabázeTableAdapters.PermiceTableAdapter permiceTableAdapter = new BP_IS.db_localdabázeTableAdapters.PermiceTableAdapter();

            // Each field calls GetDataByDataByID again, one query per control; column indexes 6,
            // 2, 3, 4 and 1 must match the query's column order.
            textBoxPrijmeniKlienta.Text = permiceTableAdapter.GetDataByDataByID(idSelectedRowGrid2)[0][6].ToString();
            dataPickerOd.SelectedDate = Convert.ToDateTime(permiceTableAdapter.GetDataByDataByID(idSelectedRowGrid2)[0][2]);
            dataPickerDo.SelectedDate = Convert.ToDateTime(permiceTableAdapter.GetDataByDataByID(idSelectedRowGrid2)[0][3]);
            checkboxZaplaceno.IsChecked = (bool)permiceTableAdapter.GetDataByDataByID(idSelectedRowGrid2)[0][4];
            // The ride count is shown only when editing, since inserts fix it at 10.
            labelPocetJizd.Visibility = Visibility.Visible;
            textBoxPocetJizd.Visibility = Visibility.Visible;
            textBoxPocetJizd.Text = permiceTableAdapter.GetDataByDataByID(idSelectedRowGrid2)[0][1].ToString();
        }

        /// <summary>
        /// Funkce za pomoci PreviewTextInput event kontrolu integeru v TextBox
        /// </summary>
        public static bool IsValid(string str)
        {
            int number;
            // Accepts whole numbers 0 to 100; a leading sign or surrounding spaces pass TryParse,
            // but values outside the range are rejected.
            return int.TryParse(str, out number) && number >= 0 && number <= 100;
        }
        /// <summary>
        /// Event zkontroluje, ze uživatel vkládá do textboxu z pomoci f'ce IsValid hodnotu integeru
        /// </summary>
        private void textBoxPocetJizd_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Checks the text as it would be after typing, e.g. "10" + "5" = "105" > 100 and is
            // blocked. This ignores the caret position and selection, and pasting does not go
            // through this event.
            e.Handled = !IsValid(((TextBox)sender).Text + e.Text);
        }
    }
}
