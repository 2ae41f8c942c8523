// Missing from program G's feature plug-in: the window of the "save as" actions (a feature, a folder or several
// features written to a new .tpkg file), written from OnFeatureSaveAsCtrlAction, OnFeatureFloderSaveAsCtrlAction and
// OnMultiFeaturesSaveAsCtrlAction.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;
using GarneVex.Core;

namespace GarneVex.Features.Forms
{
    /// <summary>
    /// Once shown, writes a copy of the feature (a folder: a copy of each feature in it) to a new layer file with the
    /// attribute fields of the source layer, then closes. The main window's output tells the result.
    /// </summary>
    public class FormSaveAsProgress : XtraFormBase
    {
        private readonly Feature source;
        private readonly FeatureLayer sourceLayer;
        private readonly string filePath;

        public FormSaveAsProgress(Feature feature, FeatureLayer layer, string path)
        {
            source = feature;
            sourceLayer = layer;
            filePath = path;
            Text = "另存为";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 80);
            Controls.Add(new LabelControl { Text = "正在保存，请稍候...", Location = new System.Drawing.Point(16, 14) });
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Location = new System.Drawing.Point(16, 40), Size = new Size(288, 16) });
            Shown += FormSaveAsProgress_Shown;
        }

        /// <summary>True once the file has been written.</summary>
        public bool Succeeded { get; private set; }

        /// <summary>Writes the copy to <see cref="filePath"/> (an existing file is replaced).</summary>
        public bool SaveAs()
        {
            if (source == null || string.IsNullOrEmpty(filePath))
                return false;
            if (File.Exists(filePath))
                File.Delete(filePath);
            using (var layer = new FeatureLayer(filePath))
            {
                if (sourceLayer != null)
                {
                    foreach (var field in sourceLayer.AttributeSchema)
                        layer.AddAttributeField(field.name, field.type);
                }
                if (source is FeatureGroup group)
                {
                    layer.Root.Name = group.Name;
                    foreach (Feature child in group.Reverse())
                        layer.Root.Add(child.Clone());
                }
                else
                {
                    layer.Root.Add(source.Clone());
                }
                return layer.Save();
            }
        }

        private void FormSaveAsProgress_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            try
            {
                Succeeded = SaveAs();
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error(ex);
                Succeeded = false;
            }
            VelviVio.Instance?.MainForm?.Output(Succeeded ? "另存成功：" + filePath : "另存失败：" + filePath, Succeeded ? InfoType.Success : InfoType.Error);
            DialogResult = Succeeded ? DialogResult.OK : DialogResult.Abort;
            Close();
        }
    }

    /// <summary>
    /// A small "please wait" window that the caller closes when its work is done.
    /// </summary>
    public class FormSimpleProgress : XtraFormBase
    {
        public FormSimpleProgress()
        {
            Text = "提示";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 80);
            Controls.Add(new LabelControl { Text = "正在处理，请稍候...", Location = new System.Drawing.Point(16, 14) });
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Location = new System.Drawing.Point(16, 40), Size = new Size(268, 16) });
        }
    }
}
