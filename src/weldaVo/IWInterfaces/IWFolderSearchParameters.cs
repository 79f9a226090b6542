namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// The folder fields a search criterion can match.
    /// </summary>
    public enum WFolderSearchAttributeID
    {
        WFolderSearchAttrName,
        WFolderSearchAttrDescription,
        WFolderSearchAttrOwner
    }

    /// <summary>
    /// One folder search criterion: an attribute and the value to match.
    /// </summary>
    public interface IWFolderSearchParameter
    {
        WFolderSearchAttributeID Attribute { get; set; }

        string Value { get; set; }
    }

    /// <summary>
    /// Ordered list of folder search criteria.
    /// </summary>
    public interface IWFolderSearchParameters
    {
        IWFolderSearchParameter Add(WFolderSearchAttributeID AttributeToAdd, string ValueToAdd);

        void Clear();

        bool Contains(WFolderSearchAttributeID AttributeToTestFor);
    }
}
