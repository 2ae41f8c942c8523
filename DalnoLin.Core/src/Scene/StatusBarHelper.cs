/*
 * Configures the globe's status bar from one static dictionary of items. Init builds the
 * dictionary of eight items once. On every call it then pushes the items, a 10-point font style
 * and a refresh to the globe. SetTextVisible changes one item's flag and reruns Init to apply it;
 * GetTextVisible reads the flag back.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System.Collections.Generic;
using System.Linq;

namespace DalnoLin.Core.Scene
{
    public class StatusBarHelper
    {
        /// <summary>
        /// This field is read from MainForm when the class is first used, so the main form and its
        /// globe control must exist by then.
        /// </summary>
        private static GSOGlobeControl globeControl = GarneVex.Instance.MainForm.GlobeControl;
        public static Dictionary<EnumStatusBarItemType, GSOStatusBarItem> dicStatusBarItems;

        public static void Init()
        {
            if (dicStatusBarItems == null)
            {
                dicStatusBarItems = new Dictionary<EnumStatusBarItemType, GSOStatusBarItem>();
                // The third argument is the initial visibility: the longitude, render and
                // data-manager items start hidden, and the other five are shown.
                addItem(EnumStatusBarItemType.sbitEyeHeight, EnumStatusBarItemAlignType.sbiatLeft,true);
                addItem(EnumStatusBarItemType.sbitLon, EnumStatusBarItemAlignType.sbiatLeft,false);
                addItem(EnumStatusBarItemType.sbitLat, EnumStatusBarItemAlignType.sbiatLeft,true);
                addItem(EnumStatusBarItemType.sbitScale, EnumStatusBarItemAlignType.sbiatRight,true);
                addItem(EnumStatusBarItemType.sbitFPS, EnumStatusBarItemAlignType.sbiatRight,true);
                addItem(EnumStatusBarItemType.sbitRender, EnumStatusBarItemAlignType.sbiatRight,false);
                addItem(EnumStatusBarItemType.sbitDataMgr, EnumStatusBarItemAlignType.sbiatRight,false);
                addItem(EnumStatusBarItemType.sbitDownload, EnumStatusBarItemAlignType.sbiatRight,true);
            }

            // The whole item array is reassigned on each call so that changed flags are handed to
            // the globe again.
            globeControl.Globe.StatusBar.StatusBarItems = dicStatusBarItems.Values.ToArray();

            globeControl.Globe.StatusBar.TextStyle = new GSOTextStyle()
            {
                FontName = "微软雅黑",
                FontSize = 10,
            };
            globeControl.Refresh();
        }


        public static void addItem(EnumStatusBarItemType type, EnumStatusBarItemAlignType alignType, bool visible)
        {
            GSOStatusBarItem item = new GSOStatusBarItem(type);
            item.Visible = visible;
            item.AlignType = alignType;
            // For a duplicate type the first item stays, and the newly built one is discarded.
            if (!dicStatusBarItems.ContainsKey(type))
            {
                dicStatusBarItems.Add(type, item);
            }
        }

        public static void SetTextVisible(EnumStatusBarItemType type, bool visible)
        {
            if (dicStatusBarItems != null && dicStatusBarItems.ContainsKey(type))
            {
                dicStatusBarItems[type].Visible = visible;
                // Rerunning Init does not rebuild the dictionary, because it already exists; it
                // only reapplies the items, the style and the refresh.
                Init();
            }
        }

        public static bool GetTextVisible(EnumStatusBarItemType type)
        {
            // Init must have run first, because the dictionary is null until then.
            if (!dicStatusBarItems.ContainsKey(type))
                return false;
            else
                return dicStatusBarItems[type].Visible;
        }
    }
}
