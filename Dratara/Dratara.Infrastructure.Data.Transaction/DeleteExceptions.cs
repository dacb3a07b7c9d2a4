using System;

namespace Dratara.Infrastructure.Data.Transaction
{
    /// <summary>The delete could not be carried out by the database.</summary>
    public class DatabaseDeleteTransactionException : Exception
    {
        public DatabaseDeleteTransactionException(string message) : base(message)
        {
        }
    }

    /// <summary>Other records still refer to the one to delete, and unlinking them was not allowed.</summary>
    public class UnlinkRelatedObjectsException : Exception
    {
        public UnlinkRelatedObjectsException(string message) : base(message)
        {
        }
    }
}
