using Dratara.Application.Presenters.Core;

namespace Dratara.Application.Presenters.StandardView.Core
{
    /// <summary>
    /// An add dialog; AddedRowId is the id of the saved row once it returned Ok.
    /// </summary>
    public interface IAddViewPresenter : IDialogPresenter
    {
        int AddedRowId { get; }
    }

    /// <summary>
    /// A document window listing records (the master) with the selected one's details.
    /// </summary>
    public interface IMasterDetailsViewPresenter
    {
        void ShowView(ShowMode showMode, MasterDetailsViewParameters parameters, object owner = null);
    }

    public class EditViewParameters
    {
        public int Id { get; set; }
    }

    public class AssignViewParameters
    {
        public int Id { get; set; }
    }

    public class MasterDetailsViewParameters
    {
        public string Caption { get; set; }
        public MasterDetailsViewParametersType ParametersType { get; set; }
        /// <summary>The record the list is filtered by (a group, a year), when it is.</summary>
        public int? Id { get; set; }
    }

    public enum MasterDetailsViewParametersType
    {
        All,
        NotFiltered,
        Filtered,
        FiltrationByParameter,
        VisibleByDefault,
        RecordsListParameters,
        Year
    }
}
