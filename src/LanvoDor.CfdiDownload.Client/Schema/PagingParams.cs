/*
 * Carries page size, page number and sort orders, defaulting to page 1, size 500 and an empty
 * order list. The other constructors chain through the parameterless one, so they start from those
 * defaults and then overwrite them.
 */
using System.Collections.Generic;

namespace LanvoDor.CfdiDownload.Client.Schema
{
    public class PagingParams
    {
        public PagingParams()
        {
            this.PageNumber = 1;
            this.PageSize = 500;
            this.OrderParams = new List<OrderParams>();
        }
        /// <summary>
        /// Size comes before number, so new PagingParams(50, 2) means page 2 with 50 items, and
        /// OrderParams keeps the empty default list.
        /// </summary>
        public PagingParams(int pageSize, int pageNumber) : this()
        {
            this.PageNumber = pageNumber;
            this.PageSize = pageSize;
        }
        /// <summary>
        /// Replaces the default empty list with the caller's list, so a null argument leaves
        /// OrderParams null.
        /// </summary>
        public PagingParams(int pageSize, int pageNumber, List<OrderParams> orderParams) : this(pageSize, pageNumber)
        {
            this.OrderParams = orderParams;
        }

        public int PageSize { get; set; }

        public int PageNumber { get; set; }
        public List<OrderParams> OrderParams { get; set; }
    }
}
