using System.Windows.Forms;

namespace PriteVik
{
	public partial class ViewTreeListDocument : View
	{

		private delegate void StatusCallback(string s);
	}
}
