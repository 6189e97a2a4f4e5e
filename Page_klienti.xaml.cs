/*
 * Code-behind for a WPF page that shows the Klienti and Permice tables from the shared typed
 * DataSet resource "db_localdabáze" in two grids. Each radio-button handler and searchByFilter
 * refills a table through a new table adapter, using a different Fill query, and then moves the
 * matching CollectionViewSource to its first row. The combo box picks a filter field, and that
 * choice decides which input control is shown and which query searchByFilter runs. A grid
 * selection stores the id from column 0 and enables the edit and delete buttons, which later read
 * that stored id. Page_Loaded must run inside a MainWindow before the page is usable.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using BP_IS.db_localdabázeTableAdapters;
using System.Data;

namespace BP_IS
{
    /// <summary>
    /// Interaction logic for Page_klienti.xaml
    /// </summary>
    public partial class Page_klienti : Page
    {
        /// <summary>
        /// Only used to call jeClen in Page_Loaded; it is the MainWindow that hosts this page.
        /// </summary>
        MainWindow mainWindow;
        /// <summary>
        /// Passed in by the constructor and read once in Page_Loaded to decide, through
        /// mainWindow.jeClen, which buttons showPrvkyPodleRole hides.
        /// </summary>
        string prihlasenyMail;
        /// <summary>
        /// Value from column 0 of the selected Klienti row, used by smazatKlienta_button_Click.
        /// When the selection clears it keeps its last value, but the buttons that use it are
        /// disabled then.
        /// </summary>
        private int idSelectedRow;
        /// <summary>
        /// Value from column 0 of the selected Permice row, used by smazatPermice_button_Click and
        /// handed to DetailPermiceWindow in upravitPermice_button_Click.
        /// </summary>
        private int idSelectedRowGrid2;
        /// <summary>
        /// Foreground for the edit and delete buttons while a row is selected; both brushes are
        /// created once and reused by every selection handler.
        /// </summary>
        private SolidColorBrush brushWhite = new SolidColorBrush(Colors.White);
        /// <summary>
        /// Foreground for the edit and delete buttons while no row is selected (RGB 124,124,124).
        /// </summary>
        private SolidColorBrush brushGrey = new SolidColorBrush(System.Windows.Media.Color.FromRgb(124, 124, 124));
        /// <summary>
        /// The controls exist only after InitializeComponent, so wiring the Permice button handlers
        /// and checking the default radio button must come after it.
        /// </summary>
        public Page_klienti(string prihlasenyMail)
        {
            
            this.prihlasenyMail = prihlasenyMail;
            InitializeComponent();
            pridatPermice_button.Click += pridatPermice_button_Click;
            upravitPermice_button.Click += upravitPermice_button_Click;
            radiobutton_pouze_klienti.IsChecked = true;
            
           
        }

        /// <summary>
        /// Window.GetWindow returns the hosting window, and the cast throws if that window is not a
        /// MainWindow. If the page is not in any window, the null result fails at the jeClen call,
        /// so this page must be shown inside MainWindow.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            mainWindow = (MainWindow)Window.GetWindow(this);
            showPrvkyPodleRole(mainWindow.jeClen(prihlasenyMail));
            // Every handler on this page fetches this same resource instance. Each Fill therefore
            // replaces the rows that both CollectionViewSources and their grids present.
            db_localdabáze db_LocaldabázeDataSet = ((db_localdabáze)(this.FindResource("db_localdabáze")));
            // Load data into the table Klienti. You can modify this code as needed.
            KlientiTableAdapter db_LocaldabázeDataSetKlientiTableAdapter = new KlientiTableAdapter();
            db_LocaldabázeDataSetKlientiTableAdapter.Fill(db_LocaldabázeDataSet.Klienti);
            System.Windows.Data.CollectionViewSource klientiViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("klientiViewSource")));
            // Makes the first row current. If the query returns no rows, there is no current item.
            klientiViewSource.View.MoveCurrentToFirst();
            // Load data into the table Permice. You can modify this code as needed.
            PermiceTableAdapter db_LocaldabázeDataSetPermiceTableAdapter = new PermiceTableAdapter();
            // The Permice grid starts with the same query that
            // radiobutton_aktualní_permice_Checked and refreshGridPermice use.
            db_LocaldabázeDataSetPermiceTableAdapter.FillByAktivniPermice(db_LocaldabázeDataSet.Permice);
            System.Windows.Data.CollectionViewSource permiceViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("permiceViewSource")));
            permiceViewSource.View.MoveCurrentToFirst();

            // All three filter inputs stay hidden until comboBoxFilter_DropDownClosed shows the
            // one that fits the chosen field.
            vybrane_filter_datum.Visibility = Visibility.Hidden;
            checkbox_filter_zaplaceno.Visibility = Visibility.Hidden;
            textBoxFilter.Visibility = Visibility.Hidden;
            
            // Grey because no row is selected yet; showPrvkyPodleRole has already set IsEnabled to
            // false for these buttons.
            smazatKlienta_button.Foreground = brushGrey;
            upravitKlienta_button.Foreground = brushGrey;

        }

        /// <summary>
        /// Loads the clients returned by FillByKlientiPlatnaPermice, then resets the filter UI to
        /// its collapsed 250-wide state. Setting SelectedIndex to 0 in code does not raise
        /// DropDownClosed, so no searchByFilter follows and this list stays shown.
        /// </summary>
        private void radiobutton_activeklienti_Checked(object sender, RoutedEventArgs e)
        {
            db_localdabáze db_LocaldabázeDataSet = ((db_localdabáze)(this.FindResource("db_localdabáze")));
            // Load data into the table Klienti. You can modify this code as needed.
            KlientiTableAdapter db_LocaldabázeDataSetKlientiTableAdapter = new KlientiTableAdapter();
            db_LocaldabázeDataSetKlientiTableAdapter.FillByKlientiPlatnaPermice(db_LocaldabázeDataSet.Klienti);
            System.Windows.Data.CollectionViewSource klientiViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("klientiViewSource")));
            klientiViewSource.View.MoveCurrentToFirst();
            textBoxFilter.Visibility = Visibility.Hidden;
            vybrane_filter_datum.Visibility = Visibility.Hidden;
            checkbox_filter_zaplaceno.Visibility = Visibility.Hidden;
            borderFiltr.Width = 250;
            comboBoxFilter.SelectedIndex = 0;

        }

        /// <summary>
        /// Same steps as radiobutton_activeklienti_Checked, but the Klienti rows come from
        /// FillByKlientiBezPlatnePermice.
        /// </summary>
        private void radiobutton_ipermice_Checked(object sender, RoutedEventArgs e)
        {
            db_localdabáze db_LocaldabázeDataSet = ((db_localdabáze)(this.FindResource("db_localdabáze")));
            // Load data into the table Klienti. You can modify this code as needed.
            KlientiTableAdapter db_LocaldabázeDataSetKlientiTableAdapter = new KlientiTableAdapter();
            db_LocaldabázeDataSetKlientiTableAdapter.FillByKlientiBezPlatnePermice(db_LocaldabázeDataSet.Klienti);
            System.Windows.Data.CollectionViewSource klientiViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("klientiViewSource")));
            klientiViewSource.View.MoveCurrentToFirst();
            textBoxFilter.Visibility = Visibility.Hidden;
            vybrane_filter_datum.Visibility = Visibility.Hidden;
            checkbox_filter_zaplaceno.Visibility = Visibility.Hidden;
            borderFiltr.Width = 250;
            comboBoxFilter.SelectedIndex = 0;
        }

        /// <summary>
        /// Same steps as the other client radio handlers, with the unfiltered Fill; this is also
        /// the list Page_Loaded and the else branch of searchByFilter load.
        /// </summary>
        private void radiobutton_pouze_klienti_Checked(object sender, RoutedEventArgs e)
        {
            db_localdabáze db_LocaldabázeDataSet = ((db_localdabáze)(this.FindResource("db_localdabáze")));
            // Load data into the table Klienti. You can modify this code as needed.
            KlientiTableAdapter db_LocaldabázeDataSetKlientiTableAdapter = new KlientiTableAdapter();
            db_LocaldabázeDataSetKlientiTableAdapter.Fill(db_LocaldabázeDataSet.Klienti);
            System.Windows.Data.CollectionViewSource klientiViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("klientiViewSource")));
            klientiViewSource.View.MoveCurrentToFirst();
            textBoxFilter.Visibility = Visibility.Hidden;
            vybrane_filter_datum.Visibility = Visibility.Hidden;
            checkbox_filter_zaplaceno.Visibility = Visibility.Hidden;
            borderFiltr.Width = 250;
            comboBoxFilter.SelectedIndex = 0;

        }

 
        /// <summary>
        /// Unlike the other three client radio handlers, this one leaves the filter inputs, border
        /// width and combo box selection as they are. comboBoxFilter_DropDownClosed unchecks this
        /// button for every field.
        /// </summary>
        private void radiobutton_klientiHistorie_Checked(object sender, RoutedEventArgs e)
        {
            db_localdabáze db_LocaldabázeDataSet = ((db_localdabáze)(this.FindResource("db_localdabáze")));
            // Load data into the table Klienti. You can modify this code as needed.
            KlientiTableAdapter db_LocaldabázeDataSetKlientiTableAdapter = new KlientiTableAdapter();
            db_LocaldabázeDataSetKlientiTableAdapter.FillByKlientiHistoriePermic(db_LocaldabázeDataSet.Klienti);
            System.Windows.Data.CollectionViewSource klientiViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("klientiViewSource")));
            klientiViewSource.View.MoveCurrentToFirst();
        }

        /// <summary>
        /// When jeClen is true, all six add, edit and delete buttons are hidden. In both cases the
        /// four edit and delete buttons start disabled and are enabled only by
        /// gridKlienti_SelectionChanged or gridPermice_SelectionChanged once a row is selected; the
        /// two add buttons keep their enabled state.
        /// </summary>
        public void showPrvkyPodleRole(bool jeClen)
        {
           if (jeClen)
            {
                pridatKlienta_button.Visibility = Visibility.Hidden;
                upravitKlienta_button.Visibility = Visibility.Hidden;
                smazatKlienta_button.Visibility = Visibility.Hidden;
                pridatPermice_button.Visibility = Visibility.Hidden;
                upravitPermice_button.Visibility = Visibility.Hidden;
                smazatPermice_button.Visibility = Visibility.Hidden;
            }
            smazatKlienta_button.IsEnabled = false;
            upravitKlienta_button.IsEnabled = false;
            smazatPermice_button.IsEnabled = false;
            upravitPermice_button.IsEnabled = false;
        }

        /// <summary>
        /// Replaces the Permice rows with FillByHistoriePermic; the Klienti grid is not touched.
        /// </summary>
        private void radiobutton_historiepermic_Checked(object sender, RoutedEventArgs e)
        {
            db_localdabáze db_LocaldabázeDataSet = ((db_localdabáze)(this.FindResource("db_localdabáze")));
            // Load data into the table Permice. You can modify this code as needed.
            PermiceTableAdapter db_LocaldabázeDataSetPermiceTableAdapter = new PermiceTableAdapter();
            db_LocaldabázeDataSetPermiceTableAdapter.FillByHistoriePermic(db_LocaldabázeDataSet.Permice);
            System.Windows.Data.CollectionViewSource permiceViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("permiceViewSource")));
            permiceViewSource.View.MoveCurrentToFirst();
        }

        /// <summary>
        /// Restores the Permice rows to FillByAktivniPermice, the same list Page_Loaded and
        /// refreshGridPermice load.
        /// </summary>
        private void radiobutton_aktualní_permice_Checked(object sender, RoutedEventArgs e)
        {
            db_localdabáze db_LocaldabázeDataSet = ((db_localdabáze)(this.FindResource("db_localdabáze")));
            // Load data into the table Permice. You can modify this code as needed.
            PermiceTableAdapter db_LocaldabázeDataSetPermiceTableAdapter = new PermiceTableAdapter();
            db_LocaldabázeDataSetPermiceTableAdapter.FillByAktivniPermice(db_LocaldabázeDataSet.Permice);
            System.Windows.Data.CollectionViewSource permiceViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("permiceViewSource")));
            permiceViewSource.View.MoveCurrentToFirst();
        }

        /// <summary>
        /// Each if compares the combo text with one field label, so at most one block runs. Text
        /// fields show textBoxFilter, the two date fields show vybrane_filter_datum, and
        /// "Zaplaceno" shows the checkbox. Every field widens borderFiltr from 250 to 428. Text
        /// that matches no label and is not empty changes no control. Example: switching from
        /// "Jméno" to "Zaplaceno" hides the text box, so the final condition holds and
        /// searchByFilter runs at once with the checkbox's current state.
        /// </summary>
        private void comboBoxFilter_DropDownClosed(object sender, EventArgs e)
        {
            radiobutton_klientiHistorie.IsChecked = false;

            if (comboBoxFilter.Text == "Jméno")
            {

                vybrane_filter_datum.Visibility = Visibility.Hidden;
                checkbox_filter_zaplaceno.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 428;
                // Clears the status radio buttons so none looks active while a field filter
                // replaces the list; radiobutton_klientiHistorie is cleared above for every field.
                radiobutton_pouze_klienti.IsChecked = false;
                radiobutton_activeklienti.IsChecked = false;
                radiobutton_ipermice.IsChecked = false;
            }
            if (comboBoxFilter.Text == "Příjmení")
            {
              

                vybrane_filter_datum.Visibility = Visibility.Hidden;
                checkbox_filter_zaplaceno.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 428;
                radiobutton_pouze_klienti.IsChecked = false;
                radiobutton_activeklienti.IsChecked = false;
                radiobutton_ipermice.IsChecked = false;
            }
            if (comboBoxFilter.Text == "Telefonní číslo")
            {

                vybrane_filter_datum.Visibility = Visibility.Hidden;
                checkbox_filter_zaplaceno.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 428;
                radiobutton_pouze_klienti.IsChecked = false;
                radiobutton_activeklienti.IsChecked = false;
                radiobutton_ipermice.IsChecked = false;
            }
            if (comboBoxFilter.Text == "Email")
            {


                vybrane_filter_datum.Visibility = Visibility.Hidden;
                checkbox_filter_zaplaceno.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 428;
                radiobutton_pouze_klienti.IsChecked = false;
                radiobutton_activeklienti.IsChecked = false;
                radiobutton_ipermice.IsChecked = false;
            }
            if (comboBoxFilter.Text == "Další informace")
            {


                vybrane_filter_datum.Visibility = Visibility.Hidden;
                checkbox_filter_zaplaceno.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 428;
                radiobutton_pouze_klienti.IsChecked = false;
                radiobutton_activeklienti.IsChecked = false;
                radiobutton_ipermice.IsChecked = false;
            }
            if (comboBoxFilter.Text == "Permice platná od")
            {


                vybrane_filter_datum.Visibility = Visibility.Visible;
                checkbox_filter_zaplaceno.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Hidden;
                borderFiltr.Width = 428;
                radiobutton_pouze_klienti.IsChecked = false;
                radiobutton_activeklienti.IsChecked = false;
                radiobutton_ipermice.IsChecked = false;
            }
            if (comboBoxFilter.Text == "Permice platná do")
            {

                vybrane_filter_datum.Visibility = Visibility.Visible;
                checkbox_filter_zaplaceno.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Hidden;
                borderFiltr.Width = 428;
                radiobutton_pouze_klienti.IsChecked = false;
                radiobutton_activeklienti.IsChecked = false;
                radiobutton_ipermice.IsChecked = false;
            }
            if (comboBoxFilter.Text == "Zaplaceno")
            {

                vybrane_filter_datum.Visibility = Visibility.Hidden;
                checkbox_filter_zaplaceno.Visibility = Visibility.Visible;
                textBoxFilter.Visibility = Visibility.Hidden;
                borderFiltr.Width = 428;
                radiobutton_pouze_klienti.IsChecked = false;
                radiobutton_activeklienti.IsChecked = false;
                radiobutton_ipermice.IsChecked = false;
            }
            // An empty selection collapses the filter back to 250 and marks the unfiltered client
            // list as checked. Because the text box is hidden, the search below then runs the else
            // branch of searchByFilter, which loads all clients.
            if(comboBoxFilter.Text == "")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                checkbox_filter_zaplaceno.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Hidden;
                borderFiltr.Width = 250;
                radiobutton_pouze_klienti.IsChecked = true;
            }
            // Runs right away after the field changes, unless a text field still shows the
            // placeholder. For the two date fields with no date picked, this falls through to the
            // else branch and loads all clients.
            if (textBoxFilter.Visibility != Visibility.Visible || textBoxFilter.Text != "Vložte filtr") searchByFilter();
        }

        /// <summary>
        /// Clears the "Vložte filtr" placeholder on focus; text typed before stays. Clearing it
        /// raises TextChanged, so a search runs with an empty string.
        /// </summary>
        private void textBoxFilter_GotFocus(object sender, RoutedEventArgs e)
        {
            if (textBoxFilter.Text == "Vložte filtr") textBoxFilter.Text = "";
        }

        /// <summary>
        /// Fires both when the box is shown and when it is hidden. Setting the placeholder raises
        /// TextChanged, which runs no search for it.
        /// </summary>
        private void textBoxFilter_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            textBoxFilter.Text = "Vložte filtr";
        }

        /// <summary>
        /// Searches on every keystroke, so each character sent to the database runs a new Fill;
        /// the placeholder is no filter.
        /// </summary>
        private void textBoxFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (textBoxFilter.Text != "Vložte filtr") searchByFilter();
        }


        /// <summary>
        /// Any new date runs a search, but searchByFilter uses the date only when the combo shows
        /// one of the two date fields. If the date is cleared, HasValue is false, and those fields
        /// fall through to the unfiltered Fill.
        /// </summary>
        private void vybrane_filter_datum_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            searchByFilter();
        }

        /// <summary>
        /// Unchecking searches too, so FillByFiltrZaplaceno runs with false as well as with true.
        /// </summary>
        private void checkbox_filter_zaplaceno_Unchecked(object sender, RoutedEventArgs e)
        {
            searchByFilter();
        }

        /// <summary>
        /// Dispatches on comboBoxFilter.Text through an else-if chain, so only one query runs. The
        /// text fields pass textBoxFilter.Text unchanged, including the empty string left after the
        /// placeholder is cleared on focus. The date fields run only when a date is picked. Any
        /// other text, including empty, loads all clients. The radio buttons are not changed here.
        /// </summary>
        public void searchByFilter()
        {
            db_localdabáze db_LocaldabázeDataSet = ((db_localdabáze)(this.FindResource("db_localdabáze")));
            
            if (comboBoxFilter.Text == "Jméno")
            {
                // Load data into the table Klienti. You can modify this code as needed.
                KlientiTableAdapter db_LocaldabázeDataSetKlientiTableAdapter = new KlientiTableAdapter();
                // Each text-field branch differs only in the adapter query it calls; the search
                // string goes to the query as typed.
                db_LocaldabázeDataSetKlientiTableAdapter.FillByFiltrJmeno(db_LocaldabázeDataSet.Klienti, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource klientiViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("klientiViewSource")));
                klientiViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Příjmení")
            {
                // Load data into the table Klienti. You can modify this code as needed.
                KlientiTableAdapter db_LocaldabázeDataSetKlientiTableAdapter = new KlientiTableAdapter();
                db_LocaldabázeDataSetKlientiTableAdapter.FillByFiltrPrijmeni(db_LocaldabázeDataSet.Klienti, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource klientiViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("klientiViewSource")));
                klientiViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Telefonní číslo")
            {
                // Load data into the table Klienti. You can modify this code as needed.
                KlientiTableAdapter db_LocaldabázeDataSetKlientiTableAdapter = new KlientiTableAdapter();
                db_LocaldabázeDataSetKlientiTableAdapter.FillByFiltrTelcis(db_LocaldabázeDataSet.Klienti, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource klientiViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("klientiViewSource")));
                klientiViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Email")
            {
                // Load data into the table Klienti. You can modify this code as needed.
                KlientiTableAdapter db_LocaldabázeDataSetKlientiTableAdapter = new KlientiTableAdapter();
                db_LocaldabázeDataSetKlientiTableAdapter.FillByFiltrEmail(db_LocaldabázeDataSet.Klienti, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource klientiViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("klientiViewSource")));
                klientiViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Další informace")
            {
                // Load data into the table Klienti. You can modify this code as needed.
                KlientiTableAdapter db_LocaldabázeDataSetKlientiTableAdapter = new KlientiTableAdapter();
                db_LocaldabázeDataSetKlientiTableAdapter.FillByFiltrPoznamka(db_LocaldabázeDataSet.Klienti, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource klientiViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("klientiViewSource")));
                klientiViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Permice platná od" && vybrane_filter_datum.SelectedDate.HasValue)
            {
                // Load data into the table Klienti. You can modify this code as needed.
                KlientiTableAdapter db_LocaldabázeDataSetKlientiTableAdapter = new KlientiTableAdapter();
                // ToShortDateString formats with the current culture, so the string this query
                // receives depends on the machine's regional settings.
                db_LocaldabázeDataSetKlientiTableAdapter.FillByFiltrPlatneod(db_LocaldabázeDataSet.Klienti, vybrane_filter_datum.SelectedDate.Value.ToShortDateString());
                System.Windows.Data.CollectionViewSource klientiViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("klientiViewSource")));
                klientiViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Permice platná do" && vybrane_filter_datum.SelectedDate.HasValue)
            {
                // Load data into the table Klienti. You can modify this code as needed.
                KlientiTableAdapter db_LocaldabázeDataSetKlientiTableAdapter = new KlientiTableAdapter();
                // Same culture-dependent short date string as the "Permice platná od" branch,
                // passed to FillByFiltrPlatneDo.
                db_LocaldabázeDataSetKlientiTableAdapter.FillByFiltrPlatneDo(db_LocaldabázeDataSet.Klienti, vybrane_filter_datum.SelectedDate.Value.ToShortDateString());
                System.Windows.Data.CollectionViewSource klientiViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("klientiViewSource")));
                klientiViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Zaplaceno")
            {
                // Load data into the table Klienti. You can modify this code as needed.
                KlientiTableAdapter db_LocaldabázeDataSetKlientiTableAdapter = new KlientiTableAdapter();
                // IsChecked.Value requires the checkbox to hold true or false; a null
                // (indeterminate) state would throw InvalidOperationException here.
                db_LocaldabázeDataSetKlientiTableAdapter.FillByFiltrZaplaceno(db_LocaldabázeDataSet.Klienti, checkbox_filter_zaplaceno.IsChecked.Value);
                System.Windows.Data.CollectionViewSource klientiViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("klientiViewSource")));
                klientiViewSource.View.MoveCurrentToFirst();
            }
            else
            {
                // Load data into the table Klienti. You can modify this code as needed.
                KlientiTableAdapter db_LocaldabázeDataSetKlientiTableAdapter = new KlientiTableAdapter();
                // Reached for an empty or unknown field, and for a date field with no date picked.
                db_LocaldabázeDataSetKlientiTableAdapter.Fill(db_LocaldabázeDataSet.Klienti);
                System.Windows.Data.CollectionViewSource klientiViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("klientiViewSource")));
                klientiViewSource.View.MoveCurrentToFirst();
            }               
        }

        private void checkbox_filter_zaplaceno_Checked(object sender, RoutedEventArgs e)
        {
            searchByFilter();
        }

        /// <summary>
        /// This is the handler wired in XAML for Checked; checkbox_filter_zaplaceno_Checked above is
        /// not wired and does the same thing.
        /// </summary>
        private void checkbox_filter_zaplaceno_Checked_1(object sender, RoutedEventArgs e)
        {
            searchByFilter();
        }

        /// <summary>
        /// SelectedItem is null when nothing is selected, for example after a refill clears the
        /// selection. In that case the buttons grey out and idSelectedRow keeps its old value.
        /// </summary>
        private void gridKlienti_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataGrid dataGrid = (sender as DataGrid);
            DataRowView rowView = dataGrid.SelectedItem as DataRowView;
          
            if (rowView != null)
            {
                // Column 0 must hold a value whose string form parses as an Int32; otherwise
                // Convert.ToInt32 throws.
                this.idSelectedRow = Convert.ToInt32(rowView[0].ToString());
                smazatKlienta_button.Foreground = brushWhite;
                upravitKlienta_button.Foreground = brushWhite;
                smazatKlienta_button.IsEnabled = true;
                upravitKlienta_button.IsEnabled = true;

            }
            else
            {
                smazatKlienta_button.Foreground = brushGrey;
                upravitKlienta_button.Foreground = brushGrey;
                smazatKlienta_button.IsEnabled = false;
                upravitKlienta_button.IsEnabled = false;
            }
        }


        /// <summary>
        /// Mirrors gridKlienti_SelectionChanged for the Permice grid: it stores idSelectedRowGrid2
        /// and toggles the Permice edit and delete buttons.
        /// </summary>
        private void gridPermice_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataGrid dataGrid = (sender as DataGrid);
            DataRowView rowView = dataGrid.SelectedItem as DataRowView;

            if (rowView != null)
            {
                // Column 0 must hold a value whose string form parses as an Int32.
                this.idSelectedRowGrid2 = Convert.ToInt32(rowView[0].ToString());
                smazatPermice_button.Foreground = brushWhite;
                upravitPermice_button.Foreground = brushWhite;
                smazatPermice_button.IsEnabled = true;
                upravitPermice_button.IsEnabled = true;
            }
            else
            {
                smazatPermice_button.Foreground = brushGrey;
                upravitPermice_button.Foreground = brushGrey;
                smazatPermice_button.IsEnabled = false;
                upravitPermice_button.IsEnabled = false;
            }
        }

        /// <summary>
        /// Runs only after the user confirms with OK; Cancel or closing the box does nothing. The
        /// delete uses idSelectedRow, which the button's enabled state ties to a current selection.
        /// </summary>
        private void smazatKlienta_button_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Opravdu chcete vybraný záznam smazat ? Tato operace nejde vrátit.", "Smazat vybraný záznam ?", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
            if (result == MessageBoxResult.OK)
            {
                db_localdabáze db_LocaldabázeDataSet = ((db_localdabáze)(this.FindResource("db_localdabáze")));
                KlientiTableAdapter db_LocaldabázeDataSetKlientiTableAdapter = new KlientiTableAdapter();
                try
                {
                    // Deletes by id, then reloads every client with the plain Fill whatever list
                    // or filter was shown before. The radio buttons are then set so
                    // radiobutton_pouze_klienti matches that list.
                    db_LocaldabázeDataSetKlientiTableAdapter.DeleteKlienti(this.idSelectedRow);
                    db_LocaldabázeDataSetKlientiTableAdapter.Fill(db_LocaldabázeDataSet.Klienti);
                    System.Windows.Data.CollectionViewSource klientiViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("klientiViewSource")));
                    klientiViewSource.View.MoveCurrentToFirst();
                    radiobutton_pouze_klienti.IsChecked = true;
                    radiobutton_activeklienti.IsChecked = false;
                    radiobutton_ipermice.IsChecked = false;
                    radiobutton_klientiHistorie.IsChecked = false;
                }
                catch (Exception Ex)
                {
                    // Any exception from the delete or the refill lands here, and the same "in use
                    // elsewhere" text is shown with the exception message appended.
                    MessageBox.Show("Záznam je používán i na jiném místě " + Ex.Message, "Záznam nelze smazat", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Same confirmation as the client delete; the Permice row is chosen by idSelectedRowGrid2.
        /// </summary>
        private void smazatPermice_button_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Opravdu chcete vybraný záznam smazat ? Tato operace nejde vrátit.", "Smazat vybraný záznam ?", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
            if (result == MessageBoxResult.OK)
            {
                PermiceTableAdapter db_LocaldabázeDataSetPermiceTableAdapter = new PermiceTableAdapter();
                try
                {
                    db_LocaldabázeDataSetPermiceTableAdapter.DeletePermice(idSelectedRowGrid2);
                    // After a delete the grid always returns to the active Permice list, even if
                    // the history list was shown.
                    refreshGridPermice();
                }
                catch (Exception Ex)
                {
                    MessageBox.Show("Záznam je používán i na jiném místě " + Ex.Message, "Záznam nelze smazat", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Reloads the pass grid after a delete or a pass dialog.
        /// </summary>
        public void refreshGridPermice()
        {
            db_localdabáze db_LocaldabázeDataSet = ((db_localdabáze)(this.FindResource("db_localdabáze")));
            PermiceTableAdapter db_LocaldabázeDataSetPermiceTableAdapter = new PermiceTableAdapter();
            db_LocaldabázeDataSetPermiceTableAdapter.FillByAktivniPermice(db_LocaldabázeDataSet.Permice);
            System.Windows.Data.CollectionViewSource permiceViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("permiceViewSource")));
            permiceViewSource.View.MoveCurrentToFirst();
            // Keeps the radio buttons in step with the FillByAktivniPermice list just loaded.
            radiobutton_aktualní_permice.IsChecked = true;
            radiobutton_historiepermic.IsChecked = false;
        }

        private void pridatPermice_button_Click(object sender, RoutedEventArgs e)
        {
            // Passes this page and true to the window, with no id. Show is not modal, so the page
            // stays usable while the window is open.
            new DetailPermiceWindow(this, true).Show();
        }

        private void upravitPermice_button_Click(object sender, RoutedEventArgs e)
        {
            // Passes false together with idSelectedRowGrid2. The int is copied by value at click
            // time, so selecting another row later does not change the id the open window
            // received.
            new DetailPermiceWindow(this, false, idSelectedRowGrid2).Show();
        }
    }
}
