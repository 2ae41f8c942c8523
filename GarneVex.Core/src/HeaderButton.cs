/*
 * Describes a header button as a plain data holder whose Id is a new GUID string fixed when the
 * object is created, so distinct instances get distinct Ids. BtnClick and BtnUnChecked let the
 * hosting UI raise Click and UnChecked with this button as sender; neither method changes
 * IsChecked.
 */
using System;
using System.Drawing;

namespace GarneVex.Core
{
    public class HeaderButton
    {
        public bool IsChecked { get; set; } = false;
        private string _id = Guid.NewGuid().ToString();
        public string Id { get { return _id; } }
        public string Caption { get; set; }
        public string ImageUri { get; set; }
        public Image Image { get; set; }
        public HorImageLocation ImageLocation { get; set; }
        public string ToolTip { get; set; }
        public bool UseCaption { get; set; } 
        public BtnStyle Style { get; set; }

        public object Data { get; set; }

        public int Index { get; set; }

        public void BtnClick()
        {
            Click?.Invoke(this, new EventArgs());
        }
        public event EventHandler<EventArgs> Click;

        public void BtnUnChecked()
        {
            UnChecked?.Invoke(this, new EventArgs());
        }
        public event EventHandler<EventArgs> UnChecked;


    }

    
}
