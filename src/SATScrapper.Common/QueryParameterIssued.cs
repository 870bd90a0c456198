namespace SATScrapper.Common
{
    /// <summary>
    /// A query of issued CFDI on the portal over a range of days, with the values of the portal's
    /// state, receiver RFC and complement fields.
    /// </summary>
    public class QueryParameterIssued
    {
        public int YearInitial { get; set; }
        public int MonthInitial { get; set; }
        public int DayInitial { get; set; }
        public int YearEnd { get; set; }
        public int MonthEnd { get; set; }
        public int DayEnd { get; set; }
        public string State { get; set; }
        public string Receipt { get; set; }
        public string Complement { get; set; }
        public bool ForzarDescargaPorDia { get; set; }
    }
}
