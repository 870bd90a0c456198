using System;

namespace SATScrapper.Common
{
    /// <summary>
    /// A failure of the portal scraper that the screens show to the user.
    /// </summary>
    public class ScrapperException : Exception
    {
        public ScrapperException(string message) : base(message)
        {
        }
    }
}
