// Stand-in for the host program's plug-in contract: the host that defines it is not served.
// Only the members that the host calls on a device plug-in are declared.
using CE60x.Defines;

namespace Oblatia.CE60x
{
    public delegate void ChangeInterfaceEvent(InterfaceUpdateParameter iup);
    public delegate void ExchangeErrorEvent();
    public delegate void ExistCommandEvent(byte[] TxBytes);
    public delegate void NewMeasureEvent(byte count);

    public interface IDevicePlugin
    {
        string DeviceName { get; }
        System.Drawing.Image DevicePicture { get; }
        string Description { get; }
        string AuthorName { get; }

        void Initialize(object MainContainer);
        void Closing();
        void Dispose();

        MainSettings GetMainSettings();
        void SetMainSettings(MainSettings mset);
        InterfaceSettings GetInterfaceSettings();
        void SetDeviceConnectStatus(bool connected);

        void InitRxBytes(byte[] b);
        void ViewTxString(string str);
        bool GetNewMeasure(ref DeviceMeasureResult dmr);

        event ChangeInterfaceEvent ChangeInterface;
        event ExchangeErrorEvent ExchangeError;
        event ExistCommandEvent ExistCommand;
        event NewMeasureEvent NewMeasure;
    }
}
