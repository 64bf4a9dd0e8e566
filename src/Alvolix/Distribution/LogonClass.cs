/*
 * Logs on to the data server once per update run and turns the reply into this session's
 * configuration. Logon puts the account and machine identifiers into a URL-encoded query, encrypts
 * it and posts it through the cascading server list. Only an "ok" status runs fillConfig and keeps
 * the parsed reply in DistributeDataClass.authData, which the download step later reads for the
 * allowed databases. fillConfig overwrites the agent, upgrade, log, subscription, database and
 * edition settings in G.Cfg and saves them before it raises its own callbacks. Every other status,
 * and every exception except a thread abort, is reported through G.Cfg.NgCallbackProc with a flag
 * that names the outcome.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Threading;
using System.Xml;
using Alvolix;
using Alvolix.Serializer;
using Alvolix.Subscriptions;
using Alvolix.UnixTzi;
using Alvolix.Utils;

namespace Alvolix.Distribution
{
    /// <summary>
    /// The first step of an update run (MainProcess.startLogonThread): logs on to the data server
    /// with the stored user name and password and this machine's keys, fills G.Cfg from the reply
    /// and reports the outcome through G.Cfg.NgCallbackProc.
    /// </summary>
    public class LogonClass
    {
        public void Logon()
        {
            try
            {
                // Cleared first, so a failed or refused logon never leaves an earlier run's reply
                // for the download step to read.
                DistributeDataClass.authData = null;
                G.Cfg.NgCallbackProc(CallbackFlag.UpdateInformationMessage, 0, 0, "Logging on to the server", false);

                // The password is stored scrambled (EnDeCode) and sent as typed, inside the encryption.
                string details = string.Format("username={0}&password={1}&hwkey={2}&cpuid={3}&diskkey={4}&machid={5}&volid={6}&agentid={7}&machname={8}&version={9}",
                    NgUtils.UrlEncode(G.Cfg.UserName), NgUtils.UrlEncode(NgUtils.EnDeCode(G.Cfg.Password)),
                    NgUtils.UrlEncode(ElvoniaGlobals.HwKey), NgUtils.UrlEncode(ElvoniaGlobals.CpuID), NgUtils.UrlEncode(ElvoniaGlobals.DiskKey),
                    G.Cfg.MachID, NgUtils.UrlEncode(Volid.GetVolID), G.Cfg.AgentID, NgUtils.UrlEncode(Volid.ComputerName), G.Cfg.verStrLong);
                // The whole query string is encrypted as one value and then URL-encoded again,
                // because the ciphertext travels as the single userdetails form field.
                string reply = "userdetails=" + NgUtils.UrlEncode(new Crypto("CRYPTO_KEY_PLACEHOLDER").Encrypt(details));

                // reply is passed by ref: it goes in as the request body and, on success, comes
                // back as the server's answer, which is then parsed as XML with an /auth root.
                if (!G.Http.PostDataUsingCascading("elvonia.logon.php", G.Http.ServerUrls, ref reply))
                {
                    G.Cfg.IncErrorCount(1000, "Logon failed to connect", ConfigELVONIA.ELVONIAErrorType.Normal);
                    // Separates "no network interface is up" from "servers unreachable", so the
                    // caller gets FailNoNetwork or FailConnect.
                    if (NetworkInterface.GetIsNetworkAvailable())
                        G.Cfg.NgCallbackProc(CallbackFlag.FailConnect, 0, 0, "Could not reach any server to log on", true);
                    else
                        G.Cfg.NgCallbackProc(CallbackFlag.FailNoNetwork, 0, 0, "No network to log on with", true);
                    return;
                }

                XmlDocument doc = new XmlDocument();
                // With no resolver, LoadXml does not fetch any external DTD or entity that the
                // reply refers to.
                doc.XmlResolver = null;
                doc.LoadXml(reply);
                string status = NgXml.ReadItem(doc, "/auth/status", "");
                // Set before the switch, so ValidUser is false for every status except "ok",
                // including unknown text and the empty default used when /auth/status is missing.
                G.Cfg.ValidUser = (status == "ok");
                switch (status)
                {
                    case "ok":
                        // fillConfig runs before authData is stored; if it throws, the catch below
                        // reports the exception and authData stays null for the rest of the run.
                        fillConfig(doc);
                        DistributeDataClass.authData = doc;
                        G.Cfg.NgCallbackProc(CallbackFlag.SuccessLogon, 0, 0, "Logged on as " + G.Cfg.UserName, true);
                        break;
                    case "badlogin":
                        G.Cfg.NgCallbackProc(CallbackFlag.FailBadUserNamePassword, 0, 1000, "Logon refused: wrong user name or password", true);
                        break;
                    case "badhwkey":
                        G.Cfg.NgCallbackProc(CallbackFlag.FailBadHWKey, 0, 1000, "Logon refused: this computer is not registered to this account", true);
                        break;
                    case "nosubscription":
                        // No subscription held on the server: none stays on this computer either.
                        G.Cfg.PS.Subscription = new SubscriptionClass();
                        // Both allowed-database lists are refilled from an empty string and then
                        // saved, so the cleared state also holds for later runs.
                        G.Cfg.FillWithXMLDBString("", ref G.Cfg.PS.ValidHistoryDBs);
                        G.Cfg.FillWithXMLDBString("", ref G.Cfg.PS.ValidNgzDBs);
                        G.Cfg.SavePersistentSettings();
                        G.Cfg.NgCallbackProc(CallbackFlag.FailNoSubscription, 0, 1000, "Logon: no current subscription for " + G.Cfg.UserName, true);
                        break;
                    default:
                        // Reached for any other status text, including the empty default.
                        G.Cfg.IncErrorCount(1000, "Logon reply not understood", ConfigELVONIA.ELVONIAErrorType.Normal);
                        G.Cfg.NgCallbackProc(CallbackFlag.FailConnect, 0, 0, "Logon reply not understood: " + status, true);
                        break;
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception e)
            {
                // MainProcess ends the run on FailConnectEXCEPTION; it has no case for FailLoginEXCEPTION.
                G.Cfg.IncErrorCount(1000, "Logon Exception", ConfigELVONIA.ELVONIAErrorType.Normal);
                G.Cfg.NgCallbackProc(CallbackFlag.FailConnectEXCEPTION, 0, 0, "Exception while logging on: " + e.Message, true);
            }
        }

        /// <summary>
        /// Agent, upgrade and log settings, the subscription and the databases it allows, and the
        /// editions of those databases; editions already known keep their update state.
        /// </summary>
        private void fillConfig(XmlDocument doc)
        {
            // Falls back to the current AgentID when the element is missing, so such a reply never
            // counts as an agent change; non-numeric text throws FormatException, which Logon
            // catches.
            int agentID = Convert.ToInt32(NgXml.ReadItem(doc, "/auth/info/agentid", G.Cfg.AgentID.ToString()));
            int errorLevel;
            // Unlike agentid, a missing or non-numeric errorlevel quietly becomes 0 instead of
            // throwing.
            G.Cfg.ErrorLevel = int.TryParse(NgXml.ReadItem(doc, "/auth/info/errorlevel", ""), out errorLevel) ? errorLevel : 0;
            // Only the exact text "1" enables upgrades; "true" or "yes" leave them off.
            G.Cfg.AllowUpgrade = NgXml.ReadItem(doc, "/auth/info/allowupgrade", "0") == "1";
            G.Cfg.LogEmail = NgXml.ReadItem(doc, "/auth/info/logemail", "");
            G.Cfg.PS.ProgramVersions = NgXml.ReadItem(doc, "/auth/info/programversions", "");
            G.Cfg.PS.SystemMessage = NgXml.ReadItem(doc, "/auth/info/systemmessage", "");
            G.Cfg.PS.WarningMessage = NgXml.ReadItem(doc, "/auth/info/warningmessage", "");

            XmlNode sub = doc.SelectSingleNode("/auth/SubscriptionClass");
            G.Cfg.PS.Subscription = (SubscriptionClass)new SubscriptionClassSerializer().Deserialize(new XmlNodeReader(sub));
            string dbs = NgXml.ReadItem(doc, "/auth/info/validupdatedbs", "");
            // The same validupdatedbs list feeds both the history and the NGZ database lists.
            G.Cfg.FillWithXMLDBString(dbs, ref G.Cfg.PS.ValidHistoryDBs);
            G.Cfg.FillWithXMLDBString(dbs, ref G.Cfg.PS.ValidNgzDBs);

            List<EditionClass> editions = new List<EditionClass>();
            foreach (XmlNode en in doc.SelectNodes("/auth/editions/edition"))
            {
                int id = Convert.ToInt32(NgXml.ReadItem(en, "id", "0"));
                // An edition that is already known keeps its EditionClass object, so fields that
                // are not set here, such as the UpdateAttempts counter used during distribution,
                // survive; only new ids get a fresh object.
                EditionClass ec = G.Cfg.PS.Editions.Find(delegate(EditionClass e) { return e.EditionID == id; }) ?? new EditionClass();
                ec.EditionID = id;
                ec.PrimaryDB = NgXml.ReadItem(en, "primarydb", "");
                ec.PackageName = NgXml.ReadItem(en, "packagename", "");
                ec.EditionType = NgXml.ReadItem(en, "type", "");
                ec.KeyContents = NgXml.ReadItem(en, "keycontents", "");
                // Enum.Parse is case-sensitive and throws on a name that TZI does not define; a
                // missing element defaults to AUD.
                ec.ExchangeTZ = (TZI)Enum.Parse(typeof(TZI), NgXml.ReadItem(en, "tz", "AUD"));
                // The holiday list is replaced rather than merged.
                ec.HolidayList.Clear();
                // The text is a comma-separated list; empty entries are dropped, each entry is
                // trimmed, and any entry not in yyyy-MM-dd form throws.
                foreach (string h in NgXml.ReadItem(en, "holidays", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    ec.HolidayList.Add(DateTime.ParseExact(h.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture));
                // The time uses invariant TimeSpan syntax; the default "0" parses as a zero
                // TimeSpan.
                ec.CalcNextDate(TimeSpan.Parse(NgXml.ReadItem(en, "time", "0"), CultureInfo.InvariantCulture));
                editions.Add(ec);
            }
            // The rebuilt list replaces the old one, so editions the server no longer lists are
            // dropped.
            G.Cfg.PS.Editions = editions;
            // Compared before AgentID is overwritten; the flag is kept so the callback can follow
            // the save.
            bool agentChanged = agentID != G.Cfg.AgentID;
            if (agentChanged)
            {
                G.Cfg.AgentID = agentID;
                G.Cfg.Agent = G.Cfg.GetAgentDetails(agentID);
            }
            // Saved before any callback, so handlers see settings that are already persisted.
            G.Cfg.SavePersistentSettings();

            if (agentChanged)
                G.Cfg.NgCallbackProc(CallbackFlag.AgentIDHasChanged, 0, 0, "Agent is now " + agentID, true);
            // Both messages are sent on every logon, even when they are empty.
            G.Cfg.NgCallbackProc(CallbackFlag.SystemMessage, 0, 0, G.Cfg.PS.SystemMessage, false);
            G.Cfg.NgCallbackProc(CallbackFlag.WarningMessage, 0, 0, G.Cfg.PS.WarningMessage, false);
        }
    }
}
