using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Alerter;
using GarneVex.Controls.Entity.Control.AlertMessage;
using GarneVex.Core;
using GarneVex.Core.Scene;
using Xunit;

namespace FeaturesG.Tests
{
    public class NoteFocusTests
    {
        [Fact]
        public void ANoteShownOverTheGlobeLeavesTheKeyboardFocusOnTheGlobe()
        {
            // The main window's globe holds the focus, and its toasts sit over it as MainForm.Output shows them.
            var globe = new TxSceneControl { Dock = DockStyle.Fill };
            var form = new Form { Width = 800, Height = 600, KeyPreview = true };
            form.Controls.Add(globe);
            var alert = new _AlertMessage(globe, 6, 3, 582, 40);
            try
            {
                form.Show();
                globe.Focus();
                Application.DoEvents();
                Assert.True(globe.Focused);

                alert.AlertShow(globe, "请选择面要素进行开挖，ESC取消选择", InfoType.Info);
                Application.DoEvents();
                var note = Application.OpenForms.OfType<AlertHtmlPopup>().Single();
                Assert.True(note.Visible);
                Assert.True(globe.Focused);

                // Closed by its ×, the note leaves the focus where it is, so the main window's Esc still runs.
                note.Close();
                Application.DoEvents();
                Assert.True(globe.Focused);
            }
            finally
            {
                alert.Dispose();
                form.Close();
            }
        }
    }
}
