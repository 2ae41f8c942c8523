/*
 * Wraps five native importer and tile-builder objects. Each class holds one pointer to its native
 * object and turns property accesses and Import, Build or StartBuild calls into NativeMethods
 * calls on that pointer, mostly followed by GC.KeepAlive. Integer results from the native side
 * become bools by testing for nonzero. Progress goes through one static delegate per class, so all
 * instances of a class share a handler list, and OnBIDGetProgressInfo raises it with a null
 * sender. Disposal runs Dispose(), then Dispose(true), then ReleaseNativeObject, then suppresses
 * finalization.
 */
namespace CalreRix.Engine
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using CalreRix.Parameter;
    using txb;

    public partial class PribeVikRasterImporter : IDisposable
    {
        /// <summary>
        /// Static, so every PribeVikRasterImporter instance shares this one handler list, and a
        /// handler added through any instance is invoked by every OnBIDGetProgressInfo call.
        /// </summary>
        protected static BIDGetProgressInfoEventHandler m_BIDGetProgressInfoEvent;
        private protected int m_ImportType;
        /// <summary>
        /// Managed copy of the last value given to MaxThreadNum; its getter returns this rather
        /// than asking the native importer.
        /// </summary>
        private protected int m_MaxThreadNum;
        /// <summary>
        /// Identifier returned by getEventID.
        /// </summary>
        private protected ulong m_eventID;
        /// <summary>
        /// Native importer that MinLevel, MaxLevel, SetImportType, Import, MaxThreadNum and
        /// NoValueFilterUsed all forward to; ReleaseNativeObject is what frees it.
        /// </summary>
        private protected unsafe GSRasterImporter* m_pRasterImporter;
        /// <summary>
        /// Plain managed flag behind Escape; no member of this class passes it on to the native
        /// importer.
        /// </summary>
        private protected bool m_bEscape;

        /// <summary>
        /// Goes through the same ReleaseNativeObject path that both Dispose overloads use.
        /// </summary>
        private void Destroy()
        {
            this.ReleaseNativeObject();
        }

        /// <summary>
        /// Method form of the identifier, whereas the other classes in this namespace expose theirs
        /// as an EventID property.
        /// </summary>
        public ulong getEventID()
        {
            return this.m_eventID;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseNativeObject();
            }
            else
            {
                this.ReleaseNativeObject();
            }
        }

        /// <summary>
        /// Releases the native object first, then SuppressFinalize tells the runtime not to
        /// finalize this instance because cleanup has already run; KeepAlive keeps the instance
        /// reachable until both steps finish.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        public event BIDGetProgressInfoEventHandler BIDGetProgressInfoEvent
        {
            add
            {
                // Delegate.Combine appends the handler to the shared static list; combining a null
                // value leaves the list as it was.
                m_BIDGetProgressInfoEvent = (BIDGetProgressInfoEventHandler) Delegate.Combine(m_BIDGetProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
            remove
            {
                // Delegate.Remove drops the last occurrence of the handler; removing one that was
                // never added changes nothing, and removing the final one sets the field back to
                // null.
                m_BIDGetProgressInfoEvent = (BIDGetProgressInfoEventHandler) Delegate.Remove(m_BIDGetProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe int MinLevel
        {
            get
            {
                // Read from the native importer on every get, with no managed copy kept. KeepAlive
                // after the call keeps this instance reachable until the native call has returned,
                // so its cleanup cannot run in the middle of it.
                int minLevel = NativeMethods.RasterImporterGetMinLevel(this.m_pRasterImporter);
                GC.KeepAlive(this);
                return minLevel;
            }
            set
            {
                NativeMethods.RasterImporterSetMinLevel(this.m_pRasterImporter, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe int MaxLevel
        {
            get
            {
                int maxLevel = NativeMethods.RasterImporterGetMaxLevel(this.m_pRasterImporter);
                GC.KeepAlive(this);
                return maxLevel;
            }
            set
            {
                NativeMethods.RasterImporterSetMaxLevel(this.m_pRasterImporter, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Maps the managed enum onto GSImportType. A value other than IT_Image or IT_Terrain,
        /// possible only through a cast, makes no native call and leaves the native setting
        /// untouched; KeepAlive runs either way.
        /// </summary>
        public unsafe void SetImportType(Enum_ImportType importType)
        {
            if (importType == Enum_ImportType.IT_Image)
            {
                NativeMethods.RasterImporterSetImportType(this.m_pRasterImporter, GSImportType.Image);
            }
            else if (importType == Enum_ImportType.IT_Terrain)
            {
                NativeMethods.RasterImporterSetImportType(this.m_pRasterImporter, GSImportType.Terrain);
            }
            GC.KeepAlive(this);
        }

        public unsafe void Import()
        {
            NativeMethods.RasterImporterImport(this.m_pRasterImporter);
            GC.KeepAlive(this);
        }

        public unsafe int MaxThreadNum
        {
            get
            {
                return this.m_MaxThreadNum;
            }
            // Stores the value in m_MaxThreadNum before forwarding it, so a later get returns
            // exactly what was passed here, such as 4 after setting 4.
            set
            {
                this.m_MaxThreadNum = value;
                NativeMethods.RasterImporterSetMaxThreadNum(this.m_pRasterImporter, value);
                GC.KeepAlive(this);
            }
        }

        public bool Escape
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_bEscape;
            }
            // Asks the build to stop.
            set
            {
                this.m_bEscape = value;
            }
        }

        public unsafe bool NoValueFilterUsed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The native call returns an integer; any nonzero value reads as true and zero as
                // false.
                bool filterUsed = NativeMethods.RasterImporterIsNoValueFilterUsed(this.m_pRasterImporter) != 0;
                GC.KeepAlive(this);
                return filterUsed;
            }
        }

        /// <summary>
        /// Raises the shared event with a null sender, so handlers cannot tell from the sender
        /// which instance reported. With no subscribers the field is null and the call does
        /// nothing.
        /// </summary>
        internal static void OnBIDGetProgressInfo(BIDGetProgressInfoEventArgs args)
        {
            if (m_BIDGetProgressInfoEvent != null)
            {
                m_BIDGetProgressInfoEvent(null, args);
            }
        }
    }

    public partial class PribeVikPointCloudTo3DTilesBuilder : IDisposable
    {
        /// <summary>
        /// Separate from the other classes' lists because each class declares its own static field;
        /// handlers here hear only PribeVikPointCloudTo3DTilesBuilder reports.
        /// </summary>
        protected static BIDGetProgressInfoEventHandler m_BIDGetProgressInfoEvent;
        /// <summary>
        /// Native point-cloud builder; StartBuild tests it for null before use.
        /// </summary>
        private unsafe GSPointCloudTo3DTilesBuilder* m_lasTo3Dtiles;
        private ulong m_eventID;
        /// <summary>
        /// Stored through Escape and read back only by its getter in this class.
        /// </summary>
        private bool m_bEscape;

        private void Destroy()
        {
            this.ReleaseNativeObject();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseNativeObject();
            }
            else
            {
                this.ReleaseNativeObject();
            }
        }

        /// <summary>
        /// Returns false with no native call when the builder pointer is null. Otherwise it sets
        /// the native builder's flag to true before running PointCloudBuilderBuild, so the flag is
        /// in place when the build starts. A nonzero build result is reported as true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool StartBuild()
        {
            GSPointCloudTo3DTilesBuilder* builderPtr = this.m_lasTo3Dtiles;
            if (builderPtr == null)
            {
                return false;
            }
            NativeMethods.PointCloudBuilderSetFlag(builderPtr, true);
            bool built = NativeMethods.PointCloudBuilderBuild(this.m_lasTo3Dtiles) != 0;
            GC.KeepAlive(this);
            return built;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        public event BIDGetProgressInfoEventHandler BIDGetProgressInfoEvent
        {
            add
            {
                // Same shared-list scheme as the raster importer, applied to this class's own
                // static delegate.
                m_BIDGetProgressInfoEvent = (BIDGetProgressInfoEventHandler) Delegate.Combine(m_BIDGetProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
            remove
            {
                m_BIDGetProgressInfoEvent = (BIDGetProgressInfoEventHandler) Delegate.Remove(m_BIDGetProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
        }

        public bool Escape
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_bEscape;
            }
            // Asks the build to stop.
            set
            {
                this.m_bEscape = value;
            }
        }

        public ulong EventID
        {
            get
            {
                return this.m_eventID;
            }
        }

        /// <summary>
        /// Invokes every handler in this class's list with a null sender; does nothing when no
        /// handler is subscribed.
        /// </summary>
        internal static void OnBIDGetProgressInfo(BIDGetProgressInfoEventArgs args)
        {
            if (m_BIDGetProgressInfoEvent != null)
            {
                m_BIDGetProgressInfoEvent(null, args);
            }
        }
    }

    public partial class PribeVik3DTilesBuilder : IDisposable
    {
        protected static BIDGetProgressInfoEventHandler m_BIDGetProgressInfoEvent;
        /// <summary>
        /// Native quadtree builder behind the level, OutputProperty, UseAddRefine, unit and Build
        /// members.
        /// </summary>
        private unsafe GS3DTilesBuilderQuadtree* m_p3DTilesBuilder;
        private ulong m_eventID;
        private bool m_bEscape;

        private void Destroy()
        {
            this.ReleaseNativeObject();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseNativeObject();
            }
            else
            {
                this.ReleaseNativeObject();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        public event BIDGetProgressInfoEventHandler BIDGetProgressInfoEvent
        {
            add
            {
                m_BIDGetProgressInfoEvent = (BIDGetProgressInfoEventHandler) Delegate.Combine(m_BIDGetProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
            remove
            {
                m_BIDGetProgressInfoEvent = (BIDGetProgressInfoEventHandler) Delegate.Remove(m_BIDGetProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe int MinLevel
        {
            get
            {
                // Each get reads the native builder, so the value always reflects what the native
                // side currently holds.
                int minLevel = NativeMethods.TilesBuilderGetMinLevel(this.m_p3DTilesBuilder);
                GC.KeepAlive(this);
                return minLevel;
            }
            set
            {
                NativeMethods.TilesBuilderSetMinLevel(this.m_p3DTilesBuilder, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe int MaxLevel
        {
            get
            {
                int maxLevel = NativeMethods.TilesBuilderGetMaxLevel(this.m_p3DTilesBuilder);
                GC.KeepAlive(this);
                return maxLevel;
            }
            set
            {
                NativeMethods.TilesBuilderSetMaxLevel(this.m_p3DTilesBuilder, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Exchanged with the native side as a byte: a nonzero result reads as true, and the setter
        /// writes true as 1 and false as 0.
        /// </summary>
        public unsafe bool OutputProperty
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool outputProperty = NativeMethods.TilesBuilderGetOutputProperty(this.m_p3DTilesBuilder) != 0;
                GC.KeepAlive(this);
                return outputProperty;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                NativeMethods.TilesBuilderSetOutputProperty(this.m_p3DTilesBuilder, value ? ((byte) 1) : ((byte) 0));
                GC.KeepAlive(this);
            }
        }

        public bool Escape
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_bEscape;
            }
            // Asks the build to stop.
            set
            {
                this.m_bEscape = value;
            }
        }

        public ulong EventID
        {
            get
            {
                return this.m_eventID;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Build()
        {
            // Runs the whole native build in this one call; a nonzero result maps to true, zero to
            // false.
            bool built = NativeMethods.TilesBuilderBuild(this.m_p3DTilesBuilder) != 0;
            GC.KeepAlive(this);
            return built;
        }

        public unsafe bool UseAddRefine
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The native getter already returns a bool, so no nonzero test is applied, unlike
                // OutputProperty.
                bool useAddRefine = NativeMethods.TilesBuilderGetUseAddRefine(this.m_p3DTilesBuilder);
                GC.KeepAlive(this);
                return useAddRefine;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                NativeMethods.TilesBuilderSetUseAddRefine(this.m_p3DTilesBuilder, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Starts from enumUnit.meters and overrides it for centimeters, millimeters or unknown.
        /// For example, Units_Millimeters yields enumUnit.mm, and any value not named in these
        /// checks is sent as meters. Exactly one native call is made whatever the input.
        /// </summary>
        public unsafe void SetUnitType(Enum_UnitType unitType)
        {
            enumUnit meters = enumUnit.meters;
            if (unitType == Enum_UnitType.Units_Meters)
            {
                meters = enumUnit.meters;
            }
            else
            {
                if (unitType == Enum_UnitType.Units_Centimeters)
                {
                    meters = enumUnit.cm;
                }
            }
            if (unitType == Enum_UnitType.Units_Millimeters)
            {
                meters = enumUnit.mm;
            }
            if (unitType == Enum_UnitType.Units_Unknown)
            {
                meters = enumUnit.unknown;
            }
            NativeMethods.TilesBuilderSetUnit(this.m_p3DTilesBuilder, meters);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Raises this class's shared event with a null sender when at least one handler is
        /// subscribed.
        /// </summary>
        internal static void OnBIDGetProgressInfo(BIDGetProgressInfoEventArgs args)
        {
            if (m_BIDGetProgressInfoEvent != null)
            {
                m_BIDGetProgressInfoEvent(null, args);
            }
        }
    }

    public partial class PribeVikMergeRoot : IDisposable
    {
        protected static BIDGetProgressInfoEventHandler m_BIDGetProgressInfoEvent;
        /// <summary>
        /// Native merge root that Build runs against.
        /// </summary>
        private unsafe GSMergeOpRoot* m_pMergeOpRoot;
        private ulong m_eventID;
        private bool m_bEscape;

        private void Destroy()
        {
            this.ReleaseNativeObject();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseNativeObject();
            }
            else
            {
                this.ReleaseNativeObject();
            }
        }

        /// <summary>
        /// A null root pointer returns false without any native call. Otherwise a nonzero result
        /// from MergeRootBuild means success. KeepAlive runs on both paths.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Build()
        {
            GSMergeOpRoot* rootPtr = this.m_pMergeOpRoot;
            if (rootPtr != null)
            {
                bool built = NativeMethods.MergeRootBuild(rootPtr) != 0;
                GC.KeepAlive(this);
                return built;
            }
            GC.KeepAlive(this);
            return false;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        public event BIDGetProgressInfoEventHandler BIDGetProgressInfoEvent
        {
            add
            {
                // Adds to the handler list that all PribeVikMergeRoot instances share.
                m_BIDGetProgressInfoEvent = (BIDGetProgressInfoEventHandler) Delegate.Combine(m_BIDGetProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
            remove
            {
                m_BIDGetProgressInfoEvent = (BIDGetProgressInfoEventHandler) Delegate.Remove(m_BIDGetProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
        }

        public bool Escape
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_bEscape;
            }
            // Asks the build to stop.
            set
            {
                this.m_bEscape = value;
            }
        }

        public ulong EventID
        {
            get
            {
                return this.m_eventID;
            }
        }

        /// <summary>
        /// Invokes every subscribed handler with a null sender; with none subscribed, nothing
        /// happens.
        /// </summary>
        internal static void OnBIDGetProgressInfo(BIDGetProgressInfoEventArgs args)
        {
            if (m_BIDGetProgressInfoEvent != null)
            {
                m_BIDGetProgressInfoEvent(null, args);
            }
        }
    }

    public partial class PribeVikMergeRasterBuilder : IDisposable
    {
        protected static BIDGetProgressInfoEventHandler m_BIDGetProgressInfoEvent;
        /// <summary>
        /// Native merge raster builder; SetImportType, SetMaxMergeLevel and Build each test it for
        /// null first.
        /// </summary>
        private unsafe GSMergeRasterBuilder* m_pMergeRasterBuilder;
        private ulong m_eventID;
        private bool m_bEscape;

        private void Destroy()
        {
            this.ReleaseNativeObject();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseNativeObject();
            }
            else
            {
                this.ReleaseNativeObject();
            }
        }

        /// <summary>
        /// With a null pointer the method returns without any native call or KeepAlive. With a
        /// valid pointer, values other than IT_Image and IT_Terrain make no native call.
        /// </summary>
        public unsafe void SetImportType(Enum_ImportType importType)
        {
            GSMergeRasterBuilder* builderPtr = this.m_pMergeRasterBuilder;
            if (builderPtr != null)
            {
                if (importType == Enum_ImportType.IT_Image)
                {
                    NativeMethods.MergeRasterBuilderSetImportType(builderPtr, GSImportType.Image);
                }
                else if (importType == Enum_ImportType.IT_Terrain)
                {
                    NativeMethods.MergeRasterBuilderSetImportType(builderPtr, GSImportType.Terrain);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Forwards the level unchanged, with no range check here, and only when a native builder
        /// exists; KeepAlive runs in both cases.
        /// </summary>
        public unsafe void SetMaxMergeLevel(int maxLevel)
        {
            GSMergeRasterBuilder* builderPtr = this.m_pMergeRasterBuilder;
            if (builderPtr != null)
            {
                NativeMethods.MergeRasterBuilderSetMaxMergeLevel(builderPtr, maxLevel);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns false at once for a null pointer; otherwise a nonzero result from
        /// MergeRasterBuilderBuild is reported as true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Build()
        {
            GSMergeRasterBuilder* builderPtr = this.m_pMergeRasterBuilder;
            if (builderPtr == null)
            {
                return false;
            }
            bool built = NativeMethods.MergeRasterBuilderBuild(builderPtr) != 0;
            GC.KeepAlive(this);
            return built;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        public event BIDGetProgressInfoEventHandler BIDGetProgressInfoEvent
        {
            add
            {
                // Adds to the handler list shared by all PribeVikMergeRasterBuilder instances.
                m_BIDGetProgressInfoEvent = (BIDGetProgressInfoEventHandler) Delegate.Combine(m_BIDGetProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
            remove
            {
                m_BIDGetProgressInfoEvent = (BIDGetProgressInfoEventHandler) Delegate.Remove(m_BIDGetProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
        }

        public bool Escape
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_bEscape;
            }
            // Asks the build to stop.
            set
            {
                this.m_bEscape = value;
            }
        }

        public ulong EventID
        {
            get
            {
                return this.m_eventID;
            }
        }

        /// <summary>
        /// Raises this class's shared event with a null sender, skipping the call when no handler
        /// is subscribed.
        /// </summary>
        internal static void OnBIDGetProgressInfo(BIDGetProgressInfoEventArgs args)
        {
            if (m_BIDGetProgressInfoEvent != null)
            {
                m_BIDGetProgressInfoEvent(null, args);
            }
        }
    }
}
