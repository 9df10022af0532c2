/*
 * Declares a page contract with two hooks, each taking an untyped data object, for before
 * activation and before deactivation.
 */
namespace CommonTools
{
	public interface IPropertyDialogPage
	{
		void BeforeDeactivated(object dataObject);

		void BeforeActivated(object dataObject);
	}
}
