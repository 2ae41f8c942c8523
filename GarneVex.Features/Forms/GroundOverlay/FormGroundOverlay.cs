/*
 * Lets the user place a new image on the globe as a terrain-clamped rectangle, or edit an existing
 * one, with controls for name, transparency and size in metres. In create mode it builds a
 * temporary feature in the scene's memory layer and hands it to the globe's rectangle editor. In
 * edit mode it snapshots an existing feature and edits it in place. Two hosted mode controls reach
 * the shared overlay feature through delegates. Size and transparency edits reach the feature
 * through 150 ms debounce timers, and editor geometry changes flow back into the text boxes under
 * suppression flags that stop feedback loops. OK commits the feature only for a sufficient licence
 * tier; closing any other way deletes the preview or restores the snapshot.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DalnoLin.Controls;
using DalnoLin.Data;
using DalnoLin.Scene;
using DalnoLin.Utility;
using GarneVex.CommonTools;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class;
using GarneVex.Features.Properties;
using GarneVex.Features.UserControl;
using Path = System.IO.Path;

namespace GarneVex.Features.Forms.GroundOverlay;

public partial class FormGroundOverlay : XtraFormBase
{
	
	private PanelControl panelControlBody;
		private PictureEdit picThumbnail;

		private LabelControl lblName;

		private TextEdit txtName;

		private LabelControl lblOpacity;

		private ZoomTrackBarControl trackOpacity;

		private TextEdit txtOpacity;

		private LabelControl lblOpacityUnit;

		private PanelControl panelModeHost;

		private GroupControl groupControlSize;

		private LabelControl lblLength;

		private TextEdit txtLength;

		private LabelControl lblLengthUnit;

		private LabelControl lblWidth;

		private TextEdit txtWidth;

		private LabelControl lblWidthUnit;

		private LabelControl lblLockAspect;

		private ToggleSwitch toggleLockAspect;

		private PanelControl panelControlFooter;

		private SeparatorControl separatorControl1;

		private SimpleButton btnPickMode;

		private SimpleButton btnOk;

		private SimpleButton btnCancel;

		private IContainer components;

		/// <summary>
		/// Source file of the current image. The material gets its own stream-loaded copy from this
		/// path, and the path is replaced when another image is picked from the popup.
		/// </summary>
		private string _imagePath;

		private readonly GarneVex.Core.Scene.TxSceneControl _globe;

		/// <summary>
		/// True only when built from an existing node. Decides whether closing without OK restores
		/// the snapshot or deletes the preview.
		/// </summary>
		private readonly bool _isEditMode;

		/// <summary>
		/// Tree node whose caption and layer are saved when an edit is confirmed.
		/// </summary>
		private readonly TxFeature _editNode;

		/// <summary>
		/// Drop location for a new overlay; when null, ApplyDefaultBounds centres on the view's
		/// focal point.
		/// </summary>
		private readonly GeoPoint? _defaultCenter;

		/// <summary>
		/// Feature shown and edited in the scene. It is replaced whenever AddTempOverlay rebuilds
		/// the preview and is cleared after OK. The mode controls read it through delegates so they
		/// always see the current instance.
		/// </summary>
		private Feature _overlayFeature;

		/// <summary>
		/// Edit-mode snapshot taken by LoadFromFeature and written back by RestoreEditSnapshot on
		/// cancel.
		/// </summary>
		private string _originalName;

		private Color _originalMaterialColor;

		/// <summary>
		/// Cloned material image for the snapshot. Every disposal path checks against it so the
		/// snapshot stays usable; it is disposed only when the dialog closes with OK.
		/// </summary>
		private Image _originalMaterialImage;

		/// <summary>
		/// Copied field by field, so later geometry edits on the feature cannot change it.
		/// </summary>
		private RectangleGeometry _originalRectGeom;

		/// <summary>
		/// Raised while code itself writes the opacity controls, the size boxes or the geometry.
		/// The change events this causes are then ignored instead of starting another update.
		/// </summary>
		private bool _suppressOpacityEvents;

		private bool _suppressSizeEvents;

		private bool _suppressGeometryUiSync;

		private Timer _opacityDebounceTimer;

		private Timer _sizeDebounceTimer;

		/// <summary>
		/// Latest size edit waiting for the size timer. Only the newest box and value survive, so
		/// rapid typing produces one preview update.
		/// </summary>
		private TextEdit _pendingSizeEdit;

		private double _pendingSizeValue;

		/// <summary>
		/// Width and length last written to the boxes. ApplyCommittedSize prefers them as its base
		/// over re-measuring the geometry, so aspect-locked scaling starts from the clamped values
		/// the user sees.
		/// </summary>
		private double _logicalWidthM;

		private double _logicalLengthM;

		private bool _hasLogicalSize;

		/// <summary>
		/// Fixed size of the image-chooser popup and the panel inside it.
		/// </summary>
		private const int ImgPanelDesignWidth = 538;

		private const int ImgPanelDesignHeight = 465;

		private BarManager _imgPopupManager;

		private PopupControlContainer _imgPopup;

		private CtrlGroundoverlayImgPanel _imgPanel;

		private const int OpacityMin = 0;

		private const int OpacityMax = 100;

		private const int MaxNameLength = 50;

		/// <summary>
		/// 50 × 1024 × 1024 bytes; ApplyImage rejects larger files.
		/// </summary>
		private const long MaxImageBytes = 52428800L;

		/// <summary>
		/// Sizes are in metres. ClampSize raises non-positive input to SizeMin, caps at SizeMax and
		/// rounds to three decimals. Changes under SizeChangeEpsilon count as no change.
		/// </summary>
		private const double SizeMin = 0.1;

		private const double SizeMax = 999999.999;

		private const int SizeMaxFracDigits = 3;

		private const double SizeChangeEpsilon = 0.001;

		private const int OpacityPreviewDebounceMs = 150;

		private const int SizePreviewDebounceMs = 150;

		/// <summary>
		/// Exactly one of these two hosted controls is visible; _isPickMode records which.
		/// </summary>
		private CtrlGroundOverlayDragMode _dragMode;

		private CtrlGroundOverlayPickMode _pickMode;

		private bool _isPickMode;
	
	
		
		/// <summary>
		/// Create mode. The thumbnail loads before ApplyDefaultBounds because the default size is
		/// derived from the thumbnail's pixel size. Handlers are bound last, so the initial writes
		/// fire no previews.
		/// </summary>
		public FormGroundOverlay(string imagePath, TxSceneControl globe, GeoPoint? dropCenter = null, bool startPickMode = false)
	{
		InitializeComponent();
		InitModeHost();
		_imagePath = imagePath;
		_globe = globe;
		_defaultCenter = dropCenter;
		_isEditMode = false;
		if (!string.IsNullOrEmpty(_imagePath))
		{
			picThumbnail.Image = ImgHelper.FromFile(_imagePath);
		}
		txtName.Text = BuildDefaultName();
		// Pick mode starts at transparency 50, set before the preview is built so its material
		// alpha is 128 (255 × 0.5 = 127.5, rounded to even).
		if (startPickMode)
		{
			UpdateOpacityUi(50);
		}
		ApplyDefaultBounds();
		BindUiEventsAndTimers();
		if (startPickMode)
		{
			// Runs after binding: it stops the editor that AddTempOverlay started and opens the
			// pick session.
			SwitchMode(pick: true);
		}
	}

	/// <summary>
	/// Edit mode: loads the node's feature into the controls and starts the editor on it. A null
	/// node yields a null feature, which LoadFromFeature skips.
	/// </summary>
	public FormGroundOverlay(TxFeature editNode, TxSceneControl globe)
	{
		InitializeComponent();
		InitModeHost();
		_isEditMode = true;
		_defaultCenter = null;
		_editNode = editNode;
		_overlayFeature = editNode?.Fture;
		_globe = globe;
		LoadFromFeature(_overlayFeature);
		BindUiEventsAndTimers();
	}

		/// <summary>
		/// Builds both mode controls and gives them delegates back into this form, so they act on
		/// whatever feature and thumbnail are current. The form starts in drag mode with the size
		/// boxes editable.
		/// </summary>
		private void InitModeHost()
		{
			_dragMode = new CtrlGroundOverlayDragMode();
			_dragMode.Dock = DockStyle.Fill;
			_dragMode.ResolveOverlayFeature = () => _overlayFeature;
			_dragMode.SetGeometryUiSyncSuppressed = delegate(bool suppress)
			{
				_suppressGeometryUiSync = suppress;
			};
			_dragMode.BindUiEvents();
			_pickMode = new CtrlGroundOverlayPickMode();
			_pickMode.Dock = DockStyle.Fill;
			_pickMode.ResolveOverlayFeature = () => _overlayFeature;
			_pickMode.ResolveOverlayImage = () => picThumbnail.Image;
			_pickMode.ResolveOverlaySizeMeters = GetCurrentSizeMeters;
			_pickMode.ClampSizeMeters = ClampSize;
			_pickMode.ResolveBoundsFromCenterSize = ComputeBoundsFromCenterSize;
			_pickMode.ApplyPickPreview = ApplyPickPreviewBounds;
			_isPickMode = false;
			// Both controls fill the host panel, so Visible alone decides which one shows.
			panelModeHost.Controls.Add(_pickMode);
			panelModeHost.Controls.Add(_dragMode);
			_pickMode.Visible = false;
			_dragMode.Visible = true;
			ApplySizeEditEnabled(enabled: true);
			btnPickMode.Text = "切换至配准模式";
		}

		/// <summary>
		/// Returns at once when already in the requested mode. Entering pick mode locks the size
		/// boxes and ends rectangle editing while keeping the geometry, so only the pick session
		/// moves the overlay. Leaving it stops the session, clears its points and restarts the
		/// editor.
		/// </summary>
		private void SwitchMode(bool pick)
		{
			if (_isPickMode == pick)
			{
				return;
			}
			// After the early return this is true exactly when leaving pick mode.
			bool wasPick = _isPickMode && !pick;
			_isPickMode = pick;
			_dragMode.Visible = !pick;
			_pickMode.Visible = pick;
			if (pick)
			{
				_pickMode.BringToFront();
				btnPickMode.Text = "切换至拖拽模式";
				ApplySizeEditEnabled(enabled: false);
				StopRectangleEditing(discard: false);
				_pickMode.StartSession(_globe);
			}
			else
			{
				_pickMode.StopSession();
				if (wasPick)
				{
					_pickMode.ClearSessionPoints();
				}
				_dragMode.BringToFront();
				btnPickMode.Text = "切换至配准模式";
				ApplySizeEditEnabled(enabled: true);
				StartRectangleEditing();
			}
		}

		/// <summary>
		/// Does nothing without an editor or feature, or while the editor already holds a feature,
		/// so an active session is never restarted. The handler is removed before it is added so it
		/// stays attached once.
		/// </summary>
		private void StartRectangleEditing()
		{
			if (_globe?.RectangleEditor == null || _overlayFeature == null)
			{
				return;
			}
			if (_globe.RectangleEditor.EditingFeature != null)
			{
				return;
			}
			_globe.RectangleEditor.EqualScale = toggleLockAspect.IsOn;
			_globe.RectangleEditor.GeometryChangedEvent -= RectangleEditor_GeometryChangedEvent;
			_globe.RectangleEditor.GeometryChangedEvent += RectangleEditor_GeometryChangedEvent;
			_globe.RectangleEditor.StartEditing(_overlayFeature);
		}

		private void ApplySizeEditEnabled(bool enabled)
		{
			txtLength.Properties.ReadOnly = !enabled;
			txtWidth.Properties.ReadOnly = !enabled;
			toggleLockAspect.Enabled = enabled;
		}

		private void btnPickMode_Click(object sender, EventArgs e)
		{
			SwitchMode(!_isPickMode);
		}

	/// <summary>
	/// Attaches all handlers after constructors have written their initial values. KeyPreview lets
	/// the form see Escape before the focused control does.
	/// </summary>
	private void BindUiEventsAndTimers()
		{
			ApplyVipOkButtonImage();
			_opacityDebounceTimer = new Timer
			{
				Interval = OpacityPreviewDebounceMs
			};
			_opacityDebounceTimer.Tick += opacityDebounceTimer_Tick;
			_sizeDebounceTimer = new Timer
				{
					Interval = SizePreviewDebounceMs
				};
				_sizeDebounceTimer.Tick += sizeDebounceTimer_Tick;
				trackOpacity.EditValueChanged += trackOpacity_EditValueChanged;
				txtOpacity.EditValueChanged += txtOpacity_EditValueChanged;
				txtOpacity.Leave += txtOpacity_Leave;
					txtLength.EditValueChanged += txtSize_EditValueChanged;
					txtWidth.EditValueChanged += txtSize_EditValueChanged;
					txtLength.Leave += txtSize_Leave;
					txtWidth.Leave += txtSize_Leave;
					txtName.EditValueChanged += txtName_EditValueChanged;
					txtName.KeyPress += txtName_KeyPress;
					toggleLockAspect.Toggled += toggleLockAspect_Toggled;
					picThumbnail.Click += picThumbnail_Click;
					btnPickMode.Click += btnPickMode_Click;
					base.Shown += FormGroundOverlay_Shown;
					base.FormClosing += FormGroundOverlay_FormClosing;
					base.KeyPreview = true;
					base.KeyDown += FormGroundOverlay_KeyDown;
		}

		/// <summary>
		/// Escape is passed to the pick session and swallowed only in pick mode. Otherwise it goes
		/// on to normal form handling.
		/// </summary>
		private void FormGroundOverlay_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Escape)
			{
				return;
			}
			if (!_isPickMode || _pickMode == null)
			{
				return;
			}
			_pickMode.HandleEscape();
			e.Handled = true;
			e.SuppressKeyPress = true;
		}

		private void CleanupPickSessionOnClose()
		{
			if (_pickMode != null)
			{
				_pickMode.StopSession();
				_pickMode.ClearSessionPoints();
			}
		}

	/// <summary>
	/// Copies name, transparency and geometry from the feature into the controls and takes the
	/// restore snapshot. A feature without an image material records opaque white as its original
	/// colour.
	/// </summary>
	private void LoadFromFeature(Feature feature)
	{
		if (feature == null)
		{
			return;
		}
		_originalName = feature.Name ?? string.Empty;
		txtName.Text = _originalName;
		PolygonStyle polygonStyle = feature.Style as PolygonStyle;
		ImageMaterial imageMaterial = null;
		if (polygonStyle != null && polygonStyle.PolygonSymbol != null)
		{
			imageMaterial = polygonStyle.PolygonSymbol.Material as ImageMaterial;
		}
		if (imageMaterial != null)
		{
			_originalMaterialColor = imageMaterial.Color;
			if (imageMaterial.Image != null)
			{
				// Two separate clones: one kept as the snapshot, one owned by the thumbnail and
				// disposed on close.
				_originalMaterialImage = imageMaterial.Image.Clone() as Image;
				picThumbnail.Image = imageMaterial.Image.Clone() as Image;
			}
			// Turns alpha into a transparency percentage; for example alpha 128 gives 100 × (1 −
			// 128/255) ≈ 49.8, rounded to 50.
			int transparency = CalcTransparencyFromAlpha(imageMaterial.Color.A);
			UpdateOpacityUi(ClampOpacity(transparency));
		}
		else
		{
			_originalMaterialColor = Color.FromArgb(255, 255, 255, 255);
		}
		if (feature.Geometry is RectangleGeometry rectangleGeometry)
		{
			GlobeRectangle rectangle = rectangleGeometry.Rectangle;
			_originalRectGeom = new RectangleGeometry
			{
				Rectangle = new GlobeRectangle
				{
					West = rectangle.West,
					South = rectangle.South,
					East = rectangle.East,
					North = rectangle.North
				},
				Rotate = rectangleGeometry.Rotate
			};
			SyncUiFromGeometry(rectangleGeometry);
		}
		// The editor starts at once, so edit mode opens in drag mode with live handles.
		if (_globe?.RectangleEditor != null)
		{
			_globe.RectangleEditor.EqualScale = toggleLockAspect.IsOn;
			_globe.RectangleEditor.GeometryChangedEvent -= RectangleEditor_GeometryChangedEvent;
			_globe.RectangleEditor.GeometryChangedEvent += RectangleEditor_GeometryChangedEvent;
			_globe.RectangleEditor.StartEditing(feature);
		}
	}

	private void ApplyVipOkButtonImage()
	{
		// Picks the OK button image scaled to the screen's DPI factor.
		float scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
		btnOk.ImageOptions.Image = ImgHelper.GetImageByScale(Resources.入门小, scale);
	}

	/// <summary>
	/// Uses the image file name without its extension, cut to MaxNameLength characters. A null path
	/// gives an empty name.
	/// </summary>
	private string BuildDefaultName()
	{
		string text = Path.GetFileNameWithoutExtension(_imagePath) ?? string.Empty;
		if (text.Length > MaxNameLength)
		{
			text = text.Substring(0, MaxNameLength);
		}
		return text;
	}

	private void FormGroundOverlay_Shown(object sender, EventArgs e)
	{
		// Unsubscribes itself so focus and selection happen only on first display.
		base.Shown -= FormGroundOverlay_Shown;
		txtName.Focus();
		txtName.SelectAll();
	}

	private void txtName_EditValueChanged(object sender, EventArgs e)
	{
		// Renames the feature live while the user types.
		if (_overlayFeature != null)
		{
			_overlayFeature.Name = Convert.ToString(txtName.EditValue) ?? string.Empty;
		}
	}

	private void txtName_KeyPress(object sender, KeyPressEventArgs e)
	{
		// Lets backspace and the Ctrl+A, Ctrl+C, Ctrl+V and Ctrl+X control characters through. Any
		// other character that is invalid in a file name is blocked.
		if (e.KeyChar == '\b' || e.KeyChar == '\u0001' || e.KeyChar == '\u0003' || e.KeyChar == '\u0016' || e.KeyChar == '\u0018')
		{
			return;
		}
		if (Array.IndexOf(Path.GetInvalidFileNameChars(), e.KeyChar) >= 0)
		{
			e.Handled = true;
		}
	}

	/// <summary>
	/// The new overlay's size is the image's pixel size times the scene Resolution, shrunk to fit
	/// 80% of the view when the image is larger. Example: a 4000×2000 image in a 1000×800 view
	/// gives scale min(0.2, 0.32) = 0.2, i.e. 800×400; with Resolution 0.5 that is 400 m wide and
	/// 200 m long. Any exception is logged and leaves no preview.
	/// </summary>
	private void ApplyDefaultBounds()
	{
		Image image = picThumbnail.Image;
		double resolution = _globe.Scene.Resolution;
		try
		{
			GeoPoint geoPoint = ((_defaultCenter.HasValue ? _defaultCenter.Value : _globe.GlobeManipulator.Viewpoint.FocalPoint));
			double width = image.Width;
			double height = image.Height;
			double viewWidth = _globe.ClientSize.Width;
			double viewHeight = _globe.ClientSize.Height;
			double scale = 1.0;
			if (width > viewWidth || height > viewHeight)
			{
				scale = Math.Min(0.8 * viewWidth / width, 0.8 * viewHeight / height);
			}
			double widthM = width * scale * resolution;
			double lengthM = height * scale * resolution;
			ComputeBoundsFromCenterSize(geoPoint.Longitude, geoPoint.Latitude, widthM, lengthM, out var west, out var south, out var east, out var north);
			_dragMode.SetBounds(west, south, east, north);
			double clampedWidthM = ClampSize(widthM);
			double clampedLengthM = ClampSize(lengthM);
			SetMaskedEditText(txtWidth, FormatSizeText(clampedWidthM));
			SetMaskedEditText(txtLength, FormatSizeText(clampedLengthM));
			SetLogicalSize(clampedWidthM, clampedLengthM);
			// The view's rotation goes negated into the geometry but as-is into the drag control,
			// whose rotation readout works with the opposite sign.
			double degrees = GetDefaultUiRotateCw();
			AddTempOverlay(west, south, east, north, image, -degrees);
			_dragMode.SetRotateUi(degrees);
		}
		catch (Exception ex)
		{
			VelviVio.Instance?.LogManager?.Logger?.Error(ex);
		}
	}

	/// <summary>
	/// Heading plus roll of the current view, normalised to 0–360; a non-finite part counts as 0.
	/// </summary>
	private double GetDefaultUiRotateCw()
	{
		if (_globe?.GlobeManipulator == null)
		{
			return 0.0;
		}
		double heading = _globe.GlobeManipulator.Viewpoint.Heading;
		double roll = _globe.GlobeManipulator.HeadingPitchRoll.Roll;
		if (double.IsNaN(heading) || double.IsInfinity(heading))
		{
			heading = 0.0;
		}
		if (double.IsNaN(roll) || double.IsInfinity(roll))
		{
			roll = 0.0;
		}
		return NormDegrees360(heading + roll);
	}

	/// <summary>
	/// Wraps into [0, 360) and rounds to two decimals: −30 gives 330 and 725 gives 5. NaN or
	/// infinity give 0.
	/// </summary>
	private double NormDegrees360(double degrees)
	{
		if (double.IsNaN(degrees) || double.IsInfinity(degrees))
		{
			return 0.0;
		}
		degrees %= 360.0;
		if (degrees < 0.0)
		{
			degrees += 360.0;
		}
		return Math.Round(degrees, 2);
	}

		/// <summary>
		/// Replaces any existing preview with a new feature in the memory layer. The material gets
		/// its own stream-loaded image tagged with its path, separate from the thumbnail, so the
		/// two are disposed independently. Alpha comes from the current transparency. A 1×1 repeat
		/// spans the image once over the rectangle. Ends by handing the feature to the rectangle
		/// editor.
		/// </summary>
		private void AddTempOverlay(double west, double south, double east, double north, Image image, double rotate)
		{
			FeatureLayer meneryLayer = _globe.MeneryLayer;
			if (meneryLayer?.Root == null || image == null)
			{
				return;
			}
			RemoveTempOverlay();
			RectangleGeometry geometry = new RectangleGeometry
			{
				Rectangle = new GlobeRectangle
				{
					West = west,
					South = south,
					East = east,
					North = north
				},
				Rotate = rotate
			};
			Image image2 = ImgHelper.FromFileStream(_imagePath);
			if (image2 != null)
			{
				image2.Tag = _imagePath;
				ImageMaterial material = new ImageMaterial
				{
					Image = image2,
					Color = Color.FromArgb(CalcOpacityAlpha(trackOpacity.Value), 255, 255, 255),
					TileSizeUnit = ImageTileSizeUnit.RepeatTimes,
					TileSize = new SizeF(1f, 1f)
				};
				PolygonStyle style = new PolygonStyle
				{
					HeightReference = HeightReference.ClampToTerrain,
					PolygonSymbol = new PolygonSymbol
					{
						Fill = true,
						Material = material
					}
				};
				_overlayFeature = new Feature
				{
					Name = txtName.Text,
					Geometry = geometry,
					Style = style,
					Show = true
				};
				meneryLayer.Root.Add(_overlayFeature);
				_globe.RectangleEditor.EqualScale = toggleLockAspect.IsOn;
				_globe.RectangleEditor.GeometryChangedEvent -= RectangleEditor_GeometryChangedEvent;
				_globe.RectangleEditor.GeometryChangedEvent += RectangleEditor_GeometryChangedEvent;
				_globe.RectangleEditor.StartEditing(_overlayFeature);
			}
		}

		/// <summary>
		/// Lock state maps to the editor's EqualScale and also drives the aspect logic in
		/// ApplyCommittedSize.
		/// </summary>
		private void toggleLockAspect_Toggled(object sender, EventArgs e)
		{
			if (_globe?.RectangleEditor != null)
			{
				_globe.RectangleEditor.EqualScale = toggleLockAspect.IsOn;
			}
		}

	/// <summary>
	/// Editing is stopped with discard in both modes. Edit mode then writes the snapshot back onto
	/// the existing feature, while create mode deletes the preview feature. The field is cleared
	/// either way.
	/// </summary>
	private void RemoveTempOverlay()
	{
		if (_overlayFeature == null)
		{
			return;
		}
		if (_isEditMode)
		{
			StopRectangleEditing(discard: true);
			RestoreEditSnapshot();
			_overlayFeature = null;
		}
		else
		{
			StopRectangleEditing(discard: true);
			global::GarneVex.Core.Scene.TxLayer.FeatureMethEx.Delete(_overlayFeature);
			_overlayFeature = null;
		}
	}

	/// <summary>
	/// Puts back the name, a fresh copy of the original rectangle and the material colour. The
	/// snapshot image is put back into the material, and the image it replaces is disposed unless
	/// it is the snapshot itself.
	/// </summary>
	private void RestoreEditSnapshot()
	{
		if (_overlayFeature == null)
		{
			return;
		}
		_overlayFeature.Name = _originalName ?? string.Empty;
		if (_originalRectGeom != null)
		{
			GlobeRectangle rectangle = _originalRectGeom.Rectangle;
			_overlayFeature.Geometry = new RectangleGeometry
			{
				Rectangle = new GlobeRectangle
				{
					West = rectangle.West,
					South = rectangle.South,
					East = rectangle.East,
					North = rectangle.North
				},
				Rotate = _originalRectGeom.Rotate
			};
		}
		if (!(_overlayFeature.Style is PolygonStyle polygonStyle) || polygonStyle.PolygonSymbol == null)
		{
			return;
		}
		ImageMaterial imageMaterial = polygonStyle.PolygonSymbol.Material as ImageMaterial;
		if (imageMaterial != null)
		{
			imageMaterial.Color = _originalMaterialColor;
			if (_originalMaterialImage != null)
			{
				Image image = imageMaterial.Image;
				imageMaterial.Image = _originalMaterialImage;
				if (image != null && image != _originalMaterialImage)
				{
					image.Dispose();
				}
			}
		}
	}

		/// <summary>
		/// Unhooks the handler even when nothing is being edited. StopEditing is called only while
		/// a feature is under edit, and discard is passed through unchanged.
		/// </summary>
		private void StopRectangleEditing(bool discard)
		{
			if (_globe?.RectangleEditor != null)
			{
				_globe.RectangleEditor.GeometryChangedEvent -= RectangleEditor_GeometryChangedEvent;
				if (_globe.RectangleEditor.EditingFeature != null)
				{
					_globe.RectangleEditor.StopEditing(discard);
				}
			}
		}

		/// <summary>
		/// Keeps the edited geometry but takes the preview out of its parent, so OK can add the
		/// same feature to the target layer.
		/// </summary>
		private void DetachTempOverlay()
		{
			if (_overlayFeature == null)
			{
				return;
			}
			StopRectangleEditing(discard: false);
			if (_overlayFeature.Parent != null)
			{
				_overlayFeature.Parent.Remove(_overlayFeature);
			}
		}

	/// <summary>
	/// Ignored while this form writes geometry itself. Uses the event's rectangle, falling back to
	/// the feature's own. The values are copied to locals and the UI update is posted with
	/// BeginInvoke to run later on the UI thread. The flag and disposal are checked again when it
	/// runs, because either may have changed by then.
	/// </summary>
	private void RectangleEditor_GeometryChangedEvent(GeometryChangedEventArgs e)
	{
		if (_suppressGeometryUiSync)
		{
			return;
		}
		// BeginInvoke needs a window handle, so events before the handle exists or after disposal
		// are dropped.
		if (_overlayFeature == null || base.IsDisposed || !base.IsHandleCreated)
		{
			return;
		}
		Geometry geometry = e?.Geometry;
		RectangleGeometry rectangleGeometry = ((geometry is RectangleGeometry result) ? result : null);
		if (rectangleGeometry == null)
		{
			Geometry geometry2 = _overlayFeature.Geometry;
			rectangleGeometry = ((geometry2 is RectangleGeometry result2) ? result2 : null);
		}
		RectangleGeometry rectangleGeometry2 = rectangleGeometry;
		if (rectangleGeometry2 == null)
		{
			return;
		}
		GlobeRectangle rectangle = rectangleGeometry2.Rectangle;
		double west = rectangle.West;
		double south = rectangle.South;
		double east = rectangle.East;
		double north = rectangle.North;
		double rotate = rectangleGeometry2.Rotate;
		BeginInvoke(new Action(delegate
		{
			if (!_suppressGeometryUiSync && !IsDisposed)
			{
				SyncUiFromCaptured(west, south, east, north, rotate);
			}
		}));
	}

	private void SyncUiFromGeometry(RectangleGeometry rectGeom)
	{
		if (rectGeom != null)
		{
			GlobeRectangle rectangle = rectGeom.Rectangle;
			SyncUiFromCaptured(rectangle.West, rectangle.South, rectangle.East, rectangle.North, rectGeom.Rotate);
		}
	}

	/// <summary>
	/// Measures the rectangle's geodesic width and length, clamps them, and writes them to the
	/// boxes with size events suppressed. They are stored as the logical size, and the rotation is
	/// forwarded to the drag control.
	/// </summary>
	private void SyncUiFromCaptured(double west, double south, double east, double north, double rotate)
	{
		_dragMode.SetBounds(west, south, east, north);
		if (GetSizeMeters(new GlobeRectangle
		{
			West = west,
			South = south,
			East = east,
			North = north
		}, out var widthM, out var lengthM))
		{
			double clampedWidthM = ClampSize(widthM);
			double clampedLengthM = ClampSize(lengthM);
			_suppressSizeEvents = true;
			SetMaskedEditText(txtWidth, FormatSizeText(clampedWidthM));
			SetMaskedEditText(txtLength, FormatSizeText(clampedLengthM));
			_suppressSizeEvents = false;
			SetLogicalSize(clampedWidthM, clampedLengthM);
		}
		_dragMode.SyncRotateFromEngine(rotate);
	}

	/// <summary>
	/// Callback for the pick control. It does not restart the editor, which pick mode keeps
	/// stopped, and syncs the boxes to the picked bounds.
	/// </summary>
	private void ApplyPickPreviewBounds(double west, double south, double east, double north, double rotate)
	{
		WritePreviewRectangle(west, south, east, north, rotate, restartEditorIfNeeded: false, syncUi: true);
	}

		/// <summary>
		/// No licence tier, or one below Professional, gets a purchase prompt whose text depends on
		/// the mode, and nothing is saved. Otherwise edit mode saves in place and create mode adds
		/// the preview to the destination layer. Both set FeatureKind to a fixed kind string, save
		/// it, and clear _overlayFeature before closing with OK.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			EnumVipType? vipType = base.Main?.Authority?.UserLicense?.VipType;
			int num;
			if (vipType.HasValue)
			{
				EnumVipType? enumVipType = vipType;
				EnumVipType enumVipType2 = EnumVipType.Professional;
				num = ((enumVipType.GetValueOrDefault() < enumVipType2) ? 1 : 0);
			}
			else
			{
				num = 1;
			}
			if (num != 0)
			{
				if (_isPickMode)
				{
					base.Main?.Authority?.FindByKey("ActionAuth")?.ShowFormPurchaseMsg("图片叠加需购买入门版或以上会员", "5200");
				}
				else
				{
					base.Main?.Authority?.FindByKey("ActionAuth")?.ShowFormPurchaseMsg("地面贴图需购买入门版或以上会员", "5199");
				}
			}
			else
			{
				if (_overlayFeature == null)
				{
					return;
				}
				_overlayFeature.Name = Convert.ToString(txtName.EditValue) ?? string.Empty;
				if (_isEditMode)
				{
					// Keeps the edited geometry; the feature already lives in its layer, so only
					// the node caption and layer are saved.
					StopRectangleEditing(discard: false);
					_overlayFeature.Show = true;
					string text = Convert.ToString(txtName.EditValue) ?? string.Empty;
					_overlayFeature.Name = text;
					UserDefineInfo userDefineInfo = global::GarneVex.Core.Scene.TxLayer.FeatureMethEx.GetUserDefineInfo(_overlayFeature);
					userDefineInfo.FeatureKind = "矩形";
					userDefineInfo.Save();
					if (_editNode != null)
					{
						_editNode.SetTxNodeCaption(text);
						_editNode.SaveLayer();
					}
					_overlayFeature = null;
					base.DialogResult = DialogResult.OK;
					Close();
				}
				else
				{
					// Without a destination layer the dialog stays open and the preview remains.
					if (!(VelviVio.Instance?.MainForm?.TreeView?.DestLayerNode is ITxNode iTxNode))
					{
						XtraMessageBox.Show(this, "当前没有可用的目标图层。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
					// The preview must leave the memory layer before AddFeature places it in the
					// destination node.
					DetachTempOverlay();
					_overlayFeature.Show = true;
					UserDefineInfo userDefineInfo2 = global::GarneVex.Core.Scene.TxLayer.FeatureMethEx.GetUserDefineInfo(_overlayFeature);
					userDefineInfo2.FeatureKind = "矩形";
					userDefineInfo2.Save();
					TxFeature txFeature = iTxNode.AddFeature(_overlayFeature, false, true) as TxFeature;
					Unity.BindFeatureType(txFeature, _overlayFeature);
					iTxNode.Expend();
					iTxNode.SaveLayer();
					VelviVio.Instance.BuriedMgr?.CatchBuriedException(delegate
					{
						VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5194, true, null);
					});
					_overlayFeature = null;
					base.DialogResult = DialogResult.OK;
					Close();
				}
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Stops the pick session, timers and popup first, so no timer or pick callback touches the
		/// feature afterwards. Without OK, the preview is deleted or the snapshot restored. The
		/// thumbnail image is disposed unless it is the snapshot. On OK the snapshot is disposed;
		/// otherwise it is only dropped, because RestoreEditSnapshot has just handed it to the
		/// material.
		/// </summary>
		private void FormGroundOverlay_FormClosing(object sender, FormClosingEventArgs e)
		{
			CleanupPickSessionOnClose();
			DisposeDebounceTimer(ref _opacityDebounceTimer, opacityDebounceTimer_Tick);
			DisposeDebounceTimer(ref _sizeDebounceTimer, sizeDebounceTimer_Tick);
			_pendingSizeEdit = null;
			DisposeImgPopup();
			if (base.DialogResult != DialogResult.OK)
			{
				RemoveTempOverlay();
			}
			Image image = picThumbnail.Image;
			picThumbnail.Image = null;
			if (image != null && image != _originalMaterialImage)
			{
				image.Dispose();
			}
			if (base.DialogResult == DialogResult.OK)
			{
				if (_originalMaterialImage != null)
				{
					_originalMaterialImage.Dispose();
					_originalMaterialImage = null;
				}
			}
			else
			{
				_originalMaterialImage = null;
			}
		}

	/// <summary>
	/// Taken by ref so the field becomes null; the schedule methods check for null and then do
	/// nothing.
	/// </summary>
	private void DisposeDebounceTimer(ref Timer timer, EventHandler tick)
	{
		if (timer != null)
		{
			timer.Stop();
			timer.Tick -= tick;
			timer.Dispose();
			timer = null;
		}
	}

		/// <summary>
		/// Opens the image chooser just below the thumbnail's lower-left corner.
		/// </summary>
		private void picThumbnail_Click(object sender, EventArgs e)
		{
			EnsureImgPopup();
			if (_imgPopup != null)
			{
				Point location = picThumbnail.PointToScreen(new Point(0, picThumbnail.Height));
				_imgPopup.ShowPopup(location);
			}
		}

	/// <summary>
	/// Builds the popup once, on first use, and reuses it afterwards.
	/// </summary>
	private void EnsureImgPopup()
	{
		if (_imgPopup != null)
		{
			return;
		}
		_imgPopupManager = new BarManager();
		_imgPopupManager.Form = this;
		Size size = new Size(ImgPanelDesignWidth, ImgPanelDesignHeight);
		_imgPanel = new CtrlGroundoverlayImgPanel();
		_imgPanel.Size = size;
		_imgPanel.Dock = DockStyle.Fill;
		_imgPanel.ImageSelected += ImgPanel_ImageSelected;
		_imgPopup = new PopupControlContainer();
		_imgPopup.Manager = _imgPopupManager;
		_imgPopup.BorderStyle = BorderStyles.NoBorder;
		_imgPopup.Size = size;
		_imgPopup.Controls.Add(_imgPanel);
	}

	private void ImgPanel_ImageSelected(object sender, GroundOverlayImgSelectedEventArgs e)
	{
		if (e != null && !string.IsNullOrEmpty(e.FilePath))
		{
			ApplyImage(e.FilePath);
			if (_imgPopup != null)
			{
				_imgPopup.HidePopup();
			}
		}
	}

	/// <summary>
	/// Unhooks and disposes the panel, then the popup, then the manager, and nulls each so a second
	/// call does nothing.
	/// </summary>
	private void DisposeImgPopup()
	{
		if (_imgPanel != null)
		{
			_imgPanel.ImageSelected -= ImgPanel_ImageSelected;
			_imgPanel.Dispose();
			_imgPanel = null;
		}
		if (_imgPopup != null)
		{
			_imgPopup.Dispose();
			_imgPopup = null;
		}
		if (_imgPopupManager != null)
		{
			_imgPopupManager.Dispose();
			_imgPopupManager = null;
		}
	}

	/// <summary>
	/// Rejects missing files and files over MaxImageBytes with a message. Loads two separate
	/// images: one for the thumbnail and one for the material. If either fails, both are disposed
	/// and nothing changes. The old thumbnail is disposed unless it is the snapshot image.
	/// </summary>
	private void ApplyImage(string path)
	{
		if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
		{
			base.Main?.Output("无法访问文件：" + path, InfoType.Warning);
			return;
		}
		if (new FileInfo(path).Length > MaxImageBytes)
		{
			base.Main?.Output("最大支持50MB图片", InfoType.Error);
			return;
		}
		Image image = null;
		Image image2 = null;
		try
		{
			image = ImgHelper.FromFile(path);
			image2 = ImgHelper.FromFileStream(path);
		}
		catch (Exception ex)
		{
			VelviVio.Instance?.LogManager?.Logger?.Error(ex);
		}
		if (image == null || image2 == null)
		{
			image?.Dispose();
			image2?.Dispose();
			base.Main?.Output("图片加载失败，请重新选择图片。", InfoType.Error);
			return;
		}
		_imagePath = path;
		image2.Tag = path;
		Image image3 = picThumbnail.Image;
		picThumbnail.Image = image;
		if (image3 != null && image3 != image && image3 != _originalMaterialImage)
		{
			image3.Dispose();
		}
		ApplyImageToPreview(image2);
	}

	/// <summary>
	/// Without a preview feature, the material image is dropped. In create mode ApplyDefaultBounds
	/// then rebuilds the preview from _imagePath, and in pick mode the editor it started is stopped
	/// again. With a feature, the material image and alpha are swapped and the old image is
	/// disposed unless it is the snapshot. The same rectangle is then rewritten, which restarts an
	/// active editor.
	/// </summary>
	private void ApplyImageToPreview(Image materialImage)
	{
		if (_overlayFeature == null || materialImage == null)
		{
			materialImage?.Dispose();
			if (_overlayFeature == null && !_isEditMode && picThumbnail.Image != null)
			{
				ApplyDefaultBounds();
				if (_isPickMode)
				{
					StopRectangleEditing(discard: false);
				}
			}
			return;
		}
		if (!(_overlayFeature.Style is PolygonStyle polygonStyle) || polygonStyle.PolygonSymbol == null)
		{
			return;
		}
		ImageMaterial imageMaterial = polygonStyle.PolygonSymbol.Material as ImageMaterial;
		if (imageMaterial == null)
		{
			return;
		}
		Image image = imageMaterial.Image;
		imageMaterial.Image = materialImage;
		imageMaterial.Color = Color.FromArgb(CalcOpacityAlpha(trackOpacity.Value), 255, 255, 255);
		if (image != null && image != materialImage && image != _originalMaterialImage)
		{
			image.Dispose();
		}
		if (_overlayFeature.Geometry is RectangleGeometry rectangleGeometry)
		{
			GlobeRectangle rectangle = rectangleGeometry.Rectangle;
			WritePreviewRectangle(rectangle.West, rectangle.South, rectangle.East, rectangle.North, rectangleGeometry.Rotate);
		}
	}

		/// <summary>
		/// Ignores empty text, a lone ".", unparsable text and values ≤ 0 so partial typing does
		/// not resize. Valid values are clamped and debounced.
		/// </summary>
		private void txtSize_EditValueChanged(object sender, EventArgs e)
		{
			if (_suppressSizeEvents)
			{
				return;
			}
			TextEdit textEdit = sender as TextEdit;
			if (textEdit != null)
			{
				string text = Convert.ToString(textEdit.EditValue);
				if (!IsIncompleteNumericText(text) && TryParseDouble(text, out var result) && !(result <= 0.0))
				{
					ScheduleSizePreviewUpdate(textEdit, ClampSize(result));
				}
			}
		}

		/// <summary>
		/// Commits at once when focus leaves; unparsable text becomes SizeMin (0.1 m). Any pending
		/// debounced value is cancelled.
		/// </summary>
		private void txtSize_Leave(object sender, EventArgs e)
		{
			if (_suppressSizeEvents)
			{
				return;
			}
			TextEdit textEdit = sender as TextEdit;
			if (textEdit != null)
			{
				string text = Convert.ToString(textEdit.EditValue);
				if (string.IsNullOrWhiteSpace(text))
				{
					text = textEdit.Text;
				}
				if (!TryParseDouble(text, out var result))
				{
					result = SizeMin;
				}
				FlushSizePreviewUpdate(textEdit, ClampSize(result));
			}
		}

	/// <summary>
	/// Restarting the timer pushes the update back to 150 ms after the last keystroke.
	/// </summary>
	private void ScheduleSizePreviewUpdate(TextEdit edit, double clampedValue)
	{
		_pendingSizeEdit = edit;
		_pendingSizeValue = clampedValue;
		if (_sizeDebounceTimer != null)
		{
			_sizeDebounceTimer.Stop();
			_sizeDebounceTimer.Start();
		}
	}

		private void FlushSizePreviewUpdate(TextEdit edit, double clampedValue)
		{
			if (_sizeDebounceTimer != null)
			{
				_sizeDebounceTimer.Stop();
			}
			_pendingSizeEdit = null;
			ApplyCommittedSize(edit, clampedValue);
		}

		/// <summary>
		/// Copies and clears the pending edit before applying it, so nothing is applied twice.
		/// </summary>
		private void sizeDebounceTimer_Tick(object sender, EventArgs e)
		{
			_sizeDebounceTimer.Stop();
			TextEdit pendingSizeEdit = _pendingSizeEdit;
			double pendingSizeValue = _pendingSizeValue;
			_pendingSizeEdit = null;
			if (pendingSizeEdit != null)
			{
				ApplyCommittedSize(pendingSizeEdit, pendingSizeValue);
			}
		}

	/// <summary>
	/// Starts from the base size and replaces the edited side. With the aspect lock on, the other
	/// side scales by the base ratio: base 200 × 100 with width set to 50 gives length 25. If the
	/// scaled side would exceed SizeMax, that side is capped and the edited side is recomputed from
	/// the ratio: base width 10, length 1000, width set to 50000 gives length 999999.999 and width
	/// 10000. The preview is rewritten unless both sides moved less than 0.001 m.
	/// </summary>
	private void ApplyCommittedSize(TextEdit edit, double clampedValue)
	{
		bool hasCurrentSize = ResolveCommittedBaseSize(out var widthM, out var lengthM);
		double newWidthM = widthM;
		double newLengthM = lengthM;
		if (edit == txtWidth)
		{
			if (toggleLockAspect.IsOn && newWidthM > 0.0)
			{
				double scaledLengthM = clampedValue * (newLengthM / newWidthM);
				if (scaledLengthM > SizeMax)
				{
					newLengthM = SizeMax;
					newWidthM = ClampSize(SizeMax * (widthM / lengthM));
				}
				else
				{
					newWidthM = clampedValue;
					newLengthM = ClampSize(scaledLengthM);
				}
			}
			else
			{
				newWidthM = clampedValue;
			}
		}
		else if (toggleLockAspect.IsOn && newLengthM > 0.0)
		{
			double scaledWidthM = clampedValue * (newWidthM / newLengthM);
			if (scaledWidthM > SizeMax)
			{
				newWidthM = SizeMax;
				newLengthM = ClampSize(SizeMax * (lengthM / widthM));
			}
			else
			{
				newLengthM = clampedValue;
				newWidthM = ClampSize(scaledWidthM);
			}
		}
		else
		{
			newLengthM = clampedValue;
		}
		_suppressSizeEvents = true;
		SetMaskedEditText(txtWidth, FormatSizeText(newWidthM));
		SetMaskedEditText(txtLength, FormatSizeText(newLengthM));
		_suppressSizeEvents = false;
		SetLogicalSize(newWidthM, newLengthM);
		if (!hasCurrentSize || !IsSizeUnchanged(widthM, lengthM, newWidthM, newLengthM))
		{
			ApplySizeToPreview(newWidthM, newLengthM);
		}
	}

	/// <summary>
	/// Prefers the stored logical size, then the measured geometry, then the parsed boxes, using
	/// SizeMin for a box that fails. The result says only whether the geometry could be measured.
	/// </summary>
	private bool ResolveCommittedBaseSize(out double widthM, out double lengthM)
	{
		bool currentSizeMeters = GetCurrentSizeMeters(out var widthM2, out var lengthM2);
		if (_hasLogicalSize)
		{
			widthM = _logicalWidthM;
			lengthM = _logicalLengthM;
			return currentSizeMeters;
		}
		if (currentSizeMeters)
		{
			widthM = ClampSize(widthM2);
			lengthM = ClampSize(lengthM2);
			return true;
		}
		if (!TryParseSizeEdit(txtWidth, out widthM))
		{
			widthM = SizeMin;
		}
		else
		{
			widthM = ClampSize(widthM);
		}
		if (!TryParseSizeEdit(txtLength, out lengthM))
		{
			lengthM = SizeMin;
		}
		else
		{
			lengthM = ClampSize(lengthM);
		}
		return false;
	}

	private void SetLogicalSize(double widthM, double lengthM)
	{
		_logicalWidthM = widthM;
		_logicalLengthM = lengthM;
		_hasLogicalSize = true;
	}

	private bool IsSizeUnchanged(double oldWidthM, double oldLengthM, double newWidthM, double newLengthM)
	{
		return Math.Abs(oldWidthM - newWidthM) < SizeChangeEpsilon && Math.Abs(oldLengthM - newLengthM) < SizeChangeEpsilon;
	}

		/// <summary>
		/// Keeps the rectangle's centre (midpoint of its bounds) and rotation and rebuilds the
		/// bounds from the new metre sizes. It also updates the drag control.
		/// </summary>
		private void ApplySizeToPreview(double widthM, double lengthM)
		{
			if (_overlayFeature != null && _overlayFeature.Geometry is RectangleGeometry rectangleGeometry)
			{
				GlobeRectangle rectangle = rectangleGeometry.Rectangle;
				double value = (rectangle.East + rectangle.West) * 0.5;
				double value2 = (rectangle.North + rectangle.South) * 0.5;
				ComputeBoundsFromCenterSize(value, value2, widthM, lengthM, out var west, out var south, out var east, out var north);
				WritePreviewRectangle(west, south, east, north, rectangleGeometry.Rotate);
				_dragMode.SetBounds(west, south, east, north);
			}
		}

	/// <summary>
	/// Writes a new geometry object with the suppression flag raised, so events from the editor
	/// during the write are ignored. When allowed and an edit is active, the editor is stopped
	/// before the write and restarted afterwards. The finally block always clears the flag; syncUi
	/// then refreshes the boxes from the written bounds.
	/// </summary>
	private void WritePreviewRectangle(double west, double south, double east, double north, double rotate, bool restartEditorIfNeeded = true, bool syncUi = false)
	{
		if (_overlayFeature == null)
		{
			return;
		}
		bool editing = restartEditorIfNeeded && _globe?.RectangleEditor?.EditingFeature != null;
		_suppressGeometryUiSync = true;
		try
		{
			if (editing)
			{
				_globe.RectangleEditor.GeometryChangedEvent -= RectangleEditor_GeometryChangedEvent;
				_globe.RectangleEditor.StopEditing(discard: false);
			}
			_overlayFeature.Geometry = new RectangleGeometry
			{
				Rectangle = new GlobeRectangle
				{
					West = west,
					South = south,
					East = east,
					North = north
				},
				Rotate = rotate
			};
			if (editing)
			{
				_globe.RectangleEditor.EqualScale = toggleLockAspect.IsOn;
				_globe.RectangleEditor.GeometryChangedEvent += RectangleEditor_GeometryChangedEvent;
				_globe.RectangleEditor.StartEditing(_overlayFeature);
			}
		}
		finally
		{
			_suppressGeometryUiSync = false;
		}
		if (syncUi)
		{
			SyncUiFromCaptured(west, south, east, north, rotate);
		}
	}

		/// <summary>
		/// Walks half the width due east and due west, and half the length due north and due south,
		/// from the centre using geodesic end points. It takes longitude from the east/west points
		/// and latitude from the north/south points. For 200 × 100 m this means 100 m each way
		/// east–west and 50 m north–south.
		/// </summary>
		private void ComputeBoundsFromCenterSize(double midLon, double midLat, double widthM, double lengthM, out double west, out double south, out double east, out double north)
		{
			Point3d p = new Point3d(midLon, midLat, 0.0);
			Point3d point3d = SpatialAnalysisUtility.ComputeEndPoint(p, widthM * 0.5, 90.0, 90.0);
			Point3d point3d2 = SpatialAnalysisUtility.ComputeEndPoint(p, widthM * 0.5, 270.0, 90.0);
			Point3d point3d3 = SpatialAnalysisUtility.ComputeEndPoint(p, lengthM * 0.5, 0.0, 90.0);
			Point3d point3d4 = SpatialAnalysisUtility.ComputeEndPoint(p, lengthM * 0.5, 180.0, 90.0);
			west = point3d2.X;
			south = point3d4.Y;
			east = point3d.X;
			north = point3d3.Y;
		}

		private bool GetCurrentSizeMeters(out double widthM, out double lengthM)
		{
			widthM = 0.0;
			lengthM = 0.0;
			if (_overlayFeature == null)
			{
				return false;
			}
			if (!(_overlayFeature.Geometry is RectangleGeometry rectangleGeometry))
			{
				return false;
			}
			return GetSizeMeters(rectangleGeometry.Rectangle, out widthM, out lengthM);
		}

	/// <summary>
	/// Width is the Vincenty distance along the middle latitude and length along the middle
	/// longitude. The result is false only when a distance is negative.
	/// </summary>
	private bool GetSizeMeters(GlobeRectangle r, out double widthM, out double lengthM)
	{
		double lat = (r.North + r.South) * 0.5;
		double lon = (r.East + r.West) * 0.5;
		widthM = SpatialAnalysisUtility.ComputeVincentyDist(r.West, lat, r.East, lat);
		lengthM = SpatialAnalysisUtility.ComputeVincentyDist(lon, r.South, lon, r.North);
		return widthM >= 0.0 && lengthM >= 0.0;
	}

	private bool TryParseSizeEdit(TextEdit edit, out double value)
	{
		value = 0.0;
		if (edit == null)
		{
			return false;
		}
		return TryParseDouble(Convert.ToString(edit.EditValue), out value) && value > 0.0;
	}

		/// <summary>
		/// Sets both EditValue and Text so the value and the displayed string agree.
		/// </summary>
		private void SetMaskedEditText(TextEdit edit, string text)
		{
			edit.EditValue = text;
			edit.Text = text;
		}

	/// <summary>
	/// Blank text or a lone "." counts as incomplete typing rather than a value.
	/// </summary>
	private bool IsIncompleteNumericText(string text)
	{
		if (!string.IsNullOrWhiteSpace(text))
		{
			return text == ".";
		}
		return true;
	}

		private double ClampSize(double value)
		{
			if (double.IsNaN(value) || double.IsInfinity(value) || value <= 0.0)
			{
				return SizeMin;
			}
			if (value > SizeMax)
			{
				return SizeMax;
			}
			return Math.Round(value, SizeMaxFracDigits);
		}

		/// <summary>
		/// At most three decimals with a dot separator: 12.5 gives "12.5" and 3.0 gives "3".
		/// </summary>
		private string FormatSizeText(double value)
		{
			return value.ToString("0.###", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Tries the invariant culture first, then the current one. For example, "1,5" fails as
		/// invariant but parses as 1.5 in a comma-decimal culture.
		/// </summary>
		private bool TryParseDouble(string text, out double value)
		{
			return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) || double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
		}

		private void trackOpacity_EditValueChanged(object sender, EventArgs e)
		{
			if (!_suppressOpacityEvents)
			{
				ApplyCommittedOpacity(ClampOpacity(trackOpacity.Value));
			}
		}

		private void txtOpacity_EditValueChanged(object sender, EventArgs e)
		{
			if (_suppressOpacityEvents)
			{
				return;
			}
			// int.TryParse uses the current culture, so text like "50.5" is ignored until the box
			// loses focus.
			string text = Convert.ToString(txtOpacity.EditValue);
			if (!IsIncompleteNumericText(text) && int.TryParse(text, out var result))
			{
				ApplyCommittedOpacity(ClampOpacity(result));
			}
		}

		private void txtOpacity_Leave(object sender, EventArgs e)
		{
			if (_suppressOpacityEvents)
			{
				return;
			}
			string text = Convert.ToString(txtOpacity.EditValue);
			if (string.IsNullOrWhiteSpace(text))
			{
				text = txtOpacity.Text;
			}
			// Unparsable text on leave becomes 0.
			if (!int.TryParse(text, out var result))
			{
				result = 0;
			}
			ApplyCommittedOpacity(ClampOpacity(result));
		}

	/// <summary>
	/// The controls update at once; the material waits for the debounce timer.
	/// </summary>
	private void ApplyCommittedOpacity(int clampedValue)
	{
		UpdateOpacityUi(clampedValue);
		ScheduleOpacityPreviewUpdate();
	}

	/// <summary>
	/// Also limits the value to the track bar's own range and writes both controls with opacity
	/// events suppressed.
	/// </summary>
	private void UpdateOpacityUi(int clampedValue)
	{
		int trackValue = clampedValue;
		if (trackValue < trackOpacity.Properties.Minimum)
		{
			trackValue = trackOpacity.Properties.Minimum;
		}
		else if (trackValue > trackOpacity.Properties.Maximum)
		{
			trackValue = trackOpacity.Properties.Maximum;
		}
		_suppressOpacityEvents = true;
		SetMaskedEditText(txtOpacity, trackValue.ToString());
		trackOpacity.Value = trackValue;
		_suppressOpacityEvents = false;
	}

		private int ClampOpacity(int value)
		{
			if (value < OpacityMin)
			{
				return OpacityMin;
			}
			if (value > OpacityMax)
			{
				return OpacityMax;
			}
			return value;
		}

	private void ScheduleOpacityPreviewUpdate()
	{
			if (_opacityDebounceTimer != null)
			{
				_opacityDebounceTimer.Stop();
				_opacityDebounceTimer.Start();
			}
		}

		private void opacityDebounceTimer_Tick(object sender, EventArgs e)
		{
			_opacityDebounceTimer.Stop();
			ApplyOpacityToPreview();
		}

		/// <summary>
		/// Reads the track bar's value at tick time, so only the latest transparency is applied.
		/// </summary>
		private void ApplyOpacityToPreview()
		{
			if (_overlayFeature != null && _overlayFeature.Style is PolygonStyle polygonStyle && polygonStyle.PolygonSymbol != null && polygonStyle.PolygonSymbol.Material is ImageMaterial imageMaterial)
			{
				imageMaterial.Color = Color.FromArgb(CalcOpacityAlpha(trackOpacity.Value), 255, 255, 255);
			}
		}

		/// <summary>
		/// Takes a transparency percentage: 0 gives alpha 255, 100 gives 0, and 20 gives 255 × 0.8
		/// = 204.
		/// </summary>
		private int CalcOpacityAlpha(int transparency)
		{
			int alpha = (int)Math.Round(255.0 * (1.0 - (double)ClampOpacity(transparency) / 100.0));
			if (alpha < 0)
			{
				alpha = 0;
			}
			if (alpha > 255)
			{
				alpha = 255;
			}
			return alpha;
		}

		/// <summary>
		/// Inverse of CalcOpacityAlpha: alpha 204 gives 20 and alpha 128 gives 49.8, rounded to 50.
		/// </summary>
		private int CalcTransparencyFromAlpha(int alpha)
		{
			if (alpha < 0)
			{
				alpha = 0;
			}
			if (alpha > 255)
			{
				alpha = 255;
			}
			int transparency = (int)Math.Round(100.0 * (1.0 - (double)alpha / 255.0));
			return ClampOpacity(transparency);
		}
	}
