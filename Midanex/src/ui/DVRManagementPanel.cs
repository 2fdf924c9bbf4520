using Midanex.Service;

namespace Midanex.ui
{
    /// <summary>
    /// Admin tab that lists the DVRs the service holds.
    /// </summary>
    public class DVRManagementPanel : GridPanel
    {
        public void PopulateDVRs()
        {
            Fill(ProxyHelper.Instance.DVRService.GetDVRs());
        }
    }
}
