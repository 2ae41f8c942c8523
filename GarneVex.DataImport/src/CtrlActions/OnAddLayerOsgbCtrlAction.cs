/*
 * Loads oblique photography models. .json and .lfp files go straight to Globe.AddData, while an
 * .xml metadata file first needs a coordinate system, assigned through FrmImportMetadataXmlToJson.
 * The constructor registers Excute for .xml and LfpExcute for .lfp with Globe, and Run offers a
 * file dialog that sends .xml picks into Excute. Excute looks for an earlier result through
 * DataProcessing.getOsgbJsonPath and lets the user reuse it.
 */
using Ookii.Dialogs.WinForms;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.CommonTools;
using GarneVex.DataProcessingBuilder;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Classes;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.DataImport.Classes;
using GarneVex.DataImport.Forms;
using FormBase = GarneVex.Controls.FormBase;

namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("加载倾斜模型", "直接加载*.lfp格式的倾斜模型索引文件")]
    partial class OnAddLayerOsgbCtrlAction : OnAddLayerCtrlAction
    {


        public OnAddLayerOsgbCtrlAction()
        {
            Globe.RegisterDataExcute(".xml", Excute);
            Globe.RegisterDataExcute(".lfp", LfpExcute);
        }

        [ExcuteDescription("倾斜/实景", "加载倾斜模型", EnuExcute.OSGB)]
        public void Excute(string filePath, ITxNode parentNode)
        {
            // The comparison is exact, so only a lower-case .json extension skips the metadata
            // step.
            if (Path.GetExtension(filePath).Equals(".json"))
            {
                Globe.AddData(filePath)?.Location();
                return;
            }

            // DataProcessing supplies the result path; Excute only checks whether that file
            // exists.
            var jsonPath = new DataProcessing().getOsgbJsonPath(filePath);

            if (File.Exists(jsonPath))
            {
                var msg = "该数据已指定坐标系，是否直接加载？";

                var message = MessageArgs.GetYesNo(VelviVio.Instance.MainForm as Form, "提示",
                    msg, MessageBoxIcon.None, "直接加载 ", "重新指定坐标系");
                var dr = XtraMessageBox.Show(message);

                // Yes loads the existing result under parentNode; No reopens the coordinate form
                // so the system can be assigned again.
                if (dr == DialogResult.Yes)
                {
                    Globe.AddData(jsonPath, parentNode)?.Location();
                }
                else if (dr == DialogResult.No)
                {
                    var frm = new FrmImportMetadataXmlToJson(filePath, parentNode);
                    frm.FrmShow(Globe);
                }
            }
            else
            {
                var frm = new FrmImportMetadataXmlToJson(filePath, parentNode);
                frm.FrmShow(Globe);
            }
        }

        public override void Run(params object[] data)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "*.json;*.lfp,*.xml|*.json;*lfp;*.xml";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (ofd.FileName.EndsWith(".xml"))
                {
                    // Run passes no parent node, so a picked .xml file gets no tree parent.
                    Excute(ofd.FileName, null);
                }
                else
                {
                    Globe.AddData(ofd.FileName)?.Location();
                }
            }
            // 添加打点数据

            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                // Records usage code 5210 after the dialog closes, whether or not a file was
                // chosen.
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5210, true);
            });
        }

        
    }
}
