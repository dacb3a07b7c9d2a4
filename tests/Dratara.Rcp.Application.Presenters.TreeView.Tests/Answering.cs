using System;
using System.Collections.Generic;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.StandardView.Core;
using Dratara.Application.Services.Core;
using Dratara.Rcp.Application.Presenters.StandardView;

namespace Dratara.Rcp.Application.Presenters.TreeView.Tests
{
    /// <summary>
    /// Stands in the program's IViewLoader: answers confirmations and keeps the errors shown.
    /// </summary>
    public class AnsweringViewLoader : IViewLoader
    {
        public bool Confirm = true;
        public readonly List<string> Questions = new List<string>();
        public readonly List<string> Errors = new List<string>();

        public bool QueryConfirmation(string text, string title)
        {
            Questions.Add(text);
            return Confirm;
        }

        public void ShowError(string text, string title)
        {
            Errors.Add(text);
        }

        public void ShowWaitDialog(object owner, string text, string title, bool canCancel)
        {
        }

        public void CloseWaitDialog()
        {
        }
    }

    /// <summary>
    /// A dialog the user fills at once: Answer does the dialog's work with the parameters it was
    /// opened with and returns its result.
    /// </summary>
    public class AnsweringDialog : IGroupAddViewPresenter, IGroupEditViewPresenter, IEmployeeAddViewPresenter,
        IGroupAssignEmployeeViewPresenter, IEmployeeAssignCalendarViewPresenter
    {
        private readonly Func<AnsweringDialog, object, object> _answer;

        public AnsweringDialog(Func<AnsweringDialog, object, object> answer)
        {
            _answer = answer;
        }

        public int AddedRowId { get; set; }
        public int[] GroupsToRefresh { get; set; }
        public int[] AssignedRowIds { get; set; }

        public void ShowDialog(Action<object> resultCallback, object parameters = null, object owner = null)
        {
            resultCallback(_answer(this, parameters));
        }
    }

    /// <summary>A document window that keeps what it was shown with.</summary>
    public class RecordingList : IGroupMasterDetailsViewPresenter, IEmployeeMasterDetailsViewPresenter
    {
        public readonly string Key;
        public MasterDetailsViewParameters Shown;

        public RecordingList(string key)
        {
            Key = key;
        }

        public void ShowView(ShowMode showMode, MasterDetailsViewParameters parameters, object owner = null)
        {
            Shown = parameters;
        }
    }
}
