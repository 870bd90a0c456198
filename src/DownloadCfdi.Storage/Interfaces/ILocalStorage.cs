/*
 * Declares the read, save, update and delete operations shared by both storage classes.
 */
using System.Collections.Generic;

namespace DownloadCfdi.Storage.Interfaces
{
    public interface ILocalStorage
    {
        object GetData(string Id);
        void Save(object dataToSave);
        void Delete(string Id);
        void Update(object dataToUpdate);
        List<object> GetAllData();
    }
}
