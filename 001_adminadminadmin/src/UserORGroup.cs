/*
 * Names for admin.userORgroup's two values, shadowing PriteVik's same-named class inside dorledex.
 */
namespace dorledex
{
    public static class UserORGroup
    {
        public const string Users = "Users";
        public const string Groups = "Groups";
    }
}
