/*
 * Represents an OLE link source: its file name, type, state and the set of link instances that
 * point to it. Instances are built only through the two factories, which start with an Unknown
 * type, a fresh state and an empty instance set.
 */
using System;

using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
  public class WOleLink : IWOleLink
  {
    private WOleLink()
    {
    }

    /// <summary>
    /// A null or empty source name throws ArgumentNullException.
    /// </summary>
    public static IWOleLink CreateInstance(string sourceFullName)
    {
      if (string.IsNullOrEmpty(sourceFullName))
      {
        throw new ArgumentNullException(nameof(sourceFullName));
      }

      return new WOleLink()
      {
        LinkType = EnumOleLinkType.Unknown,
        LinkState = new WOleLinkState(),
        LinkInstances = WOleLinkInstances.CreateInstance(),
        SourceFullName = sourceFullName,
      };
    }

    /// <summary>
    /// The source name is taken from the instance's file name. The instance set stores a clone of
    /// the instance, not the object that was passed in.
    /// </summary>
    public static IWOleLink CreateInstance(IWOleLinkInstance instance)
    {
      if (instance is null)
      {
        throw new ArgumentNullException(nameof(instance));
      }

      WOleLink ret = new WOleLink()
      {
        LinkType = EnumOleLinkType.Unknown,
        LinkState = new WOleLinkState(),
        LinkInstances = WOleLinkInstances.CreateInstance(),
      };
      ret.LinkInstances.Add(instance);

      ret.SourceFullName = instance.ActualFileName;

      return ret;
    }

    public EnumOleLinkType LinkType { get; set; }
    public IWOleLinkState LinkState { get; set; }
    public string SourceFullName { get; private set; }
    public IWOleLinkInstances LinkInstances { get; private set; }
    public IWObject LinkSourceObject { get; set; }
    public bool? LinkToLatestVersion { get; set; }
    public object LinkSourceSnapshot { get; set; }

    /// <summary>
    /// State and instances are cloned, but LinkSourceObject is shared with the original. The
    /// snapshot is cloned only when it is a WOleLinkSourceSnapshot; any other snapshot becomes
    /// null.
    /// </summary>
    public IWOleLink Clone()
    {
      return new WOleLink()
      {
        LinkType = LinkType,
        LinkState = LinkState.Clone(),
        SourceFullName = SourceFullName,
        LinkInstances = LinkInstances.Clone(),
        LinkSourceObject = LinkSourceObject,
        LinkToLatestVersion = LinkToLatestVersion,
        LinkSourceSnapshot = (LinkSourceSnapshot as WOleLinkSourceSnapshot)?.Clone(),
      };
    }
  }
}
