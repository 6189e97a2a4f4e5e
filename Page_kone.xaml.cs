/*
 * Lets users list, filter and delete horse records in the Kone table of the page's db_localdabáze
 * resource, with role-dependent editing buttons. Page_Loaded applies the role returned by the
 * hosting MainWindow's jeClen, fills the table with the adapter's Fill, and then disables and
 * greys the edit and delete buttons. The filter combo box, text box and date picker lead into
 * searchByFilter, which refills the shared Kone table with the query matching the combo text.
 * gridKone_SelectionChanged keeps idSelectedRow and the button states in step with the grid
 * selection, and smazat_button_Click deletes by that id and reloads with Fill.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace BP_IS
{
    /// <summary>
    /// Interakční logika pro Page_kone.xaml
    /// </summary>
    public partial class Page_kone : Page
    {
        /// <summary>
        /// Assigned in Page_Loaded from the hosting window and used only for the jeClen call.
        /// </summary>
        private MainWindow mainWindow;
        /// <summary>
        /// Kept from the constructor until Page_Loaded, which passes it to jeClen to choose the
        /// role.
        /// </summary>
        private string prihlasenyMail;
        /// <summary>
        /// Holds the id of the horse selected last, read from the row's first column. It keeps its
        /// value when the selection is cleared, but the delete button is disabled then.
        /// </summary>
        private int idSelectedRow;

        #region Nastavení barev
        // Barva pro enabled
        SolidColorBrush brushWhite = new SolidColorBrush(Colors.White);
        // Barva pro disabled
        SolidColorBrush brushGrey = new SolidColorBrush(Color.FromRgb(124, 124, 124));
        #endregion

        #region Nastavení Page_kone
        public Page_kone(string prihlasenyMail)
        {
            this.prihlasenyMail = prihlasenyMail;
            InitializeComponent();
        }
        #endregion

        #region Nastavení Page_Loaded Page_kone
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Roles are applied before the horses are loaded.
            // The MainWindow that hosts the page is used only to reach jeClen.
            mainWindow = (MainWindow)Window.GetWindow(this);
            showPrvkyPodleRole(mainWindow.jeClen(prihlasenyMail));

            // Naplnění dat do koně
            db_localdabáze vb = (db_localdabáze)FindResource(nameof(db_localdabáze));
            BP_IS.db_localdabázeTableAdapters.KoneTableAdapter koneTableAdapter = new BP_IS.db_localdabázeTableAdapters.KoneTableAdapter();
            // Fill takes no filter and writes into the shared vb.Kone table. The fallback branch
            // of searchByFilter and the delete handler use the same call.
            koneTableAdapter.Fill(vb.Kone);
            System.Windows.Data.CollectionViewSource koneViewSource =
            ((System.Windows.Data.CollectionViewSource)(FindResource("koneViewSource")));
            koneViewSource.View.MoveCurrentToFirst();

            // Nastavení tlačitek na disabled, dokud není vybrán v DataGridu nějaký záznam
            smazat_button.IsEnabled = false;
            // These are set after the fill. gridKone_SelectionChanged enables the buttons once a
            // row is selected and returns them to this state when the selection is cleared.
            upravit_button.IsEnabled = false;

            smazat_button.Foreground = brushGrey;
            upravit_button.Foreground = brushGrey;
        }
        #endregion

        #region Nastavení viditelnosti filtrů
        /// <summary>
        /// Sets visibility only. A member loses the add, edit and delete buttons, and every user
        /// starts with neither filter input shown. The enabled state is left to Page_Loaded.
        /// </summary>
        public void showPrvkyPodleRole(bool jeClen)
        {
            if (jeClen)
            {
                // Člen nevidí přidání, úpravu a smazání koní
                pridat_button.Visibility = Visibility.Hidden;
                upravit_button.Visibility = Visibility.Hidden;
                smazat_button.Visibility = Visibility.Hidden;
            }

            // Skrytí filtrů, dokud není vybrán typ filtru
            vybrane_filter_datum.Visibility = Visibility.Hidden;
            textBoxFilter.Visibility = Visibility.Hidden;
        }
        #endregion

        #region Filrování

        /// <summary>
        /// Chooses one KoneTableAdapter query by exact comparison with comboBoxFilter.Text, passes
        /// the text box content unchanged, and moves koneViewSource to its first item. "Datum
        /// narození" filters only when a date is picked. Otherwise it reaches the else branch and
        /// Fill, as an empty or unknown choice does.
        /// </summary>
        public void searchByFilter()
        {
            db_localdabáze vb = (db_localdabáze)FindResource(nameof(db_localdabáze));

            if (comboBoxFilter.Text == "Jméno")
            {
                BP_IS.db_localdabázeTableAdapters.KoneTableAdapter koneTableAdapter = new BP_IS.db_localdabázeTableAdapters.KoneTableAdapter();
                koneTableAdapter.FillByFiltrJmeno(vb.Kone, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource koneViewSource =
                ((System.Windows.Data.CollectionViewSource)(FindResource("koneViewSource")));
                koneViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Plemeno")
            {
                BP_IS.db_localdabázeTableAdapters.KoneTableAdapter koneTableAdapter = new BP_IS.db_localdabázeTableAdapters.KoneTableAdapter();
                koneTableAdapter.FillByFilterDruh(vb.Kone, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource koneViewSource =
                ((System.Windows.Data.CollectionViewSource)(FindResource("koneViewSource")));
                koneViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Datum narození" && vybrane_filter_datum.SelectedDate.HasValue)
            {
                BP_IS.db_localdabázeTableAdapters.KoneTableAdapter koneTableAdapter = new BP_IS.db_localdabázeTableAdapters.KoneTableAdapter();
                // ToShortDateString uses the current culture, so the date text the query receives
                // follows the machine's short date pattern.
                koneTableAdapter.FillByFiltrDatnar(vb.Kone, vybrane_filter_datum.SelectedDate.Value.ToShortDateString());
                System.Windows.Data.CollectionViewSource koneViewSource =
                ((System.Windows.Data.CollectionViewSource)(FindResource("koneViewSource")));
                koneViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Barva srsti")
            {
                BP_IS.db_localdabázeTableAdapters.KoneTableAdapter koneTableAdapter = new BP_IS.db_localdabázeTableAdapters.KoneTableAdapter();
                koneTableAdapter.FillByFiltrBarva(vb.Kone, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource koneViewSource =
                ((System.Windows.Data.CollectionViewSource)(FindResource("koneViewSource")));
                koneViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Další informace")
            {
                BP_IS.db_localdabázeTableAdapters.KoneTableAdapter koneTableAdapter = new BP_IS.db_localdabázeTableAdapters.KoneTableAdapter();
                koneTableAdapter.FillByFiltrPoznamka(vb.Kone, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource koneViewSource =
                ((System.Windows.Data.CollectionViewSource)(FindResource("koneViewSource")));
                koneViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Pohlaví")
            {
                BP_IS.db_localdabázeTableAdapters.KoneTableAdapter koneTableAdapter = new BP_IS.db_localdabázeTableAdapters.KoneTableAdapter();
                koneTableAdapter.FillByFiltrPohlavi(vb.Kone, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource koneViewSource =
                ((System.Windows.Data.CollectionViewSource)(FindResource("koneViewSource")));
                koneViewSource.View.MoveCurrentToFirst();
            }
            else
            {
                // Fallback for an empty choice, an unmatched label, or the birth date filter with
                // no date picked.
                BP_IS.db_localdabázeTableAdapters.KoneTableAdapter koneTableAdapter = new BP_IS.db_localdabázeTableAdapters.KoneTableAdapter();
                koneTableAdapter.Fill(vb.Kone);
                System.Windows.Data.CollectionViewSource koneViewSource =
                ((System.Windows.Data.CollectionViewSource)(FindResource("koneViewSource")));
                koneViewSource.View.MoveCurrentToFirst();
            }
        }

        private void textBoxFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This also runs when focus clears the placeholder; the placeholder itself is no filter
            // and runs no search.
            if (textBoxFilter.Text != "Vložte filtr") searchByFilter();
        }

        private void textBoxFilter_GotFocus(object sender, RoutedEventArgs e)
        {
            // Focus empties only the placeholder, so earlier input stays when it is clicked again.
            if (textBoxFilter.Text == "Vložte filtr") textBoxFilter.Text = "";
        }

        /// <summary>
        /// Every date change reruns the search, including clearing the date, which returns to Fill
        /// while "Datum narození" is chosen.
        /// </summary>
        private void vybrane_filter_datum_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            searchByFilter();
        }

        /// <summary>
        /// Fires both when the box is shown and when it is hidden, so every switch between text and
        /// date input, and choosing no filter, restores the placeholder. The TextChanged that
        /// follows skips the search.
        /// </summary>
        private void textBoxFilter_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            textBoxFilter.Text = "Vložte filtr";
        }

        /// <summary>
        /// This runs on every close of the list, even with an unchanged choice, and ends with one
        /// search, unless a text field still shows the placeholder.
        /// </summary>
        private void comboBoxFilter_DropDownClosed(object sender, EventArgs e)
        {
            // Every choice with an input uses a border width of 428, and an empty choice shrinks
            // it to 250. The labels are distinct, so at most one of these ifs matches.
            if (comboBoxFilter.Text == "Jméno")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 428;
            }
            if (comboBoxFilter.Text == "Plemeno")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 428;
            }
            if (comboBoxFilter.Text == "Datum narození")
            {
                vybrane_filter_datum.Visibility = Visibility.Visible;
                textBoxFilter.Visibility = Visibility.Hidden;
                borderFiltr.Width = 428;
            }
            if (comboBoxFilter.Text == "Barva srsti")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 428;
            }
            if (comboBoxFilter.Text == "Další informace")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 428;
            }
            if (comboBoxFilter.Text == "Pohlaví")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 428;
            }
            // Hiding both inputs leaves no value to filter by, so the search after this block
            // falls back to Fill.
            if (comboBoxFilter.Text == "")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Hidden;
                borderFiltr.Width = 250;
            }
            // Example: going from "Jméno" with typed text to "Plemeno" keeps the box visible, so
            // the placeholder is not restored and the old text is searched as a breed at once.
            // Going to "Jméno" from the date filter shows the box and restores the placeholder, so
            // the search waits for typing.
            if (textBoxFilter.Visibility != Visibility.Visible || textBoxFilter.Text != "Vložte filtr") searchByFilter();
        }
        #endregion

        /// <summary>
        /// Only OK in the warning box goes ahead. The horse with idSelectedRow is then deleted and
        /// the table is reloaded with Fill, whatever filter was shown. If either call throws, the
        /// error box shows its message, the exception is not rethrown, and a failed delete skips
        /// the reload.
        /// </summary>
        private void smazat_button_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show(
                "Opravdu chcete vybraný záznam smazat ? Tato operace nejde vrátit.",
                "Smazat vybraný záznam ?",
              MessageBoxButton.OKCancel, MessageBoxImage.Warning);
            if (result == MessageBoxResult.OK)
            {
                db_localdabáze vb = (db_localdabáze)FindResource(nameof(db_localdabáze));
                BP_IS.db_localdabázeTableAdapters.KoneTableAdapter koneTableAdapter = new BP_IS.db_localdabázeTableAdapters.KoneTableAdapter();
                try
                {
                    // Provedení delete operace
                    koneTableAdapter.DeleteKone(idSelectedRow);

                    // Nově načtená data z koní
                    koneTableAdapter.Fill(vb.Kone);
                    System.Windows.Data.CollectionViewSource koneViewSource =
                      ((System.Windows.Data.CollectionViewSource)(FindResource("koneViewSource")));
                    koneViewSource.View.MoveCurrentToFirst();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Záznam je používán i na jiném místě " + ex.Message,
                        "Záznam nelze smazat", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                // Operace je zrušena
            }
        }

        /// <summary>
        /// Enables the edit and delete buttons and turns them white while a DataRowView is
        /// selected, storing its id. Otherwise it disables them and turns them grey.
        /// </summary>
        private void gridKone_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataGrid dg = (DataGrid)sender;
            DataRowView row_selected = dg.SelectedItem as DataRowView;


            if (row_selected != null)
            {
                // The first cell is converted through its text form. For example, a cell of 7
                // gives idSelectedRow 7, while a cell that is not an integer makes Convert.ToInt32
                // throw.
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
        }
    }
}
