/*
 * Adds a nested Type enum to View whose only member, Standard, has value 1.
 */
namespace PriteVik
{
    public partial class View
    {
        public enum Type { Standard = 1 }
    }
}
