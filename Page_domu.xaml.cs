/*
 * Code-behind for a WPF page that shows information records and the rides for a chosen date, and
 * lets the user filter and delete the records. When the page loads, it asks the hosting MainWindow
 * for the user's role, sets which buttons are visible, and fills the Informace and Jizdy tables of
 * the shared dataset resource. The Jizdy table is filled for the date in the date picker. The
 * filter combo box decides which input control is shown and which table adapter query
 * searchByFilter runs, and each run reloads Informace from the database. Selecting a row in
 * gridInfo stores its id in idSelectedRow and enables edit and delete, and the delete handler
 * later uses that stored id.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Data;
using System.Windows.Markup;

namespace BP_IS
{
    /// <summary>
    /// Interaction logic for Page_domu.xaml
    /// </summary>
    public partial class Page_domu : Page
    {
        /// <summary>
        /// Set in Page_Loaded from the window that hosts this page, so it is null until the page
        /// has loaded.
        /// </summary>
        MainWindow mainWindow;
        /// <summary>
        /// Login e-mail passed in through the constructor and used only for the role check.
        /// </summary>
        string prihlasenyMail;
        /// <summary>
        /// Id of the row last selected in gridInfo, read from its first column. It keeps its old
        /// value when the selection is cleared, but the delete button is disabled then.
        /// </summary>
        int idSelectedRow;

        /// <summary>
        /// Only stores the e-mail and builds the XAML tree. No data is loaded until the Loaded
        /// event.
        /// </summary>
        public Page_domu(string prihlasenyMail)
        {
            this.prihlasenyMail = prihlasenyMail;
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The role check decides which buttons exist for this user. A member gets no add, edit
            // or delete buttons.
            // The MainWindow that hosts the page is used here only for the jeClen role check.
            mainWindow = (MainWindow)Window.GetWindow(this);
            // jeClen returns true for a member, which hides add, edit and delete. This call also
            // hides all filter inputs and greys edit and delete whatever the role.
            showPrvkyPodleRole(mainWindow.jeClen(prihlasenyMail));
            //Load data to schema db_localdabáze (Load informace_kone_uzivatele)
            db_localdabáze db_localdabázeDataSet = ((db_localdabáze)(this.FindResource("db_localdabáze")));
            // Each query gets a new adapter, and the results go into the dataset found as a page
            // resource, so the XAML bindings see the rows.
            BP_IS.db_localdabázeTableAdapters.InformaceTableAdapter db_localdabázeDataSetInformace = new BP_IS.db_localdabázeTableAdapters.InformaceTableAdapter();
            // Loads the unfiltered record list. searchByFilter and the delete handler fall back to
            // this same query.
            db_localdabázeDataSetInformace.FillByInformaceKoneUzivatele(db_localdabázeDataSet.Informace);
            
            //Load and view data to schema db_localdabáze (Load filteredByDateView_Jizdy)
            System.Windows.Data.CollectionViewSource informaceViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("informaceViewSource")));
            // Makes the first record current, so controls bound to the current item start at the
            // top.
            informaceViewSource.View.MoveCurrentToFirst();
            BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter db_localdabázeDataSetJizdy = new BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter();
            // The date picker must already hold a date here, because .Value on an empty Nullable
            // throws. The date is passed as a short date string in the current culture's format,
            // not as a DateTime.
            String vybranyDatum = vybrane_datum.SelectedDate.Value.ToShortDateString();
            db_localdabázeDataSetJizdy.FillByJizdyDomuPodleData(db_localdabázeDataSet.Jizdy,vybranyDatum);
            
            //Load and view data to schema db_localdabáze (Load filteredByDateView_Jizdy)
            System.Windows.Data.CollectionViewSource jizdyViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("jizdyViewSource")));
            jizdyViewSource.View.MoveCurrentToFirst();
        }

        /// <summary>
        /// Reloads the rides whenever the user picks another date, using the same query and the
        /// same string conversion as Page_Loaded.
        /// </summary>
        private void vybrane_datum_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            //Load data to schema db_localdabáze (Load filteredByDateView_Jizdy)
            db_localdabáze db_localdabázeDataSet = ((db_localdabáze)(this.FindResource("db_localdabáze")));
            BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter db_localdabázeDataSetJizdy = new BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter();
            String vybranyDatum = vybrane_datum.SelectedDate.Value.ToShortDateString();
            db_localdabázeDataSetJizdy.FillByJizdyDomuPodleData(db_localdabázeDataSet.Jizdy, vybranyDatum);

            //Load and view data to schema db_localdabáze (Load filteredByDateView_Jizdy)
            System.Windows.Data.CollectionViewSource jizdyViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("jizdyViewSource")));
            jizdyViewSource.View.MoveCurrentToFirst();
        }

        /// <summary>
        /// Sets up the initial control state. No filter is chosen yet, so all three filter inputs
        /// are hidden, and edit and delete stay disabled until a gridInfo row is selected.
        /// </summary>
        public void showPrvkyPodleRole(Boolean jeClen)
        {
            if (jeClen == true)
            {
                pridat_button.Visibility = Visibility.Hidden;
                upravit_button.Visibility = Visibility.Hidden;
                smazat_button.Visibility = Visibility.Hidden;
            }
            // These are hidden for every role. comboBoxFilter_DropDownClosed later shows the input
            // that matches the chosen filter.
            vybrane_filter_datum.Visibility = Visibility.Hidden;
            checkbox_filter_priorita.Visibility = Visibility.Hidden;
            textBoxFilter.Visibility = Visibility.Hidden;

            // Disabled buttons are also drawn grey, and gridInfo_SelectionChanged switches both
            // settings together.
            smazat_button.IsEnabled = false;
            upravit_button.IsEnabled = false;
            smazat_button.Foreground = brushGrey;
            upravit_button.Foreground = brushGrey;
        }
        private void textBoxFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Each keystroke queries the database again with the current text; the placeholder is
            // no filter.
            if (textBoxFilter.Text != "Vložte filtr") searchByFilter();
        }

        /// <summary>
        /// White marks enabled edit and delete buttons, and grey (124, 124, 124) marks disabled
        /// ones. The page's handlers share both brushes.
        /// </summary>
        private System.Windows.Media.SolidColorBrush brushWhite = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
        private System.Windows.Media.SolidColorBrush brushGrey = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(124, 124, 124));

        /// <summary>
        /// The priority checkbox reruns the search when it is checked. The Unchecked handler covers
        /// the other state.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            searchByFilter();
        }

        /// <summary>
        /// Chooses the adapter query by the exact text of comboBoxFilter and refills Informace with
        /// the result. Text filters pass the text box contents, date filters pass the filter
        /// picker's short date string, and "Prioritní" passes the checkbox state. Any other text,
        /// including empty, reloads the unfiltered list. Every branch ends by moving the view to
        /// its first row.
        /// </summary>
        public void searchByFilter()
        {
            db_localdabáze db_localdabázeDataSet = ((db_localdabáze)(this.FindResource("db_localdabáze")));

            // These comparisons are exact and case-sensitive, so the labels must match the combo
            // box items character for character, and the same labels appear in
            // comboBoxFilter_DropDownClosed.
            if (comboBoxFilter.Text == "Kůň")
            {
                db_localdabázeTableAdapters.InformaceTableAdapter db_localdabázeDataSetInformace = new db_localdabázeTableAdapters.InformaceTableAdapter();
                db_localdabázeDataSetInformace.FillByFilterKun(db_localdabázeDataSet.Informace, textBoxFilter.Text);

                System.Windows.Data.CollectionViewSource informaceViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("informaceViewSource")));
                informaceViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Nadpis")
            {
                db_localdabázeTableAdapters.InformaceTableAdapter db_localdabázeDataSetInformace = new db_localdabázeTableAdapters.InformaceTableAdapter();
                db_localdabázeDataSetInformace.FillByFilterNadpis(db_localdabázeDataSet.Informace, textBoxFilter.Text);

                System.Windows.Data.CollectionViewSource informaceViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("informaceViewSource")));
                informaceViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Popis")
            {
                db_localdabázeTableAdapters.InformaceTableAdapter db_localdabázeDataSetInformace = new db_localdabázeTableAdapters.InformaceTableAdapter();
                db_localdabázeDataSetInformace.FillByFilterPopis(db_localdabázeDataSet.Informace, textBoxFilter.Text);

                System.Windows.Data.CollectionViewSource informaceViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("informaceViewSource")));
                informaceViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Datum od")
            {
                db_localdabázeTableAdapters.InformaceTableAdapter db_localdabázeDataSetInformace = new db_localdabázeTableAdapters.InformaceTableAdapter();
                // The filter picker must hold a date at this point, because .Value on an empty
                // selection throws InvalidOperationException.
                db_localdabázeDataSetInformace.FillByFilterDatOd(db_localdabázeDataSet.Informace, vybrane_filter_datum.SelectedDate.Value.ToShortDateString());

                System.Windows.Data.CollectionViewSource informaceViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("informaceViewSource")));
                informaceViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Datum do")
            {
                db_localdabázeTableAdapters.InformaceTableAdapter db_localdabázeDataSetInformace = new db_localdabázeTableAdapters.InformaceTableAdapter();
                db_localdabázeDataSetInformace.FillByFilterDatDo(db_localdabázeDataSet.Informace, vybrane_filter_datum.SelectedDate.Value.ToShortDateString());

                System.Windows.Data.CollectionViewSource informaceViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("informaceViewSource")));
                informaceViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Prioritní")
            {
                db_localdabázeTableAdapters.InformaceTableAdapter db_localdabázeDataSetInformace = new db_localdabázeTableAdapters.InformaceTableAdapter();
                // The checkbox's checked state goes to the query as a plain bool.
                db_localdabázeDataSetInformace.FillByFilterPrioritni(db_localdabázeDataSet.Informace, checkbox_filter_priorita.IsChecked.Value);

                System.Windows.Data.CollectionViewSource informaceViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("informaceViewSource")));
                informaceViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Jméno uživatele")
            {
                db_localdabázeTableAdapters.InformaceTableAdapter db_localdabázeDataSetInformace = new db_localdabázeTableAdapters.InformaceTableAdapter();
                db_localdabázeDataSetInformace.FillByFilterJmeno(db_localdabázeDataSet.Informace, textBoxFilter.Text);

                System.Windows.Data.CollectionViewSource informaceViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("informaceViewSource")));
                informaceViewSource.View.MoveCurrentToFirst();
            }
            else{
                    // No recognised filter is chosen, so this loads the same unfiltered list as
                    // Page_Loaded.
                    db_localdabázeTableAdapters.InformaceTableAdapter db_localdabázeDataSetInformace = new db_localdabázeTableAdapters.InformaceTableAdapter();
                db_localdabázeDataSetInformace.FillByInformaceKoneUzivatele(db_localdabázeDataSet.Informace);
                System.Windows.Data.CollectionViewSource informaceViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("informaceViewSource")));
                informaceViewSource.View.MoveCurrentToFirst();
            }
        }

        /// <summary>
        /// Shows only the input the chosen filter needs: a text box for text filters, the date
        /// picker for the date filters, and the checkbox for "Prioritní". The filter border is 428
        /// wide when an input is shown and shrinks to 250 when no filter is chosen. The text can
        /// match at most one of these independent checks.
        /// </summary>
        private void comboBoxFilter_DropDownClosed(object sender, EventArgs e)
        {
            if (comboBoxFilter.Text == "Kůň")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                checkbox_filter_priorita.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 428;
            }
            if (comboBoxFilter.Text == "Nadpis")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                checkbox_filter_priorita.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 428;
            }
            if (comboBoxFilter.Text == "Popis")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                checkbox_filter_priorita.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 428;
            }
            if (comboBoxFilter.Text == "Datum od")
            {
                vybrane_filter_datum.Visibility = Visibility.Visible;
                checkbox_filter_priorita.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Hidden;
                borderFiltr.Width = 428;
            }
            if (comboBoxFilter.Text == "Datum do")
            {
                vybrane_filter_datum.Visibility = Visibility.Visible;
                checkbox_filter_priorita.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Hidden;
                borderFiltr.Width = 428;
            }
            if (comboBoxFilter.Text == "Prioritní")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                checkbox_filter_priorita.Visibility = Visibility.Visible;
                textBoxFilter.Visibility = Visibility.Hidden;
                borderFiltr.Width = 428;
            }
            if (comboBoxFilter.Text == "Jméno uživatele")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                checkbox_filter_priorita.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 428;
            }
            // An empty choice means no filter, so every input is hidden and the next search loads
            // the full list.
            if (comboBoxFilter.Text == "")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                checkbox_filter_priorita.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Hidden;
                borderFiltr.Width = 250;
            }
            // The search reruns each time the drop-down closes, even if the choice did not change,
            // unless a text filter still shows the placeholder.
            if (textBoxFilter.Visibility != Visibility.Visible || textBoxFilter.Text != "Vložte filtr") searchByFilter();
        }

        /// <summary>
        /// Unchecking reruns the search with false, so records can be filtered by either priority
        /// state.
        /// </summary>
        private void checkbox_filter_priorita_Unchecked(object sender, RoutedEventArgs e)
        {
            searchByFilter();
        }

        private void textBoxFilter_GotFocus(object sender, RoutedEventArgs e)
        {
            // Only the placeholder is cleared. That raises TextChanged, so focusing the box reruns
            // the search with an empty filter value.
            if (textBoxFilter.Text == "Vložte filtr") textBoxFilter.Text = "";
        }

        /// <summary>
        /// Any date change in the filter picker reruns the search. The date is only used when
        /// "Datum od" or "Datum do" is chosen.
        /// </summary>
        private void vybrane_filter_datum_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            searchByFilter();
        }

        /// <summary>
        /// Runs whenever the box is shown or hidden, so switching filters throws away text typed
        /// for the previous one.
        /// </summary>
        private void textBoxFilter_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Setting the placeholder text raises TextChanged, which runs no search for it.
            textBoxFilter.Text = "Vložte filtr";
        }

        /// <summary>
        /// Keeps idSelectedRow and the edit and delete buttons in step with the gridInfo selection.
        /// A selected row enables both buttons and turns them white, and no selection disables them
        /// and turns them grey.
        /// </summary>
        private void gridInfo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Pripojim se k zdroji dat
            DataGrid grd = (DataGrid)sender;
            DataRowView row_selected = grd.SelectedItem as DataRowView;
            if (row_selected != null)
            {
                //Ziskam id z prvního sloupce
                idSelectedRow = Convert.ToInt32(row_selected[0].ToString());
                smazat_button.IsEnabled = true;
                upravit_button.IsEnabled = true;
                smazat_button.Foreground = brushWhite;
                upravit_button.Foreground = brushWhite;
            }
            else
            {
                smazat_button.IsEnabled = false;
                upravit_button.IsEnabled = false;
                smazat_button.Foreground = brushGrey;
                upravit_button.Foreground = brushGrey;
            }
            // Clearing the ride grid means at most one of the two grids ever shows a selection.
            gridJizdy.UnselectAll();
        }

        /// <summary>
        /// Rides can never stay selected, because this handler clears its own selection straight
        /// away. It also disables edit and delete and clears gridInfo. That clears in turn the
        /// stored row's enabled state through gridInfo_SelectionChanged, which then sees no
        /// selected item.
        /// </summary>
        private void gridJizdy_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            gridJizdy.UnselectAll();
            smazat_button.IsEnabled = false;
            upravit_button.IsEnabled = false;
            smazat_button.Foreground = brushGrey;
            upravit_button.Foreground = brushGrey;
            gridInfo.UnselectAll();
        }

        /// <summary>
        /// Asks for confirmation first. Only OK deletes the row, and Cancel or closing the box does
        /// nothing.
        /// </summary>
        private void smazat_button_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result;
            result = MessageBox.Show("Opravdu chcete vybraný záznam smazat ? Tato operace nejde vrátit.", "Smazat vybraný záznam ?", MessageBoxButton.OKCancel, MessageBoxImage.Warning);

            if (result == MessageBoxResult.OK)
            {
                db_localdabáze db_localdabázeDataSet = ((db_localdabáze)(this.FindResource("db_localdabáze")));
                BP_IS.db_localdabázeTableAdapters.InformaceTableAdapter db_localdabázeDataSetInformace = new BP_IS.db_localdabázeTableAdapters.InformaceTableAdapter();
                try
                {
                    //smazání dat v db
                    db_localdabázeDataSetInformace.DeleteInformace(idSelectedRow);
                    //načtení dat do gridu
                    db_localdabázeDataSetInformace.FillByInformaceKoneUzivatele(db_localdabázeDataSet.Informace);
                    System.Windows.Data.CollectionViewSource informaceViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("informaceViewSource")));
                    informaceViewSource.View.MoveCurrentToFirst();
                }
                catch (Exception err)
                { MessageBox.Show("Záznam je používán i na jiném místě " + err.Message, "Záznam nelze smazat", MessageBoxButton.OK, MessageBoxImage.Stop); }
            }

            else
            {
                return;
            }
        }
    }
}
