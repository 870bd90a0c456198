/*
 * Keeps download query records in the "DataQuery" collection of the shared database, keyed by
 * integer ids that this class assigns itself. Reads open the database, look up one or all
 * documents, and project each BsonDocument into an anonymous object whose fields are read with
 * AsInt32 or AsString. Save hides the base Save: it first sets Id from CreateNextId, which reads
 * the highest stored _id, and then hands the object to DataManager.Save. Updates and deletes go
 * through the inherited methods, or through UpdateByDynamic for the same collection.
 */
using LiteDB;
using System.Collections.Generic;
using System.Linq;

namespace DownloadCfdi.Storage
{
    public class QueryData : DataManager, Interfaces.ILocalStorage
    {
        /// <summary>
        /// The base class checks that the database exists and records "DataQuery" as the collection
        /// for the inherited Update and Delete.
        /// </summary>
        public QueryData() : base("DataQuery") {}

        /// <summary>
        /// Reads every stored query, in the order LiteDB returns them, and gives an empty list when
        /// the collection is empty.
        /// </summary>
        public List<object> GetAllData()
        {
            List<object> DataQueries = new List<object>();
            using (var db = new LiteDatabase(cstring))
            {
                // Get a collection (or create, if doesn't exist)
                var col = db.GetCollection("DataQuery");
                var queries = col.FindAll();
                
                if (queries != null)
                {
                    foreach (BsonDocument document in queries)
                    {
                        // This projection uses the stored names, including DownloadGUID and
                        // ModificationDate, unlike GetData and GetDataByDownloadGUID, which expose
                        // DownloadId and leave out ModificationDate.
                        var query = new
                        {
                            _id = document["_id"].AsInt32,
                            Rfc = document["Rfc"].AsString,
                            DownloadGUID = document["DownloadGUID"].AsString,
                            Fecha = document["Fecha"].AsString,
                            Hora = document["Hora"].AsString,
                            FechaInicial = document["FechaInicial"].AsString,
                            FechaFinal = document["FechaFinal"].AsString,
                            Estado = document["Estado"].AsString,
                            TipoDocumento = document["TipoDocumento"].AsString,
                            Error = document["Error"].AsString,
                            RfcReceptor = document["RfcReceptor"].AsString,
                            EstadoComprobante = document["EstadoComprobante"].AsString,
                            TipoComprobante = document["TipoComprobante"].AsString,
                            Directorio = document["Directorio"].AsString,
                            ModificationDate = document["ModificationDate"].AsString,
                        };
                        DataQueries.Add(query);
                    }
                }
            }
            return DataQueries;
        }

        /// <summary>
        /// Filters in memory after loading every document, so the whole collection is read on each
        /// call.
        /// </summary>
        public List<object> GetAllDataByRfc(string rfc)
        {
            List<object> dataQueries = new List<object>();
            using (var db = new LiteDatabase(cstring))
            {
                var col = db.GetCollection("DataQuery");
                // Rfc is compared by value through BsonValue's conversion from string, so the
                // match is exact and case-sensitive.
                var queries = col.FindAll().Where(x => x["Rfc"] == rfc && x["DownloadGUID"].AsString != null);
                
                if (queries != null)
                {
                    foreach (BsonDocument document in queries)
                    {
                        var query = new
                        {
                            _id = document["_id"].AsInt32,
                            Rfc = document["Rfc"].AsString,
                            DownloadGUID = document["DownloadGUID"].AsString,
                            Fecha = document["Fecha"].AsString,
                            Hora = document["Hora"].AsString,
                            FechaInicial = document["FechaInicial"].AsString,
                            FechaFinal = document["FechaFinal"].AsString,
                            Estado = document["Estado"].AsString,
                            TipoDocumento = document["TipoDocumento"].AsString,
                            Error = document["Error"].AsString,
                            RfcReceptor = document["RfcReceptor"].AsString,
                            EstadoComprobante = document["EstadoComprobante"].AsString,
                            TipoComprobante = document["TipoComprobante"].AsString,
                            Directorio = document["Directorio"].AsString,
                            ModificationDate = document["ModificationDate"].AsString
                        };
                        dataQueries.Add(query);
                    }
                }
            }
            return dataQueries;
        }

