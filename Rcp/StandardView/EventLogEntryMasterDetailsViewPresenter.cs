/*
 * Lists event log entries as date-and-description rows in the window that
 * MasterDetailsViewPresenter manages. The parameters must be
 * EventLogEntryMasterDetailsViewParameters, since Rows casts them directly. Rows keep the order
 * the service returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dratara.Application.Presenters.StandardView.Core;
using Dratara.Rcp.Application.Services.Data;
using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;

namespace Dratara.Rcp.Application.Presenters.StandardView
{
    /// <summary>The event log entries dated within the parameters' range, both ends included.</summary>
    public class EventLogEntryMasterDetailsViewPresenter : MasterDetailsViewPresenter, IEventLogEntryMasterDetailsViewPresenter
    {
        public EventLogEntryMasterDetailsViewPresenter(IServiceProvider services, IWin32Window mainWindow)
            : base(services, mainWindow)
        {
        }

        protected override string[] Columns
        {
            get { return new[] { "Data", "Opis" }; }
        }

        protected override IEnumerable<object[]> Rows(MasterDetailsViewParameters parameters)
        {
            var range = (EventLogEntryMasterDetailsViewParameters)parameters;
            // The range goes to the service unchanged, and the grid shows each date to the second.
            return Server.GetService<IEventLogEntryProxyService>().GetByDateRange(range.DateFrom, range.DateTo)
                .Select(x => new object[] { x.Date.ToString("yyyy-MM-dd HH:mm:ss"), x.Description });
        }
    }
}
