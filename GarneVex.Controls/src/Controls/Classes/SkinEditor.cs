/*
 * Loads DevExpress skin settings at startup and makes them available to the UI. Init reads an
 * optional XML file from the SkinConfig folder under the resources directory into the static
 * SkinSetting. It then loads the skin assembly that the file names, or the default DLL, from the
 * same folder and registers its skins. In XML, SkinConfig holds only strings; its ignored
 * properties turn those strings into colors and images on first read and cache them in private
 * fields. Init must run before SkinSetting is read, and a null SkinSetting means the built-in
 * defaults apply.
 */
using DevExpress.Skins;
using DevExpress.XtraEditors;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.Core;
using GarneVex.CommonTools.Xml;

namespace GarneVex.Controls.Classes
{
    public class SkinEditor
    {
        /// <summary>
        /// Null until Init reads a config file, and set back to null if any step of Init throws.
        /// </summary>
        public static SkinConfig SkinSetting { get; private set; }

        public static void Init()
        {
            try
            {
                // If the file is missing, SkinSetting keeps whatever value it already had.
                string skinConfigFilePath = Path.Combine(ConfigPath.CurrentResourcesDirPath, "SkinConfig", "SkinSetting.config");
                if (File.Exists(skinConfigFilePath))
                {
                    SkinSetting = XmlHelper.ReadXml<SkinConfig>(skinConfigFilePath);
                }
                // Without a config the default skin DLL is used. If the config's SkinAssemblyName
                // is null, Path.Combine throws, and the catch below then sets SkinSetting to null.
                string skinName = SkinSetting == null ? "CustomBasicSkin.dll" : SkinSetting.SkinAssemblyName;
                string dllPath = Path.Combine(ConfigPath.CurrentResourcesDirPath, "SkinConfig", skinName);
                // A missing skin DLL is skipped without error, and the settings read above are
                // kept.
                if (File.Exists(dllPath))
                {
                    // LoadFrom loads the DLL into the process, and RegisterUserSkins makes its
                    // skins available to DevExpress controls. The debug entry is logged only after
                    // both succeed.
                    Assembly ass = Assembly.LoadFrom(dllPath);
                    WindowsFormsSettings.RegisterUserSkins(ass);
                    VelviVio.Instance.LogManager.Logger.Debug("注册dev皮肤成功");
                }
            }
            catch
            {
                // Any failure discards the settings as well, whether it comes from reading the
                // XML, loading the assembly or registering skins. Callers then see the same null
                // as when no config exists.
                SkinSetting = null;
            }
        }


    }

    /// <summary>
    /// Each XmlIgnore property reads its matching string on first access and caches the result.
    /// Changing the string later does not change a value that has already been read.
    /// </summary>
    public class SkinConfig
    {
        /// <summary>
        /// This is the same default that Init uses when there is no config.
        /// </summary>
        public string SkinAssemblyName { get; set; } = "CustomBasicSkin.dll";
        /// <summary>
        /// Color strings hold four comma-separated integers in alpha, red, green, blue order, for
        /// example "255,43,87,154". An empty string means the built-in default.
        /// </summary>
        public string ButtonColorStr { get; set; }
        
        public string ButtonEnableColorStr { get; set; }
        public string EnableBtnLabelColorStr { get; set; }
        public string LabelColorStr { get; set; }
        public string OnlineLoginImgPath { get; set; }
        public string OfflineLicImgPath { get; set; }
        public string LicFileImgPath { get; set; }
        public string DongleImgPath { get; set; }
        public string TeamSvrLicImgPath { get; set; }

        /// <summary>
        /// Paths for the unselected image variants; they are resolved the same way as the selected
        /// paths above.
        /// </summary>
        public string OnlineLoginUnselectImgPath { get; set; }
        public string OfflineLicUnselectImgPath { get; set; }
        public string LicFileUnselectImgPath { get; set; }
        public string DongleUnselectImgPath { get; set; }
        public string TeamSvrLicUnselectImgPath { get; set; }

        

