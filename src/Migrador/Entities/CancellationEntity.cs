/*
 * Holds one process's running tasks together with two cancellation sources and their tokens;
 * CancellationHelper stores these records by process ID.
 */
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Migrador.Entities
{
    public class CancellationEntity
    {
        public ConcurrentBag<Task> tasks { get; set; }
        public CancellationTokenSource parentTokenSource { get; set; }
        public CancellationTokenSource tokenSource { get; set; }
        public CancellationToken parentToken { get; set; }
        public CancellationToken token { get; set; }
    }
}
