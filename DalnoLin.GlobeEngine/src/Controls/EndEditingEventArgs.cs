/*
 * Carries the edited feature and a drawing flag to end-of-editing handlers; both are fixed at
 * construction and exposed read-only.
 */
using System;
using NativeLayout;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Controls
{
    public class EndEditingEventArgs : EventArgs
    {
        private Data.Feature _feature;
        private bool _drawing;

        /// <summary>
        /// The drawing flag is marked to marshal as one byte; feature is stored unchecked, so it
        /// may be null.
        /// </summary>
        public EndEditingEventArgs(Data.Feature feature, [MarshalAs(UnmanagedType.U1)] bool drawing)
        {
            this._feature = feature;
            this._drawing = drawing;
        }

        public Data.Feature Feature => this._feature;

        public bool Drawing
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => this._drawing;
        }
    }
}
