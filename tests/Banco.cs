using System;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Gives each test a company id of its own, new on every run, so tests don't see each
    /// other's rows nor the rows of an earlier run.
    /// </summary>
    public static class Banco
    {
        private static int ultima = (int)(DateTime.Now.Ticks / TimeSpan.TicksPerSecond % 100000) * 1000;

        public static int NovaEmpresa()
        {
            return Interlocked.Increment(ref ultima);
        }
    }
}