        /// <summary>
        /// Transparent black (0,0,0,0) marks a color as not yet computed. A string that parses to
        /// 0,0,0,0 looks the same as this marker, so it is parsed again on every read.
        /// </summary>
        private Color buttonColor = Color.FromArgb(0, 0, 0, 0);
        private Color buttonEnableColor = Color.FromArgb(0, 0, 0, 0);
        private Color btnLabelEnableColor = Color.FromArgb(0, 0, 0, 0);
        private Color labelColor = Color.FromArgb(0, 0, 0, 0);

        [System.Xml.Serialization.XmlIgnore]
        public Color BtnColor
        {
            get
            {
                if (buttonColor == Color.FromArgb(0, 0, 0, 0))
                {
                    if (string.IsNullOrEmpty(ButtonColorStr))
                    {
                        // The three-argument FromArgb sets alpha to 255. The default therefore
                        // never matches the marker and stays cached after the first read.
                        buttonColor = Color.FromArgb(43, 87, 154);
                    }
                    else
                    {
                        string[] strs = ButtonColorStr.Split(',');
                        // Parsing "200,10,20,30" gives alpha 200, red 10, green 20, blue 30, and
                        // parts after the fourth are ignored. This line throws if there are fewer
                        // than four parts, a part is not a number, or a value is outside 0–255.
                        // Nothing is cached then, so the next read throws again.
                        buttonColor = Color.FromArgb(Convert.ToInt32(strs[0]), Convert.ToInt32(strs[1]), Convert.ToInt32(strs[2]), Convert.ToInt32(strs[3]));

                    }
                }
                return buttonColor;
            }
        }
        /// <summary>
        /// Follows the same pattern as BtnColor: check the marker, use the default when the string
        /// is empty, otherwise parse four ARGB parts.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Color BtnEnableColor
        {
            get
            {
                if (buttonEnableColor == Color.FromArgb(0, 0, 0, 0))
                {
                    if (string.IsNullOrEmpty(ButtonEnableColorStr))
                    {
                        buttonEnableColor = Color.FromArgb(184, 211, 235);
                    }
                    else
                    {
                        string[] strs = ButtonEnableColorStr.Split(',');
                        buttonEnableColor = Color.FromArgb(Convert.ToInt32(strs[0]), Convert.ToInt32(strs[1]), Convert.ToInt32(strs[2]), Convert.ToInt32(strs[3]));

                    }
                }
                return buttonEnableColor;
            }
        }
        /// <summary>
        /// 可点击按钮字体颜色
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Color BtnLabelEnableColor
        {
            get
            {
                if (btnLabelEnableColor == Color.FromArgb(0, 0, 0, 0))
                {
                    if (string.IsNullOrEmpty(EnableBtnLabelColorStr))
                    {
                        btnLabelEnableColor = Color.FromArgb(255, 255, 255);
                    }
                    else
                    {
                        string[] strs = EnableBtnLabelColorStr.Split(',');
                        btnLabelEnableColor = Color.FromArgb(Convert.ToInt32(strs[0]), Convert.ToInt32(strs[1]), Convert.ToInt32(strs[2]), Convert.ToInt32(strs[3]));

                    }
                }
                return btnLabelEnableColor;
            }
        }
        /// <summary>
        /// Same lazy scheme as BtnColor, including the same opaque default color.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Color LabColor
        {
            get
            {
                if (labelColor==Color.FromArgb(0, 0, 0, 0))
                {
                    if (string.IsNullOrEmpty(LabelColorStr))
                    {
                        labelColor = Color.FromArgb(43, 87, 154);
                    }
                    else
                    {
                        string[] strs = LabelColorStr.Split(',');
                        labelColor = Color.FromArgb(Convert.ToInt32(strs[0]), Convert.ToInt32(strs[1]), Convert.ToInt32(strs[2]), Convert.ToInt32(strs[3]));

                    }
                }
                return labelColor;
            }
        }

