/*
 * Progress dialog contract with a readable Message and a write-only MinOnScreenTime.
 */
using System.Windows.Forms;

namespace weldaVo.iwObjects
{
	public interface IMProgressForm
	{
		string Message { get; set; }

		int MinOnScreenTime { set; }

		DialogResult ShowDialog();

		void Terminate();
	}
}
