/*
 * Builds polygon buffers around a list of source tree features at the radius in the spin editor.
 * Preview writes one buffer per source into a scene feature layer identified by its caption. OK
 * first checks the user license and removes the preview, then runs the batch on a worker thread.
 * The worker adds each buffer to its source's data container, moves it next to the source and
 * records a pending tree insertion. The UI thread then applies those insertions per parent node,
 * and on close the preview layer is removed and, after a commit, the destination layer node is
 * saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.CommonTools;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.FeatureStyle;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Core.Interface.Authority;
using GarneVex.Features.Forms;

namespace GarneVex.Features.Forms
{
  /// <summary>
  /// 批量生成缓冲区：将源要素按指定半径生成缓冲面矢量（拐角圆润、线两端圆润，默认关闭）。
  /// </summary>
  public partial class FrmBatchFeatureBuff : XtraFormBase
  {
    /// <summary>
    /// Passed unchanged to every BufferAnalysis call in BuildBuffGeom.
    /// </summary>
    private const double CornerSliceAngle = 5.0;
    /// <summary>
    /// Used as the preview layer's Name. Layers are matched ordinally by this name, so same-named
    /// layers left by other instances are removed too.
    /// </summary>
    private const string PreviewLayerCaption = "缓冲区预览";
    private static readonly decimal DefaultBuffWidth = 100m;
    /// <summary>
    /// Min and Max bound the value accepted in spinEditWidth_EditValueChanging.
    /// </summary>
    private static readonly decimal MinBuffWidth = 0.001m;
    private static readonly decimal MaxBuffWidth = 999999m;
    /// <summary>
    /// Never null after construction. Entries whose Fture or Geometry is null produce no buffer and
    /// are skipped.
    /// </summary>
    private readonly List<TxFeature> _sources;
    private readonly TxSceneControl _globe;
    /// <summary>
    /// Cached preview layer. It can go stale if the scene drops it, which EnsurePreviewLayer
    /// detects by reference.
    /// </summary>
    private FeatureLayer _previewLayer;
    /// <summary>
    /// Set only after the batch finishes without throwing. FormClosing reads it to decide whether
    /// to save.
    /// </summary>
    private bool _committed;

    public FrmBatchFeatureBuff(List<TxFeature> sources, TxSceneControl globe)
    {
      // A null list becomes empty so the Any, Count and foreach calls below need no null checks.
      _sources = sources ?? new List<TxFeature>();
      _globe = globe;
      InitializeComponent();
      // Must follow InitializeComponent because it touches the check editors, panelControl2 and
      // the form Height.
      InitRoundOptionPanels();
      spinEditWidth.EditValue = DefaultBuffWidth;

      // Replaces the designer image with one rescaled by the screen DPI factor.
      float scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
      var showImg = ImgHelper.GetImageByScale(Properties.Resources.入门小, scale);
      btnOk.ImageOptions.Image = showImg;
    }

    /// <summary>
    /// 根据源要素的几何类型显示/隐藏拐角圆润、线两端圆润选项，并默认关闭。
    /// </summary>
    private void InitRoundOptionPanels()
    {
      // Points get no option because BuildBuffGeom builds point buffers from fixed arguments. The
      // line-ends option only applies to polylines.
      bool hasPoly = _sources.Any(s => s.Fture?.Geometry?.Type == GeometryType.Polyline);
      bool hasTri = _sources.Any(s => s.Fture?.Geometry?.Type == GeometryType.Polygon);
      bool anyOption = hasPoly || hasTri;

      checkCorneRound.Visible = anyOption;
      checkLineEndsRound.Visible = hasPoly;
      checkCorneRound.Checked = false;
      checkLineEndsRound.Checked = false;

      panelControl2.Visible = anyOption;
      // With no polylines or polygons the option row is hidden and the form shrinks by that
      // panel's height, 31 in the designer. The bottom-anchored buttons then move up.
      if (!anyOption) Height -= panelControl2.Height;
    }

    /// <summary>
    /// Lets partial input through so a small radius can be typed: empty, ".", "12.", "0" and
    /// anything starting with "0." skip the range check, as does unparseable text. Only a parsed
    /// value outside 0.001 to 999999 is cancelled, so "1000000" is refused while "0.0001" passes
    /// here.
    /// </summary>
    private void spinEditWidth_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
    {
      string text = (sender as DevExpress.XtraEditors.SpinEdit)?.Text ?? e.NewValue?.ToString();
      string t = text?.Trim();
      if (string.IsNullOrEmpty(t) || t == ".") return;
      if (t.EndsWith(".")) return;
      if (t == "0" || t.StartsWith("0.", StringComparison.Ordinal)) return;
      if (!decimal.TryParse(t, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out decimal v))
        return;
      if (v > MaxBuffWidth || v < MinBuffWidth)
        e.Cancel = true;
    }

    private void btnPreview_Click(object sender, EventArgs e)
    {
      // The unboxing cast requires EditValue to hold a decimal; any other boxed type throws
      // InvalidCastException.
      RefreshPreview((float)(decimal)spinEditWidth.EditValue);
    }

    /// <summary>
    /// 在缓冲区预览图层中刷新预览：每个源要素生成一个缓冲区临时矢量。
    /// </summary>
    private void RefreshPreview(float width)
    {
      // No scene or layer collection means no preview.
      if (_globe?.Scene?.Layers == null) return;
      EnsurePreviewLayer();
      // Clearing first makes repeated clicks replace the preview rather than stack buffers.
      _previewLayer.Root.RemoveAllFeature();
      bool roundCorner = checkCorneRound.Checked;
      bool roundEnds = checkLineEndsRound.Checked;
      foreach (var src in _sources)
      {
        var buff = BuildBuffGeom(src, width, roundCorner, roundEnds);
        var feat = CreateBuffFeature(src, width, buff);
        // Sources with an unsupported geometry type or no feature yield null and add nothing.
        if (feat != null) _previewLayer.Root.Add(feat);
      }
      _previewLayer.Root.Show = true;
    }

    private void EnsurePreviewLayer()
    {
      // Drops the cached reference if something else removed the layer from the scene, so a fresh
      // one is created.
      if (_previewLayer != null && !LayersContains(_globe.Scene.Layers, _previewLayer))
        _previewLayer = null;

      if (_previewLayer != null) return;

      var layers = _globe.Scene.Layers;
      // Iterates backwards because layers are removed inside the loop. A failure on one layer is
      // logged and the loop continues.
      for (int i = layers.Count - 1; i >= 0; i--)
      {
        if (!(layers[i] is FeatureLayer fl)) continue;
        if (!string.Equals(fl.Name, PreviewLayerCaption, StringComparison.Ordinal)) continue;
        try
        {
          fl.Root?.RemoveAllFeature();
          layers.Remove(fl);
          fl?.Dispose();
        }
        catch (Exception ex)
        {
          VelviVio.Instance?.LogManager?.Logger?.Warn(
            "FrmBatchFeatureBuff.EnsurePreviewLayer remove: " + ex.Message);
        }
      }

      // Not selectable or editable, so preview buffers cannot be picked or changed in the scene.
      _previewLayer = new FeatureLayer { Name = PreviewLayerCaption, Selectable = false, Editable = false };
      _globe.Scene.Layers.Add(_previewLayer);
    }

    /// <summary>
    /// 移除缓冲区预览临时图层（无声）。
    /// </summary>
    private void DisposePreviewLayer()
    {
      // Removes every layer carrying the preview caption, not only the cached one. The finally
      // block always clears the cache even if the scene is missing or removal throws.
      try
      {
        if (_globe?.Scene?.Layers == null) return;
        var layers = _globe.Scene.Layers;
        for (int i = layers.Count - 1; i >= 0; i--)
        {
          if (!(layers[i] is FeatureLayer fl)) continue;
          if (!string.Equals(fl.Name, PreviewLayerCaption, StringComparison.Ordinal)) continue;
          try
          {
            fl.Root?.RemoveAllFeature();
            layers.Remove(fl);
            fl?.Dispose();
          }
          catch (Exception ex)
          {
            VelviVio.Instance?.LogManager?.Logger?.Warn(
              "FrmBatchFeatureBuff.DisposePreviewLayer: " + ex.Message);
          }
        }
      }
      catch (Exception ex)
      {
        VelviVio.Instance?.LogManager?.Logger?.Warn(
          "FrmBatchFeatureBuff.DisposePreviewLayer", ex);
      }
      finally
      {
        _previewLayer = null;
      }
    }

    private static bool LayersContains(LayerGroup layers, Layer layer)
    {
      if (layers == null || layer == null) return false;
      for (int i = 0; i < layers.Count; i++)
      {
        // Identity comparison, so an equal but different layer object does not count as contained.
        if (ReferenceEquals(layers[i], layer)) return true;
      }
      return false;
    }

    /// <summary>
    /// Exceptions from the worker resurface at the await and skip commit and Close. The finally
    /// block still closes the progress bar and re-enables the buttons unless the form has been
    /// disposed by Close.
    /// </summary>
    private async void btnOk_Click(object sender, EventArgs e)
    {
      float width = (float)(decimal)spinEditWidth.EditValue;
      // A missing license or a trial license only shows the purchase message; the preview layer
      // and the dialog stay open.
      if (Main?.Authority?.UserLicense?.VipType == null || Main.Authority.UserLicense.VipType == EnumVipType.Trial)
      {
        Main?.Authority?.FindByKey("ActionAuth")?.ShowFormPurchaseMsg("批量生成缓冲区需购买入门版会员", "5189");
        return;
      }
      // 移除预览图层
      DisposePreviewLayer();

      // Checkbox states are read here on the UI thread, and only these values go to the worker.
      bool roundCorner = checkCorneRound.Checked;
      bool roundEnds = checkLineEndsRound.Checked;

      int total = _sources.Count;
      // Disabling all three buttons prevents a second batch or a cancel while the worker runs.
      btnOk.Enabled = false; btnPreview.Enabled = false; btnCancel.Enabled = false;
      try
      {
        Main.ProgressBar.ShowProgress("生成缓冲区", "", 0, total);
        // Runs the synchronous batch method on a thread-pool thread so the UI keeps pumping
        // progress updates.
        await System.Threading.Tasks.Task.Run(() => RunBatchBufferInsertAsync(width, roundCorner, roundEnds, total));
        _committed = true;
        Main.Output("生成成功", InfoType.Info);
        DialogResult = DialogResult.OK;
        Close();
      }
      finally
      {
        Main.ProgressBar.CloseProgress();
        if (!IsDisposed) { btnOk.Enabled = true; btnPreview.Enabled = true; btnCancel.Enabled = true; }
      }
    }

    /// <summary>
    /// 在工作线程中批量生成缓冲区并加入数据图层，完成后在 UI 线程回填树节点。
    /// </summary>
    private void RunBatchBufferInsertAsync(float width, bool roundCorner, bool roundEnds, int total)
    {
      var pendingTree = new List<BuffInsertPending>();
      // Drops sources without a parent, then orders each parent's sources by descending tree
      // index. For sources at indices 2 and 5 under one parent, index 5 is processed first.
      var ordered = _sources
        .Where(s => s?.ParentNode != null)
        .GroupBy(s => s.ParentNode)
        .SelectMany(g => g.OrderByDescending(s => g.Key.TxNodes.IndexOf(s)))
        .ToList();
      int done = 0;
      foreach (var f in ordered)
      {
        string name = f.Fture?.Name ?? "";
        var parentNode = f.ParentNode;
        if (parentNode == null) continue;
        try
        {
          var buff = BuildBuffGeom(f, width, roundCorner, roundEnds);
          var newFeature = CreateBuffFeature(f, width, buff);
          if (newFeature == null)
            continue;
          // An index of -1 falls back to 0. insertPos is computed before the buffer is added; with
          // 6 child nodes and idx 2 it is 4.
          int idx = parentNode.TxNodes.IndexOf(f);
          if (idx < 0) idx = 0;
          int insertPos = parentNode.TxNodes.Count - idx;
          // MoveFeature below reads newFeature.Layer and newFeature.Parent, so it runs after this
          // add.
          AddBuffToDataLayer(parentNode, f, newFeature);
          // 缓冲生成成功后将结果要素移动到源要素所在位置
          var movedLayer = newFeature.Layer as FeatureLayer;
          if (movedLayer != null)
          {
            // A failed move is only logged; the tree insertion is still recorded.
            try { movedLayer.MoveFeature(newFeature, newFeature.Parent, insertPos); }
            catch (Exception ex) { VelviVio.Instance?.LogManager?.Logger?.Warn("FrmBatchFeatureBuff MoveFeature: " + ex.Message); }
          }
          pendingTree.Add(new BuffInsertPending { ParentNode = parentNode, InsertIndex = idx, BuffFeature = newFeature });
        }
        catch (Exception ex)
        {
          // A failure for one source is logged with its name and the loop moves on to the next
          // source.
          VelviVio.Instance?.LogManager?.Logger?.Error("FrmBatchFeatureBuff 生成缓冲区失败: " + name, ex);
        }
        done++;
        Main.InvokeTask(() => Main.ProgressBar.Update("生成缓冲区", name, done, total));
      }
      // Tree nodes are created only after all sources are processed, and this work is queued to
      // the UI thread.
      Main.InvokeTask(() => SyncTreeAfterBatchInsert(pendingTree));
    }

    /// <summary>
    /// 将缓冲区要素加入矢量数据图层。
    /// </summary>
    private static void AddBuffToDataLayer(ITxNode parent, TxFeature source, Feature buff)
    {
      // Chooses where the buffer goes: the group for a group node, the layer root for a layer
      // node, otherwise the source feature's own parent. If none of these applies, the buffer is
      // added nowhere.
      if (parent is TxFeatureGroup gn)
      {
        gn.Group.Add(buff);
        buff.SetDefaultNameFieldValue(gn.TxLayer as FeatureLayer);
        return;
      }
      if (parent is TxFeatureLayer ln)
      {
        ln.FteLayer.Root.Add(buff);
        buff.SetDefaultNameFieldValue(null);
        return;
      }
      var pf = source.Fture?.Parent;
      if (pf != null)
      {
        pf.Add(buff);
        buff.SetDefaultNameFieldValue(source.Fture.Layer as FeatureLayer);
      }
    }

    /// <summary>工作线程加入数据层后，在 UI 线程填充树节点。</summary>
    private void SyncTreeAfterBatchInsert(IList<BuffInsertPending> items)
    {
      // Nothing to insert means the tree is left untouched.
      if (items == null || items.Count == 0) return;
      var tv = Main?.TreeView as GarneVex.Controls.Entity.Control.TreeView._TreeViewList;
      tv?.BeginUpdate();
      try
      {
        // 批量插入优化：先按父节点分组，每个父节点批量插入所有节点，减少刷新次数
        var groups = new Dictionary<ITxNode, List<BuffInsertPending>>();
        // Groups by parent node so each child collection is rebound once.
        foreach (var pending in items)
        {
          if (pending.ParentNode == null) continue;
          if (!groups.TryGetValue(pending.ParentNode, out var list))
          {
            list = new List<BuffInsertPending>();
            groups[pending.ParentNode] = list;
          }
          list.Add(pending);
        }

        // 按父节点处理，每个父节点内批量插入
        foreach (var kvp in groups)
        {
          var parentNode = kvp.Key;
          var pendings = kvp.Value;

          // 按索引倒序排序，避免插入时索引偏移
          pendings.Sort((a, b) => b.InsertIndex.CompareTo(a.InsertIndex));

          // 获取集合并使用关闭事件通知的方式批量插入
          var list = parentNode.TxNodes;
          // Parents without a child collection are skipped.
          if (list == null) continue;

          // Notifications are suppressed during the inserts. The finally block restores the old
          // flag and ResetBindings issues one refresh for the whole group.
          bool oldFlag = list.RaiseListChangedEvents;
          list.RaiseListChangedEvents = false;
          try
          {
            foreach (var pending in pendings)
            {
              // Each buffer gets a new tree node that inherits the parent's TreeList and TxLayer.
              // Inserting at the source's old index places the node just above its source. Because
              // indices are sorted descending, a node inserted at 5 shifts to 6 when the next is
              // inserted at 2, and index 2 stays valid.
              var node = new TxFeature(pending.BuffFeature);
              node.Caption = pending.BuffFeature.Name;
              node.ParentNode = parentNode;
              node.TreeList = parentNode.TreeList;
              node.TxLayer = parentNode.TxLayer;

              // 批量插入到集合（关闭自动通知）
              if (list.Count > 0 && pending.InsertIndex < list.Count)
              {
                list.Insert(pending.InsertIndex, node);
                tv?.SetTxNodeIndex(node, pending.InsertIndex);
              }
              else
              {
                list.Add(node);
              }
            }
          }
          finally
          {
            list.RaiseListChangedEvents = oldFlag;
            // 恢复通知后手动刷新绑定
            list.ResetBindings();
          }

          // Parent node state is refreshed once per group, after all its inserts.
          tv?.SetTxParentNodeState(parentNode);
        }

        tv?.RePositionFocuseTool();
      }
      finally
      {
        tv?.EndUpdate();
      }
    }

    /// <summary>
    /// 按当前选项生成缓冲面几何：点始终拐角圆润；线/面拐角默认直角，由选项开启；线端点默认尖、开启后两端圆润。
    /// </summary>
    private static PolygonGeometry BuildBuffGeom(TxFeature src, float width, bool roundCorner, bool roundEnds)
    {
      // A missing geometry gives null, which CreateBuffFeature turns into no feature. Polygon
      // buffers ignore roundEnds.
      var geom = src?.Fture?.Geometry;
      if (geom == null) return null;
      double w = width;
      switch (geom.Type)
      {
        case GeometryType.Point:
          return DalnoLin.Analysis.BufferAnalysis.PointBufferAnalysis(geom as DalnoLin.Data.PointGeometry, w, CornerSliceAngle, false);
        case GeometryType.Polyline:
          return DalnoLin.Analysis.BufferAnalysis.PolylineBufferAnalysis(geom as DalnoLin.Data.PolylineGeometry, w, roundCorner, CornerSliceAngle, roundEnds, false);
        case GeometryType.Polygon:
          return DalnoLin.Analysis.BufferAnalysis.PolygonBufferAnalysis(geom as DalnoLin.Data.PolygonGeometry, w, roundCorner, CornerSliceAngle, false, false);
        default:
          return null;
      }
    }

    private static Feature CreateBuffFeature(TxFeature src, float width, PolygonGeometry poly)
    {
      // The width only enters the name. For source "A" and width 100 the name is "A_100米_缓冲区";
      // float formatting gives "0.5" for a half-metre radius.
      if (poly == null || src?.Fture == null) return null;
      var f = src.Fture;
      var feat = new Feature
      {
        Name = $"{f.Name}_{width}米_缓冲区",
        Geometry = poly,
        Style = new TxPolygonBufferStyle(),
        Show = true
      };
      return feat;
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      // FormClosing calls DisposePreviewLayer again, but by then no layer has the caption, so the
      // second call only clears the cache.
      DisposePreviewLayer();
      Close();
    }

    /// <summary>
    /// 关闭时移除预览图层；确定成功后保存目标图层。
    /// </summary>
    private void FrmBatchFeaturesBuff_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Runs on every close path, including after OK. The destination layer is saved only when the
      // batch committed.
      DisposePreviewLayer();
      if (_committed)
        GarneVex.Core.VelviVio.Instance.MainForm.TreeView.DestLayerNode.SaveLayer();
    }

    /// <summary>
    /// Carries one result from the worker to the UI thread. InsertIndex is the source's tree index
    /// at the moment it was processed.
    /// </summary>
    private sealed class BuffInsertPending
    {
      public ITxNode ParentNode;
      public int InsertIndex;
      public Feature BuffFeature;
    }
  }
}
