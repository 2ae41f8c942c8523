// Stand-in for DevExpress.XtraEditors.TableLayout.ItemTemplateBaseCollection (DevExpress is not served): the item templates of a list box.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.TableLayout
{
    public class ItemTemplateBaseCollection : Collection<ItemTemplateBase>
    {
        internal event EventHandler Changed;

        public void AddRange(ItemTemplateBase[] templates)
        {
            foreach (var template in templates) Add(template);
        }

        protected override void InsertItem(int index, ItemTemplateBase item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
