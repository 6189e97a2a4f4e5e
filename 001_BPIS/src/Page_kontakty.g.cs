namespace BP_IS {
    public class Page_kontakty : System.Windows.Controls.Page, System.Windows.Markup.IComponentConnector {
        internal System.Windows.Controls.DataGrid gridKontakty;
        internal System.Windows.Controls.Border borderFiltr;
        internal System.Windows.Controls.ComboBox comboBoxFilter;
        internal System.Windows.Controls.TextBox textBoxFilter;
        internal System.Windows.Controls.Label labelFiltr;
        private bool _contentLoaded;
        public Page_kontakty() {
            InitializeComponent();
        }
        private void Page_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            FillDataGrid();
            textBoxFilter.Visibility = System.Windows.Visibility.Hidden;
        }
        public void FillDataGrid() {
            db_localdabáze dataSet = (db_localdabáze)this.FindResource("db_localdabáze");
            BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter uzivateleTableAdapter = new BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter();
            uzivateleTableAdapter.FillByUzivateleARole(dataSet.Uzivatele);
            System.Windows.Data.CollectionViewSource uzivateleViewSource = (System.Windows.Data.CollectionViewSource)this.FindResource("uzivateleViewSource");
            uzivateleViewSource.View.MoveCurrentToFirst();
        }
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
            searchByFilter();
        }
        private void textBoxFilter_GotFocus(object sender, System.Windows.RoutedEventArgs e) {
            textBoxFilter.Text = "";
        }
        private void textBoxFilter_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e) {
            textBoxFilter.Text = "Vložte filtr";
        }
        private void comboBoxFilter_DropDownClosed(object sender, System.EventArgs e) {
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
            searchByFilter();
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/BP_IS;component/page_kontakty.xaml", System.UriKind.Relative);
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
            this.gridKontakty = ((System.Windows.Controls.DataGrid)(target));
            return;
            case 3:
            this.borderFiltr = ((System.Windows.Controls.Border)(target));
            return;
            case 4:
            this.comboBoxFilter = ((System.Windows.Controls.ComboBox)(target));
            this.comboBoxFilter.DropDownClosed += new System.EventHandler(this.comboBoxFilter_DropDownClosed);
            return;
            case 5:
            this.textBoxFilter = ((System.Windows.Controls.TextBox)(target));
            this.textBoxFilter.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.textBoxFilter_TextChanged);
            this.textBoxFilter.GotFocus += new System.Windows.RoutedEventHandler(this.textBoxFilter_GotFocus);
            this.textBoxFilter.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.textBoxFilter_IsVisibleChanged);
            return;
            case 6:
            this.labelFiltr = ((System.Windows.Controls.Label)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
