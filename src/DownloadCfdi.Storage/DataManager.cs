/*
 * Provides a base for the LiteDB storage classes. The constructor finds the database file under
 * the DbLocation app setting, creates the folder and an empty database when they are absent, and
 * records the collection that a subclass works on. Save, Update and Delete each open the database
 * with the shared connection string, act on that collection and dispose of it again, so no
 * connection stays open between calls.
 */
using System.Configuration;
using System.IO;
using LiteDB;

namespace DownloadCfdi.Storage
{
    public abstract class DataManager
    {
        protected ConnectionString cstring = null;
        string _tableName = string.Empty;
        string _location;
        string _dbName;
        string _password;
        string _fullPath;

        public DataManager(string tableName)
        {
            this._location = ConfigurationManager.AppSettings["DbLocation"];
            this._dbName = "Data.db";
            this._password = "<db-password>";
            // The file name is fixed as Data.db inside the configured folder, so every subclass
            // shares one database file and they differ only by collection name.
            this._fullPath = _location + "/" + _dbName;
            
            // Built once per instance and reused by every method here and in the subclasses, each
            // of which opens its own LiteDatabase with it.
            cstring = new ConnectionString($"filename=\"{_fullPath}\";password=\"{_password}\"");

            if (!Directory.Exists(_location))
            {
                Directory.CreateDirectory(_location);
            }

            if(!File.Exists(_fullPath))
            {
                // Opening and at once disposing a database is enough to create the file; this does
                // not use _tableName, which is why that field can be assigned afterwards.
                InitializeLocalStorage();
            }

            _tableName = tableName;
        }

        public void Save(dynamic dataToInsert)
        {
            using (var db = new LiteDatabase(cstring))
            {
                var col = db.GetCollection<dynamic>(_tableName);
                // The dynamic object is handed to a dynamic-typed collection, so the stored
                // document takes whatever members the caller's object has.
                col.Insert(dataToInsert);
            }
            
        }

        public void Update(dynamic dataToUpdate)
        {
            using (var db = new LiteDatabase(cstring))
            {
                var col = db.GetCollection<dynamic>(_tableName);
                col.Update(dataToUpdate);
            }
        }

        /// <summary>
        /// Requiere del string del id a borrar del row.
        /// </summary>
        public void Delete(string Id)
        {
            using (var db = new LiteDatabase(cstring))
            {
                // Get a collection (or create, if it doesn't exists yet)
                var col = db.GetCollection(_tableName);

                // Delete a document by Id
                col.Delete(Id);
            }
        }

        private void InitializeLocalStorage()
        {
            using (new LiteDatabase(cstring)) { }
        }
    }
}
