// The other half of OnTreeSearchAndReplaceCtrlAction, missing from the tree (the class is partial): the handler its
// constructor attaches to the work space's BeforeOpenProject.
using System;

namespace GarneVex.BasePlugin.CtrlActions
{
    public partial class OnTreeSearchAndReplaceCtrlAction
    {
        /// <summary>
        /// Before another project opens, the search panel is cleared and taken out of the tree panel and the
        /// header button unchecked, so no search of the old tree stays over the new one.
        /// </summary>
        private void WorkSpaceMgr_BeforeOpenProject(object sender, EventArgs e)
        {
            if (btn != null)
            {
                btn.IsChecked = false;
            }
            Btn_UnChecked(btn, EventArgs.Empty);
        }
    }
}
