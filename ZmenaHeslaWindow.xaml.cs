/*
 * Lets a logged-in user change their password: confirming reads the stored value for the user's
 * mail, checks the old password against it with OverHeslo, requires both new-password boxes to
 * match, then calls UpdateHeslo and closes.
 */
using BP_IS.db_localdabázeTableAdapters;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BP_IS
{
  /// <summary>
  /// Interakční logika pro ZmenaHeslaWindow.xaml
  /// </summary>
  public partial class ZmenaHeslaWindow : Window
  {
    private Page_profil profilPage;
    /// <summary>
    /// Mail of the logged-in user, which keys both the lookup and the update.
    /// </summary>
    private string prihlasenyMail;

    public ZmenaHeslaWindow(Page_profil profilPage, string prihlasenyMail)
    {
      InitializeComponent();
      this.profilPage = profilPage;
      this.prihlasenyMail = prihlasenyMail;
    }

    private void zrusit_button_Click(object sender, RoutedEventArgs e)
    {
      this.Close();
    }

    private void potvrdit_button_Click(object sender, RoutedEventArgs e)
    {
      // The stored value is column 8 of the first row returned for this mail, read before the try
      // block starts.
      BP_IS.db_localdabázeTableAdapters.UzivateleTableAdapter uzivateleTableAdapter = new UzivateleTableAdapter();
      // získání starého hesla
      string stareHeslo = uzivateleTableAdapter.GetDataByPrihlasenyUzivatel(prihlasenyMail)[0][8].ToString();
      try
      {
        if (UzivateleTableAdapter.OverHeslo(textBoxStareHeslo.Password, stareHeslo))
        {
          // Ordinal string comparison, so case and whitespace must match exactly.
          if (textBoxNoveHeslo.Password == textBoxNoveHesloZnovu.Password)
          {
            uzivateleTableAdapter.UpdateHeslo(textBoxNoveHeslo.Password, prihlasenyMail);
            MessageBox.Show("Vaše heslo bylo aktualizováno", "Heslo bylo aktualizováno", MessageBoxButton.OK, MessageBoxImage.Information);
            this.Close();
          }
          else
          {
            // Caught by the ArgumentException handler below, which shows its own fixed text.
            throw new ArgumentException("Nové heslo a nové heslo se musí shodovat");
          }
        }
        else
        {
          // Falls through to the general handler, which shows this message.
          throw new Exception("Staré heslo neodpovídá aktuálnímu heslo");
        }
      }
      catch (ArgumentException)
      {
        MessageBox.Show("Nové heslo a nové heslo se musí shodovat", "Heslo nelze aktualizovat", MessageBoxButton.OK, MessageBoxImage.Error);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Heslo nelze aktualizovat", MessageBoxButton.OK, MessageBoxImage.Error);
      }
    }
  }
}
