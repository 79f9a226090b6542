/*
 * Holds folder search criteria as attribute and value pairs. WFolderSearchParameters collects them
 * in the order they are added, and COM callers can enumerate them. Add builds each parameter and
 * returns it to the caller, so its value can still be changed after it is added. Contains scans
 * linearly for an attribute, and the same attribute may be added more than once.
 */
using System;
using weldaVo.IWInterfaces;
using System.Collections;
using System.Runtime.InteropServices;

namespace weldaVo.iwObjects
{
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("38ED3C0C-3679-4990-A11E-D4754B27136A")]
    public class WFolderSearchParameter : IWFolderSearchParameter
    {
        /// <summary>
        /// The attribute that the search value applies to.
        /// </summary>
        private WFolderSearchAttributeID m_attr;
        private string m_value;

        /// <summary>
        /// Gets the Search Attribute.
        /// </summary>
        public WFolderSearchAttributeID Attribute
        {
            get { return m_attr; }
            set { m_attr = value; }
        }

        /// <summary>
        /// Gets the Search Value.
        /// </summary>
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
    }

    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("92676E93-ACA9-4E61-83F9-AAC56EC47606")]
    public class WFolderSearchParameters : IWFolderSearchParameters, IEnumerable
    {
        /// <summary>
        /// Criteria in the order they were added, with duplicates allowed; enumeration returns them
        /// in that order.
        /// </summary>
        private ArrayList m_arr = new ArrayList();

        public IEnumerator GetEnumerator()
        {
            return m_arr.GetEnumerator();
        }

        /// <summary>
        /// Adds a new search criteria.
        /// </summary>
        public IWFolderSearchParameter Add(WFolderSearchAttributeID AttributeToAdd, string ValueToAdd)
        {
            WFolderSearchParameter fsp = new WFolderSearchParameter();
            fsp.Attribute = AttributeToAdd;
            fsp.Value = ValueToAdd;
            // No duplicate check is made, so adding the same attribute twice stores two entries.
            m_arr.Add(fsp);
            return fsp;
        }

        /// <summary>
        /// Clears the search criteria.
        /// </summary>
        public void Clear()
        {
            m_arr.Clear();
        }

        /// <summary>
        /// Determines whether the specified attribute is included in the search criteria.
        /// </summary>
        public bool Contains(WFolderSearchAttributeID AttributeToTestFor)
        {
            // Stops at the first entry whose attribute matches; an empty collection returns false.
            foreach (WFolderSearchParameter p in m_arr)
            {
                if (p.Attribute == AttributeToTestFor)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
