using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.MouseAction;

namespace GarneVex.Core.Scene
{
    /// <summary>
    /// The program's globe control: the engine's SceneControl with what the program adds on top of
    /// it — the layer tree it loads data into, the mouse modes, key actions, the text that follows
    /// the mouse, feature highlighting and box selection, the scene logo image and the shared
    /// overlay, pit and memory layers that layer nodes hand to the engine.
    /// </summary>
    public partial class TxSceneControl : SceneControl
    {
        private readonly Label _mouseTextLabel;
        private int _mouseTextOffset = 10;

        public TxSceneControl()
        {
            OverlayImageryCollection = new OverlayImageryCollection();
            OverlayModel = new OverlayModelCollection();
            OverlayObModel = new OverlayModelCollection();
            PitCollectionOnModel = new PitCollection();
            PitCollectionOnTerrain = new PitCollection();

            // Temporary features (hints, pick markers) go to this layer; it is in the scene but
            // never in the layer tree.
            MeneryLayer = new FeatureLayer();
            MeneryLayer.Editable = true;
            MeneryLayer.Selectable = false;
            Scene.Layers.Add(MeneryLayer);

            Scene.Layers.LayerAddedEvent += Layers_LayerAddedEvent;

            _mouseTextLabel = new Label
            {
                AutoSize = true,
                Visible = false,
                BackColor = Color.FromArgb(64, 64, 64),
                ForeColor = Color.White,
                Padding = new Padding(2)
            };
            Controls.Add(_mouseTextLabel);
            // A pointer that lands on the text (a quick move) pushes it on, so the next click reaches the globe.
            _mouseTextLabel.MouseMove += (s, e) => PlaceMouseText(new Point(_mouseTextLabel.Left + e.X, _mouseTextLabel.Top + e.Y));
        }

        /// <summary>
        /// The layer tree the control loads data into (set by the main window).
        /// </summary>
        public ITxTree TreeView { get; set; }

        /// <summary>
        /// True once the control has been created and shown.
        /// </summary>
        public bool IsLoaded { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            IsLoaded = true;
        }

        #region 共享集合

        /// <summary>Imagery draped over 3D tiles models.</summary>
        public OverlayImageryCollection OverlayImageryCollection { get; private set; }

        /// <summary>Models that are overlaid (fused) with the other models.</summary>
        public OverlayModelCollection OverlayModel { get; private set; }

        /// <summary>Oblique photography models overlaid with flat terrain layers.</summary>
        public OverlayModelCollection OverlayObModel { get; private set; }

        /// <summary>Pits dug into models.</summary>
        public PitCollection PitCollectionOnModel { get; private set; }

        /// <summary>Pits dug into the terrain.</summary>
        public PitCollection PitCollectionOnTerrain { get; private set; }

        /// <summary>The scene layer for temporary features.</summary>
        public FeatureLayer MeneryLayer { get; private set; }

        #endregion

        #region 鼠标跟随文字

        /// <summary>
        /// Shows the text beside the mouse pointer, offset pixels right and below it; an empty text
        /// hides it.
        /// </summary>
        public void SetMouseText(string text, int offset = 10)
        {
            _mouseTextOffset = offset;
            if (string.IsNullOrEmpty(text))
            {
                _mouseTextLabel.Visible = false;
                _mouseTextLabel.Text = string.Empty;
                return;
            }
            _mouseTextLabel.Text = text;
            PlaceMouseText(PointToClient(Control.MousePosition));
            _mouseTextLabel.Visible = true;
            _mouseTextLabel.BringToFront();
        }

        private void PlaceMouseText(Point mouse)
        {
            _mouseTextLabel.Location = new Point(mouse.X + _mouseTextOffset, mouse.Y + _mouseTextOffset);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_mouseTextLabel.Visible)
            {
                PlaceMouseText(e.Location);
            }
            base.OnMouseMove(e);
        }

        #endregion

        #region 鼠标动作

        /// <summary>
        /// The mouse mode in use, or null when none is.
        /// </summary>
        public IMouse CurrentAction { get; private set; }

        /// <summary>
        /// Ends the current mouse mode and starts the one registered for action. The finish action
        /// receives what the mode picked or drew; the over action runs when the mode is cancelled.
        /// With stageTip the text is shown only until the first vertex is placed.
        /// </summary>
        public void SetAction(EnumMouseAction action, Action<MouseActionEventArgs> finishAction = null,
            string mouseText = "", Action overAction = null, bool stageTip = false)
        {
            CancelCurrentAction();
            IMouse mouse = Mouse.GetTxAction(action);
            if (mouse == null)
            {
                return;
            }
            if (stageTip && mouse is Mouse stageMouse)
            {
                stageMouse.EnableStageTip(mouseText);
            }
            CurrentAction = mouse;
            mouse.Set(this, finishAction, mouseText, overAction);
        }

