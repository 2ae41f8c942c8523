/*
 * Bridges a CefSharp page and the BIM bookmark list. The page calls the public lower-case methods,
 * which look up a book (and a node) by Id, change the shared BIMBooks list, and usually push the
 * whole list back with LoadData before writing it to disk through BIMFeatureManager.SaveBIMBooks.
 * Init must run after Browser is set; it hooks page loading so every finished load re-sends the
 * list. Playing a book runs its nodes through a TimeLine whose events mark the current node on the
 * page. Adding or editing a node opens FrmBimFeatureEdit over the globe, and the save happens in
 * that form's callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using Newtonsoft.Json;
using GarneVex.BasePlugin.Forms.BIM;
using GarneVex.CommonTools;
using DalnoLin.CommonTools.TaskCyc;
using GarneVex.Controls.FormBase;
using GarneVex.Core;

namespace GarneVex.BasePlugin.Classes.BIM
{
    public class BIMBookCefCallback
    {
        /// <summary>
        /// Resolved from the application singleton on every access, so it follows whatever main
        /// form is current at the time.
        /// </summary>
        IFormMain formMain
        {
            get { return VelviVio.Instance.MainForm; }
        }

        Core.Scene.TxSceneControl _globe
        {
            get { return formMain.GlobeControl; }
        }

        public ChromiumWebBrowser Browser { get; set; }

        public List<BIMBook> BIMBooks { get; set; }

        /// <summary>
        /// When GetBIMBooks returns a list it loaded, this class and BIMFeatureManager share one
        /// instance, so edits made here are what SaveAs writes; with no saved file a fresh empty
        /// list is used instead.
        /// </summary>
        public void Init()
        {
            Browser.LoadingStateChanged += Browser_LoadingStateChanged;
            BIMBooks = BIMFeatureManager.GetBIMBooks()??new List<BIMBook>();
        }

        private void Browser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            //页面加载完成
            if (!e.IsLoading)
            {
                // Fires for every navigation or reload that finishes, so the page receives the
                // current list again each time.
                LoadData();
            }
        }

        public void ExecuteBrowser(string methStr)
        {
            // The null-conditional guards only Browser; the script is queued asynchronously and
            // its result is not awaited.
            Browser?.GetBrowser().MainFrame.ExecuteJavaScriptAsync(methStr);
        }

        public void LoadData()
        {
            string clusterData = JsonHelp.ObjectToJson(BIMBooks);
            // The JSON is passed as one JavaScript string: JsonConvert.ToString with a
            // single-quote delimiter escapes quotes and backslashes, so a name containing an
            // apostrophe still yields a valid setBookList('...') call.
            ExecuteBrowser($"setBookList({JsonConvert.ToString(clusterData, '\'')})");
        }

        #region 书签视频播放

        //播放
        public void play(int id)
        {
            // An unknown id does nothing. Nodes go to the timeline in their list order, not sorted
            // by Index; each BIMTimeNode waits its node's DelyTime and then applies that node's
            // visibility.
            var book = BIMBooks.Where(o => o.Id == id).FirstOrDefault();
            if (book != null)
            {
                var timeLine = new DalnoLin.CommonTools.TaskCyc.TimeLine();
                
                var timeNodes = book.BIMNodes.Select(o=>new BIMTimeNode(o, book));
                timeLine.TimeNodes = timeNodes.ToList<DalnoLin.CommonTools.TaskCyc.ITimeNode>();
                // A new TimeLine and handler are created per call, so each play drives its own
                // sequence.
                timeLine.ProcessEvent += Tl_ProcessEvent;
                timeLine.Start();
            }
        }

        private void Tl_ProcessEvent(object sender, TimeNodeEventArgs e)
        {
            var binNode = e.Node as BIMTimeNode;
            // Only two integer ids are sent, so the text is put between single quotes without the
            // escaping that LoadData applies.
            var clusterData = JsonHelp.ObjectToJson(new {bookId=binNode.BIMBook.Id,nodeId= binNode.BIMNode.Id});
            ExecuteBrowser($"setBookNodeSelected('{clusterData}')");
        }

        #region 书签

        //添加书签
        public void addBook()
        {
            var book =new BIMBook();
            // Index and Id are each the current maximum plus one, or 1 for an empty list; for
            // example, ids 1 and 4 give 5. Because the maximum is used, removing the book with the
            // top id lets the next add take that id again. Index also drives the default name,
            // e.g. BIM书签5.
            var index = BIMBooks.Count>0? BIMBooks.Max(o=>o.Index)+1:1;
            book.Index = index;

            var id = BIMBooks.Count > 0 ? BIMBooks.Max(o => o.Id)+1 : 1;
            book.Id=id;
            book.Name=$"BIM书签{book.Index}";
            BIMBooks.Add(book);
            LoadData();
            BIMFeatureManager.SaveBIMBooks(BIMBooks);

        }

        //重命名
        public void reNameBook(int id, string name)
        {
            var book = BIMBooks.Where(o => o.Id == id).FirstOrDefault();
            if (book != null)
            {
                // Saves without LoadData, so the list is not re-sent to the page.
                book.Name = name;
                BIMFeatureManager.SaveBIMBooks(BIMBooks);
            }
        }

        //复制
        public void copy(int id)
        {
            var book = BIMBooks.Where(o => o.Id == id).FirstOrDefault();
            if (book!=null)
            {
                // Only Index and Id are changed on the clone, and both are computed before it is
                // added to the list.
                var newBook=book.Clone();
                newBook.Index = BIMBooks.Count > 0 ? BIMBooks.Max(o => o.Index) + 1 : 1;
                newBook.Id= BIMBooks.Count > 0 ? BIMBooks.Max(o => o.Id) + 1 : 1;
                BIMBooks.Add(newBook);
                LoadData();
                BIMFeatureManager.SaveBIMBooks(BIMBooks);
            }
        }


        //删除书签
        public void delete(int id)
        {
            var book = BIMBooks.Where(o => o.Id == id).FirstOrDefault();

            if (book != null)
            {
                // The remaining books keep their Id and Index; gaps are not closed.
                BIMBooks.Remove(book);
                LoadData();
                BIMFeatureManager.SaveBIMBooks(BIMBooks);
            }
        }


        #endregion

        #region 节点

        //添加节点
        public void addBookNode(int bookId,int delyTime)
        {
            var book = BIMBooks.Where(o => o.Id == bookId).FirstOrDefault();
            if (book != null)
            {
                // Nodes are numbered per book with the same max-plus-one rule, so node ids repeat
                // across books and are unique only together with bookId.
                var node = new BIMNode();
                var index = book.BIMNodes.Count > 0 ? book.BIMNodes.Max(o => o.Index) + 1 : 1;
                node.Index =index;
                var id = book.BIMNodes.Count > 0 ? book.BIMNodes.Max(o => o.Id) + 1 : 1;
                node.Id = id;
                node.Name = $"节点{node.Index}";
                node.DelyTime = delyTime;
                // The node joins the book before the dialog opens, so it is already in BIMBooks
                // when the callback saves.
                book.BIMNodes.Add(node);
                var layers=BIMFeatureManager.GetBIMLayer();
                List<BIMFeature> bIMFeatures = new List<BIMFeature>();
                // For every model layer the feature tree is read fresh with default checks. The
                // same BIMFeature objects go into both the dialog's tree and the node's BIMLayer,
                // so checks made in the dialog land on the node's layers.
                foreach (var item in layers)
                {
                    BIMFeature bIMFeature=new BIMFeature(); 
                    bIMFeature.Name = item.NodeCaption;
                    // The index file sits in an info folder beside the layer's data file; for
                    // example, a DataPath of dir\data.json gives dir/info/index.json.
                    var fileName = Path.GetDirectoryName(item.DataPath) + $"/info/index.json";
                    var children = BIMFeatureManager.GetBIMFeatures(fileName, item);
                    bIMFeature.BIMFeatures.AddRange(children);
                    bIMFeatures.Add(bIMFeature);

                    BIMLayer bIMLayer = new BIMLayer();
                    bIMLayer.LayerId = item.Id;
                    bIMLayer.BIMFeatures = children;
                    node.BIMLayers.Add(bIMLayer);
                }

               
                var _clientFrm = new
                          FrmBimFeatureEdit(
                          bIMFeatures , 
                          () => {

                              // Runs from the dialog; the node's layers reach the file here, not
                              // when the dialog opens.
                              node.BIMLayers.ForEach(bIM => {
                                  bIM.SetDbVisible();
                              });


                              LoadData();
                              BIMFeatureManager.SaveBIMBooks(BIMBooks);
                          });
                _clientFrm.FrmShow(_globe, EnumLocation.Center);
            }

        }


        //延迟时间
        public void setDelyTime(int id, int delyTime,int bookId)
        {
            var book = BIMBooks.Where(o => o.Id == bookId).FirstOrDefault();
            if (book != null)
            {
                var node = book.BIMNodes.Where(o => o.Id == id).FirstOrDefault();
                if (node != null)
                {
                    // Saves without re-sending the list to the page; the node id is looked up only
                    // within the given book.
                    node.DelyTime = delyTime;
                    BIMFeatureManager.SaveBIMBooks(BIMBooks);
                }
            }

        }

        //重置位置
        public void refresh(int id,int bookid)
        {
            var book = BIMBooks.Where(o => o.Id== bookid).FirstOrDefault();
            if (book != null)

            {
                var node = book.BIMNodes.Where(o => o.Id == id).FirstOrDefault();
                if (node != null)
                {
                   // Reapplies the node's stored visibility to the scene; nothing is saved or sent
                   // to the page.
                   node.SetVisible();
                }
            }
        }

        //编辑
        public void edit(int id, int bookid)
        {
            var book = BIMBooks.Where(o => o.Id == bookid).FirstOrDefault();
            if (book != null)
            {
                var bookNode = book.BIMNodes.Where(o => o.Id == id).FirstOrDefault();
                if (bookNode != null)
                {
                    // Builds the same tree as addBookNode, but the node's existing layer is passed
                    // to GetBIMFeatures so its stored visibility replaces the default check.
                    var layers = BIMFeatureManager.GetBIMLayer();
                    List<BIMFeature> bIMFeatures = new List<BIMFeature>();
                    foreach (var item in layers)
                    {
                        var bimlayer = bookNode.BIMLayers.Where(o => o.LayerId == item.Id).FirstOrDefault();

                        BIMFeature bIMFeature = new BIMFeature();
                        bIMFeature.Name = item.NodeCaption;
                        var fileName = Path.GetDirectoryName(item.DataPath) + $"/info/index.json";
                        var children = BIMFeatureManager.GetBIMFeatures(fileName, item, bimlayer);
                        bIMFeature.BIMFeatures.AddRange(children);
                        bIMFeatures.Add(bIMFeature);
                        // A layer the node already has gets the freshly read features, and a layer
                        // that has appeared in the scene since gets a new BIMLayer. Layers the
                        // node holds that are no longer found are left untouched.
                        if (bimlayer != null)
                        {
                            bimlayer.BIMFeatures = children;
                        }
                        else
                        {
                            BIMLayer bIMLayer = new BIMLayer();
                            bIMLayer.LayerId = item.Id;
                            bIMLayer.BIMFeatures = children;
                            bookNode.BIMLayers.Add(bIMLayer);
                        }
                        
                    }


                    var _clientFrm = new
                              FrmBimFeatureEdit(
                              bIMFeatures,
                              () => {

                                  bookNode.BIMLayers.ForEach(bIM => {
                                      bIM.SetDbVisible();
                                  });


                                  LoadData();
                                  BIMFeatureManager.SaveBIMBooks(BIMBooks);
                              });
                    _clientFrm.FrmShow(_globe, EnumLocation.Center);
                }
            }
        }

        //重命名
        public void reNameBookNode(int id, string name,int bookid)
        {
            var book = BIMBooks.Where(o => o.Id == bookid).FirstOrDefault();
            if (book != null)
            {
                var bookNode = book.BIMNodes.Where(o => o.Id == id).FirstOrDefault();
                if (bookNode != null)
                {
                    bookNode.Name = name;
                    BIMFeatureManager.SaveBIMBooks(BIMBooks);
                }
            }
        }


        //复制
        public void copyBookNode(int id,int bookid)
        {
            var book = BIMBooks.Where(o => o.Id == bookid).FirstOrDefault();
            if (book != null)
            {
                var bookNode = book.BIMNodes.Where(o => o.Id == id).FirstOrDefault();
                if (bookNode != null)
                {
                    // Only Index and Id are changed on the clone, using the per-book max-plus-one
                    // rule.
                    var newNode = bookNode.Clone();
                    newNode.Index = book.BIMNodes.Count > 0 ? book.BIMNodes.Max(o => o.Index) + 1 : 1;
                    newNode.Id = book.BIMNodes.Count > 0 ? book.BIMNodes.Max(o => o.Id) + 1 : 1;
                    book.BIMNodes.Add(newNode);
                    LoadData();
                    BIMFeatureManager.SaveBIMBooks(BIMBooks);
                }
            }
        }


        //删除
        public void deleteBookNode(int id, int bookid)
        {
            var book = BIMBooks.Where(o => o.Id == bookid).FirstOrDefault();
            if (book != null)
            {
                var bookNode = book.BIMNodes.Where(o => o.Id == id).FirstOrDefault();
                if (bookNode != null)
                {
                    book.BIMNodes.Remove(bookNode);
                    LoadData();
                    BIMFeatureManager.SaveBIMBooks(BIMBooks);
                }
            }
        }



        #endregion


        #endregion
    }
}
