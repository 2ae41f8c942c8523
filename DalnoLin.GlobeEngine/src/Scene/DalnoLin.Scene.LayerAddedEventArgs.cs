/*
 * LayerAddedEventArgs carries the layer added to a layer group; the layer is fixed at construction
 * and can only be read afterwards.
 */
using System;
using System.Runtime.CompilerServices;
namespace DalnoLin.Scene
{
    ///<summary>图层组添加一个图层事件变量</summary>
    public class LayerAddedEventArgs: System.EventArgs
    {
        private Layer _layer;

        public LayerAddedEventArgs(Layer layer)
        {
            _layer = layer;
        }
        ///<summary>返回添加的图层</summary>
        public Layer Layer
        {
            get { return _layer; }
        }
    }
}
