/*
 * Three presenters for calendars. One adds a calendar and may copy another calendar's days. One
 * edits a calendar's dated days in a list and saves them in one update. One is a list window with
 * day counts by kind. The two dialogs build a DialogForm in CreateForm, keep its controls in
 * fields, and read them back in Save, which DialogPresenter.ShowDialog calls only after OK. The
 * calendar proxy service does all the reading and writing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.StandardView.Core;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Domain.Entities;
using Calendar = Dratara.Rcp.Domain.Entities.Calendar;
using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;

namespace Dratara.Rcp.Application.Presenters.StandardView
{
    /// <summary>
    /// Adds a calendar (name, year). With CalendarAddViewParameters the year is the given one,
    /// and with its CopyOfCalendarId the new calendar takes that calendar's days.
    /// </summary>
    public class CalendarAddViewPresenter : DialogPresenter, ICalendarAddViewPresenter
    {
        private TextBox _name, _year;
        /// <summary>
        /// The calendar being copied, or null. Save copies its days into the new calendar.
        /// </summary>
        private Calendar _copied;

        public CalendarAddViewPresenter(IServiceProvider services) : base(services)
        {
        }

        public int AddedRowId { get; private set; }

        protected override object[] Results
        {
            get { return new object[] { AddViewDialogResult.Ok, AddViewDialogResult.Canceled, AddViewDialogResult.Error }; }
        }

        internal override DialogForm CreateForm(object parameters)
        {
            var p = parameters as CalendarAddViewParameters;
            // The source calendar is loaded only when the parameters are of this type and carry a
            // CopyOfCalendarId. Null or any other parameter object gives an empty new calendar.
            _copied = p == null || !p.CopyOfCalendarId.HasValue
                          ? null
                          : Server.GetService<ICalendarProxyService>().GetById(p.CopyOfCalendarId.Value);
            var form = new DialogForm(_copied == null ? "Nowy kalendarz" : "Kopia kalendarza " + _copied.UserFriendlyName);
            _name = form.AddText("Nazwa", _copied == null ? null : _copied.Name + " - kopia");
            // With parameters the year is preset and made read-only, so the year passed in is
            // kept.
            _year = form.AddText("Rok", p == null ? null : p.Year.ToString(CultureInfo.InvariantCulture));
            _year.ReadOnly = p != null;
            short year;
            // Required runs first and its message wins. Only when both fields are filled is the
            // year checked: it must parse as a short above zero, so 0 and 40000 are both rejected.
            form.Validate = () => Required(_name, _year) ??
                                  (short.TryParse(_year.Text, out year) && year > 0 ? null : "Rok musi być liczbą.");
            return form;
        }

        protected override void Save()
        {
            // The name is trimmed, matching Required, which treats a name of only blanks as empty.
            var calendar = new Calendar { Name = _name.Text.Trim(), Year = short.Parse(_year.Text, CultureInfo.InvariantCulture) };
            if (_copied != null)
            {
                // Each day becomes a new CalendarDay with only Date and DayType, so the new
                // calendar shares no day objects with the source.
                calendar.Days = _copied.Days.Select(x => new CalendarDay { Date = x.Date, DayType = x.DayType }).ToList();
            }
            // Add returns the new row's id, which stays in AddedRowId for the caller after the Ok
            // callback.
            AddedRowId = Server.GetService<ICalendarProxyService>().Add(calendar);
        }
    }

    /// <summary>
    /// Edits the date list of the calendar of EditViewParameters.Id: a date of the calendar's
    /// year is set to a kind of day, or a listed date is removed.
    /// </summary>
    public class CalendarDayEditViewPresenter : DialogPresenter, ICalendarDayEditViewPresenter
    {
        /// <summary>
        /// The array order is the combo's order. Item and the selection handler look up entries
        /// here by value, so each day type a calendar uses must be listed here.
        /// </summary>
        private static readonly ListItem<CalendarDayType>[] DayTypes =
            {
                new ListItem<CalendarDayType>("Dzień pracy", CalendarDayType.WorkDay),
                new ListItem<CalendarDayType>("Dzień wolny", CalendarDayType.DayOff),
                new ListItem<CalendarDayType>("Święto", CalendarDayType.Holiday)
            };

        /// <summary>
        /// Loaded in CreateForm and written back whole in Save.
        /// </summary>
        private Calendar _calendar;
        private ListBox _days;

        public CalendarDayEditViewPresenter(IServiceProvider services) : base(services)
        {
        }

        protected override object[] Results
        {
            get { return new object[] { EditViewDialogResult.Ok, EditViewDialogResult.Cancel, EditViewDialogResult.Error }; }
        }

        internal override DialogForm CreateForm(object parameters)
        {
            _calendar = Server.GetService<ICalendarProxyService>().GetById(((EditViewParameters)parameters).Id);
            var form = new DialogForm("Dni kalendarza " + _calendar.UserFriendlyName);
            // The list is the working copy. Setting and removing change only its items, and
            // nothing reaches the server until OK.
            _days = form.Add("Dni", new ListBox { Height = 200 });
            foreach (var day in _calendar.Days.OrderBy(x => x.Date))
            {
                _days.Items.Add(Item(day.Date, day.DayType));
            }
            // The picker is bounded to the calendar's year, so every date set here falls within
            // that year.
            var date = form.Add("Data", new DateTimePicker
                {
                    Format = DateTimePickerFormat.Custom,
                    CustomFormat = "yyyy-MM-dd",
                    MinDate = new DateTime(_calendar.Year, 1, 1),
                    MaxDate = new DateTime(_calendar.Year, 12, 31)
                });
            // DayTypes[1] is preselected for a new entry.
            var dayType = form.AddCombo("Rodzaj dnia", DayTypes.Cast<object>().ToArray(), x => x == DayTypes[1]);
            var set = form.Add("", new Button { Text = "Ustaw dzień" });
            var remove = form.Add("", new Button { Text = "Usuń zaznaczony dzień" });
            // Selecting a listed day loads its date and kind into the picker and the combo, so
            // "set" then overwrites that same date.
            _days.SelectedIndexChanged += (sender, e) =>
                {
                    var item = _days.SelectedItem as ListItem<CalendarDay>;
                    if (item != null)
                    {
                        date.Value = item.Value.Date;
                        dayType.SelectedItem = DayTypes.First(x => x.Value == item.Value.DayType);
                    }
                };
            set.Click += (sender, e) =>
                {
                    // Any entry with the same date is dropped first, so each date appears at most
                    // once. For example, a list of 2 days that already holds the picked date still
                    // has 2 entries, now with the new kind; the time part is cut off by Date.
                    var days = Days().Where(x => x.Date != date.Value.Date).ToList();
                    days.Add(new CalendarDay { Date = date.Value.Date, DayType = ((ListItem<CalendarDayType>)dayType.SelectedItem).Value });
                    _days.Items.Clear();
                    // The list is rebuilt sorted by date after each set, keeping the order
                    // CreateForm gave it.
                    _days.Items.AddRange(days.OrderBy(x => x.Date).Select(x => (object)Item(x.Date, x.DayType)).ToArray());
                };
            remove.Click += (sender, e) =>
                {
                    // With nothing selected the button does nothing.
                    if (_days.SelectedItem != null)
                    {
                        _days.Items.Remove(_days.SelectedItem);
                    }
                };
            return form;
        }

        /// <summary>
        /// The text shows the date as yyyy-MM-dd and the label of its kind. The item holds a fresh
        /// CalendarDay.
        /// </summary>
        private static ListItem<CalendarDay> Item(DateTime date, CalendarDayType dayType)
        {
            return new ListItem<CalendarDay>(
                date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "  " + DayTypes.First(x => x.Value == dayType).Text,
                new CalendarDay { Date = date, DayType = dayType });
        }

        private List<CalendarDay> Days()
        {
            // Reads the days back from the list items, so Save stores exactly what the list shows.
            return _days.Items.Cast<ListItem<CalendarDay>>().Select(x => x.Value).ToList();
        }

        protected override void Save()
        {
            // The whole day list replaces the calendar's days before the single Update.
            _calendar.Days = Days();
            Server.GetService<ICalendarProxyService>().Update(_calendar);
        }
    }

    /// <summary>The calendars of the year in the parameters' Id, or all of them.</summary>
    public class CalendarMasterDetailsViewPresenter : MasterDetailsViewPresenter, ICalendarMasterDetailsViewPresenter
    {
        public CalendarMasterDetailsViewPresenter(IServiceProvider services, IWin32Window mainWindow)
            : base(services, mainWindow)
        {
        }

        protected override string[] Columns
        {
            get { return new[] { "Nazwa", "Rok", "Dni pracy", "Dni wolne", "Święta" }; }
        }

        protected override IEnumerable<object[]> Rows(MasterDetailsViewParameters parameters)
        {
            var service = Server.GetService<ICalendarProxyService>();
            // The Id is taken as a year. With it, only that year's calendars are listed.
            var calendars = parameters.Id.HasValue ? service.GetByYear((short)parameters.Id.Value) : service.GetAll();
            // Rows are sorted by year, then by name. Each count is the number of the calendar's
            // days of that kind.
            return calendars.OrderBy(x => x.Year).ThenBy(x => x.Name)
                .Select(x => new object[]
                    {
                        x.Name, x.Year, x.Days.Count(d => d.DayType == CalendarDayType.WorkDay),
                        x.Days.Count(d => d.DayType == CalendarDayType.DayOff), x.Days.Count(d => d.DayType == CalendarDayType.Holiday)
                    });
        }
    }
}
