/*
 * Kinds of automation snapshot; Unknown is 0, so default(EAutomationSnapshotType) is Unknown.
 */
namespace weldaVo.iwObjects
{
	public enum EAutomationSnapshotType
	{
		Unknown,
		Control,
		PictureBox,
		CheckBox,
		ListBox
	}
}
