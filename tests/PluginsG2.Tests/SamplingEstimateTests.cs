using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Interface.Buried;
using GarneVex.EngineeringAnalysis.Classes.ExtractElevation;
using GarneVex.EngineeringAnalysis;
using Moq;
using Xunit;

namespace PluginsG2.Tests
{
    public class SamplingEstimateTests
    {
        /// <summary>
        /// 提取高程点 over an area of about 1,000 km × 1,000 km at the 10 m interval: the form's estimate
        /// is a large positive count, and 提取 first warns that going on may stall (answered 取消).
        /// </summary>
        [Fact]
        public void AWideAreaShowsALargeEstimateAndTheStallWarning()
        {
            var log = new Mock<ILog>();
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.Logger).Returns(log.Object);
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(log.Object);
            VelviVio.Instance._logManager = logManager.Object;
            VelviVio.Instance.BuriedMgr = new Mock<IBuried>().Object;
            var main = new Mock<IFormMain> { DefaultValue = DefaultValue.Mock };
            main.Setup(m => m.GlobeControl).Returns(new GarneVex.Core.Scene.TxSceneControl());
            VelviVio.Instance._mainForm = main.Object;
            var area = new Feature
            {
                Geometry = new PolygonGeometry
                {
                    Hierarchy = new PolygonHierarchy
                    {
                        Positions = new[] { new GeoPoint(110, 30, 0), new GeoPoint(121, 30, 0), new GeoPoint(121, 40, 0), new GeoPoint(110, 40, 0) }
                    }
                }
            };
            // The source layer's data covers the area.
            var source = new FeatureLayer();
            source.Root.Add(area.Clone());
            var messages = new List<string>();
            var answer = new Timer { Interval = 200 };
            answer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box == null) return;
                messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                box.DialogResult = DialogResult.Cancel;
            };
            try
            {
                using (var form = new FormElevationandSurfaceAnalysis(area, ExtractTools.ExtractPntType.点, new List<Layer> { source }) { RestoreRibbonTreeOnClose = false })
                {
                    form.Show();
                    string estimate = form.Controls.Find("labelEstimatedPntsCount", true).Single().Text;
                    Assert.True(long.Parse(estimate.Replace("个", "").Trim()) > 1000000000, estimate);

                    answer.Start();
                    ((IButtonControl)form.Controls.Find("btnExtractElevation", true).Single()).PerformClick();
                    answer.Stop();

                    Assert.Contains(messages, m => m.Contains("继续提取可能"));
                }
            }
            finally
            {
                answer.Dispose();
                VelviVio.Instance._mainForm = null;
            }
        }
    }
}
