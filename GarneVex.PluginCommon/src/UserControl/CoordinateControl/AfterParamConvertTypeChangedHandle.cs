/*
 * Handler signature that receives the sender and an AfterParamConvertTypeChangedEventArgs
 * instance.
 */
using System;

namespace GarneVex.PluginCommon.UserControl.CoordinateControl
{
    public delegate void AfterParamConvertTypeChangedHandle(Object sender, AfterParamConvertTypeChangedEventArgs args);
}
