/*
 * Handler signature for events raised after the parameter convert type changes.
 */
namespace GarneVex.BasePlugin.UserControl
{
    public delegate void AfterParamConvertTypeChangedHandle(object sender, AfterParamConvertTypeChangedEventArgs args);
}