        /// <summary>
        /// Returns to the default mouse mode (selecting objects).
        /// </summary>
        public void SetDefaultCur()
        {
            SetAction(EnumMouseAction.DefaultMouse);
        }

        /// <summary>
        /// Ends the current mouse mode, leaving the view to pan and rotate only.
        /// </summary>
        public void CancelAction()
        {
            CancelCurrentAction();
            Action = ActionType.ActionView;
        }

        private void CancelCurrentAction()
        {
            IMouse current = CurrentAction;
            CurrentAction = null;
            current?.Cancel();
            SetMouseText(string.Empty);
            ClearDrawFinishedIdle();
        }

        #endregion

        #region 绘制状态

        private bool _drawFinishedIdle;
        private bool _drawUndoDoneForCurrentZ;

        /// <summary>
        /// A drawing was finished and no new vertex has been placed since.
        /// </summary>
        public void MarkDrawFinishedIdle()
        {
            _drawFinishedIdle = true;
        }

        /// <summary>
        /// A vertex was placed, so a drawing is in progress again.
        /// </summary>
        public void ClearDrawFinishedIdle()
        {
            _drawFinishedIdle = false;
        }

        /// <summary>
        /// Takes back the last vertex of the line or polygon being drawn. After a drawing has been
        /// finished there is nothing to take back.
        /// </summary>
        public void EditorUndo()
        {
            if (_drawFinishedIdle)
            {
                return;
            }
            if (PolylineEditor.EditingFeature != null)
            {
                PolylineEditor.Undo();
            }
            else if (PolygonEditor.EditingFeature != null)
            {
                PolygonEditor.Undo();
            }
            else
            {
                return;
            }
            (CurrentAction as Mouse)?.OnEditorUndo();
        }

        /// <summary>
        /// True once when the control itself already took back a vertex for the Ctrl+Z being
        /// released, so the main window does not take back a second one.
        /// </summary>
        public bool ConsumeDrawUndoDoneForCurrentZ()
        {
            bool done = _drawUndoDoneForCurrentZ;
            _drawUndoDoneForCurrentZ = false;
            return done;
        }

        #endregion

        #region 临时捕捉

        private bool _tempSnapOn;
        private bool _tempSnapOffPending;
        private bool _snapBeforeTemp;

        /// <summary>
        /// Called on a timer: once the focus has left the globe (the user works elsewhere in the
        /// window), snapping that was turned on temporarily is turned off again. (Nothing in the
        /// program turns temporary snapping on at present, so this finds it off.)
        /// </summary>
        public void PollTempSnap()
        {
            if (!_tempSnapOn)
            {
                return;
            }
            if (ContainsFocus)
            {
                _tempSnapOffPending = false;
                return;
            }
            if (!_tempSnapOffPending)
            {
                // One more tick before turning it off, so Ctrl+Z pressed meanwhile can keep it.
                _tempSnapOffPending = true;
                return;
            }
            PolylineEditor.UseSnapping = _snapBeforeTemp;
            PolygonEditor.UseSnapping = _snapBeforeTemp;
            _tempSnapOn = false;
            _tempSnapOffPending = false;
        }

        /// <summary>
        /// Keeps temporary snapping on (Ctrl+Z undoes a vertex of the same drawing).
        /// </summary>
        public void CancelPendingTempSnapOff()
        {
            _tempSnapOffPending = false;
        }

        #endregion

        #region 按键动作

        private readonly Dictionary<string, KeyAction> _keyActions = new Dictionary<string, KeyAction>();

        /// <summary>
        /// Runs act when keyCode is pressed on the globe; returns the key to unregister it with.
        /// </summary>
        public string RegisterKeyAction(Keys keyCode, Action<PreviewKeyDownEventArgs> act)
        {
            var keyAction = new KeyAction { Action = act, KeyCode = keyCode };
            _keyActions.Add(keyAction.Key, keyAction);
            return keyAction.Key;
        }

        public void UnRegisterKeyAction(string key)
        {
            if (!string.IsNullOrEmpty(key))
            {
                _keyActions.Remove(key);
            }
        }

        /// <summary>
        /// Registered key actions run instead of the control's own key handling. Ctrl+Z takes back
        /// a vertex of the drawing in progress.
        /// </summary>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            var actions = _keyActions.Values
                .Where(o => o.Control == e.Control && o.Shift == e.Shift && o.KeyCode == e.KeyCode)
                .ToList();
            if (actions.Count > 0)
            {
                foreach (var action in actions)
                {
                    action.Action?.Invoke(e);
                }
                return;
            }

            if (e.Control && e.KeyCode == Keys.Z)
            {
                _drawUndoDoneForCurrentZ = PolylineEditor.EditingFeature != null || PolygonEditor.EditingFeature != null;
                EditorUndo();
            }
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Whether the keyboard moves the camera.
        /// </summary>
        public bool KeyBoradRoamingEnable { get; set; } = true;

        #endregion

        #region 高亮与框选

        private Feature _highLightFeature;
        private readonly List<Feature> _boxSelectedFeatures = new List<Feature>();

