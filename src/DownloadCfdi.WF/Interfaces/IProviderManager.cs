/*
 * Adds an id-taking InitProcess on top of IProcess's action and browser members.
 */
namespace DownloadCfdi.WF.Interfaces
{
    public interface IProviderManager : IProcess
    {
        void InitProcess(string id);
    }
}
