// Stand-in for the native licence API com.appkey.api.CShellApi, which cannot be had here. The program
// compiles this file in its place. The licence query always refuses: it hands back no serial, so the
// code keeps its DEMO serial.
namespace com.appkey.api
{
    public class CShellApi
    {
        /// <summary>
        /// Refuses every query: no serial and a non-zero result.
        /// </summary>
        public int querySerial(out string serial)
        {
            serial = string.Empty;
            return -1;
        }
    }
}
