/*
 * Base user control giving derived screens empty virtual hooks for building, reloading,
 * deselection, saving and cancelling, plus a load flag that is read-only publicly and set through
 * m_isLoaded.
 */
using DevExpress.XtraEditors;

namespace DalnoLin.Feature.UserControls
{
    public class UCBase : XtraUserControl
    {
        public bool isLoaded
        {
            get { return m_isLoaded; }
        }

        internal bool m_isLoaded = false;

        public virtual void Build()
        {

        }
        public virtual void Reload()
        {

        }

        public virtual void AfterUnSelected()
        {

        }

        public virtual void Save()
        {

        }

        public virtual void Cancel()
        {

        }
    }
}
