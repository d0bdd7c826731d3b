/*
 * Implements the shared alarm service on top of the Android calendar provider and registers it
 * with the Xamarin.Forms DependencyService. The app's own local calendar is looked up by name and
 * is inserted the first time it is needed. An alarm is one event in that calendar plus one alert
 * reminder. The event's row id, returned as a string, is what callers keep in order to check for
 * the alarm or delete it later. All provider calls run synchronously, and their results are
 * wrapped in tasks that have already completed.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Provider;
using XFAlarms.Services;

[assembly: Xamarin.Forms.Dependency(typeof(ZentaRen.Droid.Services.AlarmService))]
namespace ZentaRen.Droid.Services
{
    /// <summary>
    /// Appointment alarms as events of the app's own calendar on the device, each with a reminder.
    /// </summary>
    public class AlarmService : IAlarmService
    {
        /// <summary>
        /// Used as the calendar's name, display name and account name, but the lookup matches only
        /// the name column.
        /// </summary>
        const string NombreCalendario = "ZentaRen";

        /// <summary>
        /// Read from the application context on every use, so the service works without an
        /// activity.
        /// </summary>
        ContentResolver Resolver => Application.Context.ContentResolver;

        /// <summary>
        /// Appends the id to the events content URI; for example, id "42" gives the events URI
        /// followed by "/42".
        /// </summary>
        static Android.Net.Uri UriEvento(string id) => Android.Net.Uri.Parse(CalendarContract.Events.ContentUri + "/" + id);

        /// <summary>
        /// Returns the _ID of the first calendar whose name matches, or null when there is none; if
        /// several match, the first row the cursor yields wins.
        /// </summary>
        long? GetCalendarioId()
        {
            using (var cursor = Resolver.Query(CalendarContract.Calendars.ContentUri, new[] { CalendarContract.Calendars.InterfaceConsts.Id },
                CalendarContract.Calendars.Name + " = ?", new[] { NombreCalendario }, null))
            {
                // GetLong(0) reads the only column in the projection, which is the _ID.
                return cursor.MoveToNext() ? cursor.GetLong(0) : (long?)null;
            }
        }

        /// <summary>
        /// Inserts the calendar only when the lookup finds none, then looks it up again, so the
        /// result tells whether a calendar exists now, not whether an insert ran.
        /// </summary>
        public Task<bool> CreateCalendarForAppAlarmsAsync()
        {
            if (GetCalendarioId() == null)
            {
                var calendario = new ContentValues();
                calendario.Put(CalendarContract.Calendars.Name, NombreCalendario);
                calendario.Put(CalendarContract.Calendars.InterfaceConsts.CalendarDisplayName, NombreCalendario);
                calendario.Put(CalendarContract.Calendars.InterfaceConsts.AccountName, NombreCalendario);
                // AccountTypeLocal makes this a device-local calendar that is not tied to a synced
                // account.
                calendario.Put(CalendarContract.Calendars.InterfaceConsts.AccountType, CalendarContract.AccountTypeLocal);
                Resolver.Insert(CalendarContract.Calendars.ContentUri, calendario);
            }
            return Task.FromResult(GetCalendarioId() != null);
        }

        /// <summary>
        /// Returns the new event id, or null when no calendar can be obtained; the reminder fires
        /// alarmMinutes before timeInit, so 30 gives an alert half an hour before the start.
        /// </summary>
        public async Task<string> CreateAlarmAsync(string title, string description, DateTime timeInit, DateTime timeEnd, int alarmMinutes)
        {
            if (!await CreateCalendarForAppAlarmsAsync())
            {
                return null;
            }

            var evento = new ContentValues();
            // Queried again because CreateCalendarForAppAlarmsAsync returns only a bool, not the
            // id.
            evento.Put(CalendarContract.Events.InterfaceConsts.CalendarId, GetCalendarioId().Value);
            evento.Put(CalendarContract.Events.InterfaceConsts.Title, title);
            evento.Put(CalendarContract.Events.InterfaceConsts.Description, description);
            // The calendar keeps times as milliseconds since the epoch.
            evento.Put(CalendarContract.Events.InterfaceConsts.Dtstart, new DateTimeOffset(timeInit).ToUnixTimeMilliseconds());
            // new DateTimeOffset treats a Local or Unspecified DateTime as local time and a Utc
            // one as UTC before the millisecond conversion.
            evento.Put(CalendarContract.Events.InterfaceConsts.Dtend, new DateTimeOffset(timeEnd).ToUnixTimeMilliseconds());
            evento.Put(CalendarContract.Events.InterfaceConsts.EventTimezone, TimeZoneInfo.Local.Id);
            evento.Put(CalendarContract.Events.InterfaceConsts.HasAlarm, 1);
            // Insert returns the new row's URI, whose last segment is the event id; it is kept as
            // a string for callers and parsed back to a long for the reminder row.
            string id = Resolver.Insert(CalendarContract.Events.ContentUri, evento).LastPathSegment;

            var recordatorio = new ContentValues();
            recordatorio.Put(CalendarContract.Reminders.InterfaceConsts.EventId, long.Parse(id));
            recordatorio.Put(CalendarContract.Reminders.InterfaceConsts.Minutes, alarmMinutes);
            // Alert is the notification method of reminders; the reminder row is linked to the
            // event only through EventId.
            recordatorio.Put(CalendarContract.Reminders.InterfaceConsts.Method, (int)RemindersMethod.Alert);
            Resolver.Insert(CalendarContract.Reminders.ContentUri, recordatorio);

            return id;
        }

        /// <summary>
        /// True when the event's own URI yields at least one row for that id.
        /// </summary>
        public Task<bool> CheckIfAlarmAlreadyExistAsync(string id)
        {
            using (var cursor = Resolver.Query(UriEvento(id), null, null, null, null))
            {
                return Task.FromResult(cursor.Count > 0);
            }
        }

        /// <summary>
        /// Removes the event's reminder rows first and then the event; the result reflects only the
        /// event delete and is true when at least one row went.
        /// </summary>
        public Task<bool> DeleteAlarmAsync(string id)
        {
            Resolver.Delete(CalendarContract.Reminders.ContentUri, CalendarContract.Reminders.InterfaceConsts.EventId + " = ?", new[] { id });
            return Task.FromResult(Resolver.Delete(UriEvento(id), null, null) > 0);
        }
    }
}