        /// <summary>
        /// Recibe un id, el cual consulta en la base de datos y regresa un objeto con resultados.
        /// </summary>
        /// <param name="Id">Id a buscar</param>
        /// <returns>Objeto con resultados.</returns>
        public object GetData(string Id)
        {
            object dataToReturn = null;
            using (var db = new LiteDatabase(cstring))
            {
                // Get a collection (or create, if doesn't exist)
                var col = db.GetCollection("DataQuery");
                // The stored _id is an Int32, so the string id is parsed first; int.Parse throws
                // on null or non-numeric input rather than returning null.
                var query = col.FindOne(Query.EQ("_id", int.Parse(Id)));
                if(query != null)
                {
                    // The result names the DownloadGUID field DownloadId, and ModificationDate is
                    // not included.
                    dataToReturn = new {
                        Id = query["_id"].AsInt32,
                        Rfc = query["Rfc"].AsString,
                        DownloadId = query["DownloadGUID"].AsString,
                        Fecha = query["Fecha"].AsString,
                        Hora = query["Hora"].AsString,
                        FechaInicial = query["FechaInicial"].AsString,
                        FechaFinal = query["FechaFinal"].AsString,
                        Estado = query["Estado"].AsString,
                        TipoDocumento = query["TipoDocumento"].AsString,
                        Error = query["Error"].AsString,
                        RfcReceptor = query["RfcReceptor"].AsString,
                        EstadoComprobante = query["EstadoComprobante"].AsString,
                        TipoComprobante = query["TipoComprobante"].AsString,
                        Directorio = query["Directorio"].AsString
                    };
                }
                
            }
            // Null means no query has that integer id.
            return dataToReturn;
        }
        
        public object GetDataByDownloadGUID(string Id)
        {
            object dataToReturn = null;
            using (var db = new LiteDatabase(cstring))
            {
                var col = db.GetCollection("DataQuery");
                // Looks up by the DownloadGUID field instead of _id; if several documents share a
                // GUID, only one of them is returned.
                var query = col.FindOne(Query.EQ("DownloadGUID",Id));
                if (query != null)
                {
                    dataToReturn = new
                    {
                        Id = query["_id"].AsInt32,
                        Rfc = query["Rfc"].AsString,
                        DownloadId = query["DownloadGUID"].AsString,
                        Fecha = query["Fecha"].AsString,
                        Hora = query["Hora"].AsString,
                        FechaInicial = query["FechaInicial"].AsString,
                        FechaFinal = query["FechaFinal"].AsString,
                        Estado = query["Estado"].AsString,
                        TipoDocumento = query["TipoDocumento"].AsString,
                        Error = query["Error"].AsString,
                        RfcReceptor = query["RfcReceptor"].AsString,
                        EstadoComprobante = query["EstadoComprobante"].AsString,
                        TipoComprobante = query["TipoComprobante"].AsString,
                        Directorio = query["Directorio"].AsString
                    };
                }

            }
            return dataToReturn;
        }

        /// <summary>
        /// Behaves like the inherited Update but names the collection directly; the object must
        /// carry an id that is already stored for a document to change.
        /// </summary>
        public void UpdateByDynamic(dynamic dataToUpdate)
        {
            using (var db = new LiteDatabase(cstring))
            {
                var col = db.GetCollection<dynamic>("DataQuery");
                col.Update(dataToUpdate);
            }
        }

        public void Save(dynamic dataToInsert)
        {
            // The object must have a settable Id member. The cast on the next line calls
            // DataManager.Save, which this method hides; a plain Save call would bind back to this
            // method and recurse without end.
            dataToInsert.Id = CreateNextId();
            ((DataManager)this).Save(dataToInsert);
        }

        /// <summary>
        /// Opens its own database connection, separate from the one Save opens afterwards for the
        /// insert.
        /// </summary>
        public int CreateNextId()
        {
            int lastId = 0;
            using (var db = new LiteDatabase(cstring))
            {
                // Max needs at least one document, which is why the count is checked before it is
                // called.
                var col = db.GetCollection<dynamic>("DataQuery");
                // The new id is the highest stored _id plus one. For example, a highest _id of 7
                // gives 8; an empty collection gives 1.
                if (col.Count() > 0)
                    lastId = col.Max("_id").AsInt32;
                lastId++;
            }
            return lastId;
        }
    }
}
