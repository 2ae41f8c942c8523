/*
 * Checks each .tpz before it opens and decides whether it needs converting from the old format.
 * Files judged new open unchanged. For old files the conversion form is queued on the UI thread
 * and the open is cancelled, since ConvertTpz returns no path and false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using GarneVex.BasePlugin.Forms.Project;
using GarneVex.Controls.Entity.WorkSpace;
using GarneVex.Core;
using GarneVex.CommonTools.Xml;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 行为控制按钮-tpz转换
    /// </summary>
    [ActionAttr("tpz转换", "老tpz转换成新tpz")]
    public class OnTpzConvertCtrlAction : _CtrlAction
    {
        public OnTpzConvertCtrlAction()
        {
            Main.WorkSpaceMgr.BeforeOpenTpz += WorkSpaceMgr_BeforeOpenTpz;
        }

        private void WorkSpaceMgr_BeforeOpenTpz(object sender, Core.Interface.WorkSpace.BeforeOpenTpzArgs e)
        {
            string tpzPath = e.TpzPath;
            bool isV2 = false;
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(tpzPath);
            // Only the children of the document's second top-level node are scanned, copied into a
            // list so LINQ can search them.
            XmlNodeList nodeList = xmlDocument.ChildNodes[1].ChildNodes;
            List<XmlNode> nl = new List<XmlNode>();
            foreach (XmlNode node in nodeList)
            {
                nl.Add(node);
            }
            var v20Node = nl.Where(o => o.Name.Equals("ProjectSetting")).FirstOrDefault();
            string projectSetting = v20Node?.OuterXml;
            // A ProjectSetting node whose deserialized Version is exactly "2.0" marks the file as
            // new.
            if (!string.IsNullOrEmpty(projectSetting))
            {
                ProjectSetting ph = XmlHelper.DeserializeFromXml<ProjectSetting>(projectSetting);
                if (ph != null)
                {
                    if (ph.Version == "2.0")
                    {
                        isV2 = true;
                    }
                }
            }

            if (!isV2)
            {
                ///增加一个v2.0版本判断。如果是v2.0发布工程时会增加ProjectSetting节点
                var textOrGeoVectorsNode = nl.Where(o => o.Name.Equals("TxLayers")).FirstOrDefault();
                // Without that, a TxLayers node alone also counts as the new format.
                isV2 = textOrGeoVectorsNode != null;
            }

            if (!isV2)
            {
                var msg = ConvertTpz(tpzPath);
                // Cancel is the negation of the conversion's success flag, and the returned path
                // replaces the one to open.
                e.Cancel = !msg.Item2;
                e.NewTpzPath = msg.Item1;
            }
            else
            {
                e.Cancel = false;
                e.NewTpzPath = e.TpzPath;
            }
        }

        public override void Run(params object[] data)
        {

        }

        private Tuple<string, bool> ConvertTpz(string fileName)
        {
            FrmTpzConvert formTpzConvert;

            // The form is shown modally inside the posted task, so this method returns before the
            // user finishes with it.
            Main.BeginInvokeTask(() =>
            {
                formTpzConvert = new FrmTpzConvert(fileName);
                 formTpzConvert.ShowDialog(Main as System.Windows.Forms.IWin32Window);
            });
            return new Tuple<string, bool>(null, false);
        }
    }
}
