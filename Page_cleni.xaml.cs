/*
 * Drives a WPF page that lists members and subscriptions from a typed ADO.NET DataSet found as a
 * page resource, with each grid bound through a CollectionViewSource. Every reload follows the
 * same path: a new table adapter runs a named Fill query into the shared DataSet table, then the
 * view moves to its first row. Radio options choose which member or subscription query runs, while
 * a combo box, a text box and a date picker build one member filter that searchByFilter turns into
 * a single adapter query. Grid selection stores the first-column ID of the chosen row and enables
 * edit and delete; deletes then call the public refresh methods, which reload a grid and reset its
 * radio options.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Data;

namespace BP_IS
{
    /// <summary>
    /// Logika interakce pro Page_cleni.xaml
    /// </summary>
    public partial class Page_cleni : Page
    {
        /// <summary>
        /// ID from the first column of the last selected member row, read by the member delete and
        /// the member edit window. When the selection empties it keeps its old value, but the
        /// buttons that read it are disabled then.
        /// </summary>
        int idSelectedRow;
        /// <summary>
        /// Same role for the subscriptions grid, read by the subscription delete and the
        /// subscription edit window.
        /// </summary>
        int idSelectedRowGrid2;
        /// <summary>
        /// White marks an edit or delete button as usable and grey as disabled; each place that
        /// enables or disables these buttons also sets the matching brush.
        /// </summary>
        SolidColorBrush brushWhite = new SolidColorBrush(Colors.White);
        SolidColorBrush brushGrey = new SolidColorBrush(Color.FromRgb(124, 124, 124));
        /// <summary>
        /// The add and edit buttons are attached here. Setting IsChecked after InitializeComponent
        /// raises the all-members option's Checked event once all named controls exist, before the
        /// page has loaded.
        /// </summary>
        public Page_cleni()
        {
            InitializeComponent();
            pridatCleni_button.Click += pridatCleni_button_Click;
            upravitCleni_button.Click += upravitCleni_button_Click;
            pridatPredplatne_button.Click += pridatPredplatne_button_Click;
            upravitPredplatne_button.Click += upravitPredplatne_button_Click;
            radiobutton_vsichni.IsChecked = true;
        }
        /// <summary>
        /// Loads the members with their roles and the active subscriptions into the shared DataSet.
        /// It then hides the date picker and greys out and disables both pairs of edit and delete
        /// buttons, because no row has been chosen yet; the selection handlers enable them later.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Instance ADO.NET of DataSet
            db_localdabáze dbNi = (db_localdabáze)this.FindResource("db_localdabáze");
            // Create an instance of the database table adapter of the data set
            db_localdabázeTableAdapters.UzivateleTableAdapter usersTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
            // Fill the users table
            usersTableAdapter.FillByUzivateleARole(dbNi.Uzivatele);
            // Get the view source of the table
            System.Windows.Data.CollectionViewSource usersViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("uzivateleViewSource")));
            // Move to the first record
            usersViewSource.View.MoveCurrentToFirst();
            // Create an instance of the database table adapter of the data set
            db_localdabázeTableAdapters.PredplatneTableAdapter dtTableAdapter = new db_localdabázeTableAdapters.PredplatneTableAdapter();
            // Fill the subscriptions table
            dtTableAdapter.FillByPredplatneAktivni(dbNi.Predplatne);
            // Get the view source of the table
            System.Windows.Data.CollectionViewSource predplatneViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("predplatneViewSource")));
            // Move to the first record
            predplatneViewSource.View.MoveCurrentToFirst();

            // The date picker is shown only when a date option is picked in the filter combo.
            vybrane_filter_datum.Visibility = System.Windows.Visibility.Hidden;
            smazatPredplatne_button.Foreground = brushGrey;
            upravitPredplatne_button.Foreground = brushGrey;
            smazatCleni_button.Foreground = brushGrey;
            upravitCleni_button.Foreground = brushGrey;
            // Keeping these disabled stops a click from reading an ID field that has never been
            // set and still holds 0.
            upravitCleni_button.IsEnabled = false;
            smazatCleni_button.IsEnabled = false;
            upravitPredplatne_button.IsEnabled = false;
            smazatPredplatne_button.IsEnabled = false;
        }
        /// <summary>
        /// Subscription option: refills the Predplatne table with FillByPredplatneAktivni, the same
        /// query that Page_Loaded and refreshGridPredplatne use.
        /// </summary>
        private void radiobutton_aktualní_predplatna_Checked(object sender, RoutedEventArgs e)
        {
            // Create an instance of the database table adapter of the data set
            db_localdabáze dbNi = (db_localdabáze)this.FindResource("db_localdabáze");
            db_localdabázeTableAdapters.PredplatneTableAdapter dtTableAdapter = new db_localdabázeTableAdapters.PredplatneTableAdapter();
            // Filling the shared table changes what the grid bound to predplatneViewSource shows,
            // so the most recent query decides its rows.
            dtTableAdapter.FillByPredplatneAktivni(dbNi.Predplatne);
            System.Windows.Data.CollectionViewSource predplatneViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("predplatneViewSource")));
            predplatneViewSource.View.MoveCurrentToFirst();
        }
        /// <summary>
        /// Subscription option: refills the same Predplatne table with
        /// FillByUzivateleVsechnyPredplatne. Both subscription options share one grid, and the
        /// option checked last decides its rows.
        /// </summary>
        private void radiobutton_historiepredpl_Checked(object sender, RoutedEventArgs e)
        {
            // Create an instance of the database table adapter of the data set
            db_localdabáze dbNi = (db_localdabáze)this.FindResource("db_localdabáze");
            db_localdabázeTableAdapters.PredplatneTableAdapter dt = new db_localdabázeTableAdapters.PredplatneTableAdapter();
            dt.FillByUzivateleVsechnyPredplatne(dbNi.Predplatne);
            System.Windows.Data.CollectionViewSource predplatneViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("predplatneViewSource")));
            predplatneViewSource.View.MoveCurrentToFirst();
        }
        /// <summary>
        /// Member option: reloads the members with FillByUzivateleARole and clears the filter
        /// controls. Both inputs are hidden, the border goes back to its narrow width of 250, and
        /// the combo returns to its first item.
        /// </summary>
        private void radiobutton_vsichni_Checked(object sender, RoutedEventArgs e)
        {
            // Create an instance of the database table adapter of the data set
            db_localdabáze dbNi = (db_localdabáze)this.FindResource("db_localdabáze");
            db_localdabázeTableAdapters.UzivateleTableAdapter usersTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
            usersTableAdapter.FillByUzivateleARole(dbNi.Uzivatele);
            System.Windows.Data.CollectionViewSource usersViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("uzivateleViewSource")));
            usersViewSource.View.MoveCurrentToFirst();
            // If the box was visible, hiding it raises IsVisibleChanged, which puts the
            // placeholder back.
            textBoxFilter.Visibility = System.Windows.Visibility.Hidden;
            // The null check lets this handler run even before the date picker field has been
            // assigned.
            if (!(vybrane_filter_datum == null))
            {
                vybrane_filter_datum.Visibility = System.Windows.Visibility.Hidden;
            }
            borderFiltr.Width = 250;
            // Setting SelectedIndex from code does not raise DropDownClosed, so this reset starts
            // no search.
            comboBoxFilter.SelectedIndex = 0;
        }
        /// <summary>
        /// Member option: loads members through FillByAktivniPredplatneClenove and resets the
        /// filter controls the same way as the all-members option.
        /// </summary>
        private void radiobutton_active_predplatne_Checked(object sender, RoutedEventArgs e)
        {
            // Create an instance of the database table adapter of the data set
            db_localdabáze dbNi = (db_localdabáze)this.FindResource("db_localdabáze");
            db_localdabázeTableAdapters.UzivateleTableAdapter dtTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
            dtTableAdapter.FillByAktivniPredplatneClenove(dbNi.Uzivatele);
            System.Windows.Data.CollectionViewSource usersViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("uzivateleViewSource")));
            usersViewSource.View.MoveCurrentToFirst();
            textBoxFilter.Visibility = System.Windows.Visibility.Hidden;
            vybrane_filter_datum.Visibility = System.Windows.Visibility.Hidden;
            borderFiltr.Width = 250;
            comboBoxFilter.SelectedIndex = 0;
        }
        /// <summary>
        /// Member option: loads members through FillByUzivateleBezPredplatneho, with the same reset
        /// of the filter controls.
        /// </summary>
        private void radiobutton_clenovebezpredplatneho_Checked(object sender, RoutedEventArgs e)
        {
            // Create an instance of the database table adapter of the data set
            db_localdabáze dbNi = (db_localdabáze)this.FindResource("db_localdabáze");
            db_localdabázeTableAdapters.UzivateleTableAdapter dtTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
            dtTableAdapter.FillByUzivateleBezPredplatneho(dbNi.Uzivatele);
            System.Windows.Data.CollectionViewSource usersViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("uzivateleViewSource")));
            usersViewSource.View.MoveCurrentToFirst();
            textBoxFilter.Visibility = System.Windows.Visibility.Hidden;
            vybrane_filter_datum.Visibility = System.Windows.Visibility.Hidden;
            borderFiltr.Width = 250;
            comboBoxFilter.SelectedIndex = 0;
        }
        /// <summary>
        /// Picks a member query from the combo box's displayed text, which must match an item
        /// string exactly. Each text branch passes the text box content as the single parameter and
        /// then moves the view to its first row. Example: combo text "Email" and box text "abc" run
        /// FillByFilterEmail with "abc".
        /// </summary>
        public void searchByFilter()
        {
            db_localdabáze dbNi = (db_localdabáze)this.FindResource("db_localdabáze");
            if (comboBoxFilter.Text == "Jméno")
            {
                db_localdabázeTableAdapters.UzivateleTableAdapter usersTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
                // The current text box value is passed as the filter argument, including an empty
                // string; the placeholder runs no search.
                usersTableAdapter.FillByFilterJmeno(dbNi.Uzivatele, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource usersViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("uzivateleViewSource")));
                usersViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Příjmení")
            {
                db_localdabázeTableAdapters.UzivateleTableAdapter usersTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
                usersTableAdapter.FillByFilterPrijmeni(dbNi.Uzivatele, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource usersViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("uzivateleViewSource")));
                usersViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Telefonní číslo")
            {
                db_localdabázeTableAdapters.UzivateleTableAdapter usersTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
                usersTableAdapter.FillByFilterTelcislo(dbNi.Uzivatele, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource usersViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("uzivateleViewSource")));
                usersViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Email")
            {
                db_localdabázeTableAdapters.UzivateleTableAdapter usersTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
                usersTableAdapter.FillByFilterEmail(dbNi.Uzivatele, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource usersViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("uzivateleViewSource")));
                usersViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Role")
            {
                db_localdabázeTableAdapters.UzivateleTableAdapter usersTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
                usersTableAdapter.FillByFilterRole(dbNi.Uzivatele, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource usersViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("uzivateleViewSource")));
                usersViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Platnost předplatného od")
            {
                // With no date chosen this branch does nothing, so the grid keeps its previous
                // rows.
                if (vybrane_filter_datum.SelectedDate.HasValue)
                {
                    db_localdabázeTableAdapters.UzivateleTableAdapter usersTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
                    // The date reaches the query as a ToShortDateString string, so its format
                    // follows the machine's current culture.
                    usersTableAdapter.FillByFilterPredplOd(dbNi.Uzivatele, vybrane_filter_datum.SelectedDate.Value.ToShortDateString());
                    System.Windows.Data.CollectionViewSource usersViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("uzivateleViewSource")));
                    usersViewSource.View.MoveCurrentToFirst();
                }
            }
            else if (comboBoxFilter.Text == "Platnost předplatného do")
            {
                // Same rule as the "from" branch: no selected date means no query.
                if (vybrane_filter_datum.SelectedDate.HasValue)
                {
                    db_localdabázeTableAdapters.UzivateleTableAdapter usersTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
                    usersTableAdapter.FillByFilterPredplDo(dbNi.Uzivatele, vybrane_filter_datum.SelectedDate.Value.ToShortDateString());
                    System.Windows.Data.CollectionViewSource usersViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("uzivateleViewSource")));
                    usersViewSource.View.MoveCurrentToFirst();
                }
            }
            else
            {
                // Any other combo text, including an empty one, drops the filter and reloads every
                // member with their roles.
                db_localdabázeTableAdapters.UzivateleTableAdapter usersTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
                usersTableAdapter.FillByUzivateleARole(dbNi.Uzivatele);
                System.Windows.Data.CollectionViewSource usersViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("uzivateleViewSource")));
                usersViewSource.View.MoveCurrentToFirst();
                // Checking the all-members option raises its Checked event as well, which brings
                // the radio state back in line with the rows shown.
                radiobutton_vsichni.IsChecked = true;
            }
        }
        private void textBoxFilter_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // The placeholder is no filter: hiding the box under a stale text field must not
            // replace the list that a member option has just loaded.
            if (textBoxFilter.Text != "Vložte filtr") searchByFilter();
        }
        private void textBoxFilter_GotFocus(object sender, RoutedEventArgs e)
        {
            // Only the placeholder is cleared, which raises TextChanged, so a search with an empty
            // string runs as soon as the box gets focus; typed text stays.
            if (textBoxFilter.Text == "Vložte filtr") textBoxFilter.Text = "";
        }
        private void textBoxFilter_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // This runs every time the text box is shown or hidden. Setting the text raises
            // TextChanged, which runs no search for the placeholder.
            textBoxFilter.Text = "Vložte filtr";
        }
        /// <summary>
        /// Sets up the filter input for the combo choice each time the list closes. The five text
        /// fields show the text box, the two date fields show the date picker, and both kinds widen
        /// the border to 428. Every branch unchecks all three member options, because the grid now
        /// shows filter results rather than one option's list.
        /// </summary>
        private void comboBoxFilter_DropDownClosed(object sender, EventArgs e)
        {
            if (comboBoxFilter.Text == "Jméno")
            {
                // Showing a hidden text box raises IsVisibleChanged, which fills in the
                // placeholder, so the check at the end skips the search. Switching from one text
                // field to another keeps the box visible and keeps the typed text, which is then
                // searched in the new column.
                textBoxFilter.Visibility = System.Windows.Visibility.Visible;
                vybrane_filter_datum.Visibility = System.Windows.Visibility.Hidden;
                borderFiltr.Width = 428;
                radiobutton_vsichni.IsChecked = false;
                radiobutton_active_predplatne.IsChecked = false;
                radiobutton_clenovebezpredplatneho.IsChecked = false;
            }
            else if (comboBoxFilter.Text == "Příjmení")
            {
                textBoxFilter.Visibility = System.Windows.Visibility.Visible;
                vybrane_filter_datum.Visibility = System.Windows.Visibility.Hidden;
                borderFiltr.Width = 428;
                radiobutton_vsichni.IsChecked = false;
                radiobutton_active_predplatne.IsChecked = false;
                radiobutton_clenovebezpredplatneho.IsChecked = false;
            }
            else if (comboBoxFilter.Text == "Telefonní číslo")
            {
                textBoxFilter.Visibility = System.Windows.Visibility.Visible;
                vybrane_filter_datum.Visibility = System.Windows.Visibility.Hidden;
                borderFiltr.Width = 428;
                radiobutton_vsichni.IsChecked = false;
                radiobutton_active_predplatne.IsChecked = false;
                radiobutton_clenovebezpredplatneho.IsChecked = false;
            }
            else if (comboBoxFilter.Text == "Email")
            {
                textBoxFilter.Visibility = System.Windows.Visibility.Visible;
                vybrane_filter_datum.Visibility = System.Windows.Visibility.Hidden;
                borderFiltr.Width = 428;
                radiobutton_vsichni.IsChecked = false;
                radiobutton_active_predplatne.IsChecked = false;
                radiobutton_clenovebezpredplatneho.IsChecked = false;
            }
            else if (comboBoxFilter.Text == "Role")
            {
                textBoxFilter.Visibility = System.Windows.Visibility.Visible;
                vybrane_filter_datum.Visibility = System.Windows.Visibility.Hidden;
                borderFiltr.Width = 428;
                radiobutton_vsichni.IsChecked = false;
                radiobutton_active_predplatne.IsChecked = false;
                radiobutton_clenovebezpredplatneho.IsChecked = false;
            }
            else if (comboBoxFilter.Text == "Platnost předplatného od")
            {
                // For a date field the text box is hidden, so the search at the end runs; it
                // changes nothing until a date has been picked.
                textBoxFilter.Visibility = System.Windows.Visibility.Hidden;
                vybrane_filter_datum.Visibility = System.Windows.Visibility.Visible;
                borderFiltr.Width = 428;
                radiobutton_vsichni.IsChecked = false;
                radiobutton_active_predplatne.IsChecked = false;
                radiobutton_clenovebezpredplatneho.IsChecked = false;
            }
            else if (comboBoxFilter.Text == "Platnost předplatného do")
            {
                textBoxFilter.Visibility = System.Windows.Visibility.Hidden;
                vybrane_filter_datum.Visibility = System.Windows.Visibility.Visible;
                borderFiltr.Width = 428;
                radiobutton_vsichni.IsChecked = false;
                radiobutton_active_predplatne.IsChecked = false;
                radiobutton_clenovebezpredplatneho.IsChecked = false;
            }
            else if (comboBoxFilter.Text == "")
            {
                // An empty combo text hides both inputs and narrows the border. The search at the
                // end then reaches searchByFilter's last branch and reloads all members.
                textBoxFilter.Visibility = System.Windows.Visibility.Hidden;
                vybrane_filter_datum.Visibility = System.Windows.Visibility.Hidden;
                borderFiltr.Width = 250;
                radiobutton_vsichni.IsChecked = false;
                radiobutton_active_predplatne.IsChecked = false;
                radiobutton_clenovebezpredplatneho.IsChecked = false;
            }
            // The search runs every time the drop-down closes, even if the same item is picked
            // again, unless a text field still shows the placeholder.
            if (textBoxFilter.Visibility != System.Windows.Visibility.Visible || textBoxFilter.Text != "Vložte filtr") searchByFilter();
        }
        /// <summary>
        /// Any new date reruns the search. Only the two date options read the date, so if a text
        /// field is chosen, the current text search simply runs again.
        /// </summary>
        private void vybrane_filter_datum_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            searchByFilter();
        }
        /// <summary>
        /// Turns the selected member row into an ID and enables edit and delete. When the selection
        /// is empty, it disables both buttons instead.
        /// </summary>
        private void gridCleni_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Get the data grid
            DataGrid grid = (DataGrid)sender;
            // Take the 0th value of the selected row as its ID
            DataRowView dr = grid.SelectedItem as DataRowView;
            if (dr != null)
            {
                // Column 0 is read as text and parsed, so it must hold an integer value. For
                // example, a cell of 42 gives idSelectedRow 42.
                idSelectedRow = Convert.ToInt32(dr[0].ToString());
                //color-ing delete and edit buttons
                smazatCleni_button.Foreground = brushWhite;
                upravitCleni_button.Foreground = brushWhite;
                smazatCleni_button.IsEnabled = true;
                upravitCleni_button.IsEnabled = true;
            }
            else
            {
                //color-ing delete and edit buttons
                smazatCleni_button.IsEnabled = false;
                upravitCleni_button.IsEnabled = false;
                smazatCleni_button.Foreground = brushGrey;
                upravitCleni_button.Foreground = brushGrey;
            }
        }
        /// <summary>
        /// Same steps as the members grid handler, but it writes idSelectedRowGrid2 and switches
        /// the subscription buttons.
        /// </summary>
        private void gridPredplatne_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Get the data grid
            System.Windows.Controls.DataGrid grid = (System.Windows.Controls.DataGrid)sender;
            // Take the 0th value of the selected row as its ID
            DataRowView dr = grid.SelectedItem as DataRowView;
            if (dr != null)
            {
                // Parsed the same way as the member ID, so column 0 here must also hold an
                // integer.
                idSelectedRowGrid2 = Convert.ToInt32(dr[0].ToString());
                //color-ing delete and edit buttons
                smazatPredplatne_button.Foreground = brushWhite;
                upravitPredplatne_button.Foreground = brushWhite;
                smazatPredplatne_button.IsEnabled = true;
                upravitPredplatne_button.IsEnabled = true;
            }
            else
            {
                //color-ing delete and edit buttons
                smazatPredplatne_button.Foreground = brushGrey;
                upravitPredplatne_button.Foreground = brushGrey;
                smazatPredplatne_button.IsEnabled = false;
                upravitPredplatne_button.IsEnabled = false;
            }
        }
        //delete a record in a table
        private void smazatCleni_button_Click(object sender, RoutedEventArgs e)
        {
            // Choosing Cancel or closing the box leaves the data as it was.
            MessageBoxResult vysledek = MessageBox.Show("Opravdu chcete vybraný záznam smazat ? Tato operace nejde vrátit.", "Smazat vybraný záznam ?", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);
            // If the user pressed OK
            if (vysledek == MessageBoxResult.OK)
            {
                // Create an instance of the database table adapter of the data set
                db_localdabázeTableAdapters.UzivateleTableAdapter usersTableAdap = new db_localdabázeTableAdapters.UzivateleTableAdapter();
                // An exception from the delete or from the reload after it is caught here and
                // shown with its message. If the delete itself fails, the reload never runs.
                try
                {
                    //Delete an item that is selected
                    usersTableAdap.DeleteUzivatele(idSelectedRow);
                    // Refresh the data
                    refreshGridCleni();
                }
                catch (Exception ex)
                {
                    // The exception text is appended to the fixed message, so the actual cause of
                    // the failure is still shown.
                    System.Windows.MessageBox.Show("Záznam je používán i na jiném místě " + ex.Message, "Záznam nelze smazat", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }
        /// <summary>
        /// Subscription counterpart of the member delete: same confirmation and the same error
        /// handling.
        /// </summary>
        private void smazatPredplatne_button_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult vysledek = MessageBox.Show("Opravdu chcete vybraný záznam smazat ? Tato operace nejde vrátit.", "Smazat vybraný záznam ?", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);
            // If the user pressed OK
            if (vysledek == MessageBoxResult.OK)
            {
                // Create an instance of the database table adapter of the data set
                db_localdabázeTableAdapters.PredplatneTableAdapter dtPredplTaben = new db_localdabázeTableAdapters.PredplatneTableAdapter();
                try
                {
                    //Delete an item that is selected
                    dtPredplTaben.DeletePredplatne(idSelectedRowGrid2);
                    // Refresh the data
                    refreshGridPredplatne();
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("Záznam je používán i na jiném místě " + ex.Message, "Záznam nelze smazat", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }
        /// <summary>
        /// Reloads all members after a delete or a member dialog.
        /// </summary>
        public void refreshGridCleni()
        {
            // Reloads with FillByUzivateleARole whatever option or filter was active before. It
            // then checks the all-members option and clears the other two, so the radio state
            // matches the rows shown.
            db_localdabáze dbNi = (db_localdabáze)this.FindResource("db_localdabáze");
            db_localdabázeTableAdapters.UzivateleTableAdapter usersTableAdap = new db_localdabázeTableAdapters.UzivateleTableAdapter();
            usersTableAdap.FillByUzivateleARole(dbNi.Uzivatele);
            System.Windows.Data.CollectionViewSource usersViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("uzivateleViewSource")));
            usersViewSource.View.MoveCurrentToFirst();
            radiobutton_vsichni.IsChecked = true;
            radiobutton_active_predplatne.IsChecked = false;
            radiobutton_clenovebezpredplatneho.IsChecked = false;
        }
        /// <summary>
        /// Reloads the current subscriptions after a delete or a subscription dialog.
        /// </summary>
        public void refreshGridPredplatne()
        {
            // Always goes back to the active-subscriptions query and its option, even if the
            // history was shown before.
            db_localdabáze dbNi = (db_localdabáze)this.FindResource("db_localdabáze");
            db_localdabázeTableAdapters.PredplatneTableAdapter dtPredplTaben = new db_localdabázeTableAdapters.PredplatneTableAdapter();
            dtPredplTaben.FillByPredplatneAktivni(dbNi.Predplatne);
            System.Windows.Data.CollectionViewSource predplatneViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("predplatneViewSource")));
            predplatneViewSource.View.MoveCurrentToFirst();
            radiobutton_aktualní_predplatna.IsChecked = true;
            radiobutton_historiepredpl.IsChecked = false;
        }
        private void pridatCleni_button_Click(object sender, RoutedEventArgs e)
        {
            // Show opens the window without blocking, so this page stays usable; the window
            // receives this page and true, with no row ID.
            new DetailUzivateleWindow(this, true).Show();
        }
        private void upravitCleni_button_Click(object sender, RoutedEventArgs e)
        {
            // The ID is copied when the button is clicked, so changing the grid selection later
            // does not change what this window received.
            new DetailUzivateleWindow(this, false, idSelectedRow).Show();
        }
        private void pridatPredplatne_button_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern for subscriptions: this page and true, with no row ID.
            new DetailPredplatneWindow(this, true).Show();
        }
        private void upravitPredplatne_button_Click(object sender, RoutedEventArgs e)
        {
            // Passes the subscription ID stored at the last selection; the button can be clicked
            // only while a row is selected.
            new DetailPredplatneWindow(this, false, idSelectedRowGrid2).Show();
        }
    }
}
