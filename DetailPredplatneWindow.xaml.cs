using System;
using System.Windows;
using System.Windows.Controls;

namespace BP_IS
{
    /// <summary>
    /// Interakční logika pro DetailPredplatneWindow.xaml
    /// </summary>
    public partial class DetailPredplatneWindow : Window
    {
        /// <summary>
        /// Owning page; refreshGridPredplatne is called after every confirm attempt.
        /// </summary>
        Page_cleni pageCleni;
        /// <summary>
        /// Key of the subscription row being edited; 0 when the insert constructor is used.
        /// </summary>
        int idSelectedRow;
        /// <summary>
        /// True selects the insert path; false makes Window_Loaded prefill from idSelectedRow and
        /// Potvrdit update that row.
        /// </summary>
        bool jeInsert;
        /// <summary>
        /// Způsobí hodnotu při načítání Control na XAML formuláři znamená, že zobrazuje se window na Insert do databáze 
        /// </summary>
        public DetailPredplatneWindow(Page_cleni pageCleni, bool jeInsert)
        {
            // Used for insert: idSelectedRow is left unset, so jeInsert should be true here.
            InitializeComponent();
            this.pageCleni = pageCleni;
            this.jeInsert = jeInsert;
        }

        /// <summary>
        /// Způsobí hodnotu při načítání Control na XAML formuláři znamená, že zobrazuje se window na Update do databáze 
        /// </summary>
        public DetailPredplatneWindow(Page_cleni pageCleni, bool jeInsert, int idSelectedRow)
        {
            // Used for editing: the id picks which subscription row is loaded and updated.
            InitializeComponent();
            this.pageCleni = pageCleni;
            this.jeInsert = jeInsert;
            this.idSelectedRow = idSelectedRow;
        }

