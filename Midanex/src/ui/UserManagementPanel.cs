using Midanex.Service;

namespace Midanex.ui
{
    /// <summary>
    /// Admin tab that lists the users the service holds.
    /// </summary>
    public class UserManagementPanel : GridPanel
    {
        public void PopulateUsers()
        {
            Fill(ProxyHelper.Instance.UserService.GetUsers());
        }
    }
}
