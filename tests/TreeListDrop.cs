using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

/// <summary>A drop of tree rows as the user makes it (linked into the test assemblies of both programs).</summary>
internal static class TreeListDrop
{
    /// <summary>
    /// The user drags the selected rows by the pressed one over the target's upper edge (0), middle (1) or lower edge (2)
    /// and lets go: the tree gets DragOver and DragDrop, and the control's drag loop then moves the rows and raises
    /// AfterDragNode.
    /// </summary>
    internal static void Drop(TreeList tree, TreeListNode pressed, TreeListNode target, int part)
    {
        int[] rowLines = Enumerable.Range(0, tree.Height).Where(y => tree.CalcHitInfo(60, y).Node == target).ToArray();
        Point at = tree.PointToScreen(new Point(60, rowLines[(rowLines.Length - 1) * part / 2]));
        var data = new DataObject();
        data.SetData(typeof(TreeListNode).FullName, pressed);
        var e = new DragEventArgs(data, 0, at.X, at.Y, DragDropEffects.Move | DragDropEffects.Copy, DragDropEffects.None);
        typeof(Control).GetMethod("OnDragOver", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { e });
        Assert.NotEqual(DragDropEffects.None, e.Effect);
        typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { e });
        typeof(TreeList).GetMethod("FinishDrop", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(tree, new object[] { tree.Selection.ToList(), target, e.GetDXDragEventArgs(tree).DragInsertPosition });
    }
}
