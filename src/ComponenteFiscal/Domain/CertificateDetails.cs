/*
 * Holds the RFC, end date and FIEL flag that getCertificateDetails returns.
 */
using System;

namespace ComponenteFiscal.Domain
{
    public class CertificateDetails
    {
        public bool IsFiel { get; set; }
        public string IdTributario { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
