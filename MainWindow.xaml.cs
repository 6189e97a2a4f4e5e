/*
 * Code-behind for the main window, which keeps the logged-in user's mail, drives a side menu of
 * nine items and shows the chosen page inside a frame. The constructor looks up the user's row in
 * the local database through a typed table adapter, hides two menu items for one value of that
 * row, and marks the home item as current. The Loaded handler then navigates to the home page and
 * fills the header labels. Each menu Selected handler repaints every item through
 * defaultColorsMenu before highlighting its own, while hover handlers restore colors from each
 * item's IsSelected state; the xButtonClick flag decides on closing whether the whole process
 * ends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Input;

namespace BP_IS
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        object selectedPage;
        /// <summary>
        /// Mail of the logged-in user as given by the caller; it keys every user lookup below and
        /// is handed to most pages.
        /// </summary>
        string prihlasenyMail;
        /// <summary>
        /// Shared by every color change in the window: a green background with white text and icon
        /// marks the current item, green text with no background an idle item, and grey the idle
        /// nastaveni item.
        /// </summary>
        private SolidColorBrush brushWhite = new SolidColorBrush(Colors.White);
        private SolidColorBrush brushGrey = new SolidColorBrush(Color.FromRgb(124, 124, 124));
        private SolidColorBrush brushGreen = new SolidColorBrush(Color.FromRgb(44, 163, 74));
        private SolidColorBrush brushLightGreen = new SolidColorBrush(Color.FromRgb(56, 209, 95));

        /// <summary>
        /// Stays true until logout begins; main_screen_Closing reads it to tell an ordinary close,
        /// which ends the whole process, from the close started by logout, which must leave the new
        /// logout window running.
        /// </summary>
        private bool xButtonClick = true;

        public MainWindow(string prihlasenyMail)
        {

            this.prihlasenyMail = prihlasenyMail;

            InitializeComponent();
            // The handler runs once the window has loaded, which is when the frame is ready to
            // navigate to the first page.
            this.Loaded += Main_screen_Loaded;
            // Home starts highlighted to match the page Main_screen_Loaded shows first, and
            // nastaveni starts grey, the same idle color defaultColorsMenu gives it later.
            domu_item.Background = brushGreen;
            text_domu.Foreground = brushWhite;
            icon_domu.Fill = brushWhite;
            
            text_nastaveni.Foreground = brushGrey;
            icon_nastaveni.Fill = brushGrey;
            // Must follow InitializeComponent, because the menu items and the resource that jeClen
            // looks up exist only once the XAML is loaded.
            // This runs in the constructor, before the window is loaded. It performs a database
            // query, so a lookup failure stops the window from being built.
            hidePrvkyByRole(jeClen(prihlasenyMail));
            this.main_screen.SizeToContent = SizeToContent.WidthAndHeight;


        }
        //Method for compare permissions of logged-in user
        public bool jeClen(string prihlasenyMailUzivatel)
        {
            // The typed dataset is taken from the window's resources, so a resource keyed
            // db_localdabáze must be in scope; FindResource throws when the key is not found.
            db_localdabáze db_localuzivatele = (db_localdabáze)this.FindResource("db_localdabáze");
            db_localdabázeTableAdapters.UzivateleTableAdapter UzivateleTableAdapterMain = new db_localdabázeTableAdapters.UzivateleTableAdapter();
            db_localdabáze.UzivateleDataTable UzivateleDataTableMainScreen = db_localuzivatele.Uzivatele;
            // Fills the dataset's Uzivatele table with the rows matching the mail, so the
            // resource-held copy holds the current user's record.
            UzivateleTableAdapterMain.FillByPrihlasenyUzivatel(UzivateleDataTableMainScreen, prihlasenyMail);

            // The result comes from a second, separate query, not from the table just filled. It
            // is true only when column 7 of the first row holds the boolean false; any other
            // value, a database null included, gives false. With no matching row, Rows[0] throws.
            return UzivateleTableAdapterMain.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][7].Equals(false);
        }
        /// <summary>
        /// Only hides and never shows again, so it relies on the role staying fixed for the life of
        /// this window. Hidden keeps the layout slot, so the items below do not move up.
        /// </summary>
        //Method for hiding sub-categories in the menu accordint on the user permissions
        public void hidePrvkyByRole(Boolean jeClen)
        {
            // For example, an argument of true hides prehled_item and cleni_item, while false
            // leaves every item as the XAML declared it.
            if (jeClen == true)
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
        private void Main_screen_Loaded(object sender, RoutedEventArgs e) //Po nacteni mainwindow se hned nastavi page na domu
        {
            // Each navigation builds a new page instance, so a page keeps none of its state
            // between visits.
            this.frame.NavigationService.Navigate(new Page_domu(prihlasenyMail));

            // Each of the three reads below runs its own query and takes the first row, putting
            // columns 1, 2 and 6 into jmeno_top, prijmeni_top and role_top; with no matching row
            // the first read throws.
            db_localdabázeTableAdapters.UzivateleTableAdapter UzivateleTableAdapterMain = new db_localdabázeTableAdapters.UzivateleTableAdapter();

            jmeno_top.Content = UzivateleTableAdapterMain.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][1];
            prijmeni_top.Content = UzivateleTableAdapterMain.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][2];
            role_top.Content = UzivateleTableAdapterMain.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][6];
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {

        }
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {

        }
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Navigates home without touching menu colors or selection, so the highlighted item
            // can differ from the page on show.
            this.frame.NavigationService.Navigate(new Page_domu(prihlasenyMail));

        }
        public void defaultColorsMenu()
        {
            // Puts all nine items in their idle look: no background with green text and icon,
            // except nastaveni, which idles in grey. Only colors change here; IsSelected is left
            // as it is.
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
        public void UnselectMenuItems()
        {
            // Clears selection on all nine items. Selected is raised only when an item becomes
            // selected, so after this the previously current item raises its handler again when
            // chosen, and its MouseLeave handler falls back to idle colors.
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
            selectedPage = sender;

            // Highlight the selected tab

            defaultColorsMenu();

            // The reset has to come first: defaultColorsMenu repaints every item, so highlighting
            // before it would be undone at once.
            domu_item.Background = brushGreen;
            text_domu.Foreground = brushWhite;
            icon_domu.Fill = brushWhite;
            this.frame.NavigationService.Navigate(new Page_domu(prihlasenyMail));
            
        }



        private void Sluzby_item_Selected(object sender, RoutedEventArgs e)
        {
            selectedPage = sender;
            // Same order as the home handler, reset then highlight then navigate, a pattern every
            // menu handler below repeats.
            defaultColorsMenu();

            sluzby_item.Background = brushGreen;
            text_sluzby.Foreground = brushWhite;
            icon_sluzby.Fill = brushWhite;
            this.frame.NavigationService.Navigate(new Page_sluzby(prihlasenyMail));
        }

        private void Kone_item_Selected(object sender, RoutedEventArgs e)
        {
            selectedPage = sender;
            defaultColorsMenu();

            kone_item.Background = brushGreen;
            text_kone.Foreground = brushWhite;
            icon_kone.Fill = brushWhite;
            this.frame.NavigationService.Navigate(new Page_kone(prihlasenyMail));
        }

        private void Klienti_item_Selected(object sender, RoutedEventArgs e)
        {
            selectedPage = sender;
            defaultColorsMenu();

            klienti_item.Background = brushGreen;
            text_klienti.Foreground = brushWhite;
            icon_klienti.Fill = brushWhite;
            this.frame.NavigationService.Navigate(new Page_klienti(prihlasenyMail));
        }

        private void Kontakty_item_Selected(object sender, RoutedEventArgs e)
        {
            selectedPage = sender;
            defaultColorsMenu();

            kontakty_item.Background = brushGreen;
            text_kontakty.Foreground = brushWhite;
            icon_kontakty.Fill = brushWhite;
            // Kontakty, Cleni and Nastaveni are built without the user's mail, unlike the other
            // pages.
            this.frame.NavigationService.Navigate(new Page_kontakty());
        }

        private void Kniha_item_Selected(object sender, RoutedEventArgs e)
        {
            selectedPage = sender;



            defaultColorsMenu();

            kniha_item.Background = brushGreen;
            text_kniha.Foreground = brushWhite;
            icon_kniha.Fill = brushWhite;
            // The mail goes to the page constructor, so the new page is built for the logged-in
            // user.
            this.frame.NavigationService.Navigate(new Page_kniha(prihlasenyMail));
        }

        private void Prehled_item_Selected(object sender, RoutedEventArgs e)
        {
            selectedPage = sender;
            defaultColorsMenu();

            prehled_item.Background = brushGreen;
            text_prehled.Foreground = brushWhite;
            icon_prehled.Fill = brushWhite;
            // Clicking cannot reach this handler while hidePrvkyByRole has hidden the item,
            // because hidden elements take no pointer input.
            this.frame.NavigationService.Navigate(new Page_prehled(prihlasenyMail));
        }

        private void Cleni_item_Selected(object sender, RoutedEventArgs e)
        {
            selectedPage = sender;
            defaultColorsMenu();

            cleni_item.Background = brushGreen;
            text_cleni.Foreground = brushWhite;
            icon_cleni.Fill = brushWhite;
            this.frame.NavigationService.Navigate(new Page_cleni());
        }

        private void Nastaveni_item_Selected(object sender, RoutedEventArgs e)
        {
            selectedPage = sender;
            defaultColorsMenu();

            nastaveni_item.Background = brushGreen;
            text_nastaveni.Foreground = brushWhite;
            icon_nastaveni.Fill = brushWhite;
            this.frame.NavigationService.Navigate(new Page_nastaveni());
        }

        private void Sluzby_item_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void Button_Click_3(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The profile and logout icons use light green while the pointer is over them and green
        /// otherwise.
        /// </summary>
        private void icon_profile_MouseEnter(object sender, MouseEventArgs e)
        {
            icon_profile.Fill = brushLightGreen;
        }

        private void icon_profile_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving always restores plain green, since these two icons have no selected state.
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
            // The page receives this window as well as the mail, so code in it can call the
            // window's public members.
            this.frame.NavigationService.Navigate(new Page_profil(prihlasenyMail, this));
            // No menu item stands for the profile page, so all items go idle and are unselected;
            // the colors are reset first, then the selection.
            defaultColorsMenu();
            UnselectMenuItems();
        }

        private void frame_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void nastaveni_item_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        private void icon_logout_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // OK starts the logout; Cancel, or dismissing the box, leaves the window and its pages
            // as they were.
            MessageBoxResult result = MessageBox.Show(this, "Všechny neuložené změny budou vráceny.", "Opravdu se chcete odhlásit ?", MessageBoxButton.OKCancel, MessageBoxImage.Warning);

            if (result == MessageBoxResult.OK)
            {
                Window logout = new LogoutWindow();
                // The flag must be cleared before Close, because Close raises main_screen_Closing
                // straight away; left true, the handler would end the process and take the new
                // logout window with it.
                this.xButtonClick = false;
                logout.Show();
                this.Close();
            }
            else
            {

            }

        }

        private void main_screen_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs for every close of this window, including the one logout starts.
            if (this.xButtonClick == true)
            {
                // Environment.Exit ends the whole process with exit code 0, closing any other open
                // windows as well.
                Environment.Exit(0);
            }
            else
            {

            }
        }
        public void refreshUzivatele()
        {
            // Rereads only the two name labels, not role_top, with one query per label. It is
            // public so code holding a reference to this window can call it, and it throws like
            // the Loaded reads if no row matches.
            db_localdabázeTableAdapters.UzivateleTableAdapter UzivateleTableAdapterMain = new db_localdabázeTableAdapters.UzivateleTableAdapter();
            jmeno_top.Content = UzivateleTableAdapterMain.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][1];
            prijmeni_top.Content = UzivateleTableAdapterMain.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][2];
        }

        private void domu_item_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover look: white text and icon with the background cleared, whether or not the item
            // is the selected one.
            domu_item.Background = null;
            text_domu.Foreground = brushWhite;
            icon_domu.Fill = brushWhite;
        }

        private void domu_item_MouseLeave(object sender, MouseEventArgs e)
        {
            // On leave the look follows IsSelected: a selected item gets its green background and
            // white text back, any other item the idle green text with no background.
            if (domu_item.IsSelected)
            {
                text_domu.Foreground = brushWhite;
                icon_domu.Fill = brushWhite;
                domu_item.Background = brushGreen;
            }
            else
            {
                text_domu.Foreground = brushGreen;
                icon_domu.Fill = brushGreen;
                domu_item.Background = null;
            }

        }

        private void sluzby_item_MouseEnter(object sender, MouseEventArgs e)
        {
            sluzby_item.Background = null;
            text_sluzby.Foreground = brushWhite;
            icon_sluzby.Fill = brushWhite;


        }

        private void sluzby_item_MouseLeave(object sender, MouseEventArgs e)
        {
            // Same rule as domu_item_MouseLeave, so a selected item keeps its highlight once the
            // pointer moves off.
            if (sluzby_item.IsSelected)
            {
                text_sluzby.Foreground = brushWhite;
                icon_sluzby.Fill = brushWhite;
                sluzby_item.Background = brushGreen;
            }
            else
            {
                text_sluzby.Foreground = brushGreen;
                icon_sluzby.Fill = brushGreen;
                sluzby_item.Background = null;
            }
        }

        /// <summary>
        /// Like the other hover handlers, this clears the background even on the selected item
        /// until the pointer leaves.
        /// </summary>
        private void kone_item_MouseEnter(object sender, MouseEventArgs e)
        {
            kone_item.Background = null;
            text_kone.Foreground = brushWhite;
            icon_kone.Fill = brushWhite;
        }

        private void kone_item_MouseLeave(object sender, MouseEventArgs e)
        {
            // Reads IsSelected rather than the colors, so the look stays right even after the
            // profile page has unselected every item.
            if (kone_item.IsSelected)
            {
                text_kone.Foreground = brushWhite;
                icon_kone.Fill = brushWhite;
                kone_item.Background = brushGreen;
            }
            else
            {
                text_kone.Foreground = brushGreen;
                icon_kone.Fill = brushGreen;
                kone_item.Background = null;
            }

        }

        private void klienti_item_MouseEnter(object sender, MouseEventArgs e)
        {
            klienti_item.Background = null;
            text_klienti.Foreground = brushWhite;
            icon_klienti.Fill = brushWhite;
        }

        private void kontakty_item_MouseEnter(object sender, MouseEventArgs e)
        {
            kontakty_item.Background = null;
            text_kontakty.Foreground = brushWhite;
            icon_kontakty.Fill = brushWhite;
        }

        private void kontakty_item_MouseLeave(object sender, MouseEventArgs e)
        {
            if (kontakty_item.IsSelected)
            {
                text_kontakty.Foreground = brushWhite;
                icon_kontakty.Fill = brushWhite;
                kontakty_item.Background = brushGreen;
            }
            else
            {
                text_kontakty.Foreground = brushGreen;
                icon_kontakty.Fill = brushGreen;
                kontakty_item.Background = null;
            }

        }

        /// <summary>
        /// Same rule as the other leave handlers; it sits after the kontakty handlers, but order in
        /// the class has no effect on which event it serves.
        /// </summary>
        private void klienti_item_MouseLeave(object sender, MouseEventArgs e)
        {
            if (klienti_item.IsSelected)
            {
                text_klienti.Foreground = brushWhite;
                icon_klienti.Fill = brushWhite;
                klienti_item.Background = brushGreen;
            }
            else
            {
                text_klienti.Foreground = brushGreen;
                icon_klienti.Fill = brushGreen;
                klienti_item.Background = null;
            }

        }

        private void kniha_item_MouseEnter(object sender, MouseEventArgs e)
        {
            kniha_item.Background = null;
            text_kniha.Foreground = brushWhite;
            icon_kniha.Fill = brushWhite;
        }

        private void kniha_item_MouseLeave(object sender, MouseEventArgs e)
        {
            // Selected items return to the green background with white text; others return to the
            // idle look that defaultColorsMenu also sets.
            if (kniha_item.IsSelected)
            {
                text_kniha.Foreground = brushWhite;
                icon_kniha.Fill = brushWhite;
                kniha_item.Background = brushGreen;
            }
            else
            {
                text_kniha.Foreground = brushGreen;
                icon_kniha.Fill = brushGreen;
                kniha_item.Background = null;
            }

        }

        private void prehled_item_MouseEnter(object sender, MouseEventArgs e)
        {
            prehled_item.Background = null;
            text_prehled.Foreground = brushWhite;
            icon_prehled.Fill = brushWhite;
        }

        private void prehled_item_MouseLeave(object sender, MouseEventArgs e)
        {
            // Only reachable while prehled_item is visible, which depends on the role check made
            // in the constructor.
            if (prehled_item.IsSelected)
            {
                text_prehled.Foreground = brushWhite;
                icon_prehled.Fill = brushWhite;
                prehled_item.Background = brushGreen;
            }
            else
            {
                text_prehled.Foreground = brushGreen;
                icon_prehled.Fill = brushGreen;
                prehled_item.Background = null;
            }

        }

        private void cleni_item_MouseEnter(object sender, MouseEventArgs e)
        {
            cleni_item.Background = null;
            text_cleni.Foreground = brushWhite;
            icon_cleni.Fill = brushWhite;
        }

        private void cleni_item_MouseLeave(object sender, MouseEventArgs e)
        {

            // Like prehled_item, this item can be hidden by hidePrvkyByRole, and a hidden item
            // receives no pointer events, so neither hover handler runs then.
            if (cleni_item.IsSelected)
            {
                text_cleni.Foreground = brushWhite;
                icon_cleni.Fill = brushWhite;
                cleni_item.Background = brushGreen;
            }
            else
            {
                text_cleni.Foreground = brushGreen;
                icon_cleni.Fill = brushGreen;
                cleni_item.Background = null;
            }

        }
    }
}
