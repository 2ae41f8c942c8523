/*
 * Exports the project's pages to PDF in two steps: Run checks that pages exist, records telemetry
 * and opens the export dialog with a default path, and SavePdf writes one full-page image per page
 * thumbnail to the chosen file. SavePdf reads the page list and project folder from
 * PageDataHandle, so thumbnails must already be saved there.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using NLog;
using System.IO;
using DalnoLin.Core;
using DalnoLin.Controls;
using DalnoLin.Edit3DPPT.WinForm;
using DalnoLin.Edit3DPPT.Classes;
using GarneVex.CommonTools;

namespace DalnoLin.Edit3DPPT.CtrlAction
{
    [ActionAttr("导出PDF", "导出PDF")]
    public class OnExportToPDFCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            try
            {
                // A null or empty page list only prints a caution to the output panel.
                if (PageDataHandle.PageAttrInfosList == null || PageDataHandle.PageAttrInfosList.Count == 0)
                {
                    GarneVex.Instance.MainForm.Output("当前项目无汇报页面，请新建页面后再尝试导出。",InfoType.Caution);
                    return;
                }
                GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5032, true, null);
                });

                // The default target sits beside the work file and takes the project name: work
                // path D:\proj\demo.tpz and project name Demo give D:\proj\Demo.pdf.
                var _WorkPath = Path.Combine(Path.GetDirectoryName(GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath), GarneVex.Instance.MainForm.WorkSpaceMgr.ProjectSettingConfig.ProjectName + ".pdf");
                FormExportImgAsPdf frm = new FormExportImgAsPdf(_WorkPath);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();

            }
            catch (Exception e)
            {
                Main.Output("导出PDF失败！", InfoType.Error);
                GarneVex.Instance.LogManager.Logger.Error(e);
            }
        }

        public static void SavePdf(string savePath)
        {

            try
            {
                // Every page is 1920 by 1080 points with zero margins; disposing the document at
                // the end of the block closes it and finishes the file before the existence check
                // below.
                using (var pdfDocument = new Document(new iTextSharp.text.Rectangle(1920, 1080)))
                {
                    pdfDocument.SetMargins(0, 0, 0, 0);
                    PdfWriter.GetInstance(pdfDocument, new FileStream(savePath, FileMode.Create));
                    pdfDocument.Open();
                    int i = 0;
                    foreach (var pageAttrInfos in PageDataHandle.PageAttrInfosList)
                    {
                        i++;
                        string thumbnaiImgPath = PathWrap.GetFullPathName(PageDataHandle.CurWorkPathDir, pageAttrInfos.ThumbnaiImgPath);

                        // 生成图片内容
                        if (File.Exists(thumbnaiImgPath))
                        {
                            var img = iTextSharp.text.Image.GetInstance(thumbnaiImgPath);
                            img.ScaleToFit(1920, 1080);
                            // ScaleAbsolute overrides the ScaleToFit before it, so each image is
                            // stretched to exactly the page size whatever its aspect ratio.
                            img.ScaleAbsolute(1920, 1080);
                            pdfDocument.NewPage();
                            pdfDocument.Add(img);
                        }
                        else
                        {
                            // i counts every entry, found or not, so the reported number is the
                            // page's 1-based position in the list.
                            GarneVex.Instance.MainForm.Output(string.Format("第{0}页PPT缩略图 未能找到！", i), InfoType.Error);
                        }
                    }
                }
                if (File.Exists(savePath))
                {
                    XtraMessageBoxArgs info = MessageArgs.GetYesCancel(GarneVex.Instance.MainForm as Form, GarneVex.Instance.MainForm.ApplicationCaption,
                                                                      "PDF导出成功！",
                                                                      MessageBoxIcon.None,
                                                                      " 打开文件夹 ",
                                                                      "确定");
                    DialogResult msgresult = XtraMessageBox.Show(info);
                    if (msgresult == System.Windows.Forms.DialogResult.Yes)   // 用户要求打开文件
                    {
                        // explorer.exe /select opens the containing folder with the PDF
                        // highlighted; forward slashes are turned into backslashes first.
                        System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + savePath.Replace(@"/", @"\").Replace("\\", "\\"));
                    }
                }
                else
                {
                    XtraMessageBox.Show("PDF导出失败！", "提示", MessageBoxButtons.OK);
                }
            }
            catch (Exception e)
            {
                // Any failure while writing, such as the target file failing to open, is logged
                // and reported with the same failure message.
                GarneVex.Instance.LogManager.Logger.Error(e);
                XtraMessageBox.Show("PDF导出失败！", "提示", MessageBoxButtons.OK);
            }
        }
    }
}
