// Stand-in for the report engine's settings, which can't be had: it only keeps the values the
// batch printer (src/massiveprint prImprime) sets; the stand-in viewer reads no database and calls no host.
namespace CTiReports.RDL
{
    public class CONTPAQiParams
    {
        public static string DB_Instancia { get; set; }
        public static string DB_Usuario { get; set; }
        public static string DB_Password { get; set; }
        public static string DB_InitialCatalog { get; set; }
        public static string SACI_Port { get; set; }
        public static string SACI_Host { get; set; }

        public bool TieneParams { get; set; }
        public int Modulo { get; set; }
        public string Empresa { get; set; }
    }
}
