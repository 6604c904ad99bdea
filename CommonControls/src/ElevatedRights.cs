using System.Security.Principal;

namespace CommonControls
{
    internal static class ElevatedRights
    {
        /// <summary>
        /// True when the current user is an administrator. On Mono the Administrator role maps to
        /// the root group.
        /// </summary>
        public static bool DoesUserHaveAdminRigths()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
    }
}
