using System;
using System.Text;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Scene;

namespace GarneVex.BasePlugin.Classes
{
    /// <summary>
    /// The place-name search page (search.html) laid over the globe, with a <see cref="SearchObjectForJs"/> bound as
    /// "searchObject" for the page's script.
    /// </summary>
    public class SearchWebView : TxWebView
    {
        public SearchWebView(string url, TxSceneControl sceneControl)
            : base(url, sceneControl, sceneControl.Width, sceneControl.Height)
        {
            OnBindObject(new SearchObjectForJs(this), "searchObject");
        }

        /// <summary>Takes the page off the globe.</summary>
        public void Remove()
        {
            Show = false;
            _globe.removeWidget(this);
        }
    }

    /// <summary>
    /// Object handed to the search page's script: searches go to <see cref="PointManager.DataSource"/>, their answer goes
    /// back to the page (setGeoRecommend, setPoiSearch) as Base64 of the UTF-8 JSON, and map work is passed to the main
    /// form's thread.
    /// </summary>
    public class SearchObjectForJs
    {
        private readonly TxWebView webView;

        public SearchObjectForJs(TxWebView webView)
        {
            this.webView = webView;
        }

        /// <summary>Suggestions for the typed keyword; the places are kept but not drawn.</summary>
        public void geoRecommend(string keyWord)
        {
            MapResponse data = PointManager.DataSource.GetGeoRecommend(keyWord);
            Send("setGeoRecommend", data);
            Invoke(() => PointManager.UpdatePointsCache(data, false));
        }

        /// <summary>The places found are listed by the page, drawn and flown to.</summary>
        public void poiSearch(string keyWord, int page = 1, int limit = 10, bool isPage = false)
        {
            MapResponse data = PointManager.DataSource.GetPoiSearchResult(keyWord, page, limit, isPage);
            Send("setPoiSearch", data);
            Invoke(() => PointManager.UpdatePointsCache(data, true));
        }

        public void click(string id)
        {
            Invoke(() => PointManager.ClickPoint(id));
        }

        public void doubleClick(string id)
        {
            Invoke(() => PointManager.DoubleClickPoint(id));
        }

        public void collect(string id)
        {
            Invoke(() => PointManager.CollectPoint(id));
        }

        public void clearSearch()
        {
            Invoke(() => PointManager.ClearSearch());
        }

        private void Send(string function, MapResponse data)
        {
            string json = JsonHelp.ObjectToJson(data);
            webView.ExecuteJavaScriptAsync(function + "('" + Convert.ToBase64String(Encoding.UTF8.GetBytes(json)) + "')");
        }

        private static void Invoke(Action action)
        {
            VelviVio.Instance.MainForm.InvokeTask(action);
        }
    }
}
