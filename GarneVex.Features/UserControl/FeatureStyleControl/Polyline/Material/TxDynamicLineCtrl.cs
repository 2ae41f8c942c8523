/*
 * Edits a dynamic (flowing) line material and the width of its line symbol through DevExpress
 * editors for color, width, tile length, flow period and texture image. The constructor fills an
 * image picker from the PNG files of a configured directory. Selected marks the material type,
 * pushes it to the symbol and calls LoadData, which copies model values into the editors with
 * handlers detached and then attaches them. Each handler updates lineMaterial and then calls
 * SetMaterial, which assigns the material's CurrentMaterial to the symbol; UnSelected detaches all
 * handlers.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarneVex.CommonTools;
using GarneVex.Features.Class;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.UserControl.FeatureStyleControl.TxFeature;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline.Material
{
    public partial class TxDynamicLineCtrl : TxStyleBaseControl, Features.Class.FeatureStyle.Polygon.IMaterialCtrl
    {
        /// <summary>
        /// Symbol that receives the width and the built material; it is shared with the caller and
        /// never copied.
        /// </summary>
        private TxLineSymbol _lineSymbol;
        private Class.FeatureStyle.TxLineMaterial lineMaterial;
        /// <summary>
        /// The references are stored before InitializeComponent, and the image list is filled after
        /// it because it needs imageListBoxControl to exist.
        /// </summary>
        public TxDynamicLineCtrl(Class.FeatureStyle.TxLineMaterial material, TxLineSymbol lineSymbol, bool isBatch) : base(isBatch)
        {
            this._lineSymbol = lineSymbol;
            this.lineMaterial = material;
            InitializeComponent();
            IntImgListControl();
        }

        void IntImgListControl()
        {
            if (Directory.Exists(ConfigPathCommon.DefaultArrowImageDirPath))
            {
                var img_Path_List = Directory.GetFiles(ConfigPathCommon.DefaultArrowImageDirPath).ToList();
                var dataSource = new List<ArrowImgInfo>();
                foreach (var item in img_Path_List)
                {
                    // The comparison is case-sensitive and exact, so only files ending in
                    // lowercase ".png" are listed.
                    if (Path.GetExtension(item).Equals(".png"))
                    {
                        dataSource.Add(new ArrowImgInfo()
                        {
                            ImgPath = item,
                            ArrowImg = ImgHelper.FromFileStream(item)
                        });
                    }
                }
                this.imageListBoxControl.DataSource = dataSource;
            }
        }

        public void LoadData()
        {
            // Handlers are detached first so that filling the editors does not write back into the
            // material. It also keeps BindEvent from subscribing each handler twice when LoadData
            // runs again.
            this.UnEvent();

            this.colorLinePickEdit.EditValue = this.lineMaterial.LineColor;
            this.spinLIneWidthEdit.EditValue = this._lineSymbol.Width;
            this.spinImgWidth.Value = (decimal)this.lineMaterial.TileLength;
            // The stored Rate is 60 times the shown value, rounded to one decimal to match the
            // "f1" mask; for example, Rate 90 shows as 1.5.
            this.spinMovRate.EditValue = System.Math.Round(this.lineMaterial.Rate / 60.0f, 1);
            // With no image yet, the material takes the image already in pictureArrow, which is
            // the designer's resource image on first load.
            if (lineMaterial.ImgData == null)
            {
                lineMaterial.ImgData = pictureArrow.Image;
            }
            this.pictureArrow.Image = this.lineMaterial.ImgData;
            // An empty Tag means no file path is known for the shown image; picking an image
            // stores its path here.
            this.pictureArrow.Tag = string.Empty;

            this.BindEvent();
        }

        #region 事件

        void BindEvent()
        {
            this.colorLinePickEdit.EditValueChanged += ColorLinePickEdit_EditValueChanged;
            this.spinLIneWidthEdit.EditValueChanged += SpinLIneWidthEdit_EditValueChanged;

            this.spinImgWidth.EditValueChanged += SpinImgWidth_EditValueChanged;

            this.spinMovRate.EditValueChanged += TrackBarSpeed_EditValueChanged; ;

            this.checkLineFlow.CheckedChanged += CheckLineFlow_CheckedChanged; ;

            this.popupContainerEdit.Properties.Popup += Properties_Popup;
            this.imageListBoxControl.SelectedIndexChanged += imageListBoxControl_SelectedIndexChanged;
        }

        void UnEvent()
        {
            this.colorLinePickEdit.EditValueChanged -= ColorLinePickEdit_EditValueChanged;
            this.spinLIneWidthEdit.EditValueChanged -= SpinLIneWidthEdit_EditValueChanged;

            this.spinImgWidth.EditValueChanged -= SpinImgWidth_EditValueChanged;

            this.spinMovRate.EditValueChanged -= TrackBarSpeed_EditValueChanged; ;

            this.checkLineFlow.CheckedChanged -= CheckLineFlow_CheckedChanged; ;

            this.imageListBoxControl.SelectedIndexChanged -= imageListBoxControl_SelectedIndexChanged;
            this.popupContainerEdit.Properties.Popup -= Properties_Popup;
        }

        private void imageListBoxControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Properties_Popup resets the selection to -1, which raises this event with no item,
            // so that case is ignored.
            if (imageListBoxControl.SelectedIndex == -1) return;
            var val = imageListBoxControl.SelectedItem as ArrowImgInfo;
            // Entries whose image is null leave the current texture unchanged and keep the popup
            // open.
            if (val.ArrowImg != null)
            {
                this.pictureArrow.Image = val.ArrowImg;
                this.pictureArrow.Tag = val.ImgPath;
                this.lineMaterial.ImgData = pictureArrow.Image;
                popupContainerEdit.ClosePopup();
                SetMaterial();
            }
        }

        private void Properties_Popup(object sender, EventArgs e)
        {
            // Clearing the selection each time the popup opens lets the same image be picked again
            // and still raise SelectedIndexChanged.
            this.imageListBoxControl.SelectedIndex = -1;
        }

        private void pictureArrow_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.InitialDirectory = ConfigPathCommon.DefaultArrowImageDirPath;
            ofd.Filter = "(图片)|*.png;*.jpg;*.jpeg;";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // The file is read into memory and copied into a new Bitmap, so the image stays
                // valid after the stream and the temporary Image are disposed.
                using (MemoryStream m = new MemoryStream(File.ReadAllBytes(ofd.FileName)))
                {
                    using (Image img = Image.FromStream(m))
                    {
                        pictureArrow.Image = new Bitmap(img);
                    }
                }
                pictureArrow.Tag = ofd.FileName;
                this.lineMaterial.ImgData = pictureArrow.Image;
                SetMaterial();
            }
        }


        private void TrackBarSpeed_EditValueChanged(object sender, EventArgs e)
        {
            // Reverse of the scaling in LoadData: a shown value of 2.0 stores Rate 120.
            this.lineMaterial.Rate = (float)(this.spinMovRate.Value * 60);
            SetMaterial();
        }

        private void SpinImgWidth_EditValueChanged(object sender, EventArgs e)
        {
            this.lineMaterial.TileLength = (float)this.spinImgWidth.Value;
            SetMaterial();
        }

        private void ColorLinePickEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.lineMaterial.LineColor = this.colorLinePickEdit.EditValue;
            SetMaterial();
        }

        private void CheckLineFlow_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking sets the period to 3600 and makes it read-only. While handlers are bound,
            // that value flows through TrackBarSpeed_EditValueChanged and gives Rate 216000.
            // Checking sets it back to 1, which gives Rate 60.
            double v = this.checkLineFlow.Checked ? 1 : 60 * 60;
            this.spinMovRate.ReadOnly = !this.checkLineFlow.Checked;
            this.spinMovRate.EditValue = v;
        }

        private void SpinLIneWidthEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.SetValueAction("spinLIneWidthEdit_EditValueChanged", () =>
            {
                // Width is written to the symbol itself rather than to the material, so
                // SetMaterial is not called here.
                this._lineSymbol.Width = (float?)this.spinLIneWidthEdit.Value;
            });
        }


        #endregion


        public void Selected()
        {
            // The type is set before SetMaterial so that CurrentMaterial is read after the change.
            // LoadData runs last so the editors reflect the model and end with their handlers
            // bound.
            this.lineMaterial.MaterialType = Features.Class.FeatureStyle.Polyline.LineMaterialType.LineDynamicMaterial;
            this.SetMaterial();
            this.LoadData();
        }

        private void SetMaterial()
        {
            this.SetValueAction("SetMaterial", () =>
            {
                this._lineSymbol.Material = this.lineMaterial.CurrentMaterial;
            });
        }
        public void UnSelected()
        {
            this.UnEvent();
        }
    }


}
