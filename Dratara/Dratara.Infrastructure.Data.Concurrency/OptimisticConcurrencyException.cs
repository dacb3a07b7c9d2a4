using System;

namespace Dratara.Infrastructure.Data.Concurrency
{
    /// <summary>The record was changed by someone else since it was read.</summary>
    public class OptimisticConcurrencyException : Exception
    {
        public OptimisticConcurrencyException(string message) : base(message)
        {
        }
    }
}
