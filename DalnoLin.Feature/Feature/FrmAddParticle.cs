/*
 * Lets the user pick a particle effect from a thumbnail list and place copies of it on a GeoScene
 * globe. On load the panel subscribes to globe mouse moves and registers AddParticleFeature as the
 * hit-location mouse action. It then fills its list from a Setting.xml table of effect names, or
 * from an empty one-column table when the folder or file is missing. Selecting an item builds a
 * preview feature with one of the factory methods and puts it in the globe's memory layer. Mouse
 * moves drag the preview to the cursor, and each hit-location click adds a clone to the
 * destination layer or focused folder and saves that layer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.Core;
using DalnoLin.Feature.Class;
namespace DalnoLin.Feature
{
    /// <summary>
    /// 添加粒子面板
    /// </summary>
    public class FrmAddParticle : DevExpress.XtraEditors.XtraUserControl
    {
        #region Variables
        /// <summary>
        /// Rows of effect names; column 0 of each row is the list text, the thumbnail file name
        /// under DirPath and the key passed to getFeature.
        /// </summary>
        private DataTable table;
        private GSOGlobeControl globe;
        /// <summary>
        /// The single live preview in the globe's memory layer, or null when nothing is selected or
        /// the selected name has no factory; changeListBoxItem replaces it and
        /// FrmAddParticle_FormClosing deletes it.
        /// </summary>
        private GSOFeature feature;
        private System.Windows.Forms.ImageList imageList1;
        private ImageListBoxControl listBox;

        /// <summary>
        /// Folder holding Setting.xml and one png thumbnail per effect name; xmlPath below points
        /// inside it.
        /// </summary>
        private string DirPath = Path.Combine(ConfigPathCommon.DllConfigDirPath, "addFeature", "Particle");
        private string xmlPath = Path.Combine(ConfigPathCommon.DllConfigDirPath, "addFeature", "Particle", "Setting.xml");
        /// <summary>
        /// 是否正在进行绘制操作(向地球上添加粒子)
        /// </summary>
        private bool isAddParticleAction = false;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region Constructor
        public FrmAddParticle(GSOGlobeControl globe)
        {
            InitializeComponent();
            this.globe = globe;
        }
        #endregion
        #region Form Event
        /// <summary>
        /// 加载
        /// </summary>
        private void FrmAddParticle_Load(object sender, EventArgs e)
        {
            // Turning the flag on first lets the mouse-move and click handlers act as soon as a
            // preview exists.
            isAddParticleAction = true;
            // Removing before adding keeps exactly one subscription even if Load fires again.
            globe.MouseMove -= GlobeOnMouseMove;
            globe.MouseMove += GlobeOnMouseMove;
            // Cleanup is tied to Disposed because this is a user control, so it has no closing
            // event of its own.
            this.Disposed += FrmAddParticle_FormClosing;
            // changeListBoxItem registers the same action again on every successful selection.
            MouseActionType.ActionType.AddAction(EnumMouseAction.GetNormalHitLoc, AddParticleFeature);
            table = new DataTable();
            //查询文件夹是否存在
            DirectoryInfo dTemp = new DirectoryInfo(DirPath);
            // A newly created folder holds no Setting.xml, so the table gets only its schema and
            // the list ends up empty.
            if (!dTemp.Exists)
            {
                //不存在 创建文件夹
                dTemp.Create();
                initTable(table);

            }
            else
            {
                //文件夹存在后查询配置文件是否存在
                if (!File.Exists(xmlPath))
                {
                    //不存在配置文件 重新创建
                    initTable(table);
                }
                else
                {
                    //配置文件存在时
                    table.ReadXml(xmlPath);
                }
            }
            // initList must run after the table is filled, because it builds one item and one
            // image per row.
            initList();
            if (listBox.Items.Count > 0)
            {
                // Preselecting the first item puts a preview on the globe right away, so the user
                // can place it without clicking the list.
                changeListBoxItem(0);
            }
        }


        #region 绘制粒子相关逻辑

        /// <summary>
        /// 呈现前
        /// </summary>
        void GlobeOnBeforeSceneRenderEvent(object sender, BeforeSceneRenderEventArgs e)
        {
            // Scales the preview's emitters to the camera distance, then re-adds the feature so
            // the change is drawn.
            GSOGeoParticle geo = feature.Geometry as GSOGeoParticle;
            GSORingParticleEmitter emitter1 = geo.GetEmitterAt(0) as GSORingParticleEmitter;
            GSORingParticleEmitter emitter2 = geo.GetEmitterAt(1) as GSORingParticleEmitter;
            GSORingParticleEmitter emitter3 = geo.GetEmitterAt(2) as GSORingParticleEmitter;
            // Execution continues only when emitter 2 is a ring emitter, as in AddFireSmoke's
            // three-ring layout; for other geometries nothing is changed.
            if (emitter3 == null)
            {
                return;
            }
            //获取当前距离的比率
            double rate = globe.Globe.CameraState.Distance / 500;
            if (rate < 1)
                rate = 1;

            //发射半径更改
            GSOPointParticleEmitter emitter0 = geo.GetEmitterAt(0) as GSOPointParticleEmitter;
            // The value makes a round trip through a string; checkedDataUserInput returns -1 on a
            // failed parse, and the check below then skips the update.
            float radius = checkedDataUserInput((30 * rate).ToString());
            if (!(radius == -1))
            {
                if (emitter3 != null)
                {
                    // The inner flame ring gets four fifths of the radius, for example 72 when the
                    // radius is 90.
                    emitter1.OuterRadius = radius * 4 / 5;
                    emitter2.OuterRadius = radius;
                    emitter3.OuterRadius = radius;
                }

            }

            //粒子存活时间更改
            float life = checkedDataUserInput((2 * rate).ToString());
            if (!(life == -1))
            {
                if (emitter1 != null)
                {
                    emitter1.LifeFix = life;
                    if (emitter3 != null)
                    {
                        emitter2.LifeFix = life;
                        emitter3.LifeFix = life;
                    }

                }
                if (emitter0 != null)
                {
                    emitter0.LifeFix = life;
                }
            }

            //粒子大小更改
            string data = "20";
            // Sizes change only once the radius exceeds 500, that is, once the camera is farther
            // than about 8333: 25 below a radius of 800 and 30 from 800 up. Example: a distance of
            // 18000 gives rate 36, radius 1080 and size 30.
            if (radius > 500)
            {
                if (radius > 500 && radius < 800)
                    data = "25";
                if (radius >= 800)
                    data = "30";
                if (emitter1 != null)
                {
                    float width = 0;
                    float height = 0;
                    bool widthParsed = float.TryParse(data, out width);
                    bool heightParsed = float.TryParse(data, out height);
                    if (widthParsed && heightParsed)
                    {
                        emitter1.SetSizeFix(width, height);
                        if (emitter3 != null)
                        {
                            emitter2.SetSizeFix(width, height);
                            // The third ring is drawn 2.5 times larger, so size 30 becomes 75.
                            emitter3.SetSizeFix(width / 2 * 5, height / 2 * 5);
                        }
                    }

                }

                if (emitter0 != null)
                {
                    float width = 0;
                    float height = 0;
                    bool widthParsed = float.TryParse(data, out width);
                    bool heightParsed = float.TryParse(data, out height);
                    if (widthParsed && heightParsed)
                    {
                        emitter0.SetSizeFix(width, height);
                    }
                }
            }

            //添加效果并删除之前的效果
            GSOFeature feture = feature.Clone();
            feature.Delete();
            feature = globe.Globe.MemoryLayer.AddFeature(feture);
            globe.Refresh();
        }

        /// <summary>
        /// 用户数据校验，字符串转化为数字
        /// </summary>
        /// <param name="userInput"></param>
        /// <returns></returns>
        private float checkedDataUserInput(string userInput)
        {
            // Returns the parsed float, or -1 when the text is not a number.
            float data = 0;
            bool flag = float.TryParse(userInput, out data);
            if (flag)
            {
                return data;
            }
            return -1;
        }
        /// <summary>
        /// 添加粒子
        /// </summary>
        /// <param name="e"></param>
        private void AddParticleFeature(MouseActionEventArgs e)
        {
            // Placement needs the panel to be active and a preview to exist; each click places the
            // current preview again.
            if (isAddParticleAction)
            {
                if (feature == null) return;
                // When the destination node's handle is not a LayerHandle, nothing is added, but
                // the globe is still refreshed.
                if (GarneVex.Instance.MainForm.TreeView.DestLayerNode.LayerHandle is LayerHandle DestLayerHandle)
                {

                    // A focused feature folder receives the feature only if it sits somewhere
                    // under the destination layer node; otherwise the layer itself gets it.
                    if (GarneVex.Instance.MainForm.TreeView.FocusNode?.LayerHandle is FeatureFolderHandle focusFeatureFolderHandle)
                    {
                        bool TreeFolderFlag = false;
                        //遍历当前选中节点，找到其父级是不是目标图层,如果是目标图层的子级则认为加载到文件夹里
                        ITreeList treeView = GarneVex.Instance.MainForm.TreeView;
                        // Walks up from the focused node, testing each parent against the
                        // destination node, and stops at the root. Example: if the focused
                        // folder's grandparent is the destination, the match is found on the
                        // second step.
                        for (ITreeNode node = treeView.FocusNode; node.ParentTreeNode != null; node = node.ParentTreeNode)
                        {

                            if (node.ParentTreeNode.Equals(treeView.DestLayerNode))
                            {
                                TreeFolderFlag = true;
                                break;
                            }
                        }
                        //文件夹存在，加载到文件夹中
                        if (TreeFolderFlag)
                        {
                            // A clone is stored so the preview stays on the globe, ready for the
                            // next click.
                            focusFeatureFolderHandle.AddFeature(feature.Clone());
                        }
                        else
                        {
                            //文件夹不存在,加载到目标图层节点里
                            DestLayerHandle.AddFeature(feature.Clone());
                        }
                    }
                    else
                    {
                        DestLayerHandle.AddFeature(feature.Clone());
                    }
                    // The destination layer is saved after every single placement, whichever node
                    // received the feature.
                    DestLayerHandle.SaveLayer();
                }
                globe.Refresh();
            }
        }
        /// <summary>
        /// 鼠标在地球上移动时更新粒子的位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GlobeOnMouseMove(object sender, MouseEventArgs e)
        {
            if (isAddParticleAction)
            {
                if (feature == null) return;
                // The cursor is projected into the scene by depth, and the particle is moved to
                // that point.
                GSOPoint3d xyz = globe.Globe.ScreenToSceneByDepth(e.X, e.Y);
                // Factory features start as Absolute; the first mouse move switches the preview to
                // terrain clamping.
                feature.Geometry.AltitudeMode = EnumAltitudeMode.ClampToTerrain;
                (feature.Geometry as GSOGeoParticle).SetPosition(xyz.X, xyz.Y, xyz.Z);
            }
        }
        #endregion
        #region Picker Event
        /// <summary>
        /// 初始化表格
        /// </summary>
        /// <param name="table"></param>

        private void initTable(DataTable table)
        {
            // Schema for a new table: one name column, which initList reads by index 0.
            table.TableName = "粒子效果";
            table.Columns.AddRange(new DataColumn[]
              {
                new DataColumn("名称"),
              });
        }

        /// <summary>
        /// 初始化List
        /// </summary>
        private void initList()
        {

            listBox.Items.Clear();
            imageList1.Images.Clear();
            // Thumbnails are added in row order, so image index i matches item i; both collections
            // are cleared first to keep that pairing. Image.FromFile throws if a row's png is
            // missing, which stops the build.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                string fileName = table.Rows[i][0].ToString();
                imageList1.Images.Add(Image.FromFile(Path.Combine(DirPath, fileName + ".png")));
                int index = listBox.Items.Add(fileName, i);
                // The Tag carries the effect name that changeListBoxItem passes to getFeature.
                listBox.Items[index].Tag = fileName;
            }
        }
        /// <summary>
        /// 列表框被点击后
        /// </summary>
        /// <param name="sender">列表框控件</param>
        /// <param name="e">鼠标事件数据，获取Location</param>
        private void listBox_MouseClick(object sender, MouseEventArgs e)
        {
            // A click that misses every item gives an index that changeListBoxItem's range check
            // rejects, so the current preview stays.
            int itemIndex = listBox.IndexFromPoint(e.Location);
            changeListBoxItem(itemIndex);
            return;
        }
        /// <summary>
        /// 切换点击项
        /// </summary>
        private void changeListBoxItem(int itemIndex)
        {
            // The range check and the Tag check keep clicks on empty space, or on items without a
            // name, from touching the preview.
            if (itemIndex > -1 && itemIndex < listBox.Items.Count && listBox.Items[itemIndex].Tag != null)

            {
                // The old preview is deleted before a new one is built, so at most one preview
                // exists.
                if (feature != null)
                {
                    feature.Delete();
                    feature = null;
                }
                string featureName = listBox.Items[itemIndex].Tag.ToString();
                GSOFeature ft = getFeature(featureName);
                // When the name has no factory, the preview stays null, and mouse moves and clicks
                // do nothing.
                if (ft != null)
                {
                    isAddParticleAction = true;
                    feature = globe.Globe.MemoryLayer.AddFeature(ft);
                    MouseActionType.ActionType.AddAction(EnumMouseAction.GetNormalHitLoc, AddParticleFeature);
                    globe.Refresh();
                }
            }


        }
        /// <summary>
        /// 根据名称创建对应的粒子要素
        /// </summary>
        /// <param name="featureName"></param>
        /// <returns></returns>
        private GSOFeature getFeature(string featureName)
        {
            // Folder of textures that every factory method joins to its png names.
            string strResPath = Path.Combine(ConfigPathCommon.DllConfigDirPath, "addFeature", "Particle", "ParticleImage");

            // The name must match one of these five exactly; any other name returns null.
            if (featureName == "烟火")
            {
                return AddFireSmoke(strResPath);
            }
            else if (featureName == "烟花")
            {
                return AddFireSpark(strResPath);
            }
            else if (featureName == "火苗")
            {
                return AddFire(strResPath);
            }
            else if (featureName == "喷泉")
            {
                return AddFountain(strResPath);
            }
            else if (featureName == "水柱")
            {
                return AddWaterLine(strResPath);
            }
            return null;
        }

        /// <summary>
        /// 画面关闭
        /// </summary>
        private void FrmAddParticle_FormClosing(object sender, EventArgs e)
        {
            // Runs on Disposed. It unsubscribes mouse moves, clears the mouse actions and turns
            // the flag off so any late callback returns early, then deletes the preview.
            if (globe != null)
            {
                globe.MouseMove -= GlobeOnMouseMove;
                MouseActionType.ActionType.ClearKeyAndAction();
                isAddParticleAction = false;
                if (feature != null)
                    feature.Delete();
                // During shutdown the globe control may already be disposed, so its Globe is reset
                // only while it is alive.
                if (globe != null && !(globe.IsDisposed))
                {
                    globe.Globe.Action = EnumAction3D.None;
                    globe.Refresh();
                }
            }

        }
        #endregion

        #region Factory

        /// <summary>
        /// Builds three ring emitters in a fixed order: smoke at index 0 and two flame rings at 1
        /// and 2. GlobeOnBeforeSceneRenderEvent addresses them by these indexes. The origin
        /// position is overwritten by GlobeOnMouseMove.
        /// </summary>
        private GSOFeature AddFireSmoke(string strResPath)
        {
            //做成烟雾
            GSOGeoParticle geo = new GSOGeoParticle();
            geo.SetPosition(0.0, 0.0, 0.0);


            //创建底部构件
            GSORingParticleEmitter emitter = new GSORingParticleEmitter();
            emitter.TexturePath = Path.Combine(strResPath, "smoke1.png");
            emitter.SetSizeFix(20, 20);
            emitter.VelFix = 70;
            emitter.AccFix = -3;
            emitter.AngleXYFix = 0;
            emitter.AngleXYRnd = 180;
            emitter.AngleXZFix = 85;
            emitter.AngleXZRnd = 5;
            emitter.InnerRadius = 0;
            emitter.OuterRadius = 30;
            emitter.LifeFix = 2;
            emitter.LifeRnd = 1;
            emitter.RotFix = 0;
            emitter.RotRnd = 10;
            emitter.RotVelFix = 0;
            emitter.RotVelRnd = 180;
            emitter.EmitPerSec = 60;
            emitter.ColorRndStart = System.Drawing.Color.Black;
            emitter.ColorRndEnd = System.Drawing.Color.Black;
            emitter.IsLumAdded = false;
            // Grows each smoke particle to four times its size over its first 1.8 seconds.
            GSOScaleParticleEffector scale = new GSOScaleParticleEffector();
            scale.SetScale(4, 4);
            scale.StartTime = 0;
            scale.EndTime = 1.8f;
            emitter.AddEffector(scale);
            GSOColorParticleEffector para = new GSOColorParticleEffector();
            para.SetColorChanged(0.6f, 0.6f, 0.6f, 0);
            para.StartTime = 0;
            para.EndTime = -1;
            emitter.AddEffector(para);
            GSOColorParticleEffector para2 = new GSOColorParticleEffector();
            // This effector uses the Ratio time type, so its start of 0.5 is a fraction of
            // particle life rather than seconds.
            para2.SetColorChanged(0, 0, 0, -1);
            para2.StartTime = 0.5f;
            para2.StartTimeType = EnumEffectorTimeType.Ratio;
            para2.EndTime = 0;
            para2.EndTimeType = EnumEffectorTimeType.Ratio;
            emitter.AddEffector(para2);

            //创建顶部构件
            GSORingParticleEmitter emitter2 = new GSORingParticleEmitter();
            emitter2.TexturePath = Path.Combine(strResPath, "fire_final_2.png");
            emitter2.SetSizeFix(8, 8);
            emitter2.VelFix = 30;
            emitter2.GravityAcc = -3;
            emitter2.AngleXYFix = 0;
            emitter2.AngleXYRnd = 180;
            emitter2.AngleXZFix = 90;
            emitter2.AngleXZRnd = 5;
            emitter2.InnerRadius = 0;
            emitter2.OuterRadius = 30;
            emitter2.LifeFix = 2;
            emitter2.LifeRnd = 0.5f;
            emitter2.RotFix = 0;
            emitter2.RotRnd = 30;
            emitter2.RotVelFix = 0;
            emitter2.RotVelRnd = 60;
            emitter2.EmitPerSec = 300;
            emitter2.ColorRndStart = System.Drawing.Color.FromArgb(255, 255, 96, 0);
            emitter2.ColorRndEnd = System.Drawing.Color.FromArgb(255, 255, 103, 0);
            GSOColorParticleEffector para3 = new GSOColorParticleEffector();
            para3.SetColorChanged(-1, -1, -1, 0);
            para3.StartTime = 1;
            para3.StartTimeType = EnumEffectorTimeType.Ratio;
            para3.EndTime = 0;
            para3.EndTimeType = EnumEffectorTimeType.Ratio;
            emitter2.AddEffector(para3);

            //创建顶部构件
            GSORingParticleEmitter emitter3 = emitter2.Clone() as GSORingParticleEmitter;
            emitter3.TexturePath = Path.Combine(strResPath, "fire_final_1.png");
            emitter3.GravityAcc = -2;





            geo.AddEmitter(emitter);
            geo.AddEmitter(emitter2);
            geo.AddEmitter(emitter3);
            // Play starts emission before the feature is handed to any layer.
            geo.Play();

            GSOFeature feature = new GSOFeature();
            feature.Geometry = geo;
            feature.Name = "烟火";
            // Absolute holds only until the first mouse move sets terrain clamping.
            feature.Geometry.AltitudeMode = EnumAltitudeMode.Absolute;
            return feature;
        }


        private GSOFeature AddFireSpark(string strResPath)
        {
            GSOGeoParticle geo = new GSOGeoParticle();
            // Starts 100 above the ground; the sparks fall back under positive gravity.
            geo.SetPosition(0.0, 0.0, 100.0);
            geo.AltitudeMode = EnumAltitudeMode.RelativeToGround;

            GSORingParticleEmitter emitter1 = new GSORingParticleEmitter();
            emitter1.TexturePath = Path.Combine(strResPath, "flare3.png");
            emitter1.SetSizeFix(8, 8);
            emitter1.VelFix = 70;
            emitter1.AccFix = -2;
            emitter1.GravityAcc = 9.8f;
            emitter1.AngleXYFix = 0;
            emitter1.AngleXYRnd = 180;
            emitter1.AngleXZFix = 0;
            emitter1.AngleXZRnd = 90;
            emitter1.LifeFix = 5;
            emitter1.LifeRnd = 0;
            // A very high rate limited by MaxCount of 300 makes the emitter release particles as a
            // burst rather than a steady stream.
            emitter1.EmitPerSec = 99999;
            emitter1.MaxCount = 300;
            emitter1.ColorRndStart = System.Drawing.Color.White;
            emitter1.ColorRndEnd = System.Drawing.Color.Red;
            emitter1.IsLumAdded = true;
            GSOIncreaseSizeParticleEffector inc = new GSOIncreaseSizeParticleEffector();
            // Negative growth shrinks each spark by 2 per second for its whole life.
            inc.SetIncreasePerSecond(-2, -2);
            inc.StartTime = 0;
            inc.EndTime = -1;
            emitter1.AddEffector(inc);
            GSOColorParticleEffector para = new GSOColorParticleEffector();
            para.SetColorChanged(0, 0, 0, -1);
            para.StartTime = 0.8f;
            para.EndTime = 1.5f;
            emitter1.AddEffector(para);

           

            geo.AddEmitter(emitter1);
            geo.Play();

            GSOFeature feature = new GSOFeature();
            feature.Geometry = geo;
            feature.Name = "烟花";
            feature.Geometry.AltitudeMode = EnumAltitudeMode.Absolute;
            return feature;
        }

       
        /// <summary>
        /// A single upward ring emitter with a 0.5-second life, so the flame stays short.
        /// </summary>
        private GSOFeature AddFire(string strResPath)
        {
            GSOGeoParticle geo = new GSOGeoParticle();
            geo.SetPosition(0.0, 0.0, 100.0);
            geo.AltitudeMode = EnumAltitudeMode.RelativeToGround;

            GSORingParticleEmitter emitter = new GSORingParticleEmitter();
            emitter.TexturePath = Path.Combine(strResPath, "flare.png");
            emitter.SetSizeFix(8, 8);
            emitter.VelFix = 25;
            emitter.VelRnd = 20;
            emitter.AngleXYFix = 0;
            emitter.AngleXYRnd = 180;
            emitter.AngleXZFix = 90;
            emitter.AngleXZRnd = 0;
            emitter.LifeFix = 0.5f;
            emitter.LifeRnd = 0;
            emitter.RotFix = 0;
            emitter.RotRnd = 0;
            emitter.RotVelFix = 0;
            emitter.RotVelRnd = 0;
            emitter.EmitPerSec = 100;
            emitter.ColorRndStart = System.Drawing.Color.White;
            emitter.ColorRndEnd = System.Drawing.Color.Red;
            GSOColorParticleEffector para = new GSOColorParticleEffector();
            // Removes the green and blue channels over each particle's life, shifting the flame
            // toward red.
            para.SetColorChanged(0, -1, -1, 0);
            para.StartTime = 0;
            para.EndTime = -1;
            emitter.AddEffector(para);
            geo.AddEmitter(emitter);
            geo.Play();

            GSOFeature feature = new GSOFeature();
            feature.Geometry = geo;
            feature.Name = "火苗";
            feature.Geometry.AltitudeMode = EnumAltitudeMode.Absolute;
            return feature;
        }

       
        /// <summary>
        /// A single point emitter aimed almost straight up at 88 degrees; with no ring emitter at
        /// index 2, the render handler returns before scaling it.
        /// </summary>
        private GSOFeature AddFountain(string strResPath)
        {
            //喷泉效果
            GSOGeoParticle geo = new GSOGeoParticle();
            geo.SetPosition(0.0, 0.0, 0.0);


            GSOPointParticleEmitter emitter = new GSOPointParticleEmitter();
            emitter.TexturePath = Path.Combine(strResPath, "test.png");
            emitter.SetSizeFix(0.5f, 2);
            emitter.VelFix = 10;
            emitter.VelRnd = 2;
            emitter.GravityAcc = 9.8f;
            emitter.AngleXYFix = 0;
            emitter.AngleXYRnd = 180;
            emitter.AngleXZFix = 88;
            emitter.AngleXZRnd = 2;
            emitter.LifeFix = 5;
            emitter.LifeRnd = 1;
            emitter.RotFix = 0;
            emitter.RotRnd = 0;
            emitter.RotVelFix = 0;
            emitter.RotVelRnd = 0;
            emitter.EmitPerSec = 1000;
            // Alpha values of 33 and 11 keep each droplet faint, so only the dense 1000-per-second
            // stream reads as water.
            emitter.ColorRndStart = System.Drawing.Color.FromArgb(33, 255, 255, 255);
            emitter.ColorRndEnd = System.Drawing.Color.FromArgb(11, 255, 255, 255);
            emitter.IsLumAdded = false;
            geo.AddEmitter(emitter);
            geo.Play();

            GSOFeature feature = new GSOFeature();
            feature.Geometry = geo;
            feature.Name = "喷泉";
            feature.Geometry.AltitudeMode = EnumAltitudeMode.Absolute;
            return feature;
        }
        
        /// <summary>
        /// A point emitter tilted to 60 degrees with a narrow spread of 2, which gives one arcing
        /// jet of 1500 drops per second.
        /// </summary>
        private GSOFeature AddWaterLine(string strResPath)
        {
            GSOGeoParticle geo = new GSOGeoParticle();
            geo.SetPosition(0.0, 0.0, 0.0);

            GSOPointParticleEmitter emitter = new GSOPointParticleEmitter();
            emitter.TexturePath = Path.Combine(strResPath, "drop3.png");
            // The geometry's update interval is set here, alongside the emitter settings.
            geo.TimerInterval = 1;
            emitter.SetSizeFix(2, 2);
            emitter.VelFix = 50;
            emitter.VelRnd = 2;
            emitter.GravityAcc = 9.8f;
            emitter.AngleXYFix = 0;
            emitter.AngleXYRnd = 2;
            emitter.AngleXZFix = 60;
            emitter.AngleXZRnd = 2;
            emitter.LifeFix = 5;
            emitter.LifeRnd = 1;
            emitter.RotFix = 0;
            emitter.RotRnd = 0;
            emitter.RotVelFix = 0;
            emitter.RotVelRnd = 0;
            emitter.EmitPerSec = 1500;
            emitter.ColorRndStart = System.Drawing.Color.FromArgb(100, 222, 222, 222);
            emitter.ColorRndEnd = System.Drawing.Color.FromArgb(50, 222, 222, 222);

            geo.AddEmitter(emitter);
            geo.Play();

            GSOFeature feature = new GSOFeature();
            feature.Geometry = geo;
            feature.Name = "水柱";
            feature.Geometry.AltitudeMode = EnumAltitudeMode.Absolute;
            return feature;
        }
        #endregion







        /// <summary>
        ///清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here; the preview and handlers
            // are released by FrmAddParticle_FormClosing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ImageListBoxItemImageOptions imageListBoxItemImageOptions1 = new ImageListBoxItemImageOptions();
            ImageListBoxItemImageOptions imageListBoxItemImageOptions2 = new ImageListBoxItemImageOptions();
            ImageListBoxItemImageOptions imageListBoxItemImageOptions3 = new ImageListBoxItemImageOptions();
            ImageListBoxItemImageOptions imageListBoxItemImageOptions4 = new ImageListBoxItemImageOptions();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAddParticle));
            this.listBox = new ImageListBoxControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.listBox)).BeginInit();
            this.SuspendLayout();
            // 
            // listBox
            // 
            this.listBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.listBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox.ImageList = this.imageList1;
            imageListBoxItemImageOptions1.ImageIndex = 0;
            imageListBoxItemImageOptions2.ImageIndex = 0;
            imageListBoxItemImageOptions3.ImageIndex = 0;
            imageListBoxItemImageOptions4.ImageIndex = 0;
            this.listBox.Items.AddRange(new ImageListBoxItem[] {
            new ImageListBoxItem(null, "001", imageListBoxItemImageOptions1, null),
            new ImageListBoxItem(null, "002", imageListBoxItemImageOptions2, null),
            new ImageListBoxItem(null, "003", imageListBoxItemImageOptions3, null),
            new ImageListBoxItem(null, "004", imageListBoxItemImageOptions4, null)});
            this.listBox.Location = new System.Drawing.Point(0, 0);
            this.listBox.MultiColumn = true;
            this.listBox.Name = "listBox";
            this.listBox.Size = new System.Drawing.Size(281, 211);
            this.listBox.TabIndex = 0;
            this.listBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "火苗.png");
            // 
            // FrmAddParticle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listBox);
            this.Name = "FrmAddParticle";
            this.Size = new System.Drawing.Size(281, 211);
            this.Load += new System.EventHandler(this.FrmAddParticle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.listBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
