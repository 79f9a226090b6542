/*
 * Keeps IWEvent objects in the order they were added in a list, and also indexes them in a hash
 * table by their trimmed, lower-cased EventId, so callers can look them up by position or by id.
 * Add and the Remove methods change both stores together, so the two keep the same set of events.
 * Count and enumeration read the list only. COM clients see Count as the default member.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    [Serializable]
    [ComVisible(true)]
    [Guid("0D29EA29-6FAE-40A7-AEA2-138DCCA57078")]
    [ClassInterface(ClassInterfaceType.None)]
    [DefaultMember("Count")]
    public sealed class WEvents : IWEvents, IEnumerable
    {
        /// <summary>
        /// Insertion-ordered store used by ItemByIndex, RemoveByIndex, Count and enumeration.
        /// </summary>
        private ArrayList m_aWSEvent;
        /// <summary>
        /// Maps the normalised EventId to the same object held in m_aWSEvent, which gives id
        /// lookups without scanning the list.
        /// </summary>
        private Hashtable m_aWSEventHash;

        public WEvents()
        {
            m_aWSEvent = new ArrayList();
            m_aWSEventHash = new Hashtable();
        }

        public IWEvent ItemByIndex(int index)
        {
            // Only the upper bound is checked here; a negative index reaches ArrayList, which
            // throws its own ArgumentOutOfRangeException.
            if (index >= m_aWSEvent.Count)
            {
                throw new RangeException(RangeException.RangeErrors.IndexOutOfRange);
            }

            return (IWEvent) m_aWSEvent[index];
        }

        public IWEvent ItemByEventId(string EventId)
        {
            if (string.IsNullOrEmpty(EventId))
            {
                return null;
            }

            // Normalised exactly as in Add, so a lookup for " Abc " finds an event stored with id
            // "abc".
            string strKey = EventId.Trim().ToLowerInvariant();

            if (m_aWSEventHash.Contains(strKey))
            {
                return (IWEvent) m_aWSEventHash[strKey];
            }

            return null;
        }

        /// <summary>
        /// Events with a null or empty EventId are dropped without an error. The key is
        /// trimmed and lower-cased, so "ABC" and "abc" count as the same id.
        /// </summary>
        public void Add(IWEvent wsEvent)
        {
            if (wsEvent == null || string.IsNullOrEmpty(wsEvent.EventId))
            {
                return;
            }

            string strKey = wsEvent.EventId.Trim().ToLowerInvariant();

            // The duplicate check runs before either store changes, so a rejected event leaves
            // both the list and the hash table as they were.
            if (m_aWSEventHash.ContainsKey(strKey))
            {
                throw new CollectionException(CollectionException.CollectionErrors.ObjectAlreadyExists);
            }

            m_aWSEvent.Add(wsEvent);
            m_aWSEventHash.Add(strKey, wsEvent);
        }

        public void RemoveByEventId(string EventId)
        {
            if (string.IsNullOrEmpty(EventId))
            {
                return;
            }

            string strKey = EventId.Trim().ToLowerInvariant();
            if (m_aWSEventHash.ContainsKey(strKey))
            {
                var wsEvent = m_aWSEventHash[strKey] as IWEvent;
                // Removes from both stores only when the hashed object is still in the list, so
                // the two stay in step.
                if (wsEvent != null && m_aWSEvent.Contains(wsEvent))
                {
                    m_aWSEvent.Remove(wsEvent);
                    m_aWSEventHash.Remove(strKey);
                }
            }
        }

        public void RemoveByObject(object WSEvent)
        {
            if (WSEvent == null)
            {
                return;
            }

            // List membership uses the object's Equals; the hash key is then rebuilt from its
            // EventId with the same trim and lower-case rule that Add uses.
            if (m_aWSEvent.Contains(WSEvent))
            {
                var wsEvent = WSEvent as IWEvent;
                if (wsEvent == null)
                {
                    return;
                }

                m_aWSEventHash.Remove(wsEvent.EventId.Trim().ToLowerInvariant());
                m_aWSEvent.Remove(WSEvent);
            }
        }

        public void RemoveByIndex(int index)
        {
            if (index >= m_aWSEvent.Count)
            {
                throw new RangeException(RangeException.RangeErrors.IndexOutOfRange);
            }

            // An entry that is not an IWEvent stays in the list, because no hash key can be built
            // for it.
            var wsEvent = m_aWSEvent[index] as IWEvent;
            if (wsEvent != null)
            {
                m_aWSEventHash.Remove(wsEvent.EventId.Trim().ToLowerInvariant());
                m_aWSEvent.RemoveAt(index);
            }
        }

        /// <summary>
        /// Both stores are emptied together so that id lookups cannot return an event the list no
        /// longer holds.
        /// </summary>
        public void Clear()
        {
            if (m_aWSEvent != null)
            {
                m_aWSEvent.Clear();
            }

            if (m_aWSEventHash != null)
            {
                m_aWSEventHash.Clear();
            }
        }

        public int Count
        {
            get { return m_aWSEvent.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_aWSEvent.GetEnumerator();
        }
    }
}
