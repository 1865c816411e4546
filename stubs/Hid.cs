// Stand-in for the USB HID layer (reports to and from the RF receiver), which needs Windows and the
// device itself. LogicRF creates one but calls none of its members.
namespace G_EchoDownloader.App_Code
{
    class Hid
    {
    }
}
