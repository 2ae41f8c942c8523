/*
 * Turns a list of 3D profile points into a script of CAD command-line input that the user can
 * paste into a drawing. The constructor stores the points and the spacing between them. The
 * numeric boxes push start point, scale and Y offset into fields through TxtChanged, keyed by each
 * box's Tag, while TextBox_KeyPress filters keystrokes. btnBuildCommand_Click reads those fields
 * and the label spacing box, writes one polyline through the points plus optional X and Y axes
 * with ticks and labels, and puts the script in the memo box, from which btnCopyCmd_Click copies
 * it to the clipboard.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using System;
using System.Text;
using System.Windows.Forms;
namespace DalnoLin.BasePlugin.Forms
{
    public partial class FrmCreateCADCmdEx : XtraForm
    {
        /// <summary>
        /// These fields mirror the input boxes through TxtChanged; their initial values match the
        /// boxes' default texts, so building works before any edit.
        /// </summary>
        float xZoom = 1.0F;
        float yZoom = 1.0F;
        float xStartPoint = 0.0F;
        float yStartPoint = 0.0F;
        float yOffset = 0.0F;
        double ruleLength = 5;//标尺长度控制
        /// <summary>
        /// A point's index times this value gives its distance along the profile, so all points are
        /// treated as evenly spaced.
        /// </summary>
        double interval = 0;//各个坐标的距离间隔
        double designStartDis = 0;
        /// <summary>
        /// Only the Z of each point is read when building the script; its X and Y are not used
        /// there.
        /// </summary>
        private GSOPoint3ds pnt3ds;
        public FrmCreateCADCmdEx(GSOPoint3ds _pnt3ds,double _interval)
        {
            InitializeComponent();
            pnt3ds = _pnt3ds;
            interval = _interval;
        }
        #region 自定义事件处理
        /// <summary>
        ///再TxteditChanged时将值赋值给出去
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtChanged(object sender, EventArgs e)
        {
            // Each box's Tag picks the field: 0 start X, 1 start Y, 2 X scale, 3 Y scale, 4 Y
            // offset. Empty or unparsable text, such as a lone "-" or two dots, leaves the
            // previous value in place.
            TextEdit _tmp = sender as TextEdit;
            float parsed;
            if(_tmp.Text!=string.Empty && float.TryParse(_tmp.Text, out parsed))
            {
                // The Tag is parsed as a double and compared with the integer cases; a Tag outside
                // 0 to 4 falls to default and changes nothing.
                double index = double.Parse(_tmp.Tag.ToString());
                switch (index)
                {
                    case 0:
                        xStartPoint = float.Parse(_tmp.Text);
                        break;
                    case 1:
                        yStartPoint = float.Parse(_tmp.Text);
                        break;
                    case 2:
                        xZoom = float.Parse(_tmp.Text);
                        break;
                    case 3:
                        yZoom = float.Parse(_tmp.Text);
                        break;
                    case 4:
                        yOffset = float.Parse(_tmp.Text);
                        break;
                    default: break;
                }
            }
        }
        /// <summary>
        /// 只允许输入数字，“.”和回车和BackSpace
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            //如果输入的不是数字键，也不是回车键、Backspace键，则取消该输入
            e.Handled = true;
            // Characters 10 (line feed) and 8 (backspace) always pass; every other key stays
            // blocked unless a check below lets it through.
            if (e.KeyChar == 10 || e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
            {
                // Only the box tagged "4", the Y offset, also accepts 45, the minus sign, so it is
                // the one value that can go negative; the others accept only digits 48 to 57 and
                // the dot 46.
                if (((sender as TextEdit).Tag.ToString()) == "4")
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || (e.KeyChar == 46) || (e.KeyChar == 45))
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || (e.KeyChar == 46))
                    {
                        e.Handled = false;
                    }
                }
            }
        }
        /// <summary>
        /// 绘制命令生算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBuildCommand_Click(object sender, EventArgs e)
        {
            // The memo is cleared first, so if the label spacing box fails to parse and the method
            // returns early, the memo stays empty even though the polyline text was built.
            txtCADCmd.Text = string.Empty;
            StringBuilder builder = new StringBuilder();
            double minX = 0.0, maxX = 0.0;
            double minY = 0.0, maxY = 0.0;
            double pMinX = 0, pMinY = 0;
            if (pnt3ds.Count != 0)
            {
                // "pl" starts one polyline whose vertices are the profile points, one "x,y" line
                // each.
                builder.Append("pl");
                for (int p = 0; p < pnt3ds.Count; p++)
                {
                    // X is the scaled and shifted distance along the profile; Y is elevation plus
                    // offset, then scaled and shifted. Example: interval 10, p 3, xZoom 2, start X
                    // 100 gives 160; Z 12.5, offset 0, yZoom 1, start Y 0 gives the line
                    // "160.00,12.50".
                    double cudis = p * interval;
                    GSOPoint3d pnt = pnt3ds[p];
                    //判断是否是入射点
                    bool isInCidencePoint = true;
                    
                    double ele = pnt.Z;
                    if (p == 0)
                    {
                        pMinX = cudis * xZoom + xStartPoint;
                        pMinY = (ele + yOffset) * yZoom + yStartPoint;
                    }

                    double cpMax = cudis * xZoom + xStartPoint;
                    // maxX and maxY start at 0, not at the first point, so a profile lying wholly
                    // below or left of zero leaves them at 0, and the axes are sized from that.
                    if (maxX < cpMax)
                    {
                        maxX = cpMax;
                    }
                    if (pMinX > cpMax)
                    {
                        pMinX = cpMax;
                    }

                    double CpMin = (ele + yOffset) * yZoom + yStartPoint;
                    if (maxY < CpMin)
                    {
                        maxY = CpMin;
                    }
                    if (pMinY > CpMin)
                    {
                        pMinY = CpMin;
                    }
                    string tmp = "\r\n" + cpMax.ToString("f2") + "," + CpMin.ToString("f2");
                    builder.Append(tmp);
                    
}
            }
            double dis;
            if (!double.TryParse(txtIDinterval.Text, out dis))
            {
                return;
            }
            // Tick spacing is a fifth of the label spacing, so labels fall on every fifth tick;
            // the default 50 gives ticks 10 apart. Text height is 2.5 for spacings above 25 up to
            // 50, 3.5 above 50 up to 100, and 1 otherwise.
            double cudisA = dis / 5;
            double cczoom = 1;
            if (dis > 25 && dis <= 50)
            {
                cczoom = 2.5;
            }
            else if (dis > 50 && dis <= 100)
            {
                cczoom = 3.5;
            }
            if (chkBuildXAxis.Checked)
            {

                // The tick count covers the span from start X to the rightmost point, plus one.
                // Example: maxX 160, start 100, tick spacing 10 gives 6 + 1 = 7 ticks (indices 0
                // to 6), and a baseline ending at 100 + 7 × 10 = 170, one spacing past the last
                // tick.
                int Axisline = (int)Math.Ceiling((maxX - xStartPoint) / cudisA)+1;
                // The blank line written here ends the profile polyline's point list before the
                // next command.
                builder.Append("\r\n\r\ndtexted\r\n1\r\n");
                builder.Append("pl\r\n" + xStartPoint.ToString("f2") + "," + yStartPoint.ToString("f2"));
                builder.Append("\r\n" + (xStartPoint + Axisline * cudisA).ToString() + "," + (yStartPoint).ToString("f2") + "\r\n");
                for (int 
                    i = 0; i < Axisline; i++)
                {
                    // Tick length is the label spacing truncated to an integer and divided by 10,
                    // at least 1, and doubled on index 0 and on every fifth tick; spacing 50 gives
                    // 5 and 10.
                    int xinterval = (int)dis / 10 <= 0 ? 1 : (int)dis / 10;
                    if (i == 0 || i % 5 == 0)
                    {
                        xinterval *= 2;
                    }
                    string jxpls = "\r\npl\r\n" + (xStartPoint + i * cudisA).ToString() + "," + yStartPoint.ToString("f2") + "\r\n" + (xStartPoint + i * cudisA).ToString() + "," + (Math.Floor((float)yStartPoint + xinterval)).ToString() + "\r\n";
                    builder.Append(jxpls);
                    // Labels go under every fifth tick except the origin, bottom-centred 5 units
                    // below start Y, and show i × spacing ÷ xZoom, the distance before X scaling:
                    // i 5, spacing 10, xZoom 2 gives 25.
                    if (i % 5 == 0&&i!=0)
                    {
                        string labelp = "\r\ntext\r\nJ\r\nBC\r\n" + (xStartPoint +  i * cudisA).ToString() + "," + (Math.Floor((float)yStartPoint - 5)).ToString() + "\r\n" + cczoom.ToString() + "\r\n0\r\n" + (i * cudisA / xZoom).ToString() + "\r\n";
                        builder.Append(labelp);
                    }
                }
            }
            if (chkBuildYAxis.Checked)
            {
                // Sized the same way from maxY, but this baseline stops at the last tick, (count −
                // 1) × spacing above the floored start Y, and the ticks point right from start X.
                int Axisline = (int)Math.Ceiling((maxY - yStartPoint) / cudisA)+1;
                builder.Append("\r\npl\r\n" + xStartPoint.ToString("f2") + "," + yStartPoint.ToString("f2"));
                builder.Append("\r\n" + xStartPoint.ToString("f2") + "," + (Math.Floor((float)yStartPoint) + (Axisline - 1) * cudisA).ToString() + "\r\n");
                for (int i = 0; i < Axisline; i++)
                {
                    int xinterval = (int)dis / 10 <= 0 ? 1 : (int)dis / 10;
                    if (i == 0 || i % 5 == 0)
                    {
                        xinterval *= 2;
                    }
                    string jxpls = "\r\npl\r\n" + xStartPoint.ToString() + "," + (Math.Floor(yStartPoint + i * cudisA)).ToString() + "\r\n" + (xStartPoint + xinterval).ToString() + "," + (Math.Floor(yStartPoint + i * cudisA)).ToString() + "\r\n";
                    builder.Append(jxpls);
                    // Unlike on the X axis, the origin tick is labelled too, centred 5 units left
                    // of start X.
                    if (i%5==0)
                    {
                        // The label leaves out yStartPoint, divides by yZoom and subtracts yOffset,
                        // so it shows the elevation before the profile points were shifted and scaled.
                        string labelp = "\r\ntext\r\nJ\r\nC\r\n" + (xStartPoint - 5).ToString() + "," + (Math.Floor(yStartPoint + i * cudisA)).ToString() + "\r\n" + cczoom.ToString() + "\r\n0\r\n" + (Math.Floor(i * cudisA / yZoom - yOffset)).ToString() + "\r\n";
                        builder.Append(labelp);
                    }
                }
                builder.Append("\r\n");
            }
            txtCADCmd.Text = builder.ToString();
        }
        /// <summary>
        /// 复制dwg命令窗口内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopyCmd_Click(object sender, EventArgs e)
        {
            // Copies whatever the memo holds, even if it was edited by hand after building, then
            // returns focus to the memo.
            System.Windows.Forms.Clipboard.SetDataObject(txtCADCmd.Text);
            txtCADCmd.Focus();
        }
        #endregion
        /// <summary>
        /// Planar distance: the X and Y differences are each multiplied by their own fixed factor
        /// before the Euclidean sum, and Z is ignored.
        /// </summary>
        private double GetPointsDistance(GSOPoint3d point1, GSOPoint3d point2)
        {
            double dis = 0;
            double perGeoLon = 87622;
            double perGeoLat = 111194;
            dis = Math.Sqrt(Math.Pow((point1.X - point2.X) * perGeoLon, 2) + Math.Pow((point1.Y - point2.Y) * perGeoLat, 2));
            return dis;
        }
    }
}
