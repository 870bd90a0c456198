using LiteDB;
using System.Collections.Generic;

namespace DownloadCfdi.Storage
{
    /// <summary>
    /// Holds the signing certificate and key, with their paths and Base64 contents, in the
    /// "FIELPath" collection keyed by a string _id.
    /// </summary>
    public class FIELData : DataManager, Interfaces.ILocalStorage
    {
        public FIELData() : base("FIELPath") { }

        public object GetData(string Id)
        {
            object dataToReturn = null;
            using (var db = new LiteDatabase(cstring))
            {
                // Get a collection (or create, if doesn't exist)
                var col = db.GetCollection("FIELPath");
                // The Id is compared as a string, with no conversion to a number.
                var field = col.FindOne(Query.EQ("_id", Id));
                if(field != null)
                {
                    // This single-record shape includes Password, which the list shape in
                    // GetAllData leaves out.
                    dataToReturn = new {
                        Id = field["_id"].AsString,
                        CertificateName = field["CertificateName"].AsString,
                        CertificateFullPath = field["CertificateFullPath"].AsString,
                        CertificateB64 = field["CertificateB64"].AsString,
                        KeyName = field["KeyName"].AsString,
                        KeyFullPath = field["KeyFullPath"].AsString,
                        KeyB64 = field["KeyB64"].AsString,
                        Password = field["Password"].AsString
                    };
                }
            }
            // Returns null when no document has that id.
            return dataToReturn;
        }

        public List<object> GetAllData()
        {
            List<object> dataToReturn = new List<object>();
            using (var db = new LiteDatabase(cstring))
            {
                // Get a collection (or create, if doesn't exist)
                var col = db.GetCollection("FIELPath");
                var fields = col.FindAll();
                if (fields != null)
                {
                    foreach(BsonDocument document in fields)
                    {
                        // Password is not copied here, so listing the records never returns it.
                        var field = new
                        {
                            Id = document["_id"].AsString,
                            CertificateName = document["CertificateName"].AsString,
                            CertificateFullPath = document["CertificateFullPath"].AsString,
                            CertificateB64 = document["CertificateB64"].AsString,
                            KeyName = document["KeyName"].AsString,
                            KeyFullPath = document["KeyFullPath"].AsString,
                            KeyB64 = document["KeyB64"].AsString
                        };
                        dataToReturn.Add(field);
                    }
                }
            }
            return dataToReturn;
        }
    }
}
