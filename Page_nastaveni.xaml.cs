/*
 * Settings page with no behaviour beyond loading its markup.
 */
namespace BP_IS {
    public partial class Page_nastaveni : System.Windows.Controls.Page {
        public Page_nastaveni() {
            InitializeComponent();
        }
    }
}
