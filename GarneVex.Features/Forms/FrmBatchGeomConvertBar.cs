/*
 * Turns each source feature into a new feature of the other geometry kind and inserts it next to
 * its origin in the tree. A worker task walks `_sources` by index and hands each conversion to the
 * main form through `InvokeTask`. Successes are collected in `_done` and named failures in
 * `_failNames`, both only inside that callback; progress updates go through `BeginInvoke`. When
 * the loop ends without cancellation, the form saves the source layers, reports, and closes.
 * Closing while `_isWorking` is set pauses the task and asks; Yes stops it, waits for it, then
 * removes every recorded new node in reverse order and saves again.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.CommonTools;

namespace GarneVex.Features.Forms
{
    /// <summary>
    /// 批量线转面 / 批量面转线 进度窗口
    ///
    /// 工作流程：
    ///  - 后台线程逐条遍历源要素，每条要素通过 MainForm.InvokeTask 切回主线程完成转换与节点插入
    ///  - 进度条 / 标签通过 BeginInvoke 切到 UI 线程更新
    ///  - 全部完成后在主线程保存受影响图层、提示结果并关闭窗口
    ///
    /// 取消策略：
    ///  - 转换进行中关闭窗口 → 暂停后台线程并询问；确认后停止任务，已转换的新要素通过 RollbackAll 回滚
    ///
    /// 几何类型限制：线转面要求线要素包含 PolylineGeometry；面转线要求面要素包含 PolygonGeometry
    /// 不满足的要素会被跳过并记入失败列表
    /// </summary>
    public partial class FrmBatchGeomConvertBar : XtraForm
    {
        /// <summary>批量转换方向：线 → 面 / 面 → 线</summary>
        public enum ConvertMode
        {
            LineToPolygon,
            PolygonToLine
        }

        /// <summary>单条转换记录：保存原节点与新节点引用，供回滚使用</summary>
        private class ConvertRecord
        {
            /// <summary>
            /// Rollback removes `NewNode` from the tree and re-checks `Origin`; `NewNode` can be
            /// null when `InserFeature` returns something other than a `TxFeature`.
            /// </summary>
            public GarneVex.Core.Scene.TxLayer.TxFeature Origin;
            public GarneVex.Core.Scene.TxLayer.TxFeature NewNode;
            public GarneVex.Core.Interface.Control.TreeView.ITxNode Parent;
        }

        #region 字段

        /// <summary>
        /// Read by index from the worker task; also decides which layers `SaveAffectedLayers`
        /// saves, namely the layers of the sources.
        /// </summary>
        private readonly List<TxFeature> _sources;
        private readonly ConvertMode _mode;
        /// <summary>
        /// Appended in insertion order, so `RollbackAll` can undo the newest insertion first by
        /// walking it backwards.
        /// </summary>
        private readonly List<ConvertRecord> _done = new List<ConvertRecord>();
        /// <summary>
        /// Holds only non-empty names, so a feature with no name that fails is not counted in the
        /// summary.
        /// </summary>
        private readonly List<string> _failNames = new List<string>();

        /// <summary>后台工作线程句柄（包装 Task），用于取消 / 等待</summary>
        private GarneVex.CommonTools.PribevikTask _workTask;
        /// <summary>后台线程正在工作 (用于关闭窗口时判定回滚)</summary>
        private volatile bool _isWorking = false;
        /// <summary>已回滚一次后不再重复回滚 (多次关闭窗口时防呆)</summary>
        private bool _rolledBack = false;
        #endregion
        /// <summary>构造函数</summary>
        /// <param name="sources">待转换的源要素集合</param>
        /// <param name="mode">转换方向</param>
        public FrmBatchGeomConvertBar(List<TxFeature> sources, ConvertMode mode)
        {
            // A null list becomes empty, which makes `Load` close the form at once without
            // starting a task.
            this._sources = sources ?? new List<TxFeature>();
            this._mode = mode;
            InitializeComponent();
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBatchGeomConvertBar_FormClosing);
            this.Text = mode == ConvertMode.LineToPolygon ? "批量线转面" : "批量面转线";
        }

        #region 主流程

        /// <summary>窗口加载后启动后台转换任务</summary>
        private void FrmBatchGeomConvertBar_Load(object sender, EventArgs e)
        {
            // With no sources the task is never created and `_isWorking` stays false, so
            // `FormClosing` lets this close through without a prompt.
            int total = _sources.Count;
            if (total == 0)
            {
                this.Close();
                return;
            }

            // 进度条初始化
            progressFeatures.Properties.Maximum = total;
            progressFeatures.EditValue = 0;
            lblFeatures.Text = $"0/{total}";

            // 在主线程取 treeView / mainForm 引用，避免后台线程访问 Instance.MainForm
            var treeView = GarneVex.Core.VelviVio.Instance.MainForm?.TreeView;
            var mainForm = GarneVex.Core.VelviVio.Instance.MainForm;

            // Set before `Start` so that a close request arriving immediately already sees the job
            // as running.
            _isWorking = true;

            // The lambda reads `_workTask`, which is assigned here before `Start` is called, so
            // the field is set by the time the loop runs.
            _workTask = new GarneVex.CommonTools.PribevikTask(() =>
            {
                try
                {
                    // 逐条转换，进度条逐条刷新
                    for (int i = 0; i < _sources.Count; i++)
                    {
                        // When this returns true the loop exits before touching the next feature;
                        // already converted records stay in `_done` for `FormClosing` to roll
                        // back.
                        if (_workTask.RequestStop()) break;

                        var origin = _sources[i];
                        // 主线程执行单条转换 + 节点插入
                        if (mainForm != null)
                        {
                            // If `mainForm` is null nothing is converted, but progress still
                            // advances. The run then ends with 0 successes and 0 failures.
                            mainForm.InvokeTask(() =>
                            {
                                // On false, the feature name is recorded unless it is empty. On
                                // true, the record is kept for rollback.
                                if (!TryConvertOne(origin, treeView, out var rec, out var failName))
                                {
                                    if (!string.IsNullOrEmpty(failName))
                                        _failNames.Add(failName);
                                }
                                else if (rec != null)
                                {
                                    _done.Add(rec);
                                }
                            });
                        }

                        // 进度条逐条刷新 (无论成功失败都刷，让用户看到转换在推进)
                        int current = i + 1;
                        this.BeginInvoke((MethodInvoker)delegate
                        {
                            // The form may already be disposed when a queued update finally runs.
                            if (this.IsDisposed) return;
                            progressFeatures.EditValue = current;
                            lblFeatures.Text = $"{current}/{total}";
                        });
                    }
                }
                finally
                {
                    // Cleared even if the loop throws, so that a later close is not treated as an
                    // interrupted job.
                    _isWorking = false;
                }

                // After a `Stop` from `FormClosing`, saving and the summary are skipped, because
                // that handler does the rollback and its own save.
                if (_workTask.cancellationToken.IsCancellationRequested) return;

                // 主线程保存、收尾并关闭
                this.BeginInvoke((MethodInvoker)delegate
                {
                    if (this.IsDisposed) return;

                    // The order is save, then report, then close. By then `_isWorking` is false,
                    // so this `Close` does not prompt.
                    SaveAffectedLayers();
                    ShowFinishSummary();

                    this.Close();
                });
            });
            _workTask.Start();
        }

        /// <summary>主线程执行单条转换 (克隆→建新要素→插入兄弟位置→取消原节点勾选→勾选新节点)</summary>
        private bool TryConvertOne(TxFeature origin, ITxTree treeView, out ConvertRecord rec, out string failName)
        {
            rec = null;
            // The name is preset so every early `false` reports which feature failed; a missing
            // feature or parent node fails immediately.
            failName = origin?.Fture?.Name ?? "";
            if (origin?.Fture == null || origin.ParentNode == null) return false;

            Feature newFt;
            if (_mode == ConvertMode.LineToPolygon)
            {
                if (!BuildPolygonFromLine(origin.Fture, out newFt)) return false;
            }
            else
            {
                if (!BuildLineFromPolygon(origin.Fture, out newFt)) return false;
            }

            var parent = origin.ParentNode;

            // 插入到同父节点下原始要素所在的位置
            int originalCount = parent.TxNodes.Count;
            int insertIndex = parent.TxNodes.IndexOf(origin);
            // If the origin is not found among its parent's children, the new node goes to the
            // front.
            if (insertIndex < 0) insertIndex = 0;

            var newNode = parent.InserFeature(newFt, insertIndex, false, true) as TxFeature;
            var newLayer = newFt.Layer as FeatureLayer;
            if (newLayer != null)
            {
                // 调整新要素在图层中的位置
                int targetChildIndex = originalCount - insertIndex;
                if (targetChildIndex < 0) targetChildIndex = 0;
                newLayer.MoveFeature(newFt, newFt.Parent, targetChildIndex);
            }

            // 取消原节点勾选 / 勾选新节点
            if (treeView != null)
            {
                // The origin is unchecked and the new node is checked.
                treeView.SetNodeCheck(origin, false);
                if (newNode != null) treeView.SetNodeCheck(newNode, true);
            }

            rec = new ConvertRecord { Origin = origin, NewNode = newNode, Parent = parent };
            failName = null;
            return true;
        }

        /// <summary>线要素克隆 → 线转多边形 → 线样式转面填充样式</summary>
        private bool BuildPolygonFromLine(Feature source, out Feature newFt)
        {
            newFt = null;
            // All checks and edits below act on the clone; any failure returns `false` before
            // user-defined info is touched.
            Feature newFeature = source.Clone();

            if (!(newFeature.Geometry is PolylineGeometry pg)) return false;

            PolygonGeometry polyGeom = GarneVex.Core.Scene.TxLayer.FeatureMethEx.PolylineToPolygon(pg);
            if (polyGeom == null) return false;

            if (!(newFeature.Style is PolylineStyle lineStyle)) return false;

            LineSymbol origOutLine = lineStyle.LineSymbol;
            if (origOutLine == null) return false;

            // 外边线只作为面的轮廓使用，强制不绘制可见路径
            LineSymbol outlineClone = origOutLine;
            Path pathNoVisible = outlineClone.Path;
            pathNoVisible.Enabled = false;
            outlineClone.Path = pathNoVisible;

            LabelSymbol labelClone = lineStyle.LabelSymbol;
            ExtrusionSymbol lineExtClone = lineStyle.ExtrusionSymbol;

            // 取线主体色 (兼容普通 ColorMaterial / 虚线材质 / 描边材质)
            Material lineMat = outlineClone.Material;
            // Stays `Transparent` for a null or other material kind, which gives a fill with alpha
            // 0.
            System.Drawing.Color lineBodyColor = System.Drawing.Color.Transparent;
            if (lineMat is ColorMaterial cm) lineBodyColor = cm.Color;
            else if (lineMat is LineDashMaterial dayLine) lineBodyColor = dayLine.Color;
            else if (lineMat is LineOutlineMaterial lineOutline)
            {
                // An outline material becomes a plain color with the same breathing settings, and
                // the width drops by the outline width; for example, width 6 with outline 2 gives
                // 4.
                lineBodyColor = lineOutline.Color;
                ColorMaterial newCm = new ColorMaterial
                {
                    Color = lineBodyColor,
                    EnableBreathing = lineMat.EnableBreathing,
                    BreathingRate = lineMat.BreathingRate
                };
                outlineClone.Material = newCm;
                outlineClone.Width = outlineClone.Width - lineOutline.OutlineWidth;
            }

            // 半透明面填充 (原线体色，不透明度减半)
            ColorMaterial fillMat = new ColorMaterial();
            // Alpha is halved and truncated: 200 gives 100, and 255 gives 127. The RGB channels
            // are unchanged.
            fillMat.Color = System.Drawing.Color.FromArgb(
                (int)(lineBodyColor.A * 0.5),
                lineBodyColor.R, lineBodyColor.G, lineBodyColor.B);
            // Breathing comes from the original line material, even when the outline's material
            // was replaced above.
            if (lineMat != null)
            {
                fillMat.BreathingRate = lineMat.BreathingRate;
                fillMat.EnableBreathing = lineMat.EnableBreathing;
            }

            // 构建面样式
            PolygonStyle polyStyle = new PolygonStyle();
            polyStyle.HeightReference = lineStyle.HeightReference;
            PolygonSymbol polygonSymbol = new PolygonSymbol
            {
                Fill = true,
                Material = fillMat,
                OutLineSymbol = outlineClone,
                Enabled = true
            };
            polyStyle.PolygonSymbol = polygonSymbol;
            polyStyle.LabelSymbol = labelClone;

            // 拉伸线 → 拉伸面，封面使用转换后的 polygonSymbol
            UserDefineInfo userDef = GarneVex.Core.Scene.TxLayer.FeatureMethEx.GetUserDefineInfo(newFeature);
            // The kind is "面" for a flat result, or "体" when the line had an extrusion. It is
            // saved before the new style and geometry are assigned.
            userDef.FeatureKind = "面";
            if (lineExtClone != null)
            {
                ExtrusionSymbol polyExt = new ExtrusionSymbol();
                polyExt.BodySymbol = lineExtClone.BodySymbol;
                // The extrusion's cap uses the new polygon symbol, and its height reference is
                // forced to `MeanSeaLevel` whatever the line extrusion used.
                polyExt.TailSymbol = polygonSymbol;
                polyExt.Height = lineExtClone.Height;
                polyExt.HeightReference = ExtrusionHeightReference.MeanSeaLevel;
                polyExt.Enabled = lineExtClone.Enabled;
                polyStyle.ExtrusionSymbol = polyExt;

                userDef.FeatureKind = "体";
            }
            userDef.Save();

            // 写入新要素
            newFeature.Style = polyStyle;
            newFeature.Geometry = polyGeom;
            // The new name is the source name with a suffix; for example, "Road" becomes "Road_面".
            newFeature.Name = source.Name + "_面";

            newFt = newFeature;
            return true;
        }

        /// <summary>面要素克隆 → 面转线 → 面样式转线样式</summary>
        private bool BuildLineFromPolygon(Feature source, out Feature newFt)
        {
            newFt = null;
            Feature newFeature = source.Clone();

            if (!(newFeature.Geometry is PolygonGeometry pg)) return false;

            PolylineGeometry plGeom = GarneVex.Core.Scene.TxLayer.FeatureMethEx.PolygonToPolyline(pg);
            if (plGeom == null) return false;

            if (!(newFeature.Style is PolygonStyle polyStyle)) return false;

            // 优先用原 PolygonSymbol 自带的轮廓线；否则按面色生成一根默认线
            PolylineStyle lineStyle = new PolylineStyle();
            lineStyle.HeightReference = polyStyle.HeightReference;

            // An enabled polygon outline is reused as the line symbol. Otherwise a 1-wide color
            // line is built.
            if (polyStyle.PolygonSymbol?.OutLineSymbol != null
                && polyStyle.PolygonSymbol.OutLineSymbol.Enabled)
            {
                lineStyle.LineSymbol = polyStyle.PolygonSymbol.OutLineSymbol;
            }
            else
            {
                LineSymbol newLine = new LineSymbol();
                lineStyle.LineSymbol = newLine;
                newLine.Width = 1;
                ColorMaterial newMat = new ColorMaterial();
                newLine.Material = newMat;
                // This sets the rate on `newMat`, the same object; it is overwritten when the
                // polygon fill is a `WaterMaterial`. Color and breathing are copied only in that
                // case.
                newLine.Material.BreathingRate = 100;
                if (polyStyle.PolygonSymbol?.Material is WaterMaterial mat)
                {
                    newMat.Color = mat.Color;
                    newMat.BreathingRate = mat.BreathingRate;
                    newMat.EnableBreathing = mat.EnableBreathing;
                }
            }

            lineStyle.LabelSymbol = polyStyle.LabelSymbol;

            // 拉伸面 → 拉伸线，封面使用转换后的 lineSymbol
            UserDefineInfo userDef = GarneVex.Core.Scene.TxLayer.FeatureMethEx.GetUserDefineInfo(newFeature);
            // The kind is "线" for a flat result, or "立面" when the polygon had an extrusion, whose
            // cap then becomes the line symbol.
            userDef.FeatureKind = "线";
            if (polyStyle.ExtrusionSymbol != null)
            {
                userDef.FeatureKind = "立面";
                ExtrusionSymbol extSymbol = new ExtrusionSymbol();
                extSymbol.BodySymbol = polyStyle.ExtrusionSymbol.BodySymbol;
                extSymbol.TailSymbol = lineStyle.LineSymbol;
                extSymbol.Height = polyStyle.ExtrusionSymbol.Height;
                extSymbol.HeightReference = ExtrusionHeightReference.MeanSeaLevel;
                extSymbol.Enabled = polyStyle.ExtrusionSymbol.Enabled;
                lineStyle.ExtrusionSymbol = extSymbol;
                
            }
            userDef.Save();

            // 写入新要素
            newFeature.Style = lineStyle;
            newFeature.Geometry = plGeom;
            newFeature.Name = source.Name + "_线";

            newFt = newFeature;
            return true;
        }

        #endregion


        #region 收尾与回滚

        /// <summary>完成提示：成功数 + 失败数 + 失败要素名（最多前 10 条），失败时显式确认</summary>
        private void ShowFinishSummary()
        {
            // Successes are counted from `_done`; failures only from named entries.
            int ok = _done.Count;
            int fail = _failNames.Count;
            string kind = _mode == ConvertMode.LineToPolygon ? "线转面" : "面转线";

            // With no named failures, the result goes to the output channel instead of a dialog.
            if (fail == 0)
            {
                // 全部成功：不弹 MessageBox，用 Output 通道告知
                GarneVex.Core.VelviVio.Instance.MainForm?.Output(
                    $"{kind}完成，成功 {ok} 个", InfoType.NormalMessage);
                return;
            }

            string msg = $"{kind}完成\r\n\r\n成功 {ok} 个\r\n失败 {fail} 个（已跳过）";
            // Up to 10 names are listed. With 13 failures, the first 10 are shown followed by
            // "...".
            if (_failNames.Count > 0 && _failNames.Count <= 10)
                msg += "\r\n\r\n失败要素：\r\n" + string.Join("\r\n", _failNames);
            else if (_failNames.Count > 10)
                msg += "\r\n\r\n失败要素（部分）：\r\n" + string.Join("\r\n", _failNames.GetRange(0, 10)) + "\r\n...";

            XtraMessageBox.Show(this, msg, "提示");
        }

        /// <summary>
        /// 回滚：删除所有已插入的新节点 + 恢复原节点勾选状态
        /// 由主线程调用 (通过 FormClosing 事件链)
        /// </summary>
        private void RollbackAll(ITxTree treeView)
        {
            // The guard makes repeated calls harmless; a second call neither removes nodes nor
            // saves.
            if (_rolledBack) return;
            _rolledBack = true;

            // Walks newest first, so later insertions are undone before earlier ones under the
            // same parent.
            for (int i = _done.Count - 1; i >= 0; i--)
            {
                var rec = _done[i];
                // Each record has its own try, so one failing removal is logged and the rest still
                // roll back.
                try
                {
                    // 从父节点移除新节点 (取消插入)
                    rec.NewNode?.Remove();

                    // 恢复原节点勾选
                    if (treeView != null && rec.Origin != null)
                        treeView.SetNodeCheck(rec.Origin, true);
                }
                catch (Exception ex)
                {
                    GarneVex.Core.VelviVio.Instance?.LogManager?.Logger?.Error(ex);
                }
            }

            // After clearing, the layers are saved again so the removals persist.
            _done.Clear();
            SaveAffectedLayers();
        }

        /// <summary>对受影响的图层执行 Save</summary>
        private void SaveAffectedLayers()
        {
            // The set stores each layer once, even when many sources share it; the layers are
            // taken from the sources, not from the new features.
            var affected = new HashSet<FeatureLayer>();
            foreach (var src in _sources)
            {
                if (src?.TxLayer is FeatureLayer fl) affected.Add(fl);
            }

            foreach (var fl in affected)
            {
                // Each layer saves in its own try, so one failure does not stop the others.
                try { fl.Save(); }
                catch (Exception ex)
                {
                    GarneVex.Core.VelviVio.Instance?.LogManager?.Logger?.Error(ex);
                }
            }
        }

        /// <summary>关闭事件：作业执行中 → 询问用户是否需要取消并回滚</summary>
        private void FrmBatchGeomConvertBar_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When no job is running (finished, empty, or already stopped), the close proceeds
            // without a prompt.
            if (!_isWorking) return;

            // 挂起后台线程，弹窗交给用户决策

            _workTask.Pause();

            var dr = XtraMessageBox.Show(this, "转换尚未完成，是否取消并回滚全部已转换结果？", "提示",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            // Any answer but Yes (the default is No) resumes the task and keeps the form open.
            if (dr != DialogResult.Yes)
            {
                // 继续后台线程
                _workTask.Continue();
                e.Cancel = true;
                return;
            }

            // 执行取消 + 等待后台线程收尾
            _workTask.Stop();
            _workTask.Wait();

            // 主线程做回滚
            var treeView = GarneVex.Core.VelviVio.Instance.MainForm?.TreeView;
            RollbackAll(treeView);
        }

        #endregion
    }
}
