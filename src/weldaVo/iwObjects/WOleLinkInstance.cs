/*
 * Holds one OLE link instance: a lowercased link ID, a set of feature flags and a file name taken
 * from the ID and cached until the ID changes.
 */
using System;

using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
  public class WOleLinkInstance : IWOleLinkInstance
  {
    private string _cachedActualFileName;
    private string _nativeLinkId;
    private EnumOleLinkInstanceFeatures _enabledFeatures;

    private WOleLinkInstance()
    {
      _cachedActualFileName = null;
      _nativeLinkId = null;
      _enabledFeatures = EnumOleLinkInstanceFeatures.None;
    }

    /// <summary>
    /// A null or empty ID throws. The ID is stored in lowercase, so LinkId can differ in case from
    /// the value passed in.
    /// </summary>
    public static IWOleLinkInstance CreateInstance(string linkId, EnumOleLinkInstanceFeatures enabled_features)
    {
      if (string.IsNullOrEmpty(linkId))
      {
        throw new ArgumentNullException(nameof(linkId));
      }

      WOleLinkInstance ret = new WOleLinkInstance()
      {
        _enabledFeatures = enabled_features,
      };
      ret.SetLinkSource(linkId);
      return ret;
    }

    public string LinkId
    {
      get { return _nativeLinkId; }
    }

    public string ActualFileName
    {
      get { return InternalGetFileName; }
    }

    /// <summary>
    /// True if any bit of the given flags is enabled, so a combined value passes when just one of
    /// its flags is set.
    /// </summary>
    public bool IsFeatureEnabled(EnumOleLinkInstanceFeatures feature)
    {
      return (_enabledFeatures & feature) != EnumOleLinkInstanceFeatures.None;
    }

    public IWOleLinkInstance Clone()
    {
      return CreateInstance(_nativeLinkId, _enabledFeatures);
    }

    private void SetLinkSource(string sValue)
    {
      _nativeLinkId = sValue.ToLowerInvariant();
      _cachedActualFileName = null;
    }

    /// <summary>
    /// An empty result is not cached, so JustFileOfLink is called again on each read until it
    /// returns a non-empty name.
    /// </summary>
    private string InternalGetFileName
    {
      get
      {
        if (string.IsNullOrEmpty(_cachedActualFileName))
        {
          _cachedActualFileName = FileUtil.JustFileOfLink(LinkId);
        }
        return _cachedActualFileName;
      }
    }
  }
}
