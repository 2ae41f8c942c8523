using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.CtrlActions;

namespace DalnoLin.Feature.Forms
{
    public partial class FrmAdvancedEditor : Controls.FormBase.XtraFormBase
    {
        /// <summary>
        /// The current tool. Default means no tool is active.
        /// </summary>
        private ActionType actionType;
        private GSOGlobeControl _globe;
        private GSOFeature startPoint;
        private GSOFeature endPoint;
        /// <summary>
        /// Maps each tool button to its action and help text. It is filled in Load, so before that
        /// a button click does nothing.
        /// </summary>
        Dictionary<SimpleButton, BtnAction> btnTextDic=new Dictionary<SimpleButton, BtnAction>();
        public FrmAdvancedEditor(GSOGlobeControl globe)
        {
            InitializeComponent();
            _globe = globe;
        }

        private void FrmAdvancedEditor_Load(object sender, EventArgs e)
        {
            btnTextDic.Add(btnSelected, new BtnAction()
            {
                ClickAction = Selected,
                Text = new MemoEdit() { EditValue = "选择对象工具：\r\n\r\n  1、单击要编辑的对象，可以进行节点平移操作；\r\n  2、双击要编辑的对象，可以进行对象属性编辑。" }
            });
            btnTextDic.Add(btnMove, new BtnAction()
            {
                ClickAction = Moved,
                Text =new MemoEdit() { EditValue = "平移对象工具：\r\n\r\n  1、直接拖拽要平移的对象进行平移；\r\n  2、双击关闭平移工具。" }
            });
            btnTextDic.Add(btnInsert, new BtnAction()
            {
                ClickAction = Insert,
                Text = new MemoEdit() { EditValue = "插入节点工具：\r\n\r\n  1、单击要编辑的对象确保选中对象；\r\n  2、在被选中对象要插入节点的地方单击即可插入节点；\r\n  3、可以对已经有的节点进行拖拽移动；\r\n  4、双击结束插入。\r\n\r\n 小贴士：单击插入节点后可以直接拖拽进而快速把插入的节点移动到需要的位置。" }
            });
            btnTextDic.Add(btnDeletePoint, new BtnAction()
            {
                ClickAction = DeletePoint,
                Text = new MemoEdit() { EditValue = "删除节点工具：\r\n\r\n  1、单击要编辑的对象确保选中对象；\r\n  2、单击要删除的节点进行删除操作；\r\n  3、双击结束删除。" }
            });
            btnTextDic.Add(btnContinue, new BtnAction()
            {
                ClickAction = Continue,
                Text = new MemoEdit() { EditValue = "继续绘制工具：\r\n\r\n  1、单击要编辑的对象确保选中对象；\r\n  2、继续对选中对象进行绘制；\r\n  3、双击结束绘制。" }
            });
            btnTextDic.Add(btnReverse, new BtnAction()
            {
                ClickAction = Reverse,
                Text = new MemoEdit() { EditValue = "逆序工具：\r\n\r\n  1、单击要编辑的要素（线面）确保选中，可以进行节点逆序操作；\r\n  2、点击已经选中的要素，执行逆序操作；\r\n  3、双击关闭逆序工具。" }
            });
            btnTextDic.Add(btnSplitline, new BtnAction()
            {
                ClickAction = Splitline,
                Text = new MemoEdit() { EditValue = "分割线工具：\r\n\r\n  1、单击要分割的线要素确保要素选中；\r\n  2、在要素上点击要分割的位置；\r\n  3、双击完成分割；" }
            });
            btnTextDic.Add(btnSplitFace, new BtnAction()
            {
                ClickAction = SplitFace,
                Text = new MemoEdit() { EditValue = "分割面工具：\r\n\r\n  1、单击要分割的面要素确保要素选中；\r\n  2、从面外部绘制一条分割线，穿过面，再从面的另一边穿出面；\r\n  3、双击完成分割线绘制，自动根据分割线对所选面进行分割；\r\n  " }
            });
            btnTextDic.Add(btnMerge, new BtnAction()
            {
                ClickAction = Merge,
                Text = new MemoEdit() { EditValue = "合并工具：\r\n\r\n  1、画面与已有的面进行合并\r\n  2、点击选中按钮，按住Ctrl 选择多个面或线\r\n  3、点击合并按钮进行面或线的合并；\r\n\r\n 特别：只能支持线与线或面与面类型合并，不支持线面合并，线合并区分选中顺序。" }
            });
            btnTextDic.Add(btnHuZhuan, new BtnAction()
            {
                ClickAction = HuZhuan,
                Text = new MemoEdit() { EditValue = "线面互转工具：\r\n\r\n  1、单击要编辑的对象确保选中对象；\r\n  2、再次单击该线/面要素，则转换成面/线要素；\r\n  3、双击结束编辑；\r\n  " }
            });

            // Globe events are attached at load and detached in FormClosing, so the handlers never
            // outlive the form.
            RegisterGlobeEvent();
        }
        private void RegisterGlobeEvent()
        {
            _globe.FeatureSelectedEvent += _globe_FeatureSelectedEvent;
            _globe.MouseDoubleClick += _globe_MouseDoubleClick;
            _globe.MouseClick += _globe_MouseClick;
            _globe.ObjectEditEvent += _globe_ObjectEditEvent;

            GSOFeature feature1 = new GSOFeature();
            GSOGeoMarker geometry = new GSOGeoMarker();
            GSOMarkerStyle3D style=new GSOMarkerStyle3D();
            style.IconPath = System.IO.Path.Combine(DalnoLin.Feature.Class.CommonFilePath.PluginDirectoryPath, @"Icon/startpoint.png");
            geometry.Style = style;
            feature1.Geometry=geometry;

            GSOFeature feature2 = new GSOFeature();
            GSOGeoMarker geometry2 = new GSOGeoMarker();
            GSOMarkerStyle3D style2 = new GSOMarkerStyle3D();
            style2.IconPath = System.IO.Path.Combine(DalnoLin.Feature.Class.CommonFilePath.PluginDirectoryPath, @"Icon/endpoint.png");
            geometry2.Style = style2;
            feature2.Geometry = geometry2;

            // The markers are added once per form, hidden, and shown only by SetStartAndEndPoint.
            // FormClosing deletes them.
            startPoint = _globe.Globe.MemoryLayer.AddFeature(feature1);
            startPoint.Visible = false;
            endPoint = _globe.Globe.MemoryLayer.AddFeature(feature2);
            endPoint.Visible = false;
        }
        private void _globe_FeatureSelectedEvent(object sender, FeatureSelectedEventArgs e)
        {
            lblselected.Text = e.Feature.Name;
            if (actionType == ActionType.ContinueDraw)
            {
                // The handler is added on each selection in continue mode and removes itself on
                // the next mouse up, so one selection starts one continue-draw action.
                _globe.MouseUp += _globe_MouseUp;
            }
            else if(actionType==ActionType.DeletePoint)
            {
              
            }
            else if (actionType == ActionType.Reverse)
            {              
                SetStartAndEndPoint(e.Feature);
            }
            else if(actionType ==ActionType.Splitline)
            {
                if(!(e.Feature.Geometry is GSOGeoPolyline3D))
                {
                    // A non-line selection is cleared so the split tool never starts on it.
                    if (_globe.Globe.SelObjectCount > 0) _globe.Globe.ClearSelection();
                    XtraMessageBox.Show("选中对象类型错误！请选中一条线！");
                    return;
                }
            } 
       
        }

