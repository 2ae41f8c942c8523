/*
 * Snapshot of a model's placement for change handlers: a position plus translation, rotation and
 * scale vectors, fixed at construction.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using DalnoLin.Scene;
using DalnoLin.Data;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Controls
{
    public class ModelChangedEventArgs : EventArgs
    {
        private GeoPoint _position;
        private Point3d _translation;
        private Point3d _rotation;
        private Point3d _scale;

        /// <summary>
        /// Point3d is a struct, so the three vectors are copied in and each getter returns a copy;
        /// editing a returned value leaves this record unchanged.
        /// </summary>
        public ModelChangedEventArgs(GeoPoint position, Point3d translation, Point3d rotation, Point3d scale)
        {
            this._position = position;
            this._translation = translation;
            this._rotation = rotation;
            this._scale = scale;
        }

        public GeoPoint Position => this._position;

        public Point3d Translation => this._translation;

        public Point3d Rotation => this._rotation;

        public Point3d Scale => this._scale;
    }
}
