using System;
using System.Collections.Generic;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Kind of an OLE link's source.
    /// </summary>
    public enum EnumOleLinkType
    {
        Unknown,
        WORD,
        WORK,
        WELDAVO
    }

    /// <summary>
    /// Features enabled on a link instance.
    /// </summary>
    [Flags]
    public enum EnumOleLinkInstanceFeatures
    {
        None = 0,
        ObjectType = 1
    }

    /// <summary>
    /// A link's state.
    /// </summary>
    public interface IWOleLinkState
    {
        IWOleLinkState Clone();
    }

    /// <summary>
    /// The link instances that share one source file.
    /// </summary>
    public interface IWOleLink
    {
        EnumOleLinkType LinkType { get; set; }

        IWOleLinkState LinkState { get; set; }

        string SourceFullName { get; }

        IWOleLinkInstances LinkInstances { get; }

        IWObject LinkSourceObject { get; set; }

        bool? LinkToLatestVersion { get; set; }

        object LinkSourceSnapshot { get; set; }

        IWOleLink Clone();
    }

    /// <summary>
    /// The links of a document, grouped by source file.
    /// </summary>
    public interface IWOleLinks : IEnumerable<IWOleLink>
    {
        int Count { get; }

        IWOleLink this[int index] { get; }

        void Sort();

        IWOleLink[] ToArray();

        IWOleLink AddLinkInstance(string linkId);

        IWOleLink AddLinkInstance(string linkId, EnumOleLinkInstanceFeatures enabled_features);

        int InstanceCount();

        bool FindConflicts(out IWOleLink[] conflicts);
    }

    /// <summary>
    /// One OLE link, known by its link id.
    /// </summary>
    public interface IWOleLinkInstance
    {
        string LinkId { get; }

        string ActualFileName { get; }

        bool IsFeatureEnabled(EnumOleLinkInstanceFeatures feature);

        IWOleLinkInstance Clone();
    }

    /// <summary>
    /// The instances of one link.
    /// </summary>
    public interface IWOleLinkInstances : IEnumerable<IWOleLinkInstance>
    {
        void Clear();

        int Count { get; }

        IWOleLinkInstance this[string index] { get; }

        bool Contains(string linkId);

        void Add(IWOleLinkInstance item);

        IWOleLinkInstances Clone();
    }

    /// <summary>
    /// Link counts per type.
    /// </summary>
    public interface IWOleLinkCounts
    {
        int Increase(EnumOleLinkType linkType);

        int this[EnumOleLinkType linkType] { get; }

        bool Any(EnumOleLinkType linkType);

        int Total();

        int TotalWeldavoLinks();

        int TotalWorkLinks();
    }
}
