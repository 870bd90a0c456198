/*
 * Reads records from the "FIELPath" collection of the shared database and turns each BsonDocument
 * into an anonymous object with string fields. The collection name is written out again in each
 * method because the name given to the base constructor is private to DataManager. Saving,
 * updating and deleting are inherited from DataManager, which also satisfies ILocalStorage.
 */
using LiteDB;
using System.Collections.Generic;

namespace DownloadCfdi.Storage
{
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
                // Ids in this collection are strings, so the id is compared as given, with no
                // conversion.
                var fiel = col.FindOne(Query.EQ("_id", Id));
                if(fiel != null)
                {
                    // Every field is read with AsString, so each one is expected to be stored as a
                    // string.
                    dataToReturn = new {
                        Id = fiel["_id"].AsString,
                        CertificateName = fiel["CertificateName"].AsString,
                        CertificateFullPath = fiel["CertificateFullPath"].AsString,
                        CertificateB64 = fiel["CertificateB64"].AsString,
                        KeyName = fiel["KeyName"].AsString,
                        KeyFullPath = fiel["KeyFullPath"].AsString,
                        KeyB64 = fiel["KeyB64"].AsString,
                        Password = fiel["Password"].AsString
                    };
                }
            }
            // Returns null when no document has the given id.
            return dataToReturn;
        }

        public List<object> GetAllData()
        {
            List<object> dataToReturn = new List<object>();
            using (var db = new LiteDatabase(cstring))
            {
                // Get a collection (or create, if doesn't exist)
                var col = db.GetCollection("FIELPath");
                var fiels = col.FindAll();
                if (fiels != null)
                {
                    foreach(BsonDocument document in fiels)
                    {
                        // Unlike GetData, this projection leaves out the Password field.
                        var fiel = new
                        {
                            Id = document["_id"].AsString,
                            CertificateName = document["CertificateName"].AsString,
                            CertificateFullPath = document["CertificateFullPath"].AsString,
                            CertificateB64 = document["CertificateB64"].AsString,
                            KeyName = document["KeyName"].AsString,
                            KeyFullPath = document["KeyFullPath"].AsString,
                            KeyB64 = document["KeyB64"].AsString
                        };
                        dataToReturn.Add(fiel);
                    }
                }
            }
            // An empty collection gives an empty list, never null.
            return dataToReturn;
        }
    }
}
