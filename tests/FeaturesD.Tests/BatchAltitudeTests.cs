using System;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Core.Interface;
using DalnoLin.Feature;
using GeoScene.Data;
using Moq;
using Xunit;

namespace FeaturesD.Tests
{
    public class BatchAltitudeTests : IDisposable
    {
        public BatchAltitudeTests()
        {
            DalnoLin.Core.GarneVex.Instance._mainForm = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock }.Object;
        }

        public void Dispose()
        {
            DalnoLin.Core.GarneVex.Instance._mainForm = null;
        }

        /// <summary>
        /// 批量设置要素 ▸ 高程: the altitude list (a combo box whose text editor is hidden) is shown with its modes
        /// and can be picked from, not typed into; 确定 writes the picked mode to every feature and marks the
        /// project changed, so a close asks to save it.
        /// </summary>
        [Fact]
        public void AltitudeFormOffersItsModesAndOkWritesThePickedOne()
        {
            var fs = new GSOFeatures();
            for (int i = 0; i < 2; i++)
            {
                var ring = new GSOPoint3ds();
                ring.Add(new GSOPoint3d(116 + i, 39, 0));
                ring.Add(new GSOPoint3d(116.1 + i, 39, 0));
                ring.Add(new GSOPoint3d(116.1 + i, 39.1, 0));
                fs.Add(new GSOFeature { Name = "面" + i, Geometry = new GSOGeoPolygon3D(ring) });
            }
            using (var form = new FrmBatchUpdateStyleAltitudeMode(null, fs))
            {
                form.Show();
                Application.DoEvents();
                var list = form.Controls.Find("comboBoxAltitude", true).Single().Controls.OfType<ComboBox>().Single();
                Assert.True(list.Visible);
                Assert.Equal(ComboBoxStyle.DropDownList, list.DropDownStyle);
                Assert.Equal(new[] { "未定义高程模式", "依附地表", "相对地表", "绝对高度", "依附模型" }, list.Items.Cast<object>().Select(o => o.ToString()).ToArray());

                list.SelectedIndex = 3;
                ((IButtonControl)form.Controls.Find("simpleButtonOk", true).Single()).PerformClick();

                // Item 3 stands for mode value 2 (every mode sits one slot after its value).
                Assert.All(Enumerable.Range(0, fs.Length), i => Assert.Equal(EnumAltitudeMode.Absolute, fs[i].Geometry.AltitudeMode));
                Mock.Get(DalnoLin.Core.GarneVex.Instance.MainForm.WorkSpaceMgr).Verify(w => w.SetWorKSpaceStatusEdit());
            }
        }
    }
}
