// Stand-in for the vendor's licence service: it can't be had here, so it refuses every serial.
namespace Ralvanor.Config.Licence
{
    internal static class LicenceService
    {
        /// <summary>
        /// Asks the licence service whether the serial is valid for the name.
        /// </summary>
        internal static bool Check(string name, string serial)
        {
            return false;
        }
    }
}
