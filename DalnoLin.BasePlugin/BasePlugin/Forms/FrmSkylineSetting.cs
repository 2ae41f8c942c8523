/*
 * Lets the user view and change the globe's skyline line width and color. On load the form makes
 * sure a config object exists, reads the saved config from a GB18030 XML file if that file exists,
 * and applies the saved color to the globe. The editors then show the globe's current width and
 * color. Clicking the color swatch picks a new color. Saving pushes the editor values onto the
 * globe's skyline and writes the config object back to the same file.
 */
using System;
using System.Text;
using System.Windows.Forms;
using GeoScene.Globe;
using DalnoLin.Core;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.Classes.Analysis;
using DalnoLin.Controls.FormBase;
using GarneVex.CommonTools.Xml;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 天空线设置界面
    /// </summary>
    public partial class FrmSkylineSetting : XtraFormBase
    {
        /// <summary>
        /// 地球控件
        /// </summary>
        private GSOGlobeControl _globeCtl = null;

        /// <summary>
        /// 所有控件类型属性类
        /// </summary>
        #region properties/variables
        public SkylineConfig m_SkylineConfig = null;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.SpinEdit skylineWidth;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.PictureEdit skylineColor;
        private DevExpress.XtraEditors.SimpleButton oKBtn;
        private DevExpress.XtraEditors.SimpleButton cancelBtn;
        #endregion properties/variables

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="globe">地球控件</param>
        public FrmSkylineSetting(GSOGlobeControl globe)
        {
            this._globeCtl = globe;
            InitializeComponent();
        }

        //取消按钮
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //确定保存按钮
        private void OKBtn_Click(object sender, EventArgs e)
        {
            //设置天际线颜色与宽度
            this._globeCtl.Globe.Skyline.LineWidth = Convert.ToInt32(this.skylineWidth.Value);
            // The chosen color is kept as the swatch's BackColor, which Load and the color dialog
            // set.
            this._globeCtl.Globe.Skyline.LineColor = this.skylineColor.BackColor;

            //将配置写入XML文件
            if (this.m_SkylineConfig != null)
                XmlHelper.WriteXml(this.m_SkylineConfig, ConfigPathAnalysis.SkylineConfigPath, Encoding.GetEncoding("GB18030"));

            this.Close();
        }

        //天空线设置加载窗体
        private void SkylineSettingForm_Load(object sender, EventArgs e)
        {
            //若配置文件为空
            if (this.m_SkylineConfig == null)
            {
                // A default object is created so that Save has something to write when no config
                // file exists yet.
                this.m_SkylineConfig = new SkylineConfig();
            }

            #region 读取天空线配置
            try
            {
                //读取配置文件
                if (System.IO.File.Exists(ConfigPathAnalysis.SkylineConfigPath))
                {
                    // This replaces the default object; if the file is missing, the default one
                    // stays.
                    this.m_SkylineConfig = XmlHelper.ReadXml<SkylineConfig>(ConfigPathAnalysis.SkylineConfigPath, Encoding.GetEncoding("GB18030"));
                    // Only the color is taken from the file; the width stays at whatever the globe
                    // already has. A bad color string throws and lands in the catch below.
                    this._globeCtl.Globe.Skyline.LineColor = System.Drawing.ColorTranslator.FromHtml(m_SkylineConfig.GlobeSet.SkylineSet.lineColor);
                }
            }
            catch (Exception)
            {
                GarneVex.Instance.LogManager.Logger.Error("天际线配置文件读取失败，采用默认配置加载。");
            }
            finally
            {
                // Runs even after a read failure, so the editors always mirror the globe's actual
                // skyline state.
                this.skylineWidth.Value = Convert.ToDecimal(this._globeCtl.Globe.Skyline.LineWidth);
                this.skylineColor.BackColor = this._globeCtl.Globe.Skyline.LineColor;
            }
            #endregion 读取天空线配置        
        }

        //颜色选择
        private void SkylineColor_Click(object sender, EventArgs e)
        {
            ColorDialog choseColor = new ColorDialog();
            choseColor.FullOpen = true;
            // The dialog opens on the current color; cancelling leaves the swatch unchanged.
            choseColor.Color = this.skylineColor.BackColor;
            if (choseColor.ShowDialog() == DialogResult.OK)
            {
                this.skylineColor.BackColor = choseColor.Color;
            }
        }
    }
}
