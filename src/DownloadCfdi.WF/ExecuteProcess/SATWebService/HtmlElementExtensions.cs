/*
 * Adds a value to an HTML attribute by removing any current occurrence and appending it once after
 * a space; a blank attribute name does nothing.
 */
using System.Windows.Forms;

namespace DownloadCfdi.WF.ExecuteProcess.SATWebService
{
    public static class HtmlElementExtensions
    {
        public static void AddAttributeValue(this HtmlElement htmlElement, string attribute, string value)
        {
            if (string.IsNullOrWhiteSpace(attribute)) return;

            var currentClass = htmlElement.GetAttribute(attribute);

            if (currentClass == null)
            {
                currentClass = value;
            }
            else
            {
                // Replace drops every substring match, so current 'a b' with value 'b' gives 'a
                // b', and an empty current value gives ' b'.
                currentClass = currentClass.Replace(value, "");
                currentClass = currentClass + " " + value;
            }

            htmlElement.SetAttribute(attribute, currentClass);
        }
    }
}