        private void _globe_MouseDoubleClick(object sender, MouseEventArgs e)
        {
           //点击属性查看
            if (actionType == ActionType.SelectObject)
            {
                var layer = _globe.Globe.SelectedObjectLayer;
                var feature = _globe.Globe.SelectedObject;

                // Double click in select mode opens the attributes of the selected object.
                Unity.LookSelobjAttribute(feature, layer, false, null);
            }
            else
            {
                // A double click outside select mode ends the current tool and hides the reverse
                // markers.
                actionType = ActionType.Default;
                startPoint.Visible = false;
                endPoint.Visible = false;
                // Action 0 returns the globe to no editing action.
                _globe.Globe.Action = 0;
                _globe.Refresh();
            }
        }

        private void _globe_MouseClick(object sender, MouseEventArgs e)
        {
            if(actionType==ActionType.Reverse)
            {
                //逆序
                GSOFeature feature = _globe.Globe.SelectedObject;
                if (feature!=null)
                {
                    var hitfeature=_globe.Globe.HitTest(e.X,e.Y,false,false);
                    // Reversing needs a second click on the feature that is already selected. A
                    // click elsewhere does nothing.
                    if (feature.IsSameInnerObject(hitfeature))
                    {
                        if (hitfeature.Geometry is GSOGeoPolyline3D )
                        {
                            GSOGeoPolyline3D polyline3D = (hitfeature.Geometry as GSOGeoPolyline3D);
                            polyline3D?.Reverse();
                        }
                        else if(hitfeature.Geometry is GSOGeoPolygon3D)
                        {
                           GSOGeoPolygon3D polygon3D= hitfeature.Geometry as GSOGeoPolygon3D;
                            polygon3D?.Reverse();
                        }

                        // The markers are moved after reversing, so the start marker follows the
                        // new first node.
                        SetStartAndEndPoint(hitfeature);
                    }
                    
                }
            }
           else if (actionType == ActionType.HuZhuan)
            {
                //线面互转
                var hitfeature = _globe.Globe.HitTest(e.X, e.Y, false, false);
                if(hitfeature==null)
                {
                    return;
                }
                var selfeature= _globe.Globe.SelectedObject;
                if (selfeature == null)
                {
                    return;
                }
                if(!selfeature.IsSameInnerObject(hitfeature))
                {
                    return;
                }
                GSOFeature feature=null;
                if (selfeature.Geometry is GSOGeoPolyline3D)
                {
                    feature = new GSOFeature();
                    feature.Name = selfeature.Name + "_转换面";
                    GSOGeoPolyline3D polyline3D = (selfeature.Geometry as GSOGeoPolyline3D);
                   // Only part 0 is converted; any further parts or rings are not carried over.
                   GSOPoint3ds pts= polyline3D[0];
                    GSOGeoPolygon3D polygon3D =new GSOGeoPolygon3D(pts);
                    feature.Geometry = polygon3D;
                   
                }
                else if (selfeature.Geometry is GSOGeoPolygon3D)
                {
                    feature = new GSOFeature();
                    feature.Name = selfeature.Name + "_转换线";
                    GSOGeoPolygon3D polygon3D = (selfeature.Geometry as GSOGeoPolygon3D);
                    GSOPoint3ds pts = polygon3D[0];
                    // Drops the last point, which repeats the first in a polygon ring, so the line
                    // does not end where it began.
                    pts.Remove(pts.Count-1);
                    GSOPoint3ds pts1 = pts;
                    GSOGeoPolyline3D lines = new GSOGeoPolyline3D(pts1);
                    feature.Geometry = lines;                    
                }
                if(feature!=null)
                {
                    // Without a favorite layer the new feature is never added and the original is
                    // kept.
                    GSOFeatureLayer layer = GarneVex.Instance.MainForm.TreeView.FavoriteNode?.LayerHandle?.Data as GSOFeatureLayer;
                    if (layer != null)
                    {
                        // The new feature is added and logged before the original is removed, so
                        // the history holds the add before the delete.
                        GarneVex.Instance.MainForm.TreeView.FavoriteNode.LayerHandle.AddFeature(feature);
                        _globe.Globe.AddToEditHistroy(layer, feature, EnumEditType.EDIT_TYPE_ADD);

                        // The tree node is removed before the feature itself is deleted.
                        var node = GarneVex.Instance.MainForm.TreeView.GetTreeNodeByData(selfeature);
                        node?.Remove();
                        var selLayer = selfeature.Layer;
                        selfeature.Delete();
                        _globe.Globe.AddToEditHistroy(selLayer, selfeature, EnumEditType.EDIT_TYPE_DELETE);
                        _globe.Refresh();
                    }
                    
                }

            }
        }
       
