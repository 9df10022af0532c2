/*
 * Subclasses ViewTreeList without adding or overriding any members.
 */
namespace PriteVik
{
    public class ViewXTreeList : ViewTreeList
    {
        /// <summary>
        /// Empty body; only ViewTreeList's parameterless constructor runs, implicitly.
        /// </summary>
        public ViewXTreeList()
        {
        }
    }
}
