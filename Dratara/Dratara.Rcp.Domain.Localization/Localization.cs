/*
 * Polish user-interface texts kept as constants: names of the object kinds in plural and singular,
 * tree node captions and a delete confirmation.
 */
namespace Dratara.Rcp.Domain.Localization
{
    public static class SystemObjectsNamesLocalization
    {
        public const string GroupPlural = "Grupy";
        public const string EmployeePlural = "Pracownicy";
        public const string CalendarPlural = "Kalendarze";
        public const string Calendar = "Kalendarz";
        public const string EventLogEntryPlural = "Dziennik zdarzeń";
        public const string TerminalPlural = "Terminale";
    }

    public static class TreeViewCommonElemetnsLocalization
    {
        /// <summary>
        /// Captions of the tree nodes that list every employee and the inactive ones.
        /// </summary>
        public const string AllEmployeesGroupTreeNodeCaption = "Wszyscy pracownicy";
        public const string DeletedEmployeesGroupTreeNodeCaption = "Pracownicy nieaktywni";
    }

    public static class DeleteObjectConfirmMessagesLocalization
    {
        /// <summary>
        /// The question asked before the selected group is deleted.
        /// </summary>
        public const string GroupDeleteConfirmation = "Czy na pewno usunąć zaznaczoną grupę?";
    }
}