        /// <summary>
        /// Loaded through ICONHelper.FindImage on first access and kept. If the lookup returns
        /// null, it is tried again on the next read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Image OnlineLoginImg
        {
            get
            {
                if (this.onlineLoginImg==null)
                {
                    this.onlineLoginImg = ICONHelper.FindImage(OnlineLoginImgPath);
                }
                return this.onlineLoginImg;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Image OfflineLicImg
        {
            get
            {
                if (this.offlineLicImg == null)
                {
                    this.offlineLicImg = ICONHelper.FindImage(OfflineLicImgPath);
                }
                return this.offlineLicImg;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Image LicFileImg
        {
            get
            {
                if (this.licFileImg == null)
                {
                    this.licFileImg = ICONHelper.FindImage(LicFileImgPath);
                }
                return this.licFileImg;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Image DongleImg
        {
            get
            {
                if (this.dongleImg == null)
                {
                    this.dongleImg = ICONHelper.FindImage(DongleImgPath);
                }
                return this.dongleImg;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Image TeamSvrLicImg
        {
            get
            {
                if (this.teamSvrLicImg == null)
                {
                    this.teamSvrLicImg = ICONHelper.FindImage(TeamSvrLicImgPath);
                }
                return this.teamSvrLicImg;
            }
        }

        /// <summary>
        /// The unselected variants use the same lazy lookup as the images above.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Image OnlineLoginUnselectImg
        {
            get
            {
                if (this.onlineLoginUnselectImg == null)
                {
                    this.onlineLoginUnselectImg = ICONHelper.FindImage(OnlineLoginUnselectImgPath);
                }
                return this.onlineLoginUnselectImg;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Image OfflineLicUnselectImg
        {
            get
            {
                if (this.offlineLicUnselectImg == null)
                {
                    this.offlineLicUnselectImg = ICONHelper.FindImage(OfflineLicUnselectImgPath);
                }
                return this.offlineLicUnselectImg;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Image LicFileUnselectImg
        {
            get
            {
                if (this.licFileUnselectImg == null)
                {
                    this.licFileUnselectImg = ICONHelper.FindImage(LicFileUnselectImgPath);
                }
                return this.licFileUnselectImg;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Image DongleUnselectImg
        {
            get
            {
                if (this.dongleUnselectImg == null)
                {
                    this.dongleUnselectImg = ICONHelper.FindImage(DongleUnselectImgPath);
                }
                return this.dongleUnselectImg;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Image TeamSvrLicUnselectImg
        {
            get
            {
                if (this.teamSvrLicUnselectImg == null)
                {
                    this.teamSvrLicUnselectImg = ICONHelper.FindImage(TeamSvrLicUnselectImgPath);
                }
                return this.teamSvrLicUnselectImg;
            }
        }

        public string AboutSoftwarePicPath { get; set; }
        /// <summary>
        /// Backing caches for the image properties; null means the image has not been looked up
        /// yet.
        /// </summary>
        private Image onlineLoginImg = null;
        private Image offlineLicImg = null;
        private Image licFileImg = null;
        private Image dongleImg = null;
        private Image teamSvrLicImg = null;

        private Image onlineLoginUnselectImg = null;
        private Image offlineLicUnselectImg = null;
        private Image licFileUnselectImg = null;
        private Image dongleUnselectImg = null;
        private Image teamSvrLicUnselectImg = null;

        private Image aboutSoftwarePic = null;
        /// <summary>
        /// Same lazy lookup as the other images, using AboutSoftwarePicPath.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Image AboutSoftwarePic
        {
            get
            {
                if (this.aboutSoftwarePic==null)
                {
                    this.aboutSoftwarePic = ICONHelper.FindImage(AboutSoftwarePicPath);
                }
                return this.aboutSoftwarePic;
            }
        }
    }
}
