/*
 * Groups OLE link instances under link sources: an instance joins the source whose file name
 * matches its own, and otherwise starts a new source. FindConflicts reports WORD or WORK sources
 * whose source objects have the same ID but different file names. WOleLinkSorter orders sources by
 * file name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
  // cf. WOleLink
  public class WOleLinkSorter : IComparer<IWOleLink>
  {
    /// <summary>
    /// Compares only the file-name part of each path, using a case-sensitive ordinal comparison, so
    /// "B.doc" sorts before "a.doc".
    /// </summary>
    public int Compare(IWOleLink x, IWOleLink y)
    {
      return string.Compare(Path.GetFileName(x.SourceFullName), Path.GetFileName(y.SourceFullName), StringComparison.Ordinal);
    }
  }

  public class WOleLinks : IWOleLinks
  {
    private List<IWOleLink> Links { get; set; }

    private WOleLinks()
    {
      Links = new List<IWOleLink>();
    }

    public static IWOleLinks CreateInstance()
    {
      return new WOleLinks();
    }

    /// <summary>
    /// A null or empty array gives an empty collection.
    /// </summary>
    public static IWOleLinks CreateInstance(IWOleLink[] links)
    {
      WOleLinks ret = new WOleLinks();
      if (!(links is null) && links.Length > 0)
      {
        ret.Links.AddRange(links);
      }
      return ret;
    }

    public int Count
    {
      get { return Links.Count; }
    }

    public IWOleLink this[int index]
    {
      get { return Links[index]; }
    }

    public void Sort()
    {
      Links.Sort(new WOleLinkSorter());
    }

    public IWOleLink[] ToArray()
    {
      return Links.ToArray();
    }

    public IEnumerator<IWOleLink> GetEnumerator()
    {
      return Links.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return Links.GetEnumerator();
    }

    public IWOleLink AddLinkInstance(string linkId)
    {
      return AddLinkInstance(linkId, EnumOleLinkInstanceFeatures.ObjectType);
    }

    /// <summary>
    /// Returns the existing source if one already holds this link ID. Otherwise the instance joins
    /// the source whose name matches its file name, ignoring case. If no source matches, a new
    /// source is created for it.
    /// </summary>
    public IWOleLink AddLinkInstance(string linkId, EnumOleLinkInstanceFeatures enabled_features)
    {
      Log.TraceEnter($"linkId: {linkId}, enabled_features: {enabled_features}");

      IWOleLink link = Links.Find(s => s.LinkInstances.Contains(linkId));
      if (link != null)
      {
        Log.TraceExit("ignored, reason: exists in the instance collection");
        return link;
      }

      IWOleLinkInstance lnk = WOleLinkInstance.CreateInstance(linkId, enabled_features);
      // The new instance's file name is compared with each source's full name, so it joins only a
      // source whose full name is that same value.
      link = Links.Find(s => s.SourceFullName.Equals(lnk.ActualFileName, StringComparison.OrdinalIgnoreCase));
      if (link != null)
      {
        link.LinkInstances.Add(lnk);
        Log.TraceExit("link source object exists, added to the instance collection");
        return link;
      }

      link = WOleLink.CreateInstance(lnk);
      Links.Add(link);
      Log.TraceExit("created new link source object");
      return link;
    }

    public int InstanceCount()
    {
      int ret = 0;
      Links.ForEach(s => { ret += s.LinkInstances.Count; });
      return ret;
    }

    /// <summary>
    /// Returns true and fills conflicts when at least two WORD or WORK sources have source objects
    /// with the same ID but file names that differ, ignoring case. Sources without a source object
    /// are skipped.
    /// </summary>
    public bool FindConflicts(out IWOleLink[] conflicts)
    {
      conflicts = new IWOleLink[0];

      if (Links == null || Links.Count < 2)
      {
        return false;
      }

      List<int> matchesFound = new List<int>();
      // The outer loop stops one before the end, because the last link has no later partner to
      // compare with.
      for (int i = 0; i < Links.Count - 1; i++)
      {
        IWOleLink l_i = Links[i];
        // A link already reported as a partner is not used as a new anchor, so it is not reported
        // twice.
        if (matchesFound.Contains(i))
        {
          continue;
        }

        if (l_i.LinkType != EnumOleLinkType.WORD &&
            l_i.LinkType != EnumOleLinkType.WORK)
        {
          continue;
        }

        IWObject obj_i = l_i.LinkSourceObject;
        if (obj_i is null)
        {
          continue;
        }

        bool currMatch = false;
        for (int j = i + 1; j < Links.Count; j++)
        {
          IWOleLink l_j = Links[j];
          if (matchesFound.Contains(j))
          {
            continue;
          }

          if (l_j.LinkType != EnumOleLinkType.WORD &&
              l_j.LinkType != EnumOleLinkType.WORK)
          {
            continue;
          }

          IWObject obj_j = l_j.LinkSourceObject;
          if (obj_j is null)
          {
            continue;
          }

          if (!obj_j.HasSameID(obj_i))
          {
            continue;
          }

          if (l_j.SourceFullName.Equals(l_i.SourceFullName, StringComparison.OrdinalIgnoreCase))
          {
            continue;
          }

          currMatch = true;
          matchesFound.Add(j);
        }

        if (currMatch)
        {
          // The anchor is added after its partners. For example, if links 0 and 2 conflict,
          // matchesFound is [2, 0], and conflicts keeps that order.
          matchesFound.Add(i);
        }
      }

      bool ret = matchesFound.Count > 0;
      if (ret)
      {
        List<IWOleLink> links = new List<IWOleLink>();
        foreach (int i in matchesFound)
        {
          links.Add(Links[i]);
        }

        // though duplicated, need to ensure that we send a new array, so as
        // not having to wrry about side effects of callers
        conflicts = links.ToArray();
      }

      return ret;
    }
  }
}
