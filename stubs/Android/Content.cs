// Stand-in for Android.Content and Android.Net: contexts, intents, and a content resolver that keeps
// rows in memory per content URI, as the calendar provider of a device would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;

namespace Android.Content
{
    public class Context
    {
        static readonly ContentResolver resolver = new ContentResolver();

        public ContentResolver ContentResolver => resolver;

        /// <summary>
        /// Only records the intent as a line, with no activity resolved or launched and no check of
        /// its flags, unlike Android, which starts a matching activity.
        /// </summary>
        public void StartActivity(Intent intent)
        {
            Dispositivo.Mostrar("activity: " + intent);
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000
    }

    public class Intent
    {
        public const string ActionSendto = "android.intent.action.SENDTO";

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; }
        public Android.Net.Uri Data { get; }
        public string Package { get; private set; }
        public ActivityFlags Flags { get; private set; }

        public Intent SetPackage(string packageName)
        {
            Package = packageName;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public override string ToString()
        {
            return Action + " " + Data + " package " + Package + " flags " + Flags;
        }
    }

    public class ContentValues
    {
        internal readonly Dictionary<string, object> Valores = new Dictionary<string, object>();

        public void Put(string key, string value) => Valores[key] = value;
        public void Put(string key, long value) => Valores[key] = value;
        public void Put(string key, int value) => Valores[key] = (long)value;
    }

    public class ContentResolver
    {
        readonly Dictionary<string, List<Dictionary<string, object>>> tablas = new Dictionary<string, List<Dictionary<string, object>>>();
        long ultimoId;

        /// <summary>
        /// A URI ending in a number addresses that row of the table named by the rest of it.
        /// </summary>
        List<Dictionary<string, object>> Filas(Android.Net.Uri uri, out long? id)
        {
            string texto = uri.ToString();
            id = null;
            if (long.TryParse(uri.LastPathSegment, out long n))
            {
                id = n;
                texto = texto.Substring(0, texto.LastIndexOf('/'));
            }
            if (!tablas.TryGetValue(texto, out var filas))
            {
                filas = new List<Dictionary<string, object>>();
                tablas[texto] = filas;
            }
            return filas;
        }

        static bool Coincide(Dictionary<string, object> fila, long? id, string selection, string[] selectionArgs)
        {
            if (id != null && (long)fila["_id"] != id)
            {
                return false;
            }
            if (selection == null)
            {
                return true;
            }
            // Only "column = ?" conditions joined by AND, as the head writes them.
            var columnas = selection.Split(new[] { " AND " }, StringSplitOptions.None).Select(c => c.Replace("= ?", "").Trim()).ToArray();
            for (int i = 0; i < columnas.Length; i++)
            {
                if (!fila.TryGetValue(columnas[i], out var valor) || Convert.ToString(valor, CultureInfo.InvariantCulture) != selectionArgs[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Any columns are accepted here, and one counter numbers rows across all tables, unlike
        /// the calendar provider, which rejects an event lacking required columns such as
        /// calendar_id, dtstart or eventTimezone.
        /// </summary>
        public Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values)
        {
            lock (tablas)
            {
                var fila = new Dictionary<string, object>(values.Valores);
                fila["_id"] = ++ultimoId;
                Filas(uri, out _).Add(fila);
                Dispositivo.Mostrar("insert " + uri + ": " + string.Join(", ", fila.Select(v => v.Key + "=" + Convert.ToString(v.Value, CultureInfo.InvariantCulture))));
                return Android.Net.Uri.Parse(uri + "/" + ultimoId);
            }
        }

        /// <summary>
        /// The sort order is ignored, so rows come back in insertion order, unlike a real provider,
        /// which applies it as the ORDER BY.
        /// </summary>
        public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            lock (tablas)
            {
                var filas = Filas(uri, out long? id).Where(f => Coincide(f, id, selection, selectionArgs)).ToList();
                return new Cursor(projection ?? filas.SelectMany(f => f.Keys).Distinct().ToArray(), filas);
            }
        }

        public int Delete(Android.Net.Uri uri, string where, string[] selectionArgs)
        {
            lock (tablas)
            {
                var filas = Filas(uri, out long? id);
                return filas.RemoveAll(f => Coincide(f, id, where, selectionArgs));
            }
        }
    }

    public interface ICursor : IDisposable
    {
        int Count { get; }
        bool MoveToNext();
        int GetColumnIndex(string columnName);
        long GetLong(int columnIndex);
    }

    class Cursor : ICursor
    {
        readonly string[] columnas;
        readonly List<Dictionary<string, object>> filas;
        int posicion = -1;

        public Cursor(string[] columnas, List<Dictionary<string, object>> filas)
        {
            this.columnas = columnas;
            this.filas = filas;
        }

        public int Count => filas.Count;
        public bool MoveToNext() => ++posicion < filas.Count;
        public int GetColumnIndex(string columnName) => Array.IndexOf(columnas, columnName);
        public long GetLong(int columnIndex) => Convert.ToInt64(filas[posicion][columnas[columnIndex]], CultureInfo.InvariantCulture);
        public void Dispose() { }
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string texto;

        Uri(string texto)
        {
            this.texto = texto;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        /// <summary>
        /// Takes the text after the last slash, with any query or fragment included, whereas
        /// Android parses the path first.
        /// </summary>
        public string LastPathSegment => texto.Substring(texto.LastIndexOf('/') + 1);

        public override string ToString()
        {
            return texto;
        }
    }
}

namespace Android.Provider
{
    public static class CalendarContract
    {
        const string Autoridad = "content://com.android.calendar/";

        public static class Calendars
        {
            public static readonly Android.Net.Uri ContentUri = Android.Net.Uri.Parse(Autoridad + "calendars");
            public const string Name = "name";

            public static class InterfaceConsts
            {
                public const string Id = "_id";
                public const string CalendarDisplayName = "calendar_displayName";
                public const string AccountName = "account_name";
                public const string AccountType = "account_type";
            }
        }

        public static class Events
        {
            public static readonly Android.Net.Uri ContentUri = Android.Net.Uri.Parse(Autoridad + "events");

            public static class InterfaceConsts
            {
                public const string Id = "_id";
                public const string CalendarId = "calendar_id";
                public const string Title = "title";
                public const string Description = "description";
                public const string Dtstart = "dtstart";
                public const string Dtend = "dtend";
                public const string EventTimezone = "eventTimezone";
                public const string HasAlarm = "hasAlarm";
            }
        }

        public static class Reminders
        {
            public static readonly Android.Net.Uri ContentUri = Android.Net.Uri.Parse(Autoridad + "reminders");

            public static class InterfaceConsts
            {
                public const string EventId = "event_id";
                public const string Minutes = "minutes";
                public const string Method = "method";
            }
        }

        public const string AccountTypeLocal = "LOCAL";
    }

    public enum RemindersMethod
    {
        Default = 0,
        Alert = 1
    }
}