        // Komentář slouží k tomu, že v celém programu budou v této podstatě opakovaní kód. 
        // Z toho důvodu se vždy použije jeden popisek u Eventů a funkcí, aby ušetřeny řádky kódu.
        /// <summary>
        /// Kontrola, že je vyplněno v XAML formulářů a kontrola že data nevyvolavají chybu při Insert a Update
        /// </summary>
        private void potvrdit_button_Click(object sender, RoutedEventArgs e)
        {
            BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter uzivateleTableAdapter = new BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter();
            BP_IS.db_localdabázeTableAdapters.PredplatneTableAdapter predplatneTableAdapter = new BP_IS.db_localdabázeTableAdapters.PredplatneTableAdapter();

            int idClena;
            if (jeInsert == true)
            {
                try
                {
                    // An empty surname or either missing date raises ArgumentNullException, caught
                    // below as the "fill all fields" message.
                    if (textBoxPrijmeniClena.Text == "" || !dataPickerOd.SelectedDate.HasValue || !dataPickerDo.SelectedDate.HasValue)
                    {
                        throw new ArgumentNullException();
                    }
                    // Equal dates fail because of >=, so the start must be strictly earlier than
                    // the end.
                    if (dataPickerOd.SelectedDate.HasValue && dataPickerDo.SelectedDate.HasValue && dataPickerOd.SelectedDate >= dataPickerDo.SelectedDate)
                    {
                        throw new Exception("Datum platnosti od musí být menší nebo stejné než datum platnosti do");
                    }

                    // A failure here leaves the window open: no match is reported as "member does
                    // not exist", any other error, lookup or database write, with its own message.
                    try
                    {
                        // The member is resolved by surname from the users table; the matching
                        // row's first column is taken as the id, no match throws on Rows[0], and
                        // namesakes can't be told apart, so none is taken.
                        db_localdabáze.UzivateleDataTable clenove = uzivateleTableAdapter.GetDataPridatUzivatelePrijmeni(textBoxPrijmeniClena.Text);
                        if (clenove.Rows.Count > 1) throw new Exception("Příjmení " + textBoxPrijmeniClena.Text + " má více členů");
                        idClena = Convert.ToInt32(clenove.Rows[0][0]);
                        // Dates are stored as culture-dependent short-date text.
                        predplatneTableAdapter.InsertPredplatne(dataPickerOd.SelectedDate.Value.ToShortDateString(), dataPickerDo.SelectedDate.Value.ToShortDateString(), checkboxZaplaceno.IsChecked.Value, idClena);
                        Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex is IndexOutOfRangeException ? "Vybraný člen v systému neexistuje" : ex.Message, "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Hand);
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
                    // Runs after success and after every error, so the list is reloaded even when
                    // nothing changed.
                    pageCleni.refreshGridPredplatne();
                }
            }
            else
            {
                try
                {
                    if (textBoxPrijmeniClena.Text == "" || !dataPickerOd.SelectedDate.HasValue || !dataPickerDo.SelectedDate.HasValue)
                    {
                        throw new ArgumentNullException();
                    }
                    if (dataPickerOd.SelectedDate.HasValue && dataPickerDo.SelectedDate.HasValue && dataPickerOd.SelectedDate >= dataPickerDo.SelectedDate)
                    {
                        throw new Exception("Datum platnosti od musí být menší nebo stejné než datum platnosti do");
                    }

                    try
                    {
                        // With namesakes the subscription keeps its own member while the surname is
                        // left as it was; another surname must belong to one member only.
                        db_localdabáze.UzivateleDataTable clenove = uzivateleTableAdapter.GetDataPridatUzivatelePrijmeni(textBoxPrijmeniClena.Text);
                        db_localdabáze.PredplatneDataTable predplatne = predplatneTableAdapter.GetDataByDataByID(idSelectedRow);
                        if (clenove.Rows.Count > 1 && textBoxPrijmeniClena.Text != predplatne[0][6].ToString()) throw new Exception("Příjmení " + textBoxPrijmeniClena.Text + " má více členů");
                        idClena = Convert.ToInt32(clenove.Rows.Count > 1 ? predplatne[0][4] : clenove.Rows[0][0]);
                        // Overwrites the row idSelectedRow, including its member, with whoever the
                        // surname resolves to.
                        predplatneTableAdapter.UpdatePredplatne(dataPickerOd.SelectedDate.Value.ToShortDateString(), dataPickerDo.SelectedDate.Value.ToShortDateString(), checkboxZaplaceno.IsChecked.Value, idClena, idSelectedRow);
                        Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex is IndexOutOfRangeException ? "Vybraný člen v systému neexistuje" : ex.Message, "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Hand);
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
                    pageCleni.refreshGridPredplatne();
                } 
            }
        }

        /// <summary>
        /// Zalamknutí Window z XAML formuláři, který je vytvořen pro zadání data do databáze nebo upravení dat v databáze
        /// </summary>
        private void zrusit_button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Funkce pro zadání dat do control XAML formuláři při Update 
        /// </summary>
        public void LoadDataFromDB()
        {
            BP_IS.db_localdabázeTableAdapters.PredplatneTableAdapter predplatneTableAdapter = new BP_IS.db_localdabázeTableAdapters.PredplatneTableAdapter();

            // Each control triggers a new GetDataByDataByID query. Column 6 holds the surname and
            // 1, 2, 3 hold from, to and paid; these indexes differ from the pass query.
            textBoxPrijmeniClena.Text = predplatneTableAdapter.GetDataByDataByID(idSelectedRow)[0][6].ToString();
            dataPickerOd.SelectedDate = Convert.ToDateTime(predplatneTableAdapter.GetDataByDataByID(idSelectedRow)[0][1]);
            dataPickerDo.SelectedDate = Convert.ToDateTime(predplatneTableAdapter.GetDataByDataByID(idSelectedRow)[0][2]);
            checkboxZaplaceno.IsChecked = (bool)predplatneTableAdapter.GetDataByDataByID(idSelectedRow)[0][3];
        }

        /// <summary>
        /// Funkce pro nahrání dat z databáze do XAML formuláře, když uživatel klikne na Update
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Prefill only when editing; inserts start empty.
            if (jeInsert == false)
            {
                LoadDataFromDB();
            }
        }
    }
}
