// Program D's coordinate-system template list of the CAD import window, missing from DalnoLin.BasePlugin: the catalog's systems
// (CoordinateHelper.coordinates) by name; picking one sets CurrentCoordinateEntity and raises AfterCoordinateChanged.
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.BasePlugin.UserControl
{
    /// <summary>
    /// Lists the coordinate systems of the catalog for choosing one as a template.
    /// </summary>
    public class Control_CoordinateSystemEntityLookUp : XtraUserControl
    {
        private readonly ListBox listCoordinates = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        /// <summary>The picked system; null until one is picked.</summary>
        public CoordinateEntity CurrentCoordinateEntity = null;

        public EventHandler AfterCoordinateChanged;

        public Control_CoordinateSystemEntityLookUp()
        {
            listCoordinates.DisplayMember = nameof(CoordinateEntity.cn_name);
            listCoordinates.SelectedIndexChanged += (s, e) =>
            {
                CurrentCoordinateEntity = listCoordinates.SelectedItem as CoordinateEntity;
                AfterCoordinateChanged?.Invoke(this, EventArgs.Empty);
            };
            Controls.Add(listCoordinates);
            Load += (s, e) => InitControls();
        }

        /// <summary>
        /// Fills the list from the catalog, ordered by name.
        /// </summary>
        public void InitControls()
        {
            listCoordinates.Items.Clear();
            foreach (var entity in CoordinateHelper.coordinates.Where(c => c != null).OrderBy(c => c.cn_name))
            {
                listCoordinates.Items.Add(entity);
            }
        }
    }
}
