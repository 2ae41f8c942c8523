// Program D's flight speed window, missing from DalnoLin.BasePlugin: written from its caller (the fly-speed action shows it modally);
// it edits the globe's flight speeds through SystemConfig's FlySpeedSet and keeps them in the user's system config.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.CommonTools.Xml;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.Classes.Setting;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 飞行速度设置: the speeds of flying along a line, turning on it, flying around a point and flying to a point. OK
    /// sets them on the globe and writes SystemConfig to ConfigPathBase.UserSystemConfigPath.
    /// </summary>
    public class FrmGlobeSetFlySpeed : XtraFormBase
    {
        private readonly SpinEdit spinEditAlongLine = new SpinEdit();
        private readonly SpinEdit spinEditRotate = new SpinEdit();
        private readonly SpinEdit spinEditAroundAxis = new SpinEdit();
        private readonly SpinEdit spinEditToPoint = new SpinEdit();
        private readonly SimpleButton simpleButtonOk = new SimpleButton();
        private readonly SimpleButton simpleButtonCancel = new SimpleButton();

        public FrmGlobeSetFlySpeed()
        {
            BuildLayout();
            FlySpeedSet speeds = SystemConfig.Instance.GlobeSet.FlySpeedSet;
            spinEditAlongLine.Value = (decimal)speeds.FlyAlongLineSpeed;
            spinEditRotate.Value = (decimal)speeds.FlyAlongLineRotateSpeed;
            spinEditAroundAxis.Value = (decimal)speeds.RulerAreaType;
            spinEditToPoint.Value = (decimal)speeds.FlyToPointSpeed;
            simpleButtonOk.Click += (s, e) =>
            {
                speeds.FlyAlongLineSpeed = (double)spinEditAlongLine.Value;
                speeds.FlyAlongLineRotateSpeed = (double)spinEditRotate.Value;
                speeds.RulerAreaType = (double)spinEditAroundAxis.Value;
                speeds.FlyToPointSpeed = (double)spinEditToPoint.Value;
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

        private void BuildLayout()
        {
            SuspendLayout();
            AddRow("直线飞行速度", spinEditAlongLine, 14);
            AddRow("转弯飞行速度", spinEditRotate, 46);
            AddRow("环绕飞行速度", spinEditAroundAxis, 78);
            AddRow("飞行速度", spinEditToPoint, 110);
            simpleButtonOk.Text = "确定";
            simpleButtonOk.Location = new Point(110, 148);
            simpleButtonOk.Size = new Size(80, 26);
            simpleButtonCancel.Text = "取消";
            simpleButtonCancel.Location = new Point(200, 148);
            simpleButtonCancel.Size = new Size(80, 26);
            Controls.Add(simpleButtonOk);
            Controls.Add(simpleButtonCancel);
            AcceptButton = simpleButtonOk;
            CancelButton = simpleButtonCancel;
            ClientSize = new Size(300, 188);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "飞行速度设置";
            ResumeLayout(false);
        }

        private void AddRow(string caption, SpinEdit edit, int y)
        {
            edit.Properties.MinValue = 0;
            edit.Properties.MaxValue = 100000;
            edit.Location = new Point(110, y);
            edit.Size = new Size(170, 22);
            Controls.Add(new LabelControl { Text = caption, Location = new Point(16, y + 4) });
            Controls.Add(edit);
        }
    }
}
