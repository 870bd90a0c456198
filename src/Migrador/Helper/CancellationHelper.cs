/*
 * Keeps a process-wide registry of cancellation records in one static dictionary shared by set,
 * get and remove. Each method upper-cases the process ID, so lookups ignore letter case.
 */
using System.Collections.Concurrent;

namespace Migrador.Helper {
    public class CancellationHelper {
        private static ConcurrentDictionary<string, Entities.CancellationEntity> listCancellation = new ConcurrentDictionary<string, Entities.CancellationEntity>();
        #region
        /// <summary>
        /// The update delegate returns the existing value, so a second registration under the same
        /// ID keeps the first record.
        /// </summary>
        public static void setCancellation(string processID, Entities.CancellationEntity cancel) {
            listCancellation.AddOrUpdate(processID.ToUpper(), cancel, (k, v) => v );            
        }
        #endregion

        #region
        public static Entities.CancellationEntity getCancellation(string processID) {
            Entities.CancellationEntity cancel = null;
            // Looking up an unknown ID returns null and stores nothing, so a later setCancellation
            // still registers the entity.
            listCancellation.TryGetValue(processID.ToUpper(), out cancel);
            return cancel;
        }
        #endregion

        #region
        public static bool removeCancellation(string processID) {
            Entities.CancellationEntity cancel;
            return listCancellation.TryRemove(processID.ToUpper(), out cancel);
        }
        #endregion
    }
}
