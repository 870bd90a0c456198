/*
 * Names a property to sort by and its direction. The single-argument constructor defaults to
 * ascending, and there is no parameterless constructor.
 */
namespace LanvoDor.CfdiDownload.Client.Schema
{
    public class OrderParams
    {
        public OrderParams(string property)
        {
            this.Property = property;
            this.Ascending = true;
        }

        public OrderParams(string property, bool ascending)
        {
            this.Property = property;
            this.Ascending = ascending;
        }

        public bool Ascending { get; set; }

        

        public string Property { get; set; }

    }
}
