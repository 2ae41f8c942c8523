// Stand-in for DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider (DevExpress is not served): an error provider component bound to a container control.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : Component, ISupportInitialize
    {
        public DXErrorProvider()
        {
        }

        public DXErrorProvider(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public ContainerControl ContainerControl { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
