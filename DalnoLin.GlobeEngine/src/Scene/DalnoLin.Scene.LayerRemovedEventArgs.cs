/*
 * LayerRemovedEventArgs carries the layer removed from a layer group; the layer is fixed at
 * construction and can only be read afterwards.
 */
using System;
using System.Runtime.CompilerServices;
namespace DalnoLin.Scene
{
    ///<summary>移去图层组中一个图层的事件变量</summary>
    public class LayerRemovedEventArgs: System.EventArgs
    {
        private Layer _layer;

        public LayerRemovedEventArgs(Layer layer)
        {
            _layer = layer;
        }
        ///<summary>返回被移去的图层</summary>
        public Layer Layer
        {
            get { return _layer; }
        }
    }
}