        /// <summary>
        /// The one feature shown highlighted; setting another takes the highlight off the previous.
        /// </summary>
        public Feature HighLightFeature
        {
            get { return _highLightFeature; }
            set
            {
                if (ReferenceEquals(_highLightFeature, value))
                {
                    return;
                }
                if (_highLightFeature != null && !_boxSelectedFeatures.Contains(_highLightFeature))
                {
                    _highLightFeature.Highlight = false;
                }
                _highLightFeature = value;
                if (value != null)
                {
                    value.Highlight = true;
                }
            }
        }

        public void SetFeatureHighLight(Feature feature)
        {
            HighLightFeature = feature;
        }

        public void ClearFeatureHighLight()
        {
            HighLightFeature = null;
        }

        /// <summary>
        /// Whether a pick highlights the picked feature.
        /// </summary>
        public bool IsTriggerPickHighlight { get; set; } = true;

        /// <summary>
        /// Whether a pick raises FeatureMouseClick.
        /// </summary>
        public bool IsTriggerFeatureMouseClick { get; set; } = true;

        /// <summary>
        /// A feature was clicked in a picking mouse mode.
        /// </summary>
        public event EventHandler<MouseActionEventArgs> FeatureMouseClick;

        /// <summary>
        /// Called by the mouse modes with what a click picked (on the UI thread).
        /// </summary>
        public void OnFeaturePicked(MouseActionEventArgs args)
        {
            if (args == null)
            {
                return;
            }
            if (IsTriggerPickHighlight)
            {
                HighLightFeature = args.Feature;
            }
            if (IsTriggerFeatureMouseClick && args.Feature != null)
            {
                FeatureMouseClick?.Invoke(this, args);
            }
        }

        public bool HasBoxSelection => _boxSelectedFeatures.Count > 0;

        /// <summary>
        /// Highlights the features selected with a box, replacing the previous box selection.
        /// </summary>
        public void SetBoxSelectedFeatures(IEnumerable<Feature> features)
        {
            ClearBoxSelection();
            if (features == null)
            {
                return;
            }
            foreach (var feature in features)
            {
                if (feature == null || _boxSelectedFeatures.Contains(feature))
                {
                    continue;
                }
                feature.Highlight = true;
                _boxSelectedFeatures.Add(feature);
            }
        }

        public void ClearBoxSelection()
        {
            foreach (var feature in _boxSelectedFeatures)
            {
                if (!ReferenceEquals(feature, _highLightFeature))
                {
                    feature.Highlight = false;
                }
            }
            _boxSelectedFeatures.Clear();
        }

        #endregion

        #region 视图

        /// <summary>
        /// Moves the camera to the viewpoint over duration seconds.
        /// </summary>
        public void SetViewPoint(Viewpoint viewpoint, double duration)
        {
            if (viewpoint != null)
            {
                GlobeManipulator.FlyTo(viewpoint, duration);
            }
        }

        private bool _txTopViewFixed;

        /// <summary>
        /// Raised when TxTopViewFixed changes.
        /// </summary>
        public event EventHandler TopViewFixedChanged;

        /// <summary>
        /// Locks the camera looking straight down; turning it on turns the current view to look
        /// straight down at the same point.
        /// </summary>
        public bool TxTopViewFixed
        {
            get { return _txTopViewFixed; }
            set
            {
                if (_txTopViewFixed == value)
                {
                    return;
                }
                _txTopViewFixed = value;
                if (value)
                {
                    Viewpoint current = GlobeManipulator.Viewpoint;
                    if (current != null)
                    {
                        GlobeManipulator.FlyTo(new Viewpoint(current.Name, current.FocalPoint, current.Heading, -90.0, current.Range), 0.0);
                    }
                }
                TopViewFixedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The image shown over the scene (project logo), or null before one is set.
        /// </summary>
        public ImageWidget SceneImage { get; private set; }

        private bool _sceneImageVisible = true;

        public void SetSceneImage(Image image)
        {
            if (image == null)
            {
                if (SceneImage != null)
                {
                    removeWidget(SceneImage);
                    SceneImage = null;
                }
                return;
            }
            if (SceneImage == null)
            {
                SceneImage = new ImageWidget(image);
                SceneImage.Show = _sceneImageVisible;
                AddWidget(SceneImage);
            }
            else
            {
                SceneImage.Image = image;
            }
        }

        public void SetSceneImageVisible(bool visible)
        {
            _sceneImageVisible = visible;
            if (SceneImage != null)
            {
                SceneImage.Show = visible;
            }
        }

        #endregion

        private void Layers_LayerAddedEvent(LayerAddedEventArgs e)
        {
            AfterAddLayerEvent?.Invoke(this, e);
        }

        /// <summary>
        /// Raised after a layer is added to the scene.
        /// </summary>
        public event EventHandler<LayerAddedEventArgs> AfterAddLayerEvent;
    }
}
