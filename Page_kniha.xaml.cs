/*
 * Lets users browse, filter and delete ride records held in the Jizdy table of the page's
 * db_localdabáze resource, with the edit and delete buttons enabled only while a grid row is
 * selected. Page_Loaded asks the hosting MainWindow's jeClen whether the signed-in user is a
 * member, applies that role to the buttons, then fills the table with the parameterless
 * FillByKnihaJizd query. The filter handlers lead into searchByFilter, which refills the same
 * shared table with the adapter query matching the combo box text and moves the jizdyViewSource
 * view to its first item. gridKniha_SelectionChanged stores the selected row's first column in
 * idSelectedRow, and smazat_button_Click deletes by that id after confirmation and reloads with
 * FillByKnihaJizd.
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
    /// Interakční logika pro Page_kniha.xaml
    /// </summary>
    public partial class Page_kniha : Page
    {
        /// <summary>
        /// Assigned in Page_Loaded from the window that hosts the page, so it stays null until the
        /// page has loaded.
        /// </summary>
        private MainWindow mainWindow;
        private string prihlasenyMail;
        // ID vybraného záznamu z gridu Jízdy
        private int idSelectedRow;

        #region Nastavení barev
        // Barva pro enabled
        SolidColorBrush brushWhite = new SolidColorBrush(Colors.White);
        // Barva pro disabled
        SolidColorBrush brushGrey = new SolidColorBrush(Color.FromRgb(124, 124, 124));
        #endregion

        #region Nastavení Page_kniha
        /// <summary>
        /// prihlasenyMail is stored so that Page_Loaded can pass the same value to jeClen.
        /// </summary>
        public Page_kniha(string prihlasenyMail)
        {
            this.prihlasenyMail = prihlasenyMail;
            InitializeComponent();
        }
        #endregion

        #region Nastavení Page_Loaded Page_kniha
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Roles are applied before the data is filled, so buttons hidden for members are never
            // visible while the grid loads.
            // The MainWindow that hosts the page is used only to reach jeClen.
            mainWindow = (MainWindow)Window.GetWindow(this);
            // A true result hides the three editing buttons. For any result, both filter inputs
            // start hidden and edit and delete start disabled.
            showPrvkyPodleRole(mainWindow.jeClen(prihlasenyMail));

            // Naplnění dat do knihy jízd
            db_localdabáze vb = (db_localdabáze)FindResource(nameof(db_localdabáze));
            // A new adapter is created for each fill, but it writes into the shared vb.Jizdy table
            // found as a resource, so every fill replaces what the view shows.
            BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter jizdyTableAdapter = new BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter();
            // This is the same parameterless query that the fallback branch of searchByFilter and
            // the delete handler use.
            jizdyTableAdapter.FillByKnihaJizd(vb.Jizdy);
            System.Windows.Data.CollectionViewSource jizdyViewSource =
            ((System.Windows.Data.CollectionViewSource)(FindResource("jizdyViewSource")));
            // On an empty table there is no first item, and the view is left with nothing current.
            jizdyViewSource.View.MoveCurrentToFirst();
        }
        #endregion

        #region Nastavení viditelnost
        /// Funkce, která skrývá/zobrazuje elementy, podle toho zda je
        /// uživatel člen/zaměstnanec
        public void showPrvkyPodleRole(bool jeClen)
        {
            // Člen nevidí přidání, úpravu a smazání jízd
            if (jeClen)
            {
                // Hidden, unlike Collapsed, keeps the layout space of these buttons.
                pridat_button.Visibility = Visibility.Hidden;
                upravit_button.Visibility = Visibility.Hidden;
                smazat_button.Visibility = Visibility.Hidden;
            }
            // Skrytí filtrů, dokud není vybrán typ filtru
            vybrane_filter_datum.Visibility = Visibility.Hidden;
            // The text box stays hidden until comboBoxFilter_DropDownClosed shows it for a text
            // filter.
            textBoxFilter.Visibility = Visibility.Hidden;
            // Nastavení tlačitek smazat i upravit záznam na disabled
            // stav tak, aby je nebylo možné stisknout před vybráním záznamu
            smazat_button.IsEnabled = false;
            // Both buttons stay disabled until gridKniha_SelectionChanged sees a selected row.
            upravit_button.IsEnabled = false;
            // Nastvení obou tlačítek na šedou
            smazat_button.Foreground = brushGrey;
            // Grey marks the disabled state, and gridKniha_SelectionChanged switches it back to
            // white.
            upravit_button.Foreground = brushGrey;
        }
        #endregion

        #region Filtr
        private void textBoxFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This also fires when GotFocus clears the placeholder, which refills the table once;
            // the placeholder itself, restored by IsVisibleChanged, is no filter and runs none.
            if (textBoxFilter.Text != "Vložte filtr") searchByFilter();
        }

        /// <summary>
        /// searchByFilter reads no check box state, so checking only reruns the current combo box
        /// filter.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            searchByFilter();
        }

        /// <summary>
        /// Chooses one adapter query by exact comparison with comboBoxFilter.Text and refills the
        /// shared vb.Jizdy table with it. Text filters pass textBoxFilter.Text unchanged, so an
        /// empty box left after focus cleared the placeholder goes to the query as an empty string.
        /// A combo text that matches no branch, including an empty choice, reaches the else branch.
        /// </summary>
        public void searchByFilter()
        {
            db_localdabáze vb = (db_localdabáze)FindResource(nameof(db_localdabáze));
            // The comparisons are exact and case-sensitive, so a combo item label that differs by
            // any letter falls through to the unfiltered else branch.
            if (comboBoxFilter.Text == "Popis")
            {
                BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter jizdyTableAdapter = new BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter();
                jizdyTableAdapter.FillByFiltrPoznamka(vb.Jizdy, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource jizdyViewSource =
                ((System.Windows.Data.CollectionViewSource)(FindResource("jizdyViewSource")));
                jizdyViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Vybraný kůň")
            {
                BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter jizdyTableAdapter = new BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter();
                jizdyTableAdapter.FillByFiltrKone(vb.Jizdy, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource jizdyViewSource =
                ((System.Windows.Data.CollectionViewSource)(FindResource("jizdyViewSource")));
                jizdyViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Datum" && vybrane_filter_datum.SelectedDate.HasValue)
            {
                // This branch runs only when a date is picked. With "Datum" chosen and no date,
                // none of the later tests match either, and the else branch loads FillByKnihaJizd.
                BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter jizdyTableAdapter = new BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter();
                // ToShortDateString follows the current culture's short date pattern, so the text
                // the query receives depends on the machine's regional settings.
                jizdyTableAdapter.FillByFilterCasOd(vb.Jizdy, vybrane_filter_datum.SelectedDate.Value.ToShortDateString());
                System.Windows.Data.CollectionViewSource jizdyViewSource =
                ((System.Windows.Data.CollectionViewSource)(FindResource("jizdyViewSource")));
                jizdyViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Typ jízdy")
            {
                BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter jizdyTableAdapter = new BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter();
                jizdyTableAdapter.FillByFiltrMisto(vb.Jizdy, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource jizdyViewSource =
                ((System.Windows.Data.CollectionViewSource)(FindResource("jizdyViewSource")));
                jizdyViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Jméno klienta")
            {
                BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter jizdyTableAdapter = new BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter();
                jizdyTableAdapter.FillByFiltrJmenoKlienti(vb.Jizdy, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource jizdyViewSource =
                ((System.Windows.Data.CollectionViewSource)(FindResource("jizdyViewSource")));
                jizdyViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Příjmení klienta")
            {
                BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter jizdyTableAdapter = new BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter();
                jizdyTableAdapter.FillByFiltrPrijmeniKlient(vb.Jizdy, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource jizdyViewSource =
                ((System.Windows.Data.CollectionViewSource)(FindResource("jizdyViewSource")));
                jizdyViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Jméno zaměstnance")
            {
                BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter jizdyTableAdapter = new BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter();
                jizdyTableAdapter.FillByFilterJmeno(vb.Jizdy, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource jizdyViewSource =
                ((System.Windows.Data.CollectionViewSource)(FindResource("jizdyViewSource")));
                jizdyViewSource.View.MoveCurrentToFirst();
            }
            else if (comboBoxFilter.Text == "Příjmení zaměstnance")
            {
                BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter jizdyTableAdapter = new BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter();
                jizdyTableAdapter.FillByFiltrPrijmeni(vb.Jizdy, textBoxFilter.Text);
                System.Windows.Data.CollectionViewSource jizdyViewSource =
                ((System.Windows.Data.CollectionViewSource)(FindResource("jizdyViewSource")));
                jizdyViewSource.View.MoveCurrentToFirst();
            }
            else
            {
                // Reached for an empty choice, for "Datum" without a date, and for any label not
                // listed above.
                BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter jizdyTableAdapter = new BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter();
                jizdyTableAdapter.FillByKnihaJizd(vb.Jizdy);
                System.Windows.Data.CollectionViewSource jizdyViewSource =
                ((System.Windows.Data.CollectionViewSource)(FindResource("jizdyViewSource")));
                jizdyViewSource.View.MoveCurrentToFirst();
            }
        }

        /// <summary>
        /// Shows the date picker for "Datum", the text box for every other listed filter, and
        /// neither input for an empty choice. The border is 490 wide while an input is shown and
        /// 312 without one. The texts are all distinct, so at most one of these separate ifs
        /// matches.
        /// </summary>
        private void comboBoxFilter_DropDownClosed(object sender, EventArgs e)
        {
            if (comboBoxFilter.Text == "Popis")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 490;
            }
            if (comboBoxFilter.Text == "Datum")
            {
                vybrane_filter_datum.Visibility = Visibility.Visible;
                textBoxFilter.Visibility = Visibility.Hidden;
                borderFiltr.Width = 490;
            }
            if (comboBoxFilter.Text == "Typ jízdy")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 490;
            }
            if (comboBoxFilter.Text == "Jméno klienta")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 490;
            }
            if (comboBoxFilter.Text == "Příjmení klienta")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 490;
            }
            if (comboBoxFilter.Text == "Vybraný kůň")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 490;
            }
            if (comboBoxFilter.Text == "Jméno zaměstnance")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 490;
            }
            if (comboBoxFilter.Text == "Příjmení zaměstnance")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Visible;
                borderFiltr.Width = 490;
            }
            // Hiding a text box that was visible raises IsVisibleChanged, which writes the
            // placeholder back before the search below runs.
            if (comboBoxFilter.Text == "")
            {
                vybrane_filter_datum.Visibility = Visibility.Hidden;
                textBoxFilter.Visibility = Visibility.Hidden;
                borderFiltr.Width = 312;
            }
            // The search runs after the visibility changes. Showing the text box has already reset
            // it to the placeholder through IsVisibleChanged, so a text filter waits for its text.
            if (textBoxFilter.Visibility != Visibility.Visible || textBoxFilter.Text != "Vložte filtr") searchByFilter();
        }

        /// <summary>
        /// Like CheckBox_Checked, this only reruns the current filter, because searchByFilter
        /// ignores the check box.
        /// </summary>
        private void checkbox_filter_priorita_Unchecked(object sender, RoutedEventArgs e)
        {
            searchByFilter();
        }

        private void textBoxFilter_GotFocus(object sender, RoutedEventArgs e)
        {
            // Focus clears only the placeholder, so typed text stays, and the TextChanged that
            // follows refills the table.
            if (textBoxFilter.Text == "Vložte filtr") textBoxFilter.Text = "";
        }

        /// <summary>
        /// Every date change reruns the search. Clearing the date while "Datum" is chosen brings
        /// back the FillByKnihaJizd rows.
        /// </summary>
        private void vybrane_filter_datum_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            searchByFilter();
        }

        /// <summary>
        /// Raised both when the box appears and when it hides, so every switch of input resets it
        /// to the placeholder. That assignment raises TextChanged, which skips the placeholder.
        /// </summary>
        private void textBoxFilter_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            textBoxFilter.Text = "Vložte filtr";
        }
        #endregion

        #region DataGrid Jízdy
        /// <summary>
        /// Runs on every selection change, including when the selection is cleared and SelectedItem
        /// is not a DataRowView, which disables the buttons again.
        /// </summary>
        private void gridKniha_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataGrid dg = (DataGrid)sender;
            DataRowView row_selected = dg.SelectedItem as DataRowView;
            if (row_selected != null)
            {
                // The first cell is converted through its text form. For example, a first cell of
                // 42 sets idSelectedRow to 42, which the delete handler then uses. A cell that is
                // not an integer makes Convert.ToInt32 throw.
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
        #endregion

        /// <summary>
        /// Deletes the ride whose id gridKniha_SelectionChanged stored last, and only OK in the
        /// warning box goes ahead. After a successful delete the table is reloaded with
        /// FillByKnihaJizd, whatever filter was shown. An exception from either call is shown in an
        /// error box with its message and is not rethrown.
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
                BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter jizdyTableAdapter = new BP_IS.db_localdabázeTableAdapters.JizdyTableAdapter();
                try
                {
                    // The delete runs before the reload, so if it throws, the reload is skipped
                    // and the grid keeps its earlier rows.
                    jizdyTableAdapter.DeleteJizda(idSelectedRow);
                    // Nově načtená data z jízd
                    jizdyTableAdapter.FillByKnihaJizd(vb.Jizdy);
                    System.Windows.Data.CollectionViewSource jizdyViewSource =
                      ((System.Windows.Data.CollectionViewSource)(FindResource("jizdyViewSource")));
                    jizdyViewSource.View.MoveCurrentToFirst();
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
    }
}
