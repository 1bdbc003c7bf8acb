/*
 * Holds string constants naming roles, users, view and edit modes and administrator levels; the
 * class has no other members.
 */
namespace AlleFen.Framework
{
    public class Const
    {
        public const string Role = "Role";
        public const string User = "User";
        public const string Administrators = "Administrators";

        public const string View = "View";
        public const string Edit = "Edit";

        public const string Administrator = "Administrator";
        public const string SuperUser = "SuperUser";

        public const string UserId = "UserId";
    }
}
