/*
 * Declares the shared enums, delegate types and small data structs of the engine, grouped into the
 * Analysis, Controls, Data, DataConvertor, Scene and Utility namespaces. It holds no executable
 * logic: the enums fix integer codes, the structs are plain public-field containers, and each
 * delegate takes one event-args object with no sender. Most enums give their values explicitly, so
 * reordering members does not change their numbers. Several Data enums are byte-backed. A
 * zero-initialized field or default(T) takes whichever member equals zero.
 */
using System;
using System.Drawing;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using Microsoft.Win32.SafeHandles;

#pragma warning disable 1634, 1691

namespace DalnoLin
{
    namespace Analysis
    {
        /// <summary>
        /// The handler receives only the event args, with no sender parameter, so anything a
        /// handler needs to know must travel inside the args object.
        /// </summary>
        public delegate void MeasureStoppedEventHandler(MeasureStoppedEventArgs e);
        /// <summary>
        /// Values are explicit, 0 to 2, and Space is zero, so an unset MeasureMode reads as Space.
        /// </summary>
        public enum MeasureMode
        {
            Space = 0,
            Sphere = 1,
            Ground = 2
        }
    } // end namespace Analysis
    namespace Controls
    {
        /// <summary>
        /// Every delegate in this namespace follows the same one-argument shape as
        /// MeasureStoppedEventHandler.
        /// </summary>
        public delegate void ViewpointChangedEventHandler(ViewpointChangedEventArgs e);
        public delegate void ObjectPickedEventHandler(ObjectPickedEventArgs e);
        public delegate void RectanglePickingEventHandler(RectanglePickingEventArgs e);
        public delegate void CompassMouseMoveEventHandler(CompassMouseMoveEventArgs e);
        public delegate void ModelChangedEventHandler(ModelChangedEventArgs e);
        public delegate void ModelEndEditingEventHandler(ModelEndEditingEventArgs e);
        public delegate void FlyCompletedEventHandler(FlyCompletedEventArgs e);
        public delegate void EndEditingEventHandler(EndEditingEventArgs e);
        public delegate void GeometryChangedEventHandler(GeometryChangedEventArgs e);
        /// <summary>The action type to geometry change.</summary>
        public enum GeometryChangedActionType
        {
            Drag = -1,
            Add = 0,
            Delete = 1,
            Select = 2
        }
        /// <summary>
        /// Each member after KEY_MOVE_NONE is a distinct power of two, so keys can be combined with
        /// bitwise OR. For example, KEY_MOVE_FRONT | KEY_ROTATE_LEFT is 1 | 16 = 17, and (mode
        /// &amp; KEY_ROTATE_LEFT) != 0 tests one key. There is no [Flags] attribute, so ToString on
        /// a combination prints the number 17 rather than member names. The highest bit, 524288, is
        /// 2^19 and fits in the int backing type.
        /// </summary>
        public enum KeyNaviMode
        {
            KEY_MOVE_NONE = 0,
            KEY_MOVE_FRONT = 1,
            KEY_MOVE_BACK = 2,
            KEY_MOVE_LEFT = 4,
            KEY_MOVE_RIGHT = 8,
            KEY_ROTATE_LEFT = 16,
            KEY_ROTATE_RIGHT = 32,
            KEY_PITCH_UP = 64,
            KEY_PITCH_DOWN = 128,
            KEY_ROTATE_EYE_LEFT = 256,
            KEY_ROTATE_EYE_RIGHT = 512,
            KEY_PITCH_EYE_UP = 1024,
            KEY_PITCH_EYE_DOWN = 2048,
            KEY_MOVE_EYE_FRONT = 4096,
            KEY_MOVE_EYE_BACK = 8192,
            KEY_MOVE_EYE_LEFT = 16384,
            KEY_MOVE_EYE_RIGHT = 32768,
            KEY_MOVE_EYE_UP = 65536,
            KEY_MOVE_EYE_DOWN = 131072,
            KEY_MOVE_UP = 262144,
            KEY_MOVE_DOWN = 524288
        }
        /// <summary>
        /// Values run 0 to 24 in sequence and are not bit flags, so a cursor holds one action at a
        /// time. None is the default.
        /// </summary>
        public enum CursorAction
        {
            None = 0,
            Normal = 1,
            Drag = 2,
            DragDown = 3,
            DragRoll = 4,
            PointTo = 5,
            MeasureDistance = 6,
            MeasureArea = 7,
            MeasureHeight = 8,
            MeasureTriangle = 9,
            DrawPolyline = 10,
            DrawPolygon = 11,
            DrawPoint = 12,
            SelectObject = 13,
            RectangleSelectObjects = 14,
            MoveObject = 15,
            RotateObject = 16,
            ElevateObject = 17,
            ScaleObject = 18,
            NormalHit = 19,
            MoveVertex = 20,
            AddVertex = 21,
            DeleteVertex = 22,
            Custom = 23,
            Compass = 24
        }
        public delegate void LoadCursorEventHandler(LoadCursorEventArgs e);
        /// <summary>
        /// Both is its own value, 2, and not Geographic | Projected, which would give 0 | 1 = 1.
        /// Test it by equality, not by masking.
        /// </summary>
        public enum CoordMode
        {
            Geographic = 0,
            Projected = 1,
            Both = 2
        }
        /// <summary>
        /// Levels rise with severity, so a numeric comparison such as level &gt;= Warn matches
        /// Warn, Error, Critical and Off (3 to 6).
        /// </summary>
        public enum LogMessageLevel
        {
            Trace = 0,
            Debug = 1,
            Info = 2,
            Warn = 3,
            Error = 4,
            Critical = 5,
            Off = 6
        }
        public delegate void MessageLoggedEventHandler(MessageLoggedEventArgs e);
    } // end namespace Controls
    namespace Data
    {
        /// <summary>
        /// Concrete kinds sit at 300 to 306, apart from Undefined and Multi. Casting an int outside
        /// these values gives an unnamed GeometryType without any error.
        /// </summary>
        public enum GeometryType
        {
            Undefined = 0,
            Multi = 1,
            Point = 300,
            Polyline = 301,
            Polygon = 302,
            Rectangle = 303,
            MultiPoint = 304,
            MultiPolyline = 305,
            MultiPolygon = 306
        }
        public enum FeatureType
        {
            Feature = 0,
            Group = 1
        }
        /// <summary>
        /// None is zero, so an unset height reference is None rather than any clamp mode.
        /// </summary>
        public enum HeightReference
        {
            None = 0,
            ClampToGround = 1,
            RelativeToGround = 2,
            ClampToTerrain = 3,
            RelativeToTerrain = 4,
            ClampTo3DTile = 5,
            RelativeTo3DTile = 6
        }
        /// <summary>
        /// Backed by a byte, so a value takes one byte in memory and in interop layouts.
        /// </summary>
        public enum ExtrusionHeightReference : byte
        {
            Foot = 0,
            MeanSeaLevel = 1
        }
        /// <summary>
        /// Right is -1 and Left is 1, so default(HorizontalOrigin) is Center.
        /// </summary>
        public enum HorizontalOrigin
        {
            Center = 0,
            Left = 1,
            Right = -1
        }
        /// <summary>
        /// Top is -1 and Bottom is 1, so default(VerticalOrigin) is Center.
        /// </summary>
        public enum VerticalOrigin
        {
            Center = 0,
            Bottom = 1,
            Baseline = 2,
            Top = -1
        }
        public enum HintLineMode : byte
        {
            PixelOffset = 0,
            GroundPosition = 1
        }
        public enum ImageTileSizeUnit : byte
        {
            RepeatTimes = 0,
            Meter = 1
        }
        /// <summary>
        /// Byte-backed, with Undefined as zero. Members 1 to 10 are assigned explicitly with no
        /// gaps.
        /// </summary>
        public enum MaterialType : byte
        {
            Undefined = 0,
            /// Color
            Color = 1,
            Image = 2,
            /// LineDash
            LineDash = 3,
            /// Arrow
            LineArrow = 4,
            /// Glow
            LineGlow = 5,
            /// Outline
            LineOutline = 6,
            LineDynamic = 7,
            PolygonDynamic = 8,
            Water = 9,
            CircleWave = 10
        }
        /// <summary>
        /// Byte-backed, with Undefined as zero, so a fresh emitter field starts with no emitter
        /// shape.
        /// </summary>
        public enum EmitterType : byte
        {
            Undefined = 0,
            BOX = 1,
            CIRCLE = 2,
            CONE = 3,
            SPHERE = 4
        }
        /// <summary>
        /// Byte-backed, with Undefined as zero. Members run 1 to 9 without gaps.
        /// </summary>
        public enum SymbolType : byte
        {
            Undefined = 0,
            /// Point
            Point = 1,
            Billboard = 2,
            Label = 3,
            Model = 4,
            Line = 5,
            Polygon = 6,
            PARTICLE_SYSTEM = 7,
            LINEVOLUME = 8,
            LengthLabel = 9
        }
        public enum StyleType : byte
        {
            Undefined = 0,
            Point = 1,
            Polyline = 2,
            Polygon = 3,
            /// Circle
            Circle = 4
        }
        /// <summary>
        /// Unspecified is zero, so a default AttributeField or AttributeValue carries no type.
        /// </summary>
        public enum AttributeType
        {
            Unspecified = 0,
            Int = 1,
            INT64 = 2,
            Double = 3,
            String = 4,
            Timestamp = 5
        }
        /// <summary>
        /// The fields are public and lowercase. Default has name null and type Unspecified.
        /// </summary>
        public struct AttributeField
        {
            public string name;
            public AttributeType type;
        }
        /// <summary>
        /// Value is typed object, so storing an int, long or double boxes it. Nothing in the struct
        /// ties Type to the runtime type of Value, so readers must cast according to Type.
        /// </summary>
        public struct AttributeValue
        {
            public AttributeType Type;
            public object Value;
        }
        /// <summary>
        /// Copying this struct copies the Values array reference, so both copies share and can
        /// modify the same elements.
        /// </summary>
        public struct FeatureAttributeRow
        {
            public ulong FeatureId;
            public AttributeValue[] Values;
        }
        public delegate void FlightCompletedEventHandler(FlightCompletedEventArgs e);
        public delegate void ProgressEventHandler(ProgressEventArgs e);
        /// <summary>
        /// Default has all three flags false and Speed 0.
        /// </summary>
        public struct Path
        {
            public bool Enabled;
            public bool Reversed;
            public bool Loop;
            public float Speed;
        }
        /// <summary>
        /// A struct may nest itself here only because Holes is an array, which is a reference type.
        /// In a default value, Positions and Holes are both null rather than empty.
        /// </summary>
        public struct PolygonHierarchy
        {
            public GeoPoint[] Positions;
            public PolygonHierarchy[] Holes;
        }
        public enum LengthUnit : byte
        {
            Meter = 0,
            Kilometer = 1
        }
    } // end namespace Data
    namespace DataConvertor
    {
        public enum ContourType
        {
            BaseContour = 0,
            MajorContour = 1,
            MinorContour = 2,
            QuanterRangeContour = 3
        }
    } // end namespace DataConvertor
    namespace Scene
    {
        /// Delegate for Scene::FrameEnded event.
        public delegate void FrameEndedEventHandler(FrameEndedEventArgs e);
        /// Delegate for Scene::LayerAdded event.
        public delegate void LayerAddedEventHandler(LayerAddedEventArgs e);
        /// Delegate for Scene::LayerReady event.
        public delegate void LayerReadyEventHandler(LayerReadyEventArgs e);
        /// Delegate for Scene::LayerRemoved event.
        public delegate void LayerRemovedEventHandler(LayerRemovedEventArgs e);
        public enum LayerType
        {
            Undefined = 0,
            Group = 1,
            Imagery = 2,
            Terrain = 3,
            Feature = 4,
            Txe3DTiles = 5
        }
        /// <summary>
        /// Each ValueCount in ClassificationValues pairs a Value with a Count. The array is null in
        /// a default value.
        /// </summary>
        public struct PointCloudInfo
        {
            public bool HasColor;
            public bool HasEcho;
            public bool HasIntensity;
            public bool HasClassification;
            public PointCloudInfo.ValueCount[] ClassificationValues;
            public struct ValueCount
            {
                public int Value;
                public int Count;
            }
        }
        public enum PointCloudShadingType
        {
            Color = 0,
            Intensity = 1,
            Height = 2,
            Echo = 3,
            Classification = 4
        }
        public enum ShadowMode
        {
            Disabled = 0,
            Enabled = 1,
            CastOnly = 2,
            ReceiveOnly = 3
        }
        public enum Txe3DTileDataType
        {
            Undefined = 0,
            Normalmodel = 1,
            Glbmodel = 2,
            PointCloud = 3,
            ObliquePhotography = 4,
            GaussianSplat = 5
        }
        /// <summary>
        /// PointCloudInfo is typed as ValueType, so any struct can be stored in it boxed. Reading
        /// it needs an unbox such as (Scene.PointCloudInfo)info.PointCloudInfo, which throws
        /// InvalidCastException on a different struct and NullReferenceException when unset.
        /// </summary>
        public struct Txe3DTilesInfo
        {
            public Txe3DTileDataType DataType;
            public ValueType PointCloudInfo;
        }
    } // end namespace Scene
    namespace Utility
    {
        /// <summary>
        /// The Res* members have no explicit values, so they continue from Net = 3 and take 4, 5
        /// and 6.
        /// </summary>
        public enum EnumLicType
        {
            None = 0,
            File = 1,
            Hard = 2,
            Net = 3,
            // Names the callers of program G use for this enum.
            ResPermanentPlatform,
            ResPermanentDevelop,
            ResPermanentRun,
        }
        /// <summary>
        /// Each _TRIAL or _TRAIL member equals its base member plus 10000, for example
        /// GLOBE_DESKTOP 1000 and GLOBE_DESKTOP_TRIAL 11000. GLOBE_RUNTIME_STUDY has no such
        /// partner. The two plugin starting points keep the same 10000 gap, 30000 and 40000.
        /// </summary>
        public enum EnumLicProduct
        {
            GLOBE_DESKTOP = 1000,
            GLOBE_RUNTIME = 1100,
            GLOBE_DOTNET_SDK = 1200,
            GLOBE_WEB_SDK = 1300,
            GLOBE_BUILDER = 1400,
            GLOBE_SERVER = 1500,
            LOCA_DOWNLOAD = 1600,
            LOCA_LICENSE_SERVER = 1700,
            ANDROID_APP = 1800,
            QingXie = 1900,
            Wish3DServer = 2000,
            GLOBE_RUNTIME_STUDY = 2100,
            GLOBE_EDITOR = 2200,
            GLOBE_EDITOR_PRO = 2300,
            GLOBE_DESKTOP_TRIAL = 11000,
            GLOBE_RUNTIME_TRAIL = 11100,
            GLOBE_DOTNET_SDK_TRAIL = 11200,
            GLOBE_WEB_SDK_TRAIL = 11300,
            GLOBE_BUILDER_TRAIL = 11400,
            GLOBE_SERVER_TRAIL = 11500,
            LOCA_DOWNLOAD_TRAIL = 11600,
            LOCA_LICENSE_SERVER_TRAIL = 11700,
            ANDROID_APP_TRAIL = 11800,
            QingXie_TRAIL = 11900,
            Wish3DServer_TRAIL = 12000,
            GLOBE_EDITOR_TRAIL = 12200,
            GLOBE_EDITOR_PRO_TRAIL = 12300,
            GLOBE_PLUGIN_BEGIN = 30000,
            GLOBE_PLUGIN_TRAIL_BEGIN = 40000
        }
        public enum CrashDumpType
        {
            /// <summary>
            /// 使用最小转储类型（Windows crash.dump typically a few KB） <br />
            /// MiniDumpNormal(默认值)</summary>
            Enhanced = 0,
            /// <summary>
            /// 使用中等转储类型（Windows crash.dump typically a few MB）
            /// MiniDumpWithIndirectlyReferencedMemory｜MiniDumpScanMemory</summary>
            Medium = 1,
            /// <summary>
            /// 使用完整转储类型（crash.dump size equal to process's memory）
            /// MiniDumpWithFullMemory</summary>
            Full = 2
        }
        /// <summary>
        /// Intersection is zero and therefore the default clip type.
        /// </summary>
        public enum EnumClipType
        {
            Intersection = 0,
            Difference = 1
        }
        /// <summary>
        /// UnknownOrError is zero, so an uninitialized status reads as unknown or error rather than
        /// Outside.
        /// </summary>
        public enum EnumGeometrySpatialStatus
        {
            UnknownOrError = 0,
            Outside = 1,
            Intersect = 2,
            Inside = 3
        }
    } // end namespace Utility
} // end namespace DalnoLin
