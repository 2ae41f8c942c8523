// Program D's option settings window, missing from DalnoLin.BasePlugin: written from its callers (the main-window and backstage option
// actions show it over the globe); it edits the globe settings of SystemConfig (interface, coordinates, operation,
// cache) and keeps them in the user's system config, as the fly-speed window does for the speeds.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.CommonTools.Xml;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.Classes.Setting;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 选项设置: one page per settings group of SystemConfig.Instance.GlobeSet. The editors show the globe's current
    /// values; OK sets every value (the settings' setters apply it to the globe) and writes SystemConfig to
    /// ConfigPathBase.UserSystemConfigPath. Cancel leaves the globe as it was.
    /// </summary>
    public class FrmOptionSettings : XtraFormBase
    {
        private readonly TabControl tabControl = new TabControl();
        private readonly SimpleButton simpleButtonOk = new SimpleButton();
        private readonly SimpleButton simpleButtonCancel = new SimpleButton();

        /// <summary>
        /// Each editor with the settings object and property it stands for.
        /// </summary>
        private readonly List<Tuple<object, PropertyInfo, Control>> editors = new List<Tuple<object, PropertyInfo, Control>>();

        public FrmOptionSettings()
        {
            GlobeSet set = SystemConfig.Instance.GlobeSet;
            AddPage("界面设置", set.InterfaceSet, new[]
            {
                "TerrainExra", "地表偏移高度(米)", "RatioRuler", "比例尺", "Atmosphere", "大气效果", "LatLonGrid", "经纬网",
                "Antialiasing", "抗锯齿", "Sun", "太阳", "StatusBar", "状态栏", "BothFaceReadered", "双面渲染", "Stars", "星空",
                "ControlPanel", "导航控件", "Overview", "鹰眼", "FeatureOver", "要素标签鼠标跟随", "FeatureOverHighLight", "要素鼠标跟随高亮",
                "UserFarNearRatio", "相机观察范围因子", "ModelFarOverrideDist", "模型观察距离", "TerrainFarOverrideDist", "地形观察距离",
            });
            AddPage("经纬度设置", set.LonLatSet, new[]
            {
                "DMSCoord", "中心点坐标显示方式", "RulerDistanceType", "距离单位", "RulerAreaType", "面积单位",
            });
            AddPage("操作设置", set.OperationSet, new[]
            {
                "HitTestSpacePlaneUsed", "平面拾取", "UseSnapping", "吸附位置优先", "EditClampObject", "编辑时贴合模型表面",
                "EditSnapObject", "编辑时捕捉模型顶点", "FeatureMouseOverHighLight", "要素鼠标悬停高亮", "FeatureMouseOverTip", "要素鼠标悬停提示",
            });
            AddPage("缓存设置", set.CacheSet, new[]
            {
                "Size", "缓存容量", "Path", "缓存路径",
            });
            BuildLayout();
            simpleButtonOk.Click += (s, e) =>
            {
                Apply();
                XmlHelper.WriteXml(SystemConfig.Instance, ConfigPathBase.UserSystemConfigPath);
                DialogResult = DialogResult.OK;
                Close();
            };
            simpleButtonCancel.Click += (s, e) =>
            {
                DialogResult = DialogResult.Cancel;
                Close();
            };
        }

        /// <summary>
        /// A page of caption/editor rows; names holds property name and caption pairs.
        /// </summary>
        private void AddPage(string caption, object settings, string[] names)
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            for (int i = 0; i < names.Length; i += 2)
            {
                PropertyInfo property = settings.GetType().GetProperty(names[i]);
                Control editor = CreateEditor(property.PropertyType, property.GetValue(settings));
                int row = table.RowCount++;
                table.Controls.Add(new LabelControl { Text = names[i + 1], Anchor = AnchorStyles.Left }, 0, row);
                table.Controls.Add(editor, 1, row);
                editors.Add(Tuple.Create(settings, property, editor));
            }
            // An empty last row takes the height left over, so the last caption stays beside its editor.
            table.RowCount++;
            var page = new TabPage(caption);
            page.Controls.Add(table);
            tabControl.TabPages.Add(page);
        }

        private static Control CreateEditor(Type type, object value)
        {
            if (type == typeof(bool))
                return new CheckEdit { Checked = (bool)value, Width = 24 };
            if (type == typeof(string))
                return new TextEdit { Text = value as string ?? "", Width = 260 };
            var spin = new SpinEdit { Width = 140 };
            spin.Properties.MinValue = -1000000000;
            spin.Properties.MaxValue = 1000000000;
            spin.Properties.IsFloatValue = type == typeof(double);
            spin.Value = Convert.ToDecimal(value);
            return spin;
        }

        /// <summary>
        /// Sets every edited value on its settings object; an unchanged value is not set again.
        /// </summary>
        private void Apply()
        {
            foreach (var item in editors)
            {
                object value;
                if (item.Item3 is CheckEdit check)
                    value = check.Checked;
                else if (item.Item3 is SpinEdit spin)
                    value = Convert.ChangeType(spin.Value, item.Item2.PropertyType);
                else
                    value = item.Item3.Text;
                object current = item.Item2.GetValue(item.Item1);
                if (value is string && current == null)
                    current = "";
                if (!Equals(current, value))
                    item.Item2.SetValue(item.Item1, value);
            }
        }

        private void BuildLayout()
        {
            SuspendLayout();
            tabControl.Dock = DockStyle.Fill;
            var buttons = new PanelControl { Dock = DockStyle.Bottom, Height = 42, BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder };
            simpleButtonOk.Text = "确定";
            simpleButtonOk.Size = new Size(80, 26);
            simpleButtonOk.Location = new Point(250, 8);
            simpleButtonCancel.Text = "取消";
            simpleButtonCancel.Size = new Size(80, 26);
            simpleButtonCancel.Location = new Point(340, 8);
            buttons.Controls.Add(simpleButtonOk);
            buttons.Controls.Add(simpleButtonCancel);
            Controls.Add(tabControl);
            Controls.Add(buttons);
            AcceptButton = simpleButtonOk;
            CancelButton = simpleButtonCancel;
            ClientSize = new Size(440, 520);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "选项设置";
            ResumeLayout(false);
        }
    }
}
