// Stand-in for the USB device layer (device notifications and lookup) of the RF receiver, which
// needs Windows and the device itself. LogicRF creates one but calls none of its members.
namespace G_EchoDownloader.App_Code
{
    class DeviceManagement
    {
    }
}
