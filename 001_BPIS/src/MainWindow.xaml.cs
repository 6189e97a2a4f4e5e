using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Windows.Controls.Primitives;
using System.Media;


namespace BP_IS
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private Object selectedPage;
        private string prihlasenyMail;

        SolidColorBrush brushWhite = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        SolidColorBrush brushGrey = new SolidColorBrush(Color.FromRgb(124, 124, 124));
        SolidColorBrush brushGreen = new SolidColorBrush(Color.FromRgb(44, 163, 74));
        SolidColorBrush brushLightGreen = new SolidColorBrush(Color.FromRgb(56, 209, 95));

        /// <summary>
        /// True means the window is closing for a reason other than logout, for example the X
        /// button. Closing then ends the whole process. Logout sets this to false first, so the
        /// login window it opens survives.
        /// </summary>
        bool xButtonClick = true;

        public MainWindow(string prihlasenyMail)
        {
            this.prihlasenyMail = prihlasenyMail;
            InitializeComponent();
            // Main_screen_Loaded is also attached in XAML, so it runs twice on load. Each run
            // navigates to the home page and queries the user three times.
            this.Loaded += Main_screen_Loaded;

            domu_item.Background = brushGreen;
            text_domu.Foreground = brushWhite;
            icon_domu.Fill = brushWhite;

            text_nastaveni.Foreground = brushGrey;
            icon_nastaveni.Fill = brushGrey;

            // This runs in the constructor, before the window is loaded. It performs a database
            // query, so a lookup failure stops the window from being built.
            hidePrvkyByRole(jeClen(prihlasenyMail));
        }

        //Method for compare permissions of logged-in user
        public bool jeClen(string prihlasenyMailUzivatel)
        {
            db_localdabáze dataSet = (db_localdabáze)this.FindResource("db_localdabáze");
            BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter Uzivatele_TableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
            // This fills the shared DataSet resource's Uzivatele table. The result used below
            // comes from a second, separate query.
            Uzivatele_TableAdapter.FillByPrihlasenyUzivatel(dataSet.Uzivatele, prihlasenyMail);

            // Column 7 of the first row of the logged-in user decides membership. Only a value
            // equal to boolean false makes this return true, which means a plain member. No
            // matching row throws here, because Rows[0] does not exist.
            var uziv = Uzivatele_TableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][7];

            if(uziv.Equals(false))
            {
                return true;
            }
                 return false;
        }

        //Method for hiding sub-categories in the menu accordint on the user permissions
        public void hidePrvkyByRole(bool jeClen)
        {
            // Hidden keeps the space of the overview and members items in the list, so no gap
            // closes up. False changes nothing, which leaves all items visible for admins.
            if(jeClen)
            {
                prehled_item.Visibility = Visibility.Hidden;
                cleni_item.Visibility = Visibility.Hidden;
            }
        }


        private void Button_Click(object sender, RoutedEventArgs e)
        {


        }

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }


        private void GridInfo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
           


        private void Main_screen_Loaded(object sender, RoutedEventArgs e)
        {

            // The frame starts on the home page, which matches the home item that the constructor
            // highlights.
            frame.NavigationService.Navigate(new Page_domu(prihlasenyMail));

            db_localdabáze dataSet = (db_localdabáze)this.FindResource("db_localdabáze");
            BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter Uzivatele_TableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();

            // Columns 1, 2 and 6 are shown as first name, surname and role. Each line runs its own
            // query for the same user. Each one throws if no row matches.
            jmeno_top.Content = Uzivatele_TableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][1];
            prijmeni_top.Content = Uzivatele_TableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][2];
            role_top.Content = Uzivatele_TableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][6];
        }


        private void Button_Click_1(object sender, RoutedEventArgs e)
        {


        }

    
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
        
        }

        /// <summary>
        /// Clicking the home border navigates even when the home item is already selected, in which
        /// case Selected does not fire again.
        /// </summary>
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            frame.NavigationService.Navigate(new Page_domu(prihlasenyMail));
        }

        /// <summary>
        /// This resets every item to the unselected look. The settings item is reset to grey rather
        /// than green, so it keeps its muted colour. Each Selected handler calls this first and
        /// then applies green on white to its own item.
        /// </summary>
        public void defaultColorsMenu()
        {
            domu_item.Background = null;
            text_domu.Foreground = brushGreen;
            icon_domu.Fill = brushGreen;

            sluzby_item.Background = null;
            text_sluzby.Foreground = brushGreen;
            icon_sluzby.Fill = brushGreen;

            kone_item.Background = null;
            text_kone.Foreground = brushGreen;
            icon_kone.Fill = brushGreen;

            klienti_item.Background = null;
            text_klienti.Foreground = brushGreen;
            icon_klienti.Fill = brushGreen;

            kontakty_item.Background = null;
            text_kontakty.Foreground = brushGreen;
            icon_kontakty.Fill = brushGreen;

            kniha_item.Background = null;
            text_kniha.Foreground = brushGreen;
            icon_kniha.Fill = brushGreen;

            prehled_item.Background = null;
            text_prehled.Foreground = brushGreen;
            icon_prehled.Fill = brushGreen;

            cleni_item.Background = null;
            text_cleni.Foreground = brushGreen;
            icon_cleni.Fill = brushGreen;

            nastaveni_item.Background = null;
            text_nastaveni.Foreground = brushGrey;
            icon_nastaveni.Fill = brushGrey;
        }

        /// <summary>
        /// Clearing IsSelected lets the same item raise Selected again the next time it is clicked.
        /// Without this, returning from the profile page through the item that was last selected
        /// would do nothing.
        /// </summary>
        public void UnSelectMenItems()
        {
            domu_item.IsSelected = false;
            sluzby_item.IsSelected = false;
            kone_item.IsSelected = false;
            klienti_item.IsSelected = false;
            kontakty_item.IsSelected = false;
            kniha_item.IsSelected = false;
            prehled_item.IsSelected = false;
            cleni_item.IsSelected = false;
            nastaveni_item.IsSelected = false;

        }

        private void Domu_item_Selected(object sender, RoutedEventArgs e)
        {
            // selectedPage is only assigned in this class and never read here.
            selectedPage = sender;

            // Highlight the selected tab

            defaultColorsMenu();
            domu_item.Background = brushGreen;
            text_domu.Foreground = brushWhite;
            icon_domu.Fill = brushWhite;
            frame.NavigationService.Navigate(new Page_domu(prihlasenyMail));

        }

        private void Sluzby_item_Selected(object sender, RoutedEventArgs e)
        {

            selectedPage = sender;

            defaultColorsMenu();
            sluzby_item.Background = brushGreen;
            text_sluzby.Foreground = brushWhite;
            icon_sluzby.Fill = brushWhite;
            frame.NavigationService.Navigate(new Page_sluzby(prihlasenyMail));

        }

        private void Kone_item_Selected(object sender, RoutedEventArgs e)
        {
            selectedPage = sender;

            defaultColorsMenu();
            kone_item.Background = brushGreen;
            text_kone.Foreground = brushWhite;
            icon_kone.Fill = brushWhite;
            frame.NavigationService.Navigate(new Page_kone(prihlasenyMail));

        }

        private void Klienti_item_Selected(object sender, RoutedEventArgs e)
        {
            selectedPage = sender;

            defaultColorsMenu();
            klienti_item.Background = brushGreen;
            text_klienti.Foreground = brushWhite;
            icon_klienti.Fill = brushWhite;
            frame.NavigationService.Navigate(new Page_klienti(prihlasenyMail));

        }

        private void Kontakty_item_Selected(object sender, RoutedEventArgs e)
        {
            selectedPage = sender;

            defaultColorsMenu();
            kontakty_item.Background = brushGreen;
            text_kontakty.Foreground = brushWhite;
            icon_kontakty.Fill = brushWhite;
            // Kontakty, Prehled, Cleni and Nastaveni are built without the user's mail, unlike the
            // other pages.
            frame.NavigationService.Navigate(new Page_kontakty());

        }

        private void Kniha_item_Selected(object sender, RoutedEventArgs e)
        {
            selectedPage = sender;

            defaultColorsMenu();
            kniha_item.Background = brushGreen;
            text_kniha.Foreground = brushWhite;
            icon_kniha.Fill = brushWhite;
            frame.NavigationService.Navigate(new Page_kniha(prihlasenyMail));

        }

        private void Prehled_item_Selected(object sender, RoutedEventArgs e)
        {
            selectedPage = sender;

            defaultColorsMenu();
            prehled_item.Background = brushGreen;
            text_prehled.Foreground = brushWhite;
            icon_prehled.Fill = brushWhite;
            frame.NavigationService.Navigate(new Page_prehled());

        }

        private void Cleni_item_Selected(object sender, RoutedEventArgs e)
        {
            selectedPage = sender;

            defaultColorsMenu();
            cleni_item.Background = brushGreen;
            text_cleni.Foreground = brushWhite;
            icon_cleni.Fill = brushWhite;
            frame.NavigationService.Navigate(new Page_cleni());
        }

        private void Nastaveni_item_Selected(object sender, RoutedEventArgs e)
        {
            selectedPage = sender;

            defaultColorsMenu();
            nastaveni_item.Background = brushGreen;
            text_nastaveni.Foreground = brushWhite;
            icon_nastaveni.Fill = brushWhite;
            frame.NavigationService.Navigate(new Page_nastaveni());
            
        }

        private void Sluzby_item_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void Button_Click_3(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The profile and logout icons use light green while the pointer is over them and green
        /// otherwise. Until the pointer first passes over an icon, no fill is set.
        /// </summary>
        private void icon_profile_MouseEnter(object sender, MouseEventArgs e)
        {
            icon_profile.Fill = brushLightGreen;
        }

        private void icon_profile_MouseLeave(object sender, MouseEventArgs e)
        {
            icon_profile.Fill = brushGreen;
        }

        private void icon_logout_MouseEnter(object sender, MouseEventArgs e)
        {
            icon_logout.Fill = brushLightGreen;
        }

        private void icon_logout_MouseLeave(object sender, MouseEventArgs e)
        {
            icon_logout.Fill = brushGreen;
        }

        private void icon_profile_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            
            // The profile page is not a menu item, so no item stays highlighted or selected while
            // it is shown.
            frame.NavigationService.Navigate(new Page_profil(prihlasenyMail));
            defaultColorsMenu();
            UnSelectMenItems();
        }

        private void frame_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void nastaveni_item_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        private void icon_logout_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // OK confirms the logout. Cancel leaves the window open and changes nothing.
            MessageBoxResult mbr = MessageBox.Show(this, "Všechny neuložené změny budou vráceny.", "Opravdu se chcete odhlásit ?", MessageBoxButton.OKCancel, MessageBoxImage.Warning);

            if (mbr == MessageBoxResult.OK)
            {
                Window prihlaseni_screen = new LogoutWindow();
                // This must be set before Close, otherwise main_screen_Closing would call
                // Environment.Exit and kill the new window too.
                xButtonClick = false;
                prihlaseni_screen.Show();
                this.Close();
                
            }
            else
            {

            }
        }

        private void main_screen_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (xButtonClick) {
                // Exit(0) stops the application at once, including any other windows that are
                // open.
                System.Environment.Exit(0);
            }
            else
            {

            }
           
        }
    }
}
