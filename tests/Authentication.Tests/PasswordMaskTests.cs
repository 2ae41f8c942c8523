using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Authentication.Login;
using Xunit;

namespace Authentication.Tests
{
    /// <summary>Program G's sign-in panel: the password is masked while its box has focus and unmasked when left empty.</summary>
    public class PasswordMaskTests
    {
        [Fact]
        public void ClickingIntoThePasswordMasksItAndLeavingItEmptyUnmasksIt()
        {
            var account = new UcAccount(null) { Dock = DockStyle.Fill };
            var host = new Form { ClientSize = new System.Drawing.Size(420, 340) };
            host.Controls.Add(account);
            host.Show();
            try
            {
                TextBox Box(string name) => ((TextEdit)typeof(UcAccount).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(account)).Controls.OfType<TextBox>().Single();
                var password = Box("txtPassword");

                // A click puts focus in the editor's text box: what is typed there shows as ●.
                password.Focus();
                password.Text = "demo1234";
                Assert.Equal('●', password.PasswordChar);

                // Emptied and left for the account box, the field shows its prompt unmasked again.
                password.Text = "";
                Box("txtPhone").Focus();
                Assert.Equal('\0', password.PasswordChar);
            }
            finally { host.Close(); }
        }
    }
}
