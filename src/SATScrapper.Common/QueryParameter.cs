namespace SATScrapper.Common
{
    /// <summary>
    /// A query of received CFDI on the portal: a year, a month (0, the whole year) and a day (0, the
    /// whole month), with the values of the portal's state, complement and issuer RFC fields.
    /// </summary>
    public class QueryParameter
    {
        public int Year { get; set; }
        public int Month { get; set; }
        public int Day { get; set; }
        public string State { get; set; }
        public string Type { get; set; }
        public string Issuer { get; set; }
        public bool ForzarDescargaPorDia { get; set; }
    }
}
