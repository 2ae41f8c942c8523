/*
 * Read-only record of one geometry change: the geometry, a vertex index and the kind of action,
 * all fixed in the constructor.
 */
using System;
using NativeLayout;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Controls
{
    public class GeometryChangedEventArgs : EventArgs
    {
        private Data.Geometry _geometry;
        private int _vertexIndex;
        private GeometryChangedActionType _actionType;

        /// <summary>
        /// The index parameter becomes VertexIndex; it is stored without a range check, so any int,
        /// including a negative one, passes through.
        /// </summary>
        public GeometryChangedEventArgs(Data.Geometry geometry, int index, GeometryChangedActionType actionType)
        {
            this._geometry = geometry;
            this._vertexIndex = index;
            this._actionType = actionType;
        }

        public Data.Geometry Geometry => this._geometry;

        public int VertexIndex => this._vertexIndex;

        public GeometryChangedActionType ActionType => this._actionType;
    }
}
