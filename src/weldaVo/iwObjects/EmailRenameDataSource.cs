/*
 * Holds email rename entries in a list-backed data source, each pairing an ID with an initial
 * value and a current value.
 */
using System.Collections.Generic;

using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
  public class WEmailRenameDataSource : List<IWEmailRenameData>, IWEmailRenameDataSource
  {
  }

  public class WEmailRenameData : IWEmailRenameData
  {
    public WEmailRenameData(string id, string value)
    {
      this.ID = id;
      // Both values start the same; only a later assignment to CurrentValue makes them differ.
      this.InitialValue = value;
      this.CurrentValue = value;
    }

    public string ID { get; set; }

    public string InitialValue { get; set; }

    public string CurrentValue { get; set; }
  }

}
