/*
 * Two serializable exceptions, each carrying an error enum that has one value: RangeException for
 * an index outside a collection, CollectionException for a collection that refused a change. Each
 * constructor uses the enum name as the message and keeps the value in Error.
 */
using System;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// An index outside a collection.
    /// </summary>
    [Serializable]
    public class RangeException : Exception
    {
        public enum RangeErrors
        {
            IndexOutOfRange
        }

        public RangeException(RangeErrors error) : base(error.ToString())
        {
            Error = error;
        }

        public RangeErrors Error { get; }
    }

    /// <summary>
    /// A collection refused a change.
    /// </summary>
    [Serializable]
    public class CollectionException : Exception
    {
        public enum CollectionErrors
        {
            ObjectAlreadyExists
        }

        public CollectionException(CollectionErrors error) : base(error.ToString())
        {
            Error = error;
        }

        public CollectionErrors Error { get; }
    }
}
