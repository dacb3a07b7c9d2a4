/*
 * Polls application settings every 20 seconds on a Windows Forms timer and reports
 * automatic-import status codes to registered observers. The static constructor builds the
 * singleton, and its private constructor creates and enables the shared timer. Init must then
 * supply the server proxy, since each tick does nothing while it is null. Each tick stops the
 * timer, reads the import options through a cached settings service, notifies observers, and
 * restarts the timer. The instance keeps the time of the last status 7 so that code fires at most
 * once per configured interval.
 */
using Dratara.Application.Services.Core.ServerProxy;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Domain.Entities;
using Dratara.Rcp.Domain.Enumerations;
using Dratara.Rcp.Infrastructure.Utils.Helpers;
using System;
using System.Windows.Forms;

namespace Dratara.Rcp.Application.Services.Synchronization
{
    public class AutomaticImportOfRcpEventNotifier : AutomaticImportOfRcpEventSubject
    {
        #region private

        /// <summary>
        /// Time of the last status 7 notification; it starts at DateTime.MinValue, so the first
        /// tick that reaches the interval check sends 7.
        /// </summary>
        private DateTime _laseEcecuteTime;
        /// <summary>
        /// Fetched from the server proxy on the first tick that needs it and reused on every later
        /// tick.
        /// </summary>
        private IApplicationSettingProxyService _applicationSettingProxyService;

        #endregion private

        #region private static

        private static IServerProxy _iServerProxy;

        /// <summary>
        /// A Windows Forms timer raises Tick on the thread running the message loop, so checks only
        /// happen while a message loop is running.
        /// </summary>
        private static Timer _timer;

        #endregion private static

        #region public static

        private static readonly AutomaticImportOfRcpEventNotifier _instance;

        /// <summary>
        /// Runs before the first use of any static member, so Start and Stop always find _timer
        /// created.
        /// </summary>
        static AutomaticImportOfRcpEventNotifier()
        {
            _instance = new AutomaticImportOfRcpEventNotifier();
        }

        #endregion public static

        #region public constructors

        private AutomaticImportOfRcpEventNotifier()
        {
            // Ticks every 20000 ms, that is 20 seconds; enabling it here starts polling as soon as
            // the singleton exists.
            _timer = new Timer { Interval = 20000 };
            _timer.Tick += TimerTick;
            _timer.Enabled = true;
            _laseEcecuteTime = new DateTime();
        }

        #endregion public constructors

        #region private

        private void TimerTick(object sender, EventArgs e)
        {
            try
            {
                // Stopping during the check keeps a slow settings call from overlapping the next
                // tick, and the finally block restarts the timer even if the check throws.
                _timer.Stop();
                CheckSynchronizationProcessStatus();
            }
            finally
            {
                _timer.Start();
            }
        }

        #endregion private

        #region public

        /// <summary>
        /// Stores the proxy used by every later tick; calling it again replaces the proxy but keeps
        /// the settings service already cached.
        /// </summary>
        public static void Init(IServerProxy services)
        {
            _iServerProxy = services;
        }
        
        /// <summary>
        /// A Stop called from an observer's Update during a tick is undone when TimerTick restarts
        /// the timer in its finally block.
        /// </summary>
        public static void Stop()
        {
            _timer.Stop();
        }

        public static void Start()
        {
            _timer.Start();
        }

