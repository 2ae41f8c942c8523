/*
 * Declares the handler signature for the event raised after the parameter conversion type changes.
 */
namespace DalnoLin.BasePlugin.UserControl
{
    public delegate void AfterParamConvertTypeChangedHandle(object sender, AfterParamConvertTypeChangedEventArgs args);
}