        private void _globe_MouseUp(object sender, MouseEventArgs e)
        {
            if(actionType==ActionType.ContinueDraw)
            {
                //继续绘制要素
                _globe.MouseUp-=_globe_MouseUp;
                new OnContinueDrawCtrlAction().Run();
            }
        }

        private void _globe_ObjectEditEvent(object sender, ObjectEditEventArgs e)
        {
            if (actionType==ActionType.DeletePoint)
            {
                // -1 carries no node index, so nothing is removed.
                if (e.NodeIndex == -1)
                {
                    return;
                }
                DeletePoint(e);
            }
            if(actionType==ActionType.Splitline)
            {
                // -1 carries no node index. Node 0 is skipped because a split there would leave a
                // first part of one point.
                if (e.NodeIndex == -1||e.NodeIndex==0)
                {
                    return;
                }
                Splitline(e);
            }
        }

       

        private void Splitline(ObjectEditEventArgs e)
        {
            if(e.Geometry is GSOGeoPolyline3D)
            {
                GSOGeoPolyline3D polyline3D= e.Geometry as GSOGeoPolyline3D;
                GSOPoint3ds pts3s= polyline3D[0];
                GSOPoint3ds pts3ds1 = polyline3D[0];
                // Guards the index against the node count of part 0 before it is used in Take and
                // Skip.
                if (e.NodeIndex>=pts3s.Count)
                {
                    return;
                }
                // The parts go to the favorite node's layer unless a selected object exists, in
                // which case they go to that object's layer.
                GSOLayer layer= GarneVex.Instance.MainForm.TreeView.FavoriteNode?.LayerHandle?.Data as GSOLayer;

                if (_globe.Globe.SelectedObject != null)
                {
                    // The selected object's name is copied onto the geometry so both part names
                    // derive from it.
                    e.Geometry.Name = _globe.Globe.SelectedObject.Name;
                    layer = _globe.Globe.SelectedObject.Layer;
                }    
                  

                GSOFeature feature1 = new GSOFeature();
                feature1.Name =e.Geometry.Name + "_分割线1";
                // The first part keeps nodes 0 through NodeIndex, so it has NodeIndex+1 points.
                // For example, with 5 nodes and NodeIndex 2, it takes nodes 0, 1 and 2.
                IEnumerable<GSOPoint3d> pts=pts3s.ToArray().Take(e.NodeIndex+1);/*点的个数是NodeIndex的下标+1*/
                GSOPoint3ds ppts = new GSOPoint3ds(pts.ToArray());
                GSOGeoPolyline3D geometry= new GSOGeoPolyline3D(ppts);
                feature1.Geometry = geometry;

                GSOFeature feature2 = new GSOFeature();
                feature2.Name = e.Geometry.Name + "_分割线2";
                // The second part starts again at NodeIndex, so both parts share the split node.
                // With 5 nodes and NodeIndex 2, it takes nodes 2, 3 and 4 (Count-NodeIndex = 3
                // points).
                IEnumerable<GSOPoint3d> pts2 = (pts3ds1.ToArray()).Skip(e.NodeIndex).Take(pts3ds1.Count-e.NodeIndex);
                GSOPoint3ds ppts2 = new GSOPoint3ds(pts2.ToArray());
                GSOGeoPolyline3D geometry2 = new GSOGeoPolyline3D(ppts2);
                feature2.Geometry = geometry2;


                GarneVex.Instance.MainForm.TreeView.GetTreeNodeByData(layer)?.LayerHandle.AddFeature(feature1);
                _globe.Globe.AddToEditHistroy(layer, feature1, EnumEditType.EDIT_TYPE_ADD);
                GarneVex.Instance.MainForm.TreeView.GetTreeNodeByData(layer)?.LayerHandle.AddFeature(feature2);
                _globe.Globe.AddToEditHistroy(layer, feature2, EnumEditType.EDIT_TYPE_ADD);
                // With cknew unchecked, the original line is replaced by the two parts. With it
                // checked, the original stays but loses the split node and is hidden.
                if (_globe.Globe.SelectedObject != null&&!cknew.Checked)
                {
                    var nd= GarneVex.Instance.MainForm.TreeView.GetTreeNodeByData(_globe.Globe.SelectedObject);
                    nd?.Remove();
                    _globe.Globe.SelectedObject.Delete();
                    _globe.Globe.AddToEditHistroy(layer, _globe.Globe.SelectedObject, EnumEditType.EDIT_TYPE_DELETE);
                }
                else if(cknew.Checked)
                {
                    var pts1 = polyline3D[0];
                    pts1.Remove(e.NodeIndex);
                    polyline3D[0] = pts1;
                    if(_globe.Globe.SelectedObject!=null)_globe.Globe.SelectedObject.Visible = false;
                }

                // After a split the globe returns to markup move, while actionType stays
                // Splitline.
                _globe.Globe.Action = EnumAction3D.action_markupmove;
                _globe.Refresh();
            }
        }

