/*
 * Pulls values out of one backup XML file whose path is fixed at construction. Each method opens
 * its own XmlReader over the file, so calls keep no state between them and may come in any order.
 * Elements are matched by local name, except that indexMetadata, d2p1:guid and d2p1:read are
 * matched by their prefixed names as written in the file.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Migrador.Helper
{
    public class ISMBakHelper
    {
        private string _pathIsmFile = string.Empty;

        public ISMBakHelper(string pathIsm)
        {
            _pathIsmFile = pathIsm;
        }

        /// <summary>
        /// Returns the inner XML of the first element with that local name, or null when the file
        /// has none.
        /// </summary>
        public string getISMNode(string node)
        {
            using (XmlReader reader = XmlReader.Create(_pathIsmFile))
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        if (reader.LocalName.Equals(node))
                        {
                            return reader.ReadInnerXml();                            
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// ReadInnerXml leaves the reader just past the text element, and the key is then read from
        /// the following content: a text element holding A followed by a sibling holding B gives
        /// Key B, Value A. Entries keep document order, and duplicates are kept.
        /// </summary>
        public List<dynamic> getMemberTagsNode()
        {
            List<dynamic> attributes = new List<dynamic>();
            using(XmlReader reader = XmlReader.Create(_pathIsmFile)) {
                while(reader.Read()) {
                    if (reader.IsStartElement())
                    {
                        if (reader.LocalName.Equals("text"))
                        {
                            string value = reader.ReadInnerXml();
                            reader.MoveToContent();
                            reader.Read();
                            string key = reader.Value;
                            attributes.Add(new { Key = key, Value = value});
                        }
                    }
                }
                return attributes;
            }
        }

        /// <summary>
        /// Pairs keys and values the same way as getMemberTagsNode, but in a dictionary where the
        /// first occurrence of a key wins and later ones are dropped.
        /// </summary>
        public Dictionary<string, string> getMemberTagsNode2()
        {
            Dictionary<string, string> attributes = new Dictionary<string, string>();
            using (XmlReader reader = XmlReader.Create(_pathIsmFile))
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        if (reader.LocalName.Equals("text"))
                        {
                            string value = reader.ReadInnerXml();
                            reader.MoveToContent();
                            reader.Read();
                            string key = reader.Value;                            
                    
                            if(!attributes.ContainsKey(key)) {
                                attributes.Add(key, value);
                            }
                        }
                    }
                }
                return attributes;
            }
        }

        /// <summary>
        /// Adds two flat entries per member element, first Key guid and then Key type, where type
        /// is the Value of the node right after the guid element. ReadToFollowing is not limited to
        /// the member, so a member without its own guid takes the next one in the file.
        /// </summary>
        public List<dynamic> getMemberNode()
        {
            List<dynamic> attributes = new List<dynamic>();
            using (XmlReader reader = XmlReader.Create(_pathIsmFile))
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        if (reader.LocalName.Equals("member"))
                        {   
                            reader.MoveToContent();
                            reader.ReadToFollowing("d2p1:guid");
                            string guid = reader.ReadInnerXml();
                            attributes.Add(new { Key = "guid", Value = guid });

                            reader.Read();
                            string type = reader.Value;
                            attributes.Add(new { Key = "type", Value = type });
                        }
                    }
                }
                return attributes;
            }
        }

        /// <summary>
        /// Yields one object per IndexSecurityMember. indexMember is the inner XML of its first
        /// child node. memberGuid and read are the inner XML of the following guid and read
        /// elements, and memberType and readVal are the Value of the node directly after each of
        /// those elements.
        /// </summary>
        public List<dynamic> getSecurityIndexes()
        {
            List<dynamic> attributes = new List<dynamic>();
            using (XmlReader reader = XmlReader.Create(_pathIsmFile))
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        if (reader.LocalName.Equals("IndexSecurityMember"))
                        {
                            reader.Read();
                            string memberIndex = reader.ReadInnerXml();
                            reader.MoveToContent();
                            reader.ReadToFollowing("d2p1:guid");
                            string guid = reader.ReadInnerXml();
                            reader.Read();
                            string memberType = reader.Value;
                            reader.MoveToContent();
                            reader.ReadToFollowing("d2p1:read");
                            string read = reader.ReadInnerXml();
                            reader.Read();
                            string readValue = reader.Value;

                            attributes.Add(new
                            {
                                indexMember = memberIndex,
                                memberGuid = guid,
                                memberType = memberType,
                                read = read,
                                readVal = readValue
                            });
                        }
                    }
                }
                return attributes;
            }
        }

        /// <summary>
        /// After the first indexMetadata element, scans the rest of the file for a node with that
        /// local name at depth 2, a grandchild of the root, and returns its inner XML; it returns
        /// null when none is found.
        /// </summary>
        public string getIndexMetadataItem(string name) {
             using(XmlReader reader = XmlReader.Create(_pathIsmFile)) {
                while(reader.Read()) {
                    if(reader.IsStartElement()) {
                        if(reader.Name.Equals("indexMetadata")) {
                            while(reader.Read()) {
                                if(reader.LocalName.Equals(name) && reader.Depth == 2) {
                                    return reader.ReadInnerXml();
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
    }
}
