/*
 * Reads four appSettings values once, in the constructor, and exposes them through read-only
 * properties. The values cannot change afterwards, so a changed setting only shows up in a new
 * instance.
 */
using System.Configuration;

namespace DownloadCfdi.UserInterface.DataLakeServices
{
    public class ServiceConfiguration
    {
        private int _maxCountWarning;

        private bool _simulateCountResponse;

        private int _simulatedCount;

        private int _simulatedReliability;

        public int MaxCountWarning
        {
            get { return _maxCountWarning; }
        }

        public bool SimulateCountResponse
        {
            get { return _simulateCountResponse; }
        }

        public int SimulatedCount
        {
            get { return _simulatedCount; }
        }

        public int SimulatedReliability
        {
            get { return _simulatedReliability; }
        }

        public ServiceConfiguration()
        {
            // TryParse sets its out value to 0 or false when the key is missing or its value
            // doesn't parse. A missing setting therefore gives a count of 0 or a disabled
            // simulation instead of an exception.
            int.TryParse(
                ConfigurationManager.AppSettings["maxCountTopWarning"],
                out _maxCountWarning);

            bool.TryParse(
                ConfigurationManager.AppSettings["simulateCountResponse"],
                out _simulateCountResponse);

            int.TryParse(
                ConfigurationManager.AppSettings["simulatedCount"],
                out _simulatedCount);

            int.TryParse(
                ConfigurationManager.AppSettings["simulatedReliability"],
                out _simulatedReliability);
        }
    }
}
