using System;
using System.Collections;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// An object of a document server, known by its ID ("DATABASE!number").
    /// </summary>
    [Serializable]
    public class WObject : IWObject
    {
        public WObject()
        {
        }

        public WObject(string database, string id)
        {
            Database = database;
            ID = id;
        }

        public string ID { get; set; }

        public string Database { get; set; }

        public string ServerName { get; set; }

        /// <summary>
        /// The ID joined with the address it came from (see InternalUtil.GetInternalID).
        /// </summary>
        public string InternalID { get; set; }

        /// <summary>
        /// Same ID, ignoring case.
        /// </summary>
        public bool HasSameID(IWObject obj)
        {
            return obj != null && string.Equals(ID, obj.ID, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The object of a well-formed ID on the named server; its Database is the part before
        /// '!'. Throws ArgumentException for any other ID.
        /// </summary>
        public static IWObject FromID(string id, string serverName)
        {
            if (!WFolder.IsWellFormedIdString(id))
            {
                throw new ArgumentException("not a well formed id: " + id, nameof(id));
            }
            return new WObject(id.Substring(0, id.IndexOf('!')), id) { ServerName = serverName };
        }
    }

    /// <summary>
    /// An object whose fields are kept in a profile attribute table.
    /// </summary>
    [Serializable]
    public class WProfiledContainer : WObject
    {
        protected Hashtable m_Fields = new Hashtable();

        /// <summary>
        /// Null when the attribute is not set.
        /// </summary>
        public object GetAttributeValueByID(WSProfileAttributeID attribute)
        {
            return m_Fields[attribute];
        }

        /// <summary>
        /// A null value clears the attribute.
        /// </summary>
        public void SetAttributeByID(WSProfileAttributeID attribute, object value)
        {
            if (value == null)
            {
                m_Fields.Remove(attribute);
            }
            else
            {
                m_Fields[attribute] = value;
            }
        }

        public virtual string Owner { get; set; }

        public virtual string Owner_Description { get; set; }
    }

    /// <summary>
    /// The workspace a folder belongs to.
    /// </summary>
    [Serializable]
    public class WWorkspace : WObject, IWWorkspace
    {
        public string Name { get; set; }

        public bool Has_SubFolders { get; set; }

        public DateTime CreateDate { get; set; }
    }

    /// <summary>
    /// A document profile over its attribute table.
    /// </summary>
    [Serializable]
    public class WProfile : IWProfile
    {
        private readonly Hashtable _fields;

        private WProfile(Hashtable fields)
        {
            _fields = fields;
        }

        public static IWProfile Create(Hashtable fields)
        {
            return new WProfile(fields);
        }
    }

    [Serializable]
    public class WAdditionalProperties : IWAdditionalProperties
    {
    }

    [Serializable]
    public class InternalUtil
    {
        /// <summary>
        /// The url and the id joined by '|'; the id alone without url.
        /// </summary>
        public string GetInternalID(string url, string id)
        {
            return string.IsNullOrEmpty(url) ? id : url + "|" + id;
        }
    }
}