        private void DeletePoint(ObjectEditEventArgs e)
        {
            if (e.Geometry is GSOGeoPolyline3D)
            {            
                GSOGeoPolyline3D polyline3D = e.Geometry as GSOGeoPolyline3D;
                GSOPoint3ds pts = polyline3D[0];
                // Removes the node from part 0 only. The edited list is assigned back to part 0 so
                // the change reaches the geometry.
                pts.Remove(e.NodeIndex);
                polyline3D[0] = pts;
            }
            else if (e.Geometry is GSOGeoPolygon3D)
            {
                GSOGeoPolygon3D polygon3D = e.Geometry as GSOGeoPolygon3D;
                GSOPoint3ds pts = polygon3D[0];
                pts.Remove(e.NodeIndex);
                polygon3D[0] = pts;
            }

            _globe.Refresh();
        }

        /// <summary>
        /// 选择要素
        /// </summary>
        private void Selected(object sender, EventArgs e)
        {
            _globe.Globe.Action = EnumAction3D.action_markupselect;
            actionType = ActionType.SelectObject;
        }

        /// <summary>
        /// 移动要素
        /// </summary>
        private void Moved(object sender, EventArgs e)
        {
            _globe.Globe.Action = EnumAction3D.action_markupmove;
            actionType = ActionType.MoveObject;

        }

