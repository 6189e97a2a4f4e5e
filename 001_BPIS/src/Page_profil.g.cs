namespace BP_IS {
    public class Page_profil : System.Windows.Controls.Page, System.Windows.Markup.IComponentConnector {
        internal System.Windows.Controls.Label label_jmeno;
        internal System.Windows.Controls.Label label_prijmeni;
        internal System.Windows.Controls.Label label_role;
        internal System.Windows.Controls.Button pridat_button1;
        internal System.Windows.Controls.Button pridat_button_Copy2;
        internal System.Windows.Controls.Button pridat_button_Copy3;
        internal System.Windows.Shapes.Rectangle predplatene_line;
        internal System.Windows.Controls.Label predplatene_label;
        internal System.Windows.Controls.Label predplatene1_label;
        internal System.Windows.Controls.Label predplatene2_label;
        internal System.Windows.Controls.Label label_do;
        internal System.Windows.Controls.Label predplatene3_label;
        internal System.Windows.Controls.DataGrid gridPredplatne;
        internal System.Windows.Controls.Label profil_telcis_label;
        internal System.Windows.Controls.Label label_mail;
        internal System.Windows.Controls.Label label_telefon;
        internal System.Windows.Controls.Label label_od;
        private bool _contentLoaded;
        private string prihlasenyMail;
        MainWindow mainWindow;
        public Page_profil(string prihlasenyMail) {
            this.prihlasenyMail = prihlasenyMail;
            mainWindow = new MainWindow(this.prihlasenyMail);
            InitializeComponent();
        }
        private void pridat_button_Click(object sender, System.Windows.RoutedEventArgs e) {
        }
        private void Page_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            showPrvkyPodleRole(mainWindow.jeClen(prihlasenyMail));
        }
        public void showPrvkyPodleRole(bool jeClen) {
            db_localdabáze dataSet = (db_localdabáze)this.FindResource("db_localdabáze");
            if (jeClen) {
                BP_IS.db_localdabázeTableAdapters.PredplatneTableAdapter predplatneTableAdapter = new BP_IS.db_localdabázeTableAdapters.PredplatneTableAdapter();
                predplatneTableAdapter.FillByPredplatneByMail(dataSet.Predplatne, this.prihlasenyMail);
                System.Windows.Data.CollectionViewSource predplatneViewSource = (System.Windows.Data.CollectionViewSource)this.FindResource("predplatneViewSource");
                predplatneViewSource.View.MoveCurrentToFirst();
                try {
                    string datumOd = predplatneTableAdapter.GetDataByAktualniPredplatneDlePrihlaseni(prihlasenyMail)[0][1].ToString();
                    label_od.Content = datumOd.Substring(0, datumOd.IndexOf(' '));
                    string datumDo = predplatneTableAdapter.GetDataByAktualniPredplatneDlePrihlaseni(prihlasenyMail)[0][2].ToString();
                    label_do.Content = datumDo.Substring(0, datumDo.IndexOf(' '));
                } catch (System.Exception) {
                    predplatene1_label.Content = "Nemáte žádné aktivní předplatné";
                    predplatene2_label.Visibility = System.Windows.Visibility.Hidden;
                    label_do.Visibility = System.Windows.Visibility.Hidden;
                    label_od.Visibility = System.Windows.Visibility.Hidden;
                }
            } else {
                gridPredplatne.Visibility = System.Windows.Visibility.Hidden;
                predplatene1_label.Visibility = System.Windows.Visibility.Hidden;
                predplatene_label.Visibility = System.Windows.Visibility.Hidden;
                predplatene2_label.Visibility = System.Windows.Visibility.Hidden;
                predplatene3_label.Visibility = System.Windows.Visibility.Hidden;
                label_do.Visibility = System.Windows.Visibility.Hidden;
                label_od.Visibility = System.Windows.Visibility.Hidden;
                predplatene_line.Visibility = System.Windows.Visibility.Hidden;
            }
            BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter uzivateleTableAdapter = new BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter();
            label_jmeno.Content = uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(this.prihlasenyMail).Rows[0][1];
            label_prijmeni.Content = uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][2];
            label_mail.Content = uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][3];
            label_telefon.Content = uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][4];
            label_role.Content = uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][6];
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/BP_IS;component/page_profil.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.Loaded += new System.Windows.RoutedEventHandler(this.Page_Loaded);
            return;
            case 2:
            this.label_jmeno = ((System.Windows.Controls.Label)(target));
            return;
            case 3:
            this.label_prijmeni = ((System.Windows.Controls.Label)(target));
            return;
            case 4:
            this.label_role = ((System.Windows.Controls.Label)(target));
            return;
            case 5:
            this.pridat_button1 = ((System.Windows.Controls.Button)(target));
            this.pridat_button1.Click += new System.Windows.RoutedEventHandler(this.pridat_button_Click);
            return;
            case 6:
            this.pridat_button_Copy2 = ((System.Windows.Controls.Button)(target));
            return;
            case 7:
            this.pridat_button_Copy3 = ((System.Windows.Controls.Button)(target));
            this.pridat_button_Copy3.Click += new System.Windows.RoutedEventHandler(this.pridat_button_Click);
            return;
            case 8:
            this.predplatene_line = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 9:
            this.predplatene_label = ((System.Windows.Controls.Label)(target));
            return;
            case 10:
            this.predplatene1_label = ((System.Windows.Controls.Label)(target));
            return;
            case 11:
            this.predplatene2_label = ((System.Windows.Controls.Label)(target));
            return;
            case 12:
            this.label_do = ((System.Windows.Controls.Label)(target));
            return;
            case 13:
            this.predplatene3_label = ((System.Windows.Controls.Label)(target));
            return;
            case 14:
            this.gridPredplatne = ((System.Windows.Controls.DataGrid)(target));
            return;
            case 15:
            this.profil_telcis_label = ((System.Windows.Controls.Label)(target));
            return;
            case 16:
            this.label_mail = ((System.Windows.Controls.Label)(target));
            return;
            case 17:
            this.label_telefon = ((System.Windows.Controls.Label)(target));
            return;
            case 18:
            this.label_od = ((System.Windows.Controls.Label)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
