/*
 * Exposes the manager's child controls as its list of tabs, and looks up one tab by its
 * controlKey.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System.Collections.Generic;
using System.Linq;
using GarneVex.CommonTools;
using DalnoLin.Core;

namespace DalnoLin.Controls
{
    public class _TabManager : DalnoLin.Core.BaseControl
    {
        public IList<IControl> TabControls
        {
            get
            {
                return childControls;
            }
        }

        /// <summary>
        /// Returns the first child whose controlKey equals tabKey by exact, case-sensitive string
        /// comparison, or null if none matches. Later duplicates are never returned.
        /// </summary>
        public IControl GetTabControlByKey(string tabKey)
        {
            var tabControl = childControls.Where(o => o.controlKey == tabKey).FirstOrDefault();
            if (tabControl != null)
            {
                return tabControl;
            }
            return null;
        }
    }
}
