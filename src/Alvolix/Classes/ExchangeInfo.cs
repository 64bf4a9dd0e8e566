/*
 * Loads a table of exchange session rows from an XML file into a shared static list and answers
 * queries over it: which row covers a time of day, which row follows a given one, and when the
 * next row in a wanted state starts. GetFromXML should run first, because it replaces the list
 * that every query scans in file order. Rows are matched by exchange name and ID, and times are
 * compared by time of day only. ExchangeInfoClass holds one row and turns its state into display
 * text and colours.
 */
using System;
using System.Collections.Generic;
using Alvolix.Utils;
using System.IO;
using Alvolix;
using System.Xml;
using System.Collections;
using System.Drawing;
using System.Globalization;

namespace Alvolix.Classes
{
    public static class ExchangeInfoTools
    {
        /// <summary>
        /// Shared by all queries; EIList creates an empty list on first use, but GetInfo reads this
        /// field directly and fails while it is null.
        /// </summary>
        public static List<ExchangeInfoClass> eilist = null;
        public static List<ExchangeInfoClass> EIList
        {
            get
            {
                if (eilist == null) eilist = new List<ExchangeInfoClass>();
                return eilist;
            }
        }

        public static bool GetFromXML(string filename)
        {
            // The list is replaced before the file check, so a missing file leaves an empty list
            // and returns false.
            eilist = new List<ExchangeInfoClass>();

            if (File.Exists(filename))
            {
                try
                {
                    XmlTextReader r = new XmlTextReader(filename);
                    // With no resolver, the reader does not fetch external DTDs or entities named
                    // in the file.
                    r.XmlResolver = null;
                    XmlDocument doc = new XmlDocument();
                    doc.Load(r);

                    string key = @"/exchange";
                    // Each name returned under /exchange is used as an exchange name, and each
                    // name below that becomes the row ID, with name, start, end, state and desc
                    // read as child values.
                    ArrayList fol = NgXml.GetSubItemNames(doc, key);
                    foreach (string ss in fol)
                    {
                        string categ = ss as string;
                        string itemkey = key + '/' + categ;
                        ArrayList items = NgXml.GetSubItemNames(doc, itemkey);
                        foreach (string s in items)
                        {
                            string itempath = key + '/' + categ + '/' + s + '/';
                            string name = NgXml.ReadItem(doc, itempath + "name", "");
                            string start = NgXml.ReadItem(doc, itempath + "start", "");
                            string end = NgXml.ReadItem(doc, itempath + "end", "");
                            string state = NgXml.ReadItem(doc, itempath + "state", "");
                            string desc = NgXml.ReadItem(doc, itempath + "desc", "");

                            ExchangeInfoClass eclass = new ExchangeInfoClass(s,categ, name, start, end, state, desc);
                            EIList.Add(eclass);
                        }
                    }
                }
                catch { }
            }
            else
            {
                return false;
            }
            // True only when at least one row was loaded; the empty catch swallows a read error
            // part-way, so rows added before it remain and can still give true.
            if (eilist == null) return false;
            return (eilist.Count > 0);
        }

        /// <summary>
        /// Returns the row after eci for the same exchange, wrapping to that exchange's first row:
        /// for rows A1, A2 and A3, passing A2 gives A3 and passing A3 gives A1. Gives null if the
        /// exchange has no rows.
        /// </summary>
        public static ExchangeInfoClass GetNextState(ExchangeInfoClass eci)
        {
            bool founditem = false;
            ExchangeInfoClass result = null;
            foreach (ExchangeInfoClass e in EIList)
            {
                // The exchange's first state follows its last one (the next day).
                if (e.ExchangeName == eci.ExchangeName && result == null)
                    result = e;

                if (e.ExchangeName == eci.ExchangeName && e.ID == eci.ID)
                {
                    founditem = true;
                    continue;
                }
                else if (founditem && e.ExchangeName == eci.ExchangeName)
                {
                    result = e;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first row of the exchange whose inclusive Start to End range holds the time
        /// of day; for 093000 to 160000, 12:00 matches. On no match, result is a new empty row.
        /// </summary>
        public static bool GetInfo(string exchange, DateTime time, out ExchangeInfoClass result)
        {
            result = new ExchangeInfoClass();
            if (eilist == null) return false;

            foreach (ExchangeInfoClass e in eilist)
            {
                // Pick up the current state
                if (e.ExchangeName == exchange)
                { if (e.Start.TimeOfDay <= time.TimeOfDay && e.End.TimeOfDay >= time.TimeOfDay) { result = e; return true; } }
            }
            return false;
        }

        /// <summary>
        /// Remembers the exchange's first row in the wanted state as a wrap-around, then returns
        /// the Start of the first such row after eci's row, or the wrap-around's Start if none
        /// follows.
        /// </summary>
        internal static DateTime GetNextEventTime(DateTime timeNow, ExchangeInfoClass eci, ExchangeState nextDesiredEvent, out ExchangeInfoClass eciNext)
        {
            bool searchFlag = false;
            eciNext = null;

            foreach (ExchangeInfoClass e in ExchangeInfoTools.EIList)
            {
                if (e.ExchangeName == eci.ExchangeName && eciNext == null)
                {
                    if (e.State == nextDesiredEvent) eciNext = e;
                }
                if (e.ExchangeName == eci.ExchangeName && e.ID == eci.ID) searchFlag = true;
                else if (e.ExchangeName == eci.ExchangeName && searchFlag == true && nextDesiredEvent == e.State)
                {
                    eciNext = e;
                    return e.Start;
                }
            }
            return eciNext.Start;
        }
    }

    public class ExchangeInfoClass
    {
        public string ID;
        public DateTime Start = DateTime.MinValue;
        public DateTime End = DateTime.MinValue;
        public string ExchangeName;
        public string Name;
        public ExchangeState State;
        public string Description;

        public ExchangeInfoClass()
        {
        }

        public ExchangeInfoClass(string id, string exchname, string name, string start, string end, string state, string desc)
        {
            ID = id;
            ExchangeName = exchname;
            Name = name;
            // The state text is compared in lower case; any other value leaves State at its
            // default.
            if (state.ToLower() == "closed") State = Classes.ExchangeState.Closed;
            else if (state.ToLower() == "open") State = Classes.ExchangeState.Open;
            Description = desc;
            DateTime result = new DateTime();
            // "HHmmss" is 24-hour, so "093000" gives 09:30:00 on the current date; text that fails
            // to parse leaves DateTime.MinValue.
            if (DateTime.TryParseExact(start, "HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
            {
                Start = result;
            }
            if (DateTime.TryParseExact(end, "HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
            {
                End = result;
            }
        }

        /// <summary>
        /// Wording for an upcoming change to the given state; states other than Open and Closed
        /// give "Changes".
        /// </summary>
        public static string StateNouns(Alvolix.Classes.ExchangeState exchangeState)
        {
            if (exchangeState == Classes.ExchangeState.Open) return "Re-opens";
            if (exchangeState == Classes.ExchangeState.Closed) return "Closes";
            return "Changes";
        }

        internal string StateToText()
        {
            if (State == ExchangeState.Open) return "Open";
            if (State == ExchangeState.Closed) return "Closed";
            return "Unknown";
        }

        /// <summary>
        /// Open is green and Closed is red; any other state is gray.
        /// </summary>
        internal Color StateToColor()
        {
            if (State == ExchangeState.Open) return Color.Green;
            if (State == ExchangeState.Closed) return Color.Red;
            return Color.Gray;
        }
    }
}
