/*
 * Platform contract for calendar alarms: create the app's calendar, check or delete an alarm by
 * id, and create an alarm for a time range.
 */
using System;
using System.Threading.Tasks;

namespace XFAlarms.Services
{
    public interface IAlarmService
    {
        Task<bool> CreateCalendarForAppAlarmsAsync();
        Task<bool> CheckIfAlarmAlreadyExistAsync(string id);
        Task<string> CreateAlarmAsync(string title, string description, DateTime timeInit, DateTime timeEnd, int alarmMinutes);
        Task<bool> DeleteAlarmAsync(string id);
    }
}
