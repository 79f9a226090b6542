/*
 * Keeps a running count of OLE links per link type and sums those counts across all types or
 * across chosen groups of types.
 */
using System.Collections.Generic;

using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
  public class WOleLinkCounts : IWOleLinkCounts
  {
    /// <summary>
    /// Created on the first Increase. Until then, every query returns 0.
    /// </summary>
    private Dictionary<EnumOleLinkType, int> Cache { get; set; }

    public static IWOleLinkCounts CreateInstance()
    {
      return new WOleLinkCounts();
    }

    /// <summary>
    /// Returns the count after the increase: the first call for a type returns 1, the second
    /// returns 2.
    /// </summary>
    public int Increase(EnumOleLinkType linkType)
    {
      if (Cache == null)
      {
        Cache = new Dictionary<EnumOleLinkType, int>();
      }

      int ret = 1;
      if (Cache.ContainsKey(linkType))
      {
        ret = Cache[linkType] + 1;
        Cache[linkType] = ret;
      }
      else
      {
        Cache.Add(linkType, 1);
      }

      return ret;
    }

    /// <summary>
    /// Returns 0 for a type that has never been increased.
    /// </summary>
    public int this[EnumOleLinkType linkType]
    {
      get
      {
        if (Cache?.ContainsKey(linkType) == true)
        {
          return Cache[linkType];
        }
        else
        {
          return 0;
        }
      }
    }

    public bool Any(EnumOleLinkType linkType)
    {
      return this[linkType] > 0;
    }

    /// <summary>
    /// Sums the counts of all types, including types outside the WORD, WORK and WELDAVO groups.
    /// </summary>
    public int Total()
    {
      int ret = 0;
      if (!(Cache is null))
      {
        foreach (var v in Cache.Values)
        {
          ret += v;
        }
      }
      return ret;
    }

    /// <summary>
    /// Covers WORD, WORK and WELDAVO. TotalWorkLinks covers only WORD and WORK, so it is never
    /// above this, and this is never above Total.
    /// </summary>
    public int TotalWeldavoLinks()
    {
      if (Cache is null)
      {
        return 0;
      }

      int ret = 0;
      foreach (EnumOleLinkType et in Cache.Keys)
      {
        switch (et)
        {
          case EnumOleLinkType.WORD:
          case EnumOleLinkType.WORK:
          case EnumOleLinkType.WELDAVO:
            ret += Cache[et];
            break;

          default:
            break;
        }
      }
      return ret;
    }

    /// <summary>
    /// For example, counts of WORD 2, WORK 1 and WELDAVO 3 give 3 here, 6 from TotalWeldavoLinks
    /// and 6 from Total.
    /// </summary>
    public int TotalWorkLinks()
    {
      if (Cache is null)
      {
        return 0;
      }

      int ret = 0;
      foreach (EnumOleLinkType et in Cache.Keys)
      {
        switch (et)
        {
          case EnumOleLinkType.WORD:
          case EnumOleLinkType.WORK:
            ret += Cache[et];
            break;

          default:
            break;
        }
      }
      return ret;
    }
  }
}
