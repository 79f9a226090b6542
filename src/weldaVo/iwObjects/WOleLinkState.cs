using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
  /// <summary>
  /// A link's state; it holds nothing yet.
  /// </summary>
  public class WOleLinkState : IWOleLinkState
  {
    public IWOleLinkState Clone()
    {
      return new WOleLinkState();
    }
  }

  /// <summary>
  /// A snapshot of a link's source; it holds nothing yet.
  /// </summary>
  public class WOleLinkSourceSnapshot
  {
    public WOleLinkSourceSnapshot Clone()
    {
      return new WOleLinkSourceSnapshot();
    }
  }
}
