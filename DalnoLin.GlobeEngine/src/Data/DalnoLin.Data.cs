/*
 * Managed wrappers over native blocks, plus small value types, for the data layer. Symbol,
 * Material, ColorDictTable, ParticleEmitter and the four emitter subclasses share one dispose
 * shape: the public Dispose runs Dispose(true), suppresses finalization and keeps the object
 * alive, and both branches of Dispose(bool) reach the same per-class call (iyv, izn, izs or jfu).
 * FeatureAttributeMap presents a Feature's attributes as a string-keyed dictionary. Every read and
 * write goes to the owner, and its enumerator walks a key array taken when enumeration starts.
 * Point4f compares its four components within a fixed tolerance.
 */
namespace DalnoLin.Data
{
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System;
    using global::DalnoLin.Scene;
    using global::DalnoLin.Utility;
    using global::NativeLayout;
    using System.Collections.Generic;
    using System.Collections;

    public abstract partial class Symbol : IDisposable
    {
        /// <summary>
        /// Typed pointer to the Block16BT that this symbol wraps.
        /// </summary>
        private unsafe Block16BT* _implSymbol;

        /// <summary>
        /// Dispose(true) reaches iyv through this method, and Dispose(false) calls iyv directly, so
        /// explicit disposal and the non-disposing path do the same work.
        /// </summary>
        private void DisposeManaged()
        {
            this.iyv();
        }

