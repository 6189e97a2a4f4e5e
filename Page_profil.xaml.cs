/*
 * Shows the signed-in user's profile page, keyed by their e-mail. On load it asks the main window
 * whether the user is a member; members see their current subscription dates, while others have
 * every subscription element hidden. Personal details come from the Uzivatele table for every
 * user. refreshProfil reloads those details and asks the main window to refresh its user list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace BP_IS
{
    /// <summary>
    /// Interaction logic for Page_profil.xaml
    /// </summary>
    public partial class Page_profil : Page
    {
        /// <summary>
        /// E-mail of the signed-in user, used as the lookup key for every query on this page.
        /// </summary>
        string prihlasenyMail;
        MainWindow mainWindow;
        /// <summary>
        /// Both fields are stored before InitializeComponent, so they are already set when the
        /// Loaded handler runs.
        /// </summary>
        public Page_profil(string prihlasenyMail, MainWindow mainWindow)
        {
            this.prihlasenyMail = prihlasenyMail;
            this.mainWindow = mainWindow;
            InitializeComponent();
        }

        /// <summary>
        /// The member check lives in the main window; this handler only passes its result on.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            showPrvkyPodleRole(mainWindow.jeClen(prihlasenyMail));
        }

        public void showPrvkyPodleRole(bool jeClen)
        {
            db_localdabáze db_localdabázeDataSet = ((db_localdabáze)(this.FindResource("db_localdabáze")));

            if (jeClen)
            {
                db_localdabázeTableAdapters.PredplatneTableAdapter predplatneTableAdapter = new db_localdabázeTableAdapters.PredplatneTableAdapter();
                // Fills the shared dataset's Predplatne table with this user's subscriptions for
                // the bound grid; MoveCurrentToFirst then selects its first row.
                predplatneTableAdapter.FillByPredplatneByMail(db_localdabázeDataSet.Predplatne, prihlasenyMail);
                System.Windows.Data.CollectionViewSource predplatneViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("predplatneViewSource")));
                predplatneViewSource.View.MoveCurrentToFirst();

                // Either failure lands in the catch: no current subscription row (Rows[0] throws),
                // or a value with no space (IndexOf returns -1 and Substring throws).
                try
                {
                    String odString = predplatneTableAdapter.GetDataByAktualniPredplatneDlePrihlaseni(prihlasenyMail).Rows[0][1].ToString();
                    // Keeps only the text before the first space, so a value like "A B" shows as
                    // "A".
                    label_od.Content=(odString.Substring(0, odString.IndexOf(' ')));
                    String doString = predplatneTableAdapter.GetDataByAktualniPredplatneDlePrihlaseni(prihlasenyMail).Rows[0][2].ToString();
                    label_do.Content = (doString.Substring(0, doString.IndexOf(' ')));
                }
                catch (Exception)
                {
                    // The first label is reused to show the no-subscription message, and the date
                    // labels are hidden.
                    predplatene1_label.Content = "Nemáte žádné aktivní předplatné";
                    predplatene2_label.Visibility = Visibility.Hidden;
                    label_do.Visibility = Visibility.Hidden;
                    label_od.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                gridPredplatne.Visibility = Visibility.Hidden;
                predplatene1_label.Visibility = Visibility.Hidden;
                predplatene_label.Visibility = Visibility.Hidden;
                predplatene2_label.Visibility = Visibility.Hidden;
                predplatene3_label.Visibility = Visibility.Hidden;
                label_do.Visibility = Visibility.Hidden;
                label_od.Visibility = Visibility.Hidden;
                predplatene_line.Visibility = Visibility.Hidden;
            }
            // Sits outside the try, so a missing user row throws here for members and non-members
            // alike; each label re-runs the same query.
            db_localdabázeTableAdapters.UzivateleTableAdapter uzivateleTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
            label_jmeno.Content = (uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][1]);
            label_prijmeni.Content = (uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][2]);
            label_mail.Content = (uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][3]);
            label_telefon.Content = (uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][4]);
            label_role.Content = (uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][6]);
        }

        /// <summary>
        /// Updates only name, surname, e-mail and phone; the role label keeps the value set on
        /// load.
        /// </summary>
        public void refreshProfil()
        {
            db_localdabázeTableAdapters.UzivateleTableAdapter uzivateleTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
            label_jmeno.Content = (uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][1]);
            label_prijmeni.Content = (uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][2]);
            label_mail.Content = (uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][3]);
            label_telefon.Content = (uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][4]);
            mainWindow.refreshUzivatele();
        }

        private void zmenaHeslaButton_Click(object sender, RoutedEventArgs e)
        {
            // Show opens the window modelessly, so this page stays usable while it is open.
            Window zmenaHesla_window = new ZmenaHeslaWindow(this, prihlasenyMail);
            zmenaHesla_window.Show();
        }

        private void upravitProfil_button_Click(object sender, RoutedEventArgs e)
        {
            Window editUzivatel_window = new EditUzivatelWindow(this, prihlasenyMail);
            editUzivatel_window.Show();
        }
    }
}
