/*
 * Lists users with their role names in a grid and narrows the list by one field chosen in a combo
 * box. All reads go through UzivateleTableAdapter into the Uzivatele table of the page's dataset
 * resource, which uzivateleViewSource presents. The filter box holds a placeholder text. The
 * handlers skip searching while it shows, clear it on focus, and put it back whenever the box is
 * shown or hidden. A search therefore runs once the user types, or when the field choice leaves
 * the box hidden.
 */
namespace BP_IS {
    public partial class Page_kontakty : System.Windows.Controls.Page {
        public Page_kontakty() {
            InitializeComponent();
        }
        private void Page_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            FillDataGrid();
            // The filter box stays hidden until a field is picked.
            textBoxFilter.Visibility = System.Windows.Visibility.Hidden;
        }
        /// <summary>
        /// Loads every user ordered by ID. Fill clears the table first, so the grid holds only the
        /// new rows, and the current item moves to the first of them.
        /// </summary>
        public void FillDataGrid() {
            db_localdabáze dataSet = (db_localdabáze)this.FindResource("db_localdabáze");
            BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter uzivateleTableAdapter = new BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter();
            uzivateleTableAdapter.FillByUzivateleARole(dataSet.Uzivatele);
            System.Windows.Data.CollectionViewSource uzivateleViewSource = (System.Windows.Data.CollectionViewSource)this.FindResource("uzivateleViewSource");
            uzivateleViewSource.View.MoveCurrentToFirst();
        }
        /// <summary>
        /// Picks the adapter query by the combo box text. Each query matches the filter as a
        /// case-insensitive substring, so "ab" finds "cAbd", and an empty filter finds every row
        /// with a value in that field. Any other combo text, empty included, reloads the whole
        /// list.
        /// </summary>
        public void searchByFilter() {
            db_localdabáze dataSet = (db_localdabáze)this.FindResource("db_localdabáze");
            if (comboBoxFilter.Text == "Jméno") {
                BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter tableAdapter = new BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter();
                tableAdapter.FillByFilterJmeno(dataSet.Uzivatele, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource viewSource = (System.Windows.Data.CollectionViewSource)this.FindResource("uzivateleViewSource");
                viewSource.View.MoveCurrentToFirst();
            } else {
                if (comboBoxFilter.Text == "Příjmení") {
                    BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter tableAdapter = new BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter();
                    tableAdapter.FillByFilterPrijmeni(dataSet.Uzivatele, textBoxFilter.Text);
                    System.Windows.Data.CollectionViewSource viewSource = (System.Windows.Data.CollectionViewSource)this.FindResource("uzivateleViewSource");
                    viewSource.View.MoveCurrentToFirst();
                } else {
                    if (comboBoxFilter.Text == "Telefonní číslo") {
                        BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter tableAdapter = new BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter();
                        tableAdapter.FillByFilterTelcislo(dataSet.Uzivatele, textBoxFilter.Text);
                        System.Windows.Data.CollectionViewSource viewSource = (System.Windows.Data.CollectionViewSource)this.FindResource("uzivateleViewSource");
                        viewSource.View.MoveCurrentToFirst();
                    } else {
                        if (comboBoxFilter.Text == "Email") {
                            BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter tableAdapter = new BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter();
                            tableAdapter.FillByFilterEmail(dataSet.Uzivatele, textBoxFilter.Text);
                            System.Windows.Data.CollectionViewSource viewSource = (System.Windows.Data.CollectionViewSource)this.FindResource("uzivateleViewSource");
                            viewSource.View.MoveCurrentToFirst();
                        } else {
                            if (comboBoxFilter.Text == "Role") {
                                BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter tableAdapter = new BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter();
                                tableAdapter.FillByFilterRole(dataSet.Uzivatele, textBoxFilter.Text);
                                System.Windows.Data.CollectionViewSource viewSource = (System.Windows.Data.CollectionViewSource)this.FindResource("uzivateleViewSource");
                                viewSource.View.MoveCurrentToFirst();
                            } else {
                                // Same query as FillDataGrid, so clearing the field choice
                                // restores the full list.
                                BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter tableAdapter = new BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter();
                                tableAdapter.FillByUzivateleARole(dataSet.Uzivatele);
                                System.Windows.Data.CollectionViewSource viewSource = (System.Windows.Data.CollectionViewSource)this.FindResource("uzivateleViewSource");
                                viewSource.View.MoveCurrentToFirst();
                            }
                        }
                    }
                }
            }
        }
        private void textBoxFilter_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e) {
            // The placeholder is not a search term. Once GotFocus clears it, the empty text
            // searches and lists every row with a value in the chosen field.
            if (textBoxFilter.Text != "Vložte filtr") searchByFilter();
        }
        private void textBoxFilter_GotFocus(object sender, System.Windows.RoutedEventArgs e) {
            if (textBoxFilter.Text == "Vložte filtr") textBoxFilter.Text = "";
        }
        private void textBoxFilter_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e) {
            // Runs on both showing and hiding, and its placeholder text then makes TextChanged
            // skip the search.
            textBoxFilter.Text = "Vložte filtr";
        }
        private void comboBoxFilter_DropDownClosed(object sender, System.EventArgs e) {
            // Each named field shows the filter box and widens the border to 428. An empty choice
            // hides the box and narrows the border to 250.
            if (comboBoxFilter.Text == "Jméno") {
                textBoxFilter.Visibility = System.Windows.Visibility.Visible;
                borderFiltr.Width = 428;
            }
            if (comboBoxFilter.Text == "Příjmení") {
                textBoxFilter.Visibility = System.Windows.Visibility.Visible;
                borderFiltr.Width = 428;
            }
            if (comboBoxFilter.Text == "Telefonní číslo") {
                textBoxFilter.Visibility = System.Windows.Visibility.Visible;
                borderFiltr.Width = 428;
            }
            if (comboBoxFilter.Text == "Email") {
                textBoxFilter.Visibility = System.Windows.Visibility.Visible;
                borderFiltr.Width = 428;
            }
            if (comboBoxFilter.Text == "Role") {
                textBoxFilter.Visibility = System.Windows.Visibility.Visible;
                borderFiltr.Width = 428;
            }
            if (comboBoxFilter.Text == "") {
                textBoxFilter.Visibility = System.Windows.Visibility.Hidden;
                borderFiltr.Width = 250;
            }
            // Searches at once when the box is hidden, which gives the full list, or when it still
            // holds text typed for another field. A box showing the placeholder waits for typing.
            if (textBoxFilter.Visibility != System.Windows.Visibility.Visible || textBoxFilter.Text != "Vložte filtr") searchByFilter();
        }
    }
}
