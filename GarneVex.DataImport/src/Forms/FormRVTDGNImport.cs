/*
 * Lets the user pick one .json file and loads it into the main scene under a given tree node. The
 * load button stays disabled until a file is chosen, because the path box is read-only and only
 * the file dialog fills it. Loading passes the path and parent node to the globe control's
 * AddData. If AddData returns a node, the dialog zooms to it and closes. A wait cursor on the main
 * window covers the load, failures are logged, and a separate button opens a help page in the
 * system browser.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using GarneVex.Controls.FormBase;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.DataImport.Forms;

/// <summary>
/// 工程导入（BIM）窗口
/// </summary>
public class FormRVTDGNImport : XtraFormBase
{
    /// <summary>
    /// Tree node supplied by the caller; imported data is added beneath it.
    /// </summary>
    private ITxNode _parentNode;
    /// <summary>
    /// Read from the application singleton on every access rather than cached.
    /// </summary>
    private GarneVex.Core.Scene.TxSceneControl _globe => GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl;
    private System.Windows.Forms.Form _mainFrm => GarneVex.Core.VelviVio.Instance.MainForm as System.Windows.Forms.Form;
    private System.ComponentModel.IContainer components = null;
    public FormRVTDGNImport(ITxNode parentNode)
    {
        InitializeComponent();
        this._parentNode = parentNode;
        // Disabled so loading cannot start with an empty path; btnSelect_Click re-enables it.
        btnLoad.Enabled = false;
    }
    private void btnCancel_Click(object sender, EventArgs e)
    {
        this.Close();
    }
    private void btnLoad_Click(object sender, EventArgs e)
    {
        string jsonPath = textEdit.Text;
        _mainFrm.Cursor = Cursors.WaitCursor;
        try
        {
            GarneVex.Core.Interface.Control.TreeView.ITxNode item = _globe.AddData(jsonPath, _parentNode);
            // A null result leaves the dialog open so another file can be tried.
            if (item != null)
            {
                item.Location();
                this.Close();

            }
        }
        catch (Exception ex)
        {
            // The error is only logged, nothing is shown to the user, and the dialog stays open.
            GarneVex.Core.VelviVio.Instance.LogManager.Logger.Error(ex);
        }
        finally
        {
            // Runs whether AddData returns a node, returns null or throws.
            _mainFrm.Cursor = Cursors.Default;
        }
    }

    private void btnSelect_Click(object sender, EventArgs e)
    {
        OpenFileDialog ofd = new OpenFileDialog();
        ofd.Multiselect = false;
        ofd.Filter = "支持格式(*.json)|*.json";
        // Cancelling keeps the previous path and button state.
        if (ofd.ShowDialog() == DialogResult.OK)
        {
            textEdit.Text = ofd.FileName;
            btnLoad.Enabled = true;
        }
    }

    private void btnDown_Click(object sender, EventArgs e)
    {
        string url = "http://www.vendor-help.example/LSV5HD/%E6%95%B0%E6%8D%AE%E5%AF%BC%E5%85%A5/BIM%E6%95%B0%E6%8D%AE/BIMConvert.html";
        OpenBrowser(url);
        return;
    }
    public bool OpenBrowser(string url)
    {
        // A null or empty url starts nothing.
        if (string.IsNullOrEmpty(url))
        {
            return false;
        }

        // Reports success only when a process object is returned.
        return Process.Start(url) != null;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRVTDGNImport));
        labelControl1 = new DevExpress.XtraEditors.LabelControl();
        btnSelect = new DevExpress.XtraEditors.SimpleButton();
        btnCancel = new DevExpress.XtraEditors.SimpleButton();
        btnLoad = new DevExpress.XtraEditors.SimpleButton();
        textEdit = new DevExpress.XtraEditors.TextEdit();
        btnDown = new DevExpress.XtraEditors.SimpleButton();
        richTextBox1 = new System.Windows.Forms.RichTextBox();
        panelControl1 = new DevExpress.XtraEditors.PanelControl();
        ((System.ComponentModel.ISupportInitialize)(textEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
        panelControl1.SuspendLayout();
        SuspendLayout();
        // 
        // labelControl1
        // 
        labelControl1.Location = new System.Drawing.Point(16, 12);
        labelControl1.Name = "labelControl1";
        labelControl1.Size = new System.Drawing.Size(60, 14);
        labelControl1.TabIndex = 0;
        labelControl1.Text = "数据路径：";
        // 
        // btnSelect
        // 
        btnSelect.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnSelect.Location = new System.Drawing.Point(401, 8);
        btnSelect.Name = "btnSelect";
        btnSelect.Size = new System.Drawing.Size(56, 24);
        btnSelect.TabIndex = 2;
        btnSelect.Text = "选择";
        btnSelect.Click += btnSelect_Click;
        // 
        // btnCancel
        // 
        btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        btnCancel.Location = new System.Drawing.Point(399, 196);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(56, 23);
        btnCancel.TabIndex = 3;
        btnCancel.Text = "取消";
        btnCancel.Click += btnCancel_Click;
        // 
        // btnLoad
        // 
        btnLoad.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        btnLoad.Location = new System.Drawing.Point(335, 196);
        btnLoad.Name = "btnLoad";
        btnLoad.Size = new System.Drawing.Size(56, 23);
        btnLoad.TabIndex = 4;
        btnLoad.Text = "导入";
        btnLoad.Click += btnLoad_Click;
        // 
        // textEdit
        // 
        textEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textEdit.Location = new System.Drawing.Point(79, 10);
        textEdit.Name = "textEdit";
        textEdit.Properties.ReadOnly = true;
        textEdit.Size = new System.Drawing.Size(307, 20);
        textEdit.TabIndex = 1;
        // 
        // btnDown
        // 
        btnDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        btnDown.Location = new System.Drawing.Point(16, 196);
        btnDown.Name = "btnDown";
        btnDown.Size = new System.Drawing.Size(164, 23);
        btnDown.TabIndex = 6;
        btnDown.Text = "插件下载地址及使用帮助";
        btnDown.Click += btnDown_Click;
        // 
        // richTextBox1
        // 
        richTextBox1.BackColor = System.Drawing.SystemColors.Control;
        richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
        richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
        richTextBox1.Font = new System.Drawing.Font("Tahoma", 9F);
        richTextBox1.Location = new System.Drawing.Point(2, 2);
        richTextBox1.Name = "richTextBox1";
        richTextBox1.ReadOnly = true;
        richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
        richTextBox1.Size = new System.Drawing.Size(437, 144);
        richTextBox1.TabIndex = 8;
        richTextBox1.Text = resources.GetString("richTextBox1.Text");
        // 
        // panelControl1
        // 
        panelControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
        panelControl1.Controls.Add(richTextBox1);
        panelControl1.Location = new System.Drawing.Point(16, 42);
        panelControl1.Name = "panelControl1";
        panelControl1.Size = new System.Drawing.Size(441, 148);
        panelControl1.TabIndex = 9;
        // 
        // FormRVTDGNImport
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoScroll = true;
        ClientSize = new System.Drawing.Size(475, 229);
        Controls.Add(panelControl1);
        Controls.Add(btnDown);
        Controls.Add(btnLoad);
        Controls.Add(btnCancel);
        Controls.Add(btnSelect);
        Controls.Add(textEdit);
        Controls.Add(labelControl1);
        IconOptions.ShowIcon = false;
        Name = "FormRVTDGNImport";
        PointLocation = new System.Drawing.Point(15, 15);
        Text = "BIM模型加载                              ";
        ((System.ComponentModel.ISupportInitialize)(textEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
        panelControl1.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    #region Private Fields
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.TextEdit textEdit;
    private DevExpress.XtraEditors.SimpleButton btnSelect;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.SimpleButton btnLoad;
    private DevExpress.XtraEditors.SimpleButton btnDown;

    #endregion
    private System.Windows.Forms.RichTextBox richTextBox1;
    private DevExpress.XtraEditors.PanelControl panelControl1;
}
