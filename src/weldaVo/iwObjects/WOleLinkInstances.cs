/*
 * Holds a list of OLE link instances that can be looked up by link ID, ignoring case.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
  public class WOleLinkInstances : IWOleLinkInstances
  {
    private List<IWOleLinkInstance> Instances { get; set; }

    private WOleLinkInstances()
    {
      Instances = new List<IWOleLinkInstance>();
    }

    public static IWOleLinkInstances CreateInstance()
    {
      return new WOleLinkInstances();
    }

    public void Clear()
    {
      Instances.Clear();
    }

    public int Count
    {
      get { return Instances.Count; }
    }

    /// <summary>
    /// Returns the first instance whose ID matches, ignoring case, or null if there is none.
    /// </summary>
    public IWOleLinkInstance this[string index]
    {
      get
      {
        return Instances.Find(s => s.LinkId.Equals(index, StringComparison.OrdinalIgnoreCase));
      }
    }

    public bool Contains(string linkId)
    {
      return this[linkId] != null;
    }

    /// <summary>
    /// Stores a clone, so later changes to the caller's object do not reach this set.
    /// </summary>
    public void Add(IWOleLinkInstance item)
    {
      Instances.Add(item.Clone());
    }

    /// <summary>
    /// The new set has its own list, but that list refers to the same instance objects as this one.
    /// </summary>
    public IWOleLinkInstances Clone()
    {
      WOleLinkInstances ret = new WOleLinkInstances();
      if (Instances.Count > 0)
      {
        ret.Instances.AddRange(Instances.ToArray());
      }
      return ret;
    }

    public IEnumerator<IWOleLinkInstance> GetEnumerator()
    {
      return Instances.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return Instances.GetEnumerator();
    }
  }
}
