using System;
using System.Xml;

namespace DSLCommon
{
    /// <summary>
    /// One application metadata entry: its Value is an element named after AppType that holds
    /// ValueProperty, to be serialized as TypeValue.
    /// </summary>
    public class MetadataAppParam
    {
        public MetadataAppType AppType { get; set; }
        public string ValueProperty { get; set; }

        public object Value
        {
            get
            {
                var element = new XmlDocument().CreateElement(AppType.ToString());
                element.InnerText = ValueProperty;
                return element;
            }
        }

        public Type TypeValue
        {
            get { return typeof(XmlElement); }
        }
    }
}
