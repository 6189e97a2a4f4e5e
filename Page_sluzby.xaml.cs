using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BP_IS
{
    /// <summary>
    /// Interakční logika pro Page_sluzby.xaml
    /// </summary>
    public partial class Page_sluzby : Page
    {
        /// <summary>
        /// Used only to ask whether the signed-in user is a member.
        /// </summary>
        private MainWindow mainWindow;
        private string prihlasenyMail;
        private int idSelectedRow;
        /// <summary>
        /// Whether the signed-in user is a member; DetailSluzbyWindow reads it to pick its branch.
        /// </summary>
        public bool jeClenRole;

        SolidColorBrush brushWhite = new SolidColorBrush(Colors.White);
        SolidColorBrush brushGrey = new SolidColorBrush(Color.FromRgb(124, 124, 124));

        public Page_sluzby(string prihlasenyMail)
        {
            this.prihlasenyMail = prihlasenyMail;
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The MainWindow that hosts the page is used only to reach jeClen.
            mainWindow = (MainWindow)Window.GetWindow(this);
            jeClenRole = mainWindow.jeClen(prihlasenyMail);
            // Upravit stays disabled until a duty is selected.
            upravit_button.IsEnabled = false;
            upravit_button.Foreground = brushGrey;
            refreshGrid();
        }

        /// <summary>
        /// Loads all duties again; DetailSluzbyWindow calls it after each confirm.
        /// </summary>
        public void refreshGrid()
        {
            db_localdabáze vb = (db_localdabáze)FindResource(nameof(db_localdabáze));
            BP_IS.db_localdabázeTableAdapters.SluzbyTableAdapter sluzbyTableAdapter = new BP_IS.db_localdabázeTableAdapters.SluzbyTableAdapter();
            sluzbyTableAdapter.Fill(vb.Sluzby);
            System.Windows.Data.CollectionViewSource sluzbyViewSource =
            ((System.Windows.Data.CollectionViewSource)(FindResource("sluzbyViewSource")));
            sluzbyViewSource.View.MoveCurrentToFirst();
        }

        private void pridat_button_Click(object sender, RoutedEventArgs e)
        {
            new DetailSluzbyWindow(this, prihlasenyMail, true).Show();
        }

        private void upravit_button_Click(object sender, RoutedEventArgs e)
        {
            new DetailSluzbyWindow(this, prihlasenyMail, false, idSelectedRow).Show();
        }

        private void gridSluzby_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row_selected = ((DataGrid)sender).SelectedItem as DataRowView;
            if (row_selected != null)
            {
                idSelectedRow = Convert.ToInt32(row_selected[0].ToString());
                upravit_button.IsEnabled = true;
                upravit_button.Foreground = brushWhite;
            }
            else
            {
                upravit_button.IsEnabled = false;
                upravit_button.Foreground = brushGrey;
            }
        }
    }
}
