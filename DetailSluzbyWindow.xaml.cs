/*
 * Shows a dialog, opened from Page_sluzby, that creates a duty record through
 * SluzbyTableAdapter.InsertSluzba or edits record idSelectedRow through UpdateSluzby; jeInsert,
 * fixed at construction, picks which. pageSluzby.jeClenRole decides who the worker is: the
 * logged-in user found by prihlasenyMail, or the one employee whose surname is typed into
 * textBoxPracovnikPrijmeni. Window_Loaded hides the surname controls for jeClenRole and, when
 * editing, fills the form from the stored row through loadDataFromDB. On confirm, each failed
 * check throws an exception whose type chooses the message box. A successful save closes the
 * window, and pageSluzby.refreshGrid runs after every attempt.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace BP_IS
{
    /// <summary>
    /// Interaction logic for DetailSluzbyWindow.xaml
    /// </summary>
    public partial class DetailSluzbyWindow : Window
    {
        private Page_sluzby pageSluzby;
        private string prihlasenyMail;
        private bool jeInsert;
        /// <summary>
        /// Set only by the four-argument constructor and read only by the update path and
        /// loadDataFromDB; with the other constructor it stays 0.
        /// </summary>
        private int idSelectedRow;

        /// <summary>
        /// Constructor for creating a record; idSelectedRow is left at 0, so it pairs with jeInsert
        /// true.
        /// </summary>
        public DetailSluzbyWindow(Page_sluzby pageSluzby, string prihlasenyMail, bool jeInsert)
        {
            InitializeComponent();
            this.pageSluzby = pageSluzby;
            this.prihlasenyMail = prihlasenyMail;
            this.jeInsert = jeInsert;
        }

        public DetailSluzbyWindow(Page_sluzby pageSluzby, string prihlasenyMail, bool jeInsert, int idSelectedRow)
        {
            InitializeComponent();
            this.pageSluzby = pageSluzby;
            this.prihlasenyMail = prihlasenyMail;
            this.jeInsert = jeInsert;
            this.idSelectedRow = idSelectedRow;
        }

        private void zrusit_button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Splits into four paths, insert or update by jeInsert and member or non-member by
        /// jeClenRole, which differ only in how the worker id is found and which adapter call
        /// writes the row.
        /// </summary>
        private void potvrdit_button_Click(object sender, RoutedEventArgs e)
        {
            if (jeInsert)
            {
                if (pageSluzby.jeClenRole == true)
                {
                    db_localdabázeTableAdapters.UzivateleTableAdapter uzivateleTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
                    db_localdabázeTableAdapters.SluzbyTableAdapter sluzbyTableAdapter = new db_localdabázeTableAdapters.SluzbyTableAdapter();
                    try
                    {
                        // Both dates are read before any other check, so an empty picker aborts
                        // before the text fields are looked at.
                        DateTime dateOd = datetimeOd.Value.Value;
                        DateTime dateDo = datetimeDo.Value.Value;
                        // Equal values pass and only a later Od is refused: Od 10:00 with Do 09:00
                        // on the same day throws, both at 10:00 is accepted.
                        if (dateOd > dateDo) { throw new Exception("Datum od nemůže být menší než datum do"); }
                        // Only empty strings count as unfilled; text made of spaces passes.
                        if (textBoxNaplnPrace.Text == "" || textBoxPracoviste.Text == "")
                            throw new ArgumentNullException();
                        // The worker is the logged-in user, taken from the first column of the
                        // first row matching prihlasenyMail; with no matching row Rows[0] throws
                        // IndexOutOfRangeException, which the last catch shows by its own message.
                        int idVerejnostiUser = Convert.ToInt32(uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][0]);

                        sluzbyTableAdapter.InsertSluzba(dateOd, dateDo, textBoxNaplnPrace.Text, textBoxPracoviste.Text, idVerejnostiUser);
                        // Closing only after the insert succeeds keeps the form and its input open
                        // after any failure, so the user can correct it and confirm again.
                        this.Close();
                    }
                    catch (ArgumentNullException)
                    {
                        MessageBox.Show("Nejsou vyplněna všechna pole", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    catch (Exception ex)
                    {
                        // An empty date picker has no Value; the other errors show their own message.
                        MessageBox.Show(ex is InvalidOperationException ? "Nejsou vyplněna všechna pole" : ex.Message, "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                else //není člen
                {
                    // Non-members pick the worker by typing a surname, which must match exactly
                    // one employee.
                    db_localdabázeTableAdapters.UzivateleTableAdapter uzivateleTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
                    db_localdabázeTableAdapters.SluzbyTableAdapter sluzbyTableAdapter = new db_localdabázeTableAdapters.SluzbyTableAdapter();
                    try
                    {
                        DateTime dateOd = datetimeOd.Value.Value;
                        DateTime dateDo = datetimeDo.Value.Value;
                        // Three nested tries: the outer one catches an empty picker, the middle
                        // one the failed checks, and the inner one the lookup and the insert.
                        try
                        {
                            // Thrown here, this reaches the middle catch-all, which shows its own
                            // date message instead of this text.
                            if (dateOd > dateDo) { throw new Exception("Datum od nemůže být menší než datum do"); }
                            if (textBoxNaplnPrace.Text == "" || textBoxPracoviste.Text == "" || textBoxPracovnikPrijmeni.Text == "")
                                throw new ArgumentNullException();
                            try
                            {
                                // Namesakes can't be told apart by the surname, so none is taken.
                                db_localdabáze.UzivateleDataTable pracovnici = uzivateleTableAdapter.GetDataPridatUzivatelePrijmeni(textBoxPracovnikPrijmeni.Text);
                                if (pracovnici.Rows.Count > 1) throw new Exception("Příjmení " + textBoxPracovnikPrijmeni.Text + " má více zaměstnanců");
                                // With zero matches Rows[0] throws IndexOutOfRangeException,
                                // reported below as a missing employee; with exactly one, the
                                // first column gives the id.
                                int idUzivatele = Convert.ToInt32(pracovnici.Rows[0][0]);
                                
                                sluzbyTableAdapter.InsertSluzba(dateOd, dateDo, textBoxNaplnPrace.Text, textBoxPracoviste.Text, idUzivatele);
                                this.Close();
                            }
                            catch (Exception ex)
                            {
                                // The namesake error and any database error show their own message
                                // text.
                                MessageBox.Show(ex is IndexOutOfRangeException ? "Vybraný zaměstnanec v systému neexistuje" : ex.Message, "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                        }
                        catch (ArgumentNullException)
                        {
                            MessageBox.Show("Nejsou vyplněna všechna pole", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Datum platnosti od musí být menší nebo stejné než datum platnosti do", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Nejsou vyplněna všechna pole", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                // Runs after every attempt, failed or not, so the page grid is reloaded even when
                // nothing was written.
                pageSluzby.refreshGrid();
            }
            else //update
            {
                // Same checks as the member insert, but the row idSelectedRow is overwritten
                // instead of added.
                if (pageSluzby.jeClenRole == true)
                {
                    db_localdabázeTableAdapters.UzivateleTableAdapter uzivateleTableAdapter = new BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter();
                    db_localdabázeTableAdapters.SluzbyTableAdapter sluzbyTableAdapter = new db_localdabázeTableAdapters.SluzbyTableAdapter();
                    try
                    {
                        DateTime dateOd = datetimeOd.Value.Value;
                        DateTime dateDo = datetimeDo.Value.Value;
                        if (dateOd > dateDo){ throw new Exception("Datum od nemůže být menší než datum do");}
                        if (textBoxNaplnPrace.Text == "" || textBoxPracoviste.Text == "" )
                            throw new ArgumentNullException();
                        int idVerejnostiUser = Convert.ToInt32(uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail).Rows[0][0]);

                        // The worker is set to the logged-in user as well, so a member's edit
                        // always assigns the duty to that member.
                        sluzbyTableAdapter.UpdateSluzby(dateOd, dateDo, textBoxNaplnPrace.Text, textBoxPracoviste.Text, idVerejnostiUser, idSelectedRow);
                        this.Close();
                    }
                    catch (ArgumentNullException)
                    {
                        MessageBox.Show("Nejsou vyplněna všechna pole", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    catch (Exception)
                    {
                        // Every other failure, such as an empty picker, reversed dates or an
                        // unknown mail, gets this one combined message.
                        MessageBox.Show("Nejsou vyplněna všechna pole nebo vybraný kůň, klient nebo zaměstnanec v systému neexistují", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                else //není člen
                {
                    db_localdabázeTableAdapters.UzivateleTableAdapter uzivateleTableAdapter = new db_localdabázeTableAdapters.UzivateleTableAdapter();
                    db_localdabázeTableAdapters.SluzbyTableAdapter sluzbyTableAdapter = new db_localdabázeTableAdapters.SluzbyTableAdapter();
                    try
                    {
                        DateTime dateOd = datetimeOd.Value.Value;
                        DateTime dateDo = datetimeDo.Value.Value;
                        try
                        {
                            if (dateOd > dateDo) { throw new Exception("Datum od nemůže být menší než datum do"); }
                            if (textBoxNaplnPrace.Text == "" || textBoxPracoviste.Text == "" || textBoxPracovnikPrijmeni.Text == "")
                                throw new ArgumentNullException();
                            try
                            {
                                // With namesakes the duty keeps its own worker while the surname is left as
                                // it was; another surname must belong to one worker only.
                                db_localdabáze.UzivateleDataTable pracovnici = uzivateleTableAdapter.GetDataPridatUzivatelePrijmeni(textBoxPracovnikPrijmeni.Text);
                                // Stored row for idSelectedRow: column 7 is the value
                                // loadDataFromDB puts in the surname box, column 5 the worker id
                                // that is kept for namesakes.
                                db_localdabáze.SluzbyDataTable sluzba = sluzbyTableAdapter.GetDataByDataBySluzby(idSelectedRow);
                                // Example: two employees share the surname; if the box still holds
                                // the stored column 7 value the check passes and the stored worker
                                // is kept, but entering that shared surname for a duty stored
                                // under a different surname throws.
                                if (pracovnici.Rows.Count > 1 && textBoxPracovnikPrijmeni.Text != sluzba[0][7].ToString()) throw new Exception("Příjmení " + textBoxPracovnikPrijmeni.Text + " má více zaměstnanců");
                                // One match gives that employee's id; zero matches make Rows[0]
                                // throw IndexOutOfRangeException, reported as a missing employee.
                                int idUzivatele = Convert.ToInt32(pracovnici.Rows.Count > 1 ? sluzba[0][5] : pracovnici.Rows[0][0]);

                                sluzbyTableAdapter.UpdateSluzby(dateOd, dateDo, textBoxNaplnPrace.Text, textBoxPracoviste.Text, idUzivatele, idSelectedRow);
                                this.Close();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex is IndexOutOfRangeException ? "Vybraný zaměstnanec v systému neexistuje" : ex.Message, "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                        }
                        catch (ArgumentNullException)
                        {
                            MessageBox.Show("Nejsou vyplněna všechna pole", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Datum platnosti od musí být menší nebo stejné než datum platnosti do", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Nejsou vyplněna všechna pole", "Záznam nelze vytvořit", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                // Like the insert path, the grid is refreshed whether or not the update succeeded.
                pageSluzby.refreshGrid();
            }
        }

        /// <summary>
        /// Hidden rather than Collapsed, so the surname controls keep their space in the layout;
        /// members never see them because their duties always go to themselves.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (pageSluzby.jeClenRole == true)
            {
                textBoxPracovnikPrijmeni.Visibility = System.Windows.Visibility.Hidden;
                povinneSluzbaPrijmeni.Visibility = System.Windows.Visibility.Hidden;
                povinneSluzbaPrijmeniLabel.Visibility = System.Windows.Visibility.Hidden;
            }
            if (!jeInsert)
            {
                // Runs on Loaded, after the XAML controls exist, so the stored values overwrite
                // anything the controls start with.
                loadDataFromDB();
            }
        }
        
        /// <summary>
        /// Runs GetDataByDataBySluzby once per field: columns 1 and 2 fill the pickers, 3 and 4 the
        /// text boxes and 7 the surname box. If the row is missing, [0] throws and nothing here
        /// catches it.
        /// </summary>
        public void loadDataFromDB()
        {
            db_localdabázeTableAdapters.SluzbyTableAdapter sluzbyTableAdapter = new db_localdabázeTableAdapters.SluzbyTableAdapter();

            textBoxNaplnPrace.Text = sluzbyTableAdapter.GetDataByDataBySluzby(idSelectedRow)[0][3].ToString();

            datetimeOd.Value = Convert.ToDateTime(sluzbyTableAdapter.GetDataByDataBySluzby(idSelectedRow)[0][1]);
            datetimeDo.Value = Convert.ToDateTime(sluzbyTableAdapter.GetDataByDataBySluzby(idSelectedRow)[0][2]);

            textBoxPracoviste.Text = sluzbyTableAdapter.GetDataByDataBySluzby(idSelectedRow)[0][4].ToString();

            // The surname is loaded only for non-members, the only ones who see that box.
            if (pageSluzby.jeClenRole == false)
            {
                textBoxPracovnikPrijmeni.Text = sluzbyTableAdapter.GetDataByDataBySluzby(idSelectedRow)[0][7].ToString();
            }
        }
    }
}
