using System.Collections.Generic;
using System.Text;

namespace DownloadCfdi.ADD.Entities
{
    /// <summary>
    /// The CFDI of a list that are not in the store yet, how many are, and the message for the user.
    /// </summary>
    public class SATReceiptResult
    {
        public List<SATReceipt> SATReceipts { get; set; }
        public int ExistsDocuments { get; set; }
        public StringBuilder Message { get; set; }
    }
}
