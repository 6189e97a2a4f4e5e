/*
 * Shows payments with their employee names in a grid, plus income, expense and overall totals in
 * three labels, and lets the user filter, add, edit and delete payments. Every query goes through
 * a new PlatbyTableAdapter into the Platby table of the page's dataset resource, which
 * platbyViewSource presents. Selecting a row stores its ID and enables the edit and delete
 * buttons, which then act on that stored ID. The filter combo box chooses either the text box or
 * the date picker as input, and a placeholder text in the box decides whether a search runs.
 */
namespace BP_IS {
    public partial class Page_prehled : System.Windows.Controls.Page {
        /// <summary>
        /// ID of the row last selected, read from column 0 (p.ID). The buttons that use it stay
        /// disabled until a selection sets it.
        /// </summary>
        int idSelectedRow;
        /// <summary>
        /// Text colours for the edit and delete buttons: white when enabled, grey when disabled.
        /// </summary>
        System.Windows.Media.SolidColorBrush brushWhite = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
        System.Windows.Media.SolidColorBrush brushGrey = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(124, 124, 124));
        /// <summary>
        /// Login email handed to DetailPlatbyWindow on add and edit.
        /// </summary>
        string prihlasenyMail;
        public Page_prehled(string prihlasenyMail) {
            this.prihlasenyMail = prihlasenyMail;
            InitializeComponent();
        }
        private void Page_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            db_localdabáze dataSet = (db_localdabáze)this.FindResource("db_localdabáze");
            BP_IS.db_localdabázeTableAdapters.PlatbyTableAdapter platbyTableAdapter = new BP_IS.db_localdabázeTableAdapters.PlatbyTableAdapter();
            platbyTableAdapter.FillByUzivatelePlatby(dataSet.Platby);
            System.Windows.Data.CollectionViewSource platbyViewSource = (System.Windows.Data.CollectionViewSource)this.FindResource("platbyViewSource");
            platbyViewSource.View.MoveCurrentToFirst();
            // The three totals are sums over the whole Platby table, not over the rows the grid or
            // the filter shows.
            prijmy_label.Content = platbyTableAdapter.SelectPrijmy();
            vydaje_label.Content = platbyTableAdapter.SelectVydaje();
            vysledek_label.Content = platbyTableAdapter.ScalarVyslednaHodnota();
            vybrane_filter_datum.Visibility = System.Windows.Visibility.Hidden;
            textBoxFilter.Visibility = System.Windows.Visibility.Hidden;
            // No row is selected yet, so edit and delete start disabled and grey.
            smazat_button.IsEnabled = false;
            upravit_button.IsEnabled = false;
            smazat_button.Foreground = brushGrey;
            upravit_button.Foreground = brushGrey;
        }
        private void textBoxFilter_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e) {
            if (textBoxFilter.Text != "Vložte filtr") searchByFilter();
        }
        private void CheckBox_Checked(object sender, System.Windows.RoutedEventArgs e) {
            // Re-runs the current search; searchByFilter reads no checkbox state.
            searchByFilter();
        }
        public void searchByFilter() {
            db_localdabáze dataSet = (db_localdabáze)this.FindResource("db_localdabáze");
            BP_IS.db_localdabázeTableAdapters.PlatbyTableAdapter platbyTableAdapter = new BP_IS.db_localdabázeTableAdapters.PlatbyTableAdapter();
            // Each branch refills Platby only on usable input. Otherwise the table keeps its
            // previous rows and only the current item moves back to the first.
            if (comboBoxFilter.Text == "Popis") {
                platbyTableAdapter.FillByFiltrPopis(dataSet.Platby, textBoxFilter.Text);
            } else {
                if (comboBoxFilter.Text == "Částka") {
                    // int.Parse throws on empty or non-numeric text such as "" or "12a", and the
                    // catch leaves the previous rows in place. Text "150" lists payments of
                    // exactly 150.
                    try {
                        platbyTableAdapter.FillByFiltrCastka(dataSet.Platby, int.Parse(textBoxFilter.Text));
                    } catch (System.Exception) {
                    }
                } else {
                    if (comboBoxFilter.Text == "Datum realizace") {
                        // The date goes out as a short date string, which Datum in the adapter
                        // parses back with the same culture. With no date picked, nothing is
                        // reloaded.
                        if (vybrane_filter_datum.SelectedDate.HasValue) {
                            platbyTableAdapter.FillByFilterDatRealiz(dataSet.Platby, vybrane_filter_datum.SelectedDate.Value.ToShortDateString());
                        }
                    } else {
                        if (comboBoxFilter.Text == "Jméno zaměstnance") {
                            platbyTableAdapter.FillByFilterJmeno(dataSet.Platby, textBoxFilter.Text);
                        } else {
                            if (comboBoxFilter.Text == "Příjmení zaměstnance") {
                                platbyTableAdapter.FillByFilterPrijmeni(dataSet.Platby, textBoxFilter.Text);
                            } else {
                                // Any other text, empty included, lists every payment.
                                platbyTableAdapter.FillByUzivatelePlatby(dataSet.Platby);
                            }
                        }
                    }
                }
            }
            System.Windows.Data.CollectionViewSource platbyViewSource = (System.Windows.Data.CollectionViewSource)this.FindResource("platbyViewSource");
            platbyViewSource.View.MoveCurrentToFirst();
        }
        private void comboBoxFilter_DropDownClosed(object sender, System.EventArgs e) {
            if (comboBoxFilter.Text == "Popis") {
                vybrane_filter_datum.Visibility = System.Windows.Visibility.Hidden;
                textBoxFilter.Visibility = System.Windows.Visibility.Visible;
                borderFiltr.Width = 490;
                // The placeholder is set after the box is shown, so TextChanged skips it and the
                // check at the end waits for typing.
                textBoxFilter.Text = "Vložte filtr";
            }
            if (comboBoxFilter.Text == "Částka") {
                // The amount field starts at "0", which IsVisibleChanged leaves alone for this
                // field. Because "0" is not the placeholder, the check at the end lists payments
                // of amount 0 at once.
                textBoxFilter.Text = "0";
                vybrane_filter_datum.Visibility = System.Windows.Visibility.Hidden;
                textBoxFilter.Visibility = System.Windows.Visibility.Visible;
                borderFiltr.Width = 490;
            }
            if (comboBoxFilter.Text == "Datum realizace") {
                // The date picker replaces the text box. With the box hidden, the check at the end
                // searches, but it reloads only if a date is already picked.
                vybrane_filter_datum.Visibility = System.Windows.Visibility.Visible;
                textBoxFilter.Visibility = System.Windows.Visibility.Hidden;
                borderFiltr.Width = 490;
                textBoxFilter.Text = "Vložte filtr";
            }
            if (comboBoxFilter.Text == "Jméno zaměstnance") {
                vybrane_filter_datum.Visibility = System.Windows.Visibility.Hidden;
                textBoxFilter.Visibility = System.Windows.Visibility.Visible;
                borderFiltr.Width = 490;
                textBoxFilter.Text = "Vložte filtr";
            }
            if (comboBoxFilter.Text == "Příjmení zaměstnance") {
                vybrane_filter_datum.Visibility = System.Windows.Visibility.Hidden;
                textBoxFilter.Visibility = System.Windows.Visibility.Visible;
                borderFiltr.Width = 490;
                textBoxFilter.Text = "Vložte filtr";
            }
            // Clearing the choice hides both inputs and narrows the border, and the search then
            // lists all payments.
            if (comboBoxFilter.Text == "") {
                vybrane_filter_datum.Visibility = System.Windows.Visibility.Hidden;
                textBoxFilter.Visibility = System.Windows.Visibility.Hidden;
                borderFiltr.Width = 312;
            }
            if (textBoxFilter.Visibility != System.Windows.Visibility.Visible || textBoxFilter.Text != "Vložte filtr") searchByFilter();
        }
        private void checkbox_filter_priorita_Unchecked(object sender, System.Windows.RoutedEventArgs e) {
            searchByFilter();
        }
        private void textBoxFilter_GotFocus(object sender, System.Windows.RoutedEventArgs e) {
            // Clears the placeholder or the starting "0". For Částka the empty text then fails
            // int.Parse, so the rows stay until a number is typed.
            if (textBoxFilter.Text == "Vložte filtr" || textBoxFilter.Text == "0") textBoxFilter.Text = "";
        }
        private void vybrane_filter_datum_SelectedDateChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            searchByFilter();
        }
        private void textBoxFilter_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e) {
            // Keeps the text for Částka so that the "0" set just before the box is shown survives.
            // Every other field gets the placeholder.
            if ((comboBoxFilter.Text=="Částka")) {
            } else {
                textBoxFilter.Text = "Vložte filtr";
            }
        }
        private void gridPrehledy_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            System.Windows.Controls.DataGrid grid = ((System.Windows.Controls.DataGrid)(sender));
            // SelectedItem is null when nothing is selected, and that case disables both buttons
            // again.
            System.Data.DataRowView selectedRow = (grid.SelectedItem as System.Data.DataRowView);
            if ((selectedRow != null)) {
                // Column 0 is p.ID in every Platby list query of the adapter.
                this.idSelectedRow = System.Convert.ToInt32(selectedRow[0].ToString());
                smazat_button.IsEnabled = true;
                upravit_button.IsEnabled = true;
                smazat_button.Foreground = brushWhite;
                upravit_button.Foreground = brushWhite;
            }
            else {
                smazat_button.IsEnabled = false;
                upravit_button.IsEnabled = false;
                smazat_button.Foreground = brushGrey;
                upravit_button.Foreground = brushGrey;
            }
        }
        private void smazat_button_Click(object sender, System.Windows.RoutedEventArgs e) {
            System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show("Opravdu chcete vybraný záznam smazat ? Tato operace nejde vrátit.", "Smazat vybraný záznam ?", System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Warning);
            // Only OK deletes, and it deletes the stored idSelectedRow.
            if ((result==System.Windows.MessageBoxResult.OK)) {
                BP_IS.db_localdabázeTableAdapters.PlatbyTableAdapter _PlatbyTableAdapter = new BP_IS.db_localdabázeTableAdapters.PlatbyTableAdapter();
                try {
                    _PlatbyTableAdapter.DeletePlatby(this.idSelectedRow);
                    // The refresh reloads the full list and the totals, so any active filter is
                    // dropped.
                    refreshGrid();
                }
                catch (System.Exception ex) {
                    // Any exception from the delete or the refresh is shown with its message, and
                    // the grid keeps its current rows.
                    System.Windows.MessageBox.Show("Záznam je používán i na jiném místě " + ex.Message, "Záznam nelze smazat", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                }
            }
        }
        /// <summary>
        /// Reloads every payment, moves to the first, and recomputes the three totals.
        /// </summary>
        public void refreshGrid() {
            db_localdabáze db_localdabáze = ((db_localdabáze)(this.FindResource("db_localdabáze")));
            BP_IS.db_localdabázeTableAdapters.PlatbyTableAdapter _PlatbyTableAdapter = new BP_IS.db_localdabázeTableAdapters.PlatbyTableAdapter();
            _PlatbyTableAdapter.FillByUzivatelePlatby(db_localdabáze.Platby);
            System.Windows.Data.CollectionViewSource platbyViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("platbyViewSource")));
            platbyViewSource.View.MoveCurrentToFirst();
            prijmy_label.Content = _PlatbyTableAdapter.SelectPrijmy();
            vydaje_label.Content = _PlatbyTableAdapter.SelectVydaje();
            vysledek_label.Content = _PlatbyTableAdapter.ScalarVyslednaHodnota();
        }
        private void pridat_button_Click(object sender, System.Windows.RoutedEventArgs e) {
            // Opens the detail window with true and no ID; editing passes false and the selected
            // ID instead.
            new DetailPlatbyWindow(this, prihlasenyMail, true).Show();
        }
        private void upravit_button_Click(object sender, System.Windows.RoutedEventArgs e) {
            // Edits the payment whose ID was stored on selection.
            new DetailPlatbyWindow(this, prihlasenyMail, false, idSelectedRow).Show();
        }
    }
}
