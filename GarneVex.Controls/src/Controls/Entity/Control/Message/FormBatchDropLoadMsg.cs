/*
 * A fixed tool-window dialog that lists the entries of the first list given to its constructor and
 * closes when OK is clicked. The constructor stores the lists before the form loads, and the Load
 * handler copies them into the list box.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarneVex.Controls.Entity.Control.Message
{
    public class FormBatchDropLoadMsg : DevExpress.XtraEditors.XtraForm
    {
        private List<string> unsupportList = new List<string>();
        private List<string> overLoadList = new List<string>();

        /// <summary>
        /// Both lists are kept by reference, not copied. A null first list makes the Load handler
        /// throw when foreach enumerates it.
        /// </summary>
        public FormBatchDropLoadMsg(List<string> unsupportList, List<string> overLoadList)
        {
            InitializeComponent();
            this.unsupportList = unsupportList;
            this.overLoadList = overLoadList;
            // Keeps the dialog from showing its own taskbar button.
            this.ShowInTaskbar = false;
        }

        /// <summary>
        /// Wired to Load in InitializeComponent, so it runs once before the form is first shown. It
        /// adds entries in list order, and duplicates appear twice.
        /// </summary>
        private void FormBatchDropLoadMsg_Load(object sender, EventArgs e)
        {
            foreach (var item in unsupportList)
            {
                this.listBoxControl1.Items.Add(item);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Standard designer disposal: components is disposed only on an explicit Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBatchDropLoadMsg));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.listBoxControl1 = new DevExpress.XtraEditors.ListBoxControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(36, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(192, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "抱歉，以下数据无法通过批量加载：";
            // 
            // listBoxControl1
            // 
            this.listBoxControl1.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.listBoxControl1.Appearance.Options.UseBackColor = true;
            this.listBoxControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.listBoxControl1.Location = new System.Drawing.Point(36, 46);
            this.listBoxControl1.Name = "listBoxControl1";
            this.listBoxControl1.Size = new System.Drawing.Size(270, 128);
            this.listBoxControl1.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(143, 186);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(56, 24);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // FormBatchDropLoadMsg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 223);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.listBoxControl1);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("FormBatchDropLoadMsg.IconOptions.Image")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormBatchDropLoadMsg";
            this.Text = "提示";
            this.Load += new System.EventHandler(this.FormBatchDropLoadMsg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private LabelControl labelControl1;
        private ListBoxControl listBoxControl1;
        private SimpleButton btnOk;
    }
}