        public static AutomaticImportOfRcpEventNotifier Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Maps the two automatic-import options to status codes: 10 on each tick and 7 once per
        /// interval when event import is on, 11 when employee import is on, 9 when both are off,
        /// and 1 when anything inside the try throws.
        /// </summary>
        private void CheckSynchronizationProcessStatus()
        {
            // Before Init has run, nothing is read and observers get no notification.
            if (_iServerProxy != null)
            {
                // Init is given the server itself (asking it for an IServerProxy threw).
                var proxy = _iServerProxy;

                try
                {
                    if (_applicationSettingProxyService == null)
                    {
                        var applicationSettingProxyService =
                            proxy.GetService<IApplicationSettingProxyService>();
                        _applicationSettingProxyService = applicationSettingProxyService;
                    }

                    // Published to the shared helper on every tick so other code reading
                    // ApplicationSettingsHelper uses the same service.
                    ApplicationSettingsHelper.ApplicationSettingsProxy = _applicationSettingProxyService;
                    var autoImportRcpEventOption =
                        ApplicationSettingsHelper.ApplicationSettingsProxy.GetByName(
                            ConfigurationOptionsType.ImportRcpEventsAutomatic.ToString());
                    var autoImportEmployeesOption =
                        ApplicationSettingsHelper.ApplicationSettingsProxy.GetByName(
                            ConfigurationOptionsType.ImportEmployeesFromServiceManagerAutomatic.ToString());
                    // An option counts as enabled only when its value is exactly "True"; "true"
                    // does not match, and a null value throws here and reports 1.
                    if ((autoImportRcpEventOption != null &&
                        autoImportRcpEventOption.Value.Equals(
                            "True"))
                        || (autoImportEmployeesOption != null && autoImportEmployeesOption.Value.Equals(
                            "True")))
                    {
                        // In the event import branch, 10 is sent on every tick, before the
                        // interval is checked.
                        if (autoImportRcpEventOption != null && autoImportRcpEventOption.Value.Equals("True"))
                        {
                            this.Notify(10, "working", DateTime.Now);
                            var importLoops =
                                ApplicationSettingsHelper.ApplicationSettingsProxy.GetByName(
                                    ConfigurationOptionsType.AutomatiomImportRcpEventsLoop.ToString());
                            // A missing loop setting means 0.5; a non-numeric value throws and
                            // ends in status 1. The value is read with a dot whatever the culture
                            // (under pl-PL "0.5" threw).
                            var i = importLoops == null || importLoops.Value == null
                                        ? Convert.ToDecimal(0.5)
                                        : Convert.ToDecimal(importLoops.Value, System.Globalization.CultureInfo.InvariantCulture);

                            // sprawdzamy czy dane ustawienia zostaly przekazane, jezeli nie to wtedy stosujemy logikę domyślności,
                            // czyli synchronizacja co 30 minut
                            int minutesSynchronization = 30;
                            // Decimal equality ignores scale, so "0.10" matches 0.1. Values above
                            // 1 become whole hours after Convert.ToInt32 rounding: "3" gives 180
                            // minutes, and "2.5" rounds to even 2, giving 120. Any other value,
                            // such as 0.25 or 0, keeps 30.
                            if (i.Equals(Convert.ToDecimal(0.1)))
                                minutesSynchronization = 6;
                            else if (i.Equals(Convert.ToDecimal(0.5)))
                                minutesSynchronization = 30;
                            else if (i.Equals(Convert.ToDecimal(1)))
                                minutesSynchronization = 60;
                            else if (i > 1)
                                minutesSynchronization = Convert.ToInt32(i) * 60;

                            // Example: with 30 minutes and a last run at 10:00, ticks up to 10:30
                            // skip this, and the first tick after 10:30 sends 7.
                            if (_laseEcecuteTime < DateTime.Now.AddMinutes(-minutesSynchronization))
                            {
                                //sprawdz czy minelo okreslone minut
                                this.Notify(7, "work", DateTime.Now);
                                _laseEcecuteTime = DateTime.Now;
                            }
                        }
                        // Checked apart from the event branch, so with both options on a single
                        // tick can send 10, 7 and 11 in that order.
                        if (autoImportEmployeesOption != null && autoImportEmployeesOption.Value.Equals("True"))
                        {
                            this.Notify(11, "work", DateTime.Now);
                        }
                    }
                    else
                    {
                        // With both options off or missing, observers get 9 on every tick.
                        this.Notify(9, "work", DateTime.Now);
                        Console.WriteLine(
                            "Opcja automatycznego importu nie została ustawiona lub jest wyłączona.");
                        return;
                    }
                }
                catch
                {
                    // Any exception, including one thrown by an observer's Update, is reported as
                    // status 1, and polling continues on the next tick.
                    this.Notify(1, "work", DateTime.Now);
                }
            }
        }

        #endregion public
    }
}