        /// <summary>
        /// 插入顶点
        /// </summary>
        private void Insert(object sender, EventArgs e)
        {
            _globe.Globe.Action = EnumAction3D.action_addvertex;
            actionType = ActionType.AddVertex;
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        private void DeletePoint(object sender, EventArgs e)
        {
            _globe.Globe.Action = EnumAction3D.action_markupselect;
            actionType = ActionType.DeletePoint;
        }

        /// <summary>
        /// 继续绘制
        /// </summary>
        private void Continue(object sender, EventArgs e)
        {
            _globe.Globe.Action = EnumAction3D.action_markupselect;
            actionType = ActionType.ContinueDraw;
        }

        /// <summary>
        /// 逆序
        /// </summary>
        private void Reverse(object sender, EventArgs e)
        {
            _globe.Globe.Action = EnumAction3D.action_markupselect;
            actionType = ActionType.Reverse;
        }

        private void SetStartAndEndPoint(GSOFeature feature)
        {
            if (feature.Geometry is GSOGeoPolyline3D)
            {
                GSOGeoPolyline3D polyline3D = feature.Geometry as GSOGeoPolyline3D;
                var pts = polyline3D[0];
                // An empty part leaves the markers at their previous position, but they are still
                // shown.
                if (pts.Count > 0)
                {
                    var pt1 = pts[0];
                    var pt2 = pts[pts.Count - 1];
                    (startPoint.Geometry as GSOGeoMarker)?.SetPosition(pt1.X, pt1.Y, pt1.Z);
                    (endPoint.Geometry as GSOGeoMarker)?.SetPosition(pt2.X, pt2.Y, pt2.Z);
                }
            }
            else if (feature.Geometry is GSOGeoPolygon3D)
            {
                GSOGeoPolygon3D polygon3D = feature.Geometry as GSOGeoPolygon3D;
                var pts = polygon3D[0];
                // Count-2 is read below, so at least two points are needed.
                if (pts.Count > 1)
                {
                    var pt1 = pts[0];
                    var pt2 = pts[pts.Count - 2];//最后一个点和第一个点一样
                    (startPoint.Geometry as GSOGeoMarker)?.SetPosition(pt1.X, pt1.Y, pt1.Z);
                    (endPoint.Geometry as GSOGeoMarker)?.SetPosition(pt2.X, pt2.Y, pt2.Z);
                }
            }
            startPoint.Visible = true;
            endPoint.Visible = true;
        }

        /// <summary>
        /// 线分割
        /// </summary>
        private void Splitline(object sender, EventArgs e)
        {
            SetCkVisible(true,"新建分割");
            _globe.Globe.Action = EnumAction3D.action_addvertex;
            actionType = ActionType.Splitline;
        }

        /// <summary>
        /// 面分割
        /// </summary>
        private void SplitFace(object sender, EventArgs e)
        {
            SetCkVisible(true, "新建分割");
            actionType = ActionType.SplitFace;
            // Split face is run by OnPolylineCutPolygonCtrlAction; this form only sets the mode
            // and shows the checkbox.
            new OnPolylineCutPolygonCtrlAction().Run();
        }

        /// <summary>
        /// 合并面
        /// </summary>
        private void Merge(object sender, EventArgs e)
        {
            SetCkVisible(false, "新建合并");
            actionType = ActionType.Merge;
            // Merging is run by OnPolygonUnionPolygonCtrlAction; this form only sets the mode.
            new OnPolygonUnionPolygonCtrlAction().Run();
        }

        /// <summary>
        /// 线面互转
        /// </summary>
        private void HuZhuan(object sender, EventArgs e)
        {
            SetCkVisible(false, "新建互转");
            _globe.Globe.Action = EnumAction3D.action_markupselect;
            actionType = ActionType.HuZhuan;
        }
        private void btn_Click(object sender, EventArgs e)
        {
            var btn = (SimpleButton)sender;
            SetButtonBackColor(btn);
            BtnAction(btn);
        }
        private void BtnAction(SimpleButton btn)
        {
            // The checkbox is hidden first; only the split tools turn it back on.
            SetCkVisible(false);
            // The memo controls live in btnTextDic and are reused, so the panel is cleared before
            // one is added again.
            panelControl.Controls.Clear();
            if (btnTextDic.ContainsKey(btn))
            {
              var memo= btnTextDic[btn]?.Text;
                if(memo!=null)
                {
                    memo.Dock = DockStyle.Fill;
                    memo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    memo.ReadOnly = true;
                    panelControl.Controls.Add(memo);
                }               
              var act=  btnTextDic[btn]?.ClickAction;
                // The previous tool's state, globe action and markers are reset before the new
                // tool runs, so modes do not carry over between tools.
                actionType = ActionType.Default;
                _globe.Globe.Action = 0;
                _globe.Refresh();
                startPoint.Visible = false;
                endPoint.Visible = false;
                act?.Invoke(btn, new EventArgs());
            }
          
        }
        private void GetSelectedObject()
        {
            if (_globe.Globe.SelObjectCount > 0)
            {
                GSOFeature feature;
                GSOLayer layer;
                // Reads the most recently selected object, index SelObjectCount-1.
                _globe.Globe.GetSelectObject(_globe.Globe.SelObjectCount - 1, out feature, out layer);
                if (feature != null)
                {
                    lblselected.Text = feature.Name;

                }
            }
        }
        private void SetButtonBackColor(SimpleButton btn)
        {
            foreach (var item in btnTextDic)
            {
                // Every tool button is reset first, so only the clicked one stays highlighted.
                item.Key.Appearance.Reset();
            }
            btn.Appearance.BackColor = System.Drawing.SystemColors.ControlDark;
        }
        private void FrmAdvancedEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            _globe.FeatureSelectedEvent -= _globe_FeatureSelectedEvent;
            _globe.MouseDoubleClick -= _globe_MouseDoubleClick;
            _globe.MouseClick -= _globe_MouseClick;
            _globe.ObjectEditEvent -= _globe_ObjectEditEvent;
            startPoint?.Delete();
            endPoint?.Delete();
            actionType = ActionType.Default;
            _globe.Globe.Action = 0;
            _globe.Refresh();
        }

        /// <summary>
        /// Without text the checkbox caption becomes empty.
        /// </summary>
        private void SetCkVisible(bool flag,string text="")
        {
            cknew.Text = text;
            cknew.Visible=flag;
        }
    }
}
