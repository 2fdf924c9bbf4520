using Midanex.Service;

namespace Midanex.ui
{
    /// <summary>
    /// Admin tab that lists the counters the service holds.
    /// </summary>
    public class CounterManagementPanel : GridPanel
    {
        public void PopulateCounters()
        {
            Fill(ProxyHelper.Instance.BranchService.GetCounters());
        }
    }
}
