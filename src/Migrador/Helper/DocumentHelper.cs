/*
 * Reads values out of exported document XML files by streaming them with XmlReader, reopening the
 * file on each call and stopping at the first matching element. One shared instance is handed out.
 * Read failures are logged and answered with an empty or null result instead of an exception.
 * Element names are compared by qualified name, prefix included.
 */
using ContentManager.Common;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;

namespace Migrador.Helper {

    public class DocumentHelper {
       private static volatile DocumentHelper instance = null;
       private static object syncInst = new object();
       private string _typeOther = "Other";
        #region
       /// <summary>
       /// Double-checked locking on the volatile field creates the instance once, even when several
       /// threads ask for it first at the same time.
       /// </summary>
       public static DocumentHelper Instance {
           get {
               if (instance == null) {
                   lock(syncInst) {
                       if (instance == null) {
                           instance = new DocumentHelper();
                       }
                   }
               }
               return instance;
           }
        }
        #endregion

        #region
        /// <summary>
        /// Returns the listed attributes of the first element named node and skips any the element
        /// lacks. An empty list, a missing element or a read error gives an empty dictionary; an
        /// error after some attributes were added returns those attributes.
        /// </summary>
        public Dictionary<string, string> getNodeAttributes(string pathDocument, string node, List<string> attrs) {
            Dictionary<string, string> results = new Dictionary<string, string>();
            try {
                using (XmlReader reader = XmlReader.Create(pathDocument)) {
                    while (reader.Read()) {
                         if(reader.IsStartElement()) {
                             if(reader.Name.Equals(node)) {
                                 if(attrs.Count > 0) {
                                     foreach(var item in attrs) {
			                             var value = reader[item];
                                         if(value != null) { 
                                            results.Add(item, value);                     
                                         }
                                     }
                                 }
                                 return results;
                             }
                         }
                    }                
                    return results;
                }
            }catch(Exception ex) {
                LoggerMessage<DocumentHelper>.loggerCritical(MethodBase.GetCurrentMethod().Name, ex.Message, this);
                return results;
            }
        }
        #endregion

        #region
        /// <summary>
        /// Finds the first element named node, then moves to the next Document element after it,
        /// which for node "Document" is the nested one, and collects that element's listed
        /// attributes. For typeDocument exactly "Other" it steps one node further and returns that
        /// node's inner XML; otherwise it returns the inner XML of the Document element itself. It
        /// returns an empty string when node is never found and null on a read error.
        /// </summary>
        public string getDocument(string pathDocument, string node, string typeDocument,  List<string> attrs, out Dictionary<string, string> results) {
            results = new Dictionary<string, string>();
            string document = string.Empty;
            try {
                using (XmlReader reader = XmlReader.Create(pathDocument)) {
                    while (reader.Read()) {
                        if(reader.IsStartElement()) {
                            if(reader.Name.Equals(node)) {
                                reader.ReadToFollowing("Document");
                                if(attrs.Count > 0) {
                                    foreach (var item in attrs) {
					                    var value = reader[item];
                                        if(value != null) { 
                                            results.Add(item, value);
                                        }
                                    }                                
                                }
                                if(typeDocument.Equals(_typeOther)) {
                                    reader.Read();                            
                                    document = reader.ReadInnerXml();
                                    break;
                                } else {
                                    document = reader.ReadInnerXml();
                                    break;
                                }
                            }
                        }
                    }
                }                
                return document;
            } catch(Exception ex) {
                LoggerMessage<DocumentHelper>.loggerCritical(MethodBase.GetCurrentMethod().Name, ex.Message, this);
                return null;
            }
        }    
        #endregion    

        #region
        /// <summary>
        /// True when the name ends in a dot followed only by letters: "scan.pdf" and "a.B" pass,
        /// while "scan" and "scan.7z" fail.
        /// </summary>
        public bool isNameValid(string name) {
            string pattern = @"(\.[a-zA-Z]+)$";
            var result = Regex.Match(name, pattern, RegexOptions.IgnoreCase);
            return result.Success;
        }  
        #endregion
    }
}
