namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// An event kept in an IWEvents collection, found by its id.
    /// </summary>
    public interface IWEvent
    {
        string EventId { get; }
    }

    /// <summary>
    /// Events in insertion order, also found by id ignoring case.
    /// </summary>
    public interface IWEvents
    {
        IWEvent ItemByIndex(int index);

        IWEvent ItemByEventId(string EventId);

        void Add(IWEvent wsEvent);

        void RemoveByEventId(string EventId);

        void RemoveByObject(object WSEvent);

        void RemoveByIndex(int index);

        void Clear();

        int Count { get; }
    }
}