        /// <summary>
        /// Following the usual dispose pattern, disposing is true when called from Dispose() and
        /// false on the finalizer path. The bool is marshalled as a single byte (U1).
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected unsafe virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.iyv();
            }
        }

        /// <summary>
        /// Runs the disposing path first, then calls SuppressFinalize so that a finalizer does not
        /// repeat the work. KeepAlive keeps this object reachable until both calls have returned.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    public abstract partial class Material : IDisposable
    {
        private unsafe Block16BB* _implMaterial;

        /// <summary>
        /// Dispose(true) reaches izn through this method, and Dispose(false) calls izn directly, so
        /// both paths end in the same call.
        /// </summary>
        private void DisposeManaged()
        {
            this.izn();
        }

        [HandleProcessCorruptedStateExceptions]
        protected unsafe virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.izn();
            }
        }

        /// <summary>
        /// Same order as Symbol.Dispose: the disposing path, then SuppressFinalize, then KeepAlive.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }


    public partial class ColorDictTable : IDisposable
    {
        private unsafe Block16Y* _implColorDictTable;

        private void DisposeManaged()
        {
            this.izs();
        }

        /// <summary>
        /// Both branches call izs directly, so the disposing flag changes nothing for this class.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected unsafe virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.izs();
            }
            else
            {
                this.izs();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// A Geometry with a read-only radius; this class declares no setter for _radius.
    /// </summary>
    public class CircleGeometry : Geometry
    {
        private double _radius;

        public double Radius => this._radius;
    }

    /// <summary>
    /// Value type that exposes its radii as one Point3d through a getter only.
    /// </summary>
    public struct Ellipsoid
    {
        private Point3d _radii;

        public Point3d Radii => this._radii;
    }

    public partial class FeatureAttributeMap : IEnumerable<KeyValuePair<string, object>>, IEnumerable
    {
        /// <summary>
        /// The Feature whose attributes this map reads and writes. When it is null, reads return
        /// null or false and writes are ignored.
        /// </summary>
        private Feature _owner;
        internal FeatureAttributeMap(Feature owner)
        {
            this._owner = owner;
        }

        /// <summary>
        /// Nothing is cached here: each get and set goes straight to the owner, so the map always
        /// shows the owner's current state.
        /// </summary>
        public object this[string name]
        {
            get
            {
                Feature owner = this._owner;
                if (owner == null)
                {
                    return null;
                }
                object attributeValue = owner.GetAttributeValue(name);
                // Keeps this map reachable until GetAttributeValue has returned.
                GC.KeepAlive(this);
                return attributeValue;
            }
            set
            {
                Feature owner = this._owner;
                if (owner != null)
                {
                    // A null value goes to SetAttributeNull rather than SetAttribute, so map[name]
                    // = null is passed on as an explicit null attribute.
                    if (value != null)
                    {
                        owner.SetAttribute(name, value);
                    }
                    else
                    {
                        owner.SetAttributeNull(name);
                    }
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Returns false for a null owner and otherwise HasAttribute's answer. The result is
        /// marshalled as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ContainsKey(string name)
        {
            Feature owner = this._owner;
            if (owner == null)
            {
                return false;
            }
            bool hasAttribute = owner.HasAttribute(name);
            GC.KeepAlive(this);
            return hasAttribute;
        }

        /// <summary>
        /// Makes two owner calls, HasAttribute through ContainsKey and then GetAttributeValue. A
        /// name the owner does not report leaves value null and returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool TryGetValue(string name, out object value)
        {
            value = null;
            if ((this._owner != null) && this.ContainsKey(name))
            {
                Feature owner = this._owner;
                value = owner.GetAttributeValue(name);
                GC.KeepAlive(this);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each call builds a new Enumerator over the key array that map.Keys returns at that
        /// moment.
        /// </summary>
        public virtual IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return new Enumerator(this);
        }

        /// <summary>
        /// The explicit IEnumerable.GetEnumerator forwards here, and this calls the generic
        /// GetEnumerator. An override of either method therefore also changes non-generic
        /// enumeration.
        /// </summary>
        public virtual IEnumerator GetEnumeratorNonGeneric()
        {
            return this.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumeratorNonGeneric();
        }

        /// <summary>
        /// Walks the key array captured at construction and fetches each value through the map when
        /// Current is read. The set of keys is fixed for the enumerator's life, while the values
        /// reflect the owner at read time.
        /// </summary>
        private class Enumerator : IEnumerator<KeyValuePair<string, object>>, IDisposable, IEnumerator
        {
            private FeatureAttributeMap _map;
            private string[] _keys;
            /// <summary>
            /// -1 means before the first key; MoveNext advances it and Reset puts it back.
            /// </summary>
            private int _index;

            public Enumerator(FeatureAttributeMap map)
            {
                string[] textArray1;
                this._map = map;
                // A null map gives an empty key array, so the first MoveNext returns false.
                if (map != null)
                {
                    textArray1 = map.Keys;
                }
                else
                {
                    textArray1 = new string[0];
                }
                this._keys = textArray1;
                this._index = -1;
            }

            /// <summary>
            /// Both branches clear the same two fields. After disposal _keys is null, so MoveNext
            /// returns false and Current throws.
            /// </summary>
            [HandleProcessCorruptedStateExceptions]
            protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                if (disposing)
                {
                    this.ClearOnDispose();
                }
                else
                {
                    this.ClearOnFinalize();
                }
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
                GC.KeepAlive(this);
            }

            private void ClearOnDispose()
            {
                this._map = null;
                this._keys = null;
            }

            private void ClearOnFinalize()
            {
                this._map = null;
                this._keys = null;
            }

            public virtual KeyValuePair<string, object> Current
            {
                get
                {
                    if (this._keys != null)
                    {
                        // Valid only after a MoveNext that returned true. With two keys, Current
                        // throws at index -1, returns pairs at 0 and 1, and throws at 2.
                        if ((this._index >= 0) && (this._index < this._keys.Length))
                        {
                            string key = this._keys[this._index];

                            // The value is looked up through the map indexer on each access, so
                            // reading Current twice queries the owner twice.
                            KeyValuePair<string, object> pair = new KeyValuePair<string, object>(key, this._map[key]);

                            GC.KeepAlive(this);
                            return pair;
                        }
                    }
                    throw new InvalidOperationException();
                }
            }

            object IEnumerator.Current => this.Current;

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                if (this._keys == null)
                {
                    return false;
                }
                // The index keeps growing past the end. With two keys, successive calls move it to
                // 0, 1, 2 and 3, returning true, true, false, false.
                int index = this._index + 1;
                this._index = index;
                return (index < this._keys.Length);
            }

            /// <summary>
            /// Rewinds to before the first key without re-reading Keys, so keys added since
            /// construction stay unseen.
            /// </summary>
            public virtual void Reset()
            {
                this._index = -1;
            }
        }
    }

    public struct Point4f
    {
        private float _x;
        private float _y;
        private float _z;
        private float _w;

        public Point4f(float x, float y, float z, float w)
        {
            this._x = x;
            this._y = y;
            this._z = z;
            this._w = w;
        }

        public float X { get => this._x; set => this._x = value; }
        public float Y { get => this._y; set => this._y = value; }
        public float Z { get => this._z; set => this._z = value; }
        public float W { get => this._w; set => this._w = value; }

        /// <summary>
        /// Compares x, y, z and w in that order and stops at the first component whose absolute
        /// difference is not below 1E-06f. Example: (1,2,3,4) against (1.0000005,2,3,4) differ by
        /// about 5E-07 and are equal, while a difference of exactly 1E-06f is not. A NaN component
        /// makes the result false even against itself, and the tolerance is not transitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(Point4f value)
        {
            float otherZ;
            float otherY;
            float otherX = value._x;
            if (System.Math.Abs((float)(this._x - otherX)) < 1E-06f)
            {
                otherY = value._y;
                if (System.Math.Abs((float)(this._y - otherY)) < 1E-06f)
                {
                    otherZ = value._z;
                    if (System.Math.Abs((float)(this._z - otherZ)) < 1E-06f)
                    {
                        float otherW = value._w;
                        if (System.Math.Abs((float)(this._w - otherW)) < 1E-06f)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// == and != both go through Equals, so they share its tolerance and its NaN behaviour.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(Point4f left, Point4f right)
        {
            return left.Equals(right);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Point4f left, Point4f right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// Replaces all four components in place. Called on a copy of the struct, it changes only
        /// that copy.
        /// </summary>
        public void SetValue(float x, float y, float z, float w)
        {
            this._x = x;
            this._y = y;
            this._z = z;
            this._w = w;
        }
    }

    public abstract partial class ParticleEmitter : IDisposable
    {
        private unsafe Block16BE* _implEmitter;

        private void DisposeManaged()
        {
            this.jfu();
        }
        /// <summary>
        /// Both branches call jfu. Derived emitters run their own step first and then call this
        /// with the same flag.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.jfu();
            }
            else
            {
                this.jfu();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    public partial class BoxEmitter : ParticleEmitter
    {
        private void DisposeManaged()
        {
        }
        private void ReleaseNative()
        {
        }
        /// <summary>
        /// Fixed per class; this emitter always reports BOX.
        /// </summary>
        public EmitterType Type
        {
            get
            {
                return EmitterType.BOX;
            }
        }
        /// <summary>
        /// The local step (DisposeManaged or ReleaseNative, both empty here) runs first.
        /// base.Dispose sits in a finally block, so the base jfu call still happens if the local
        /// step throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.ReleaseNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

    public partial class CircleEmitter : ParticleEmitter
    {
        private void DisposeManaged()
        {
        }
        private void ReleaseNative()
        {
        }
        /// <summary>
        /// Always CIRCLE for this class.
        /// </summary>
        public EmitterType Type
        {
            get
            {
                return EmitterType.CIRCLE;
            }
        }
        /// <summary>
        /// Same order as BoxEmitter: the empty local step, then base.Dispose with the same flag
        /// inside finally.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.ReleaseNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

    public partial class ConeEmitter : ParticleEmitter
    {
        private void DisposeManaged()
        {
        }
        private void ReleaseNative()
        {
        }
        /// <summary>
        /// Always CONE for this class.
        /// </summary>
        public EmitterType Type
        {
            get
            {
                return EmitterType.CONE;
            }
        }
        /// <summary>
        /// Local step first, then base.Dispose in finally, so jfu runs even if the local step
        /// throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.ReleaseNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

    public partial class SphereEmitter : ParticleEmitter
    {
        private void DisposeManaged()
        {
        }
        private void ReleaseNative()
        {
        }
        /// <summary>
        /// Always SPHERE for this class.
        /// </summary>
        public EmitterType Type
        {
            get
            {
                return EmitterType.SPHERE;
            }
        }
        /// <summary>
        /// Mirrors the other emitters: the empty local step, then base.Dispose(disposing) in a
        /// finally block.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.ReleaseNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
