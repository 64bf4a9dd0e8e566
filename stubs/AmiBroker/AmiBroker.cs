// Stand-in for AmiBroker's automation server (COM "Broker.Application", served by Broker.exe), which
// cannot run here: the objects the program drives, with the members it calls. A database is a folder
// (DatabasePath) whose symbols the stand-in keeps in its own small file, broker.master, one tab-separated
// line per symbol. The installation is the folder AmiBroker records as LastGoodPath
// (HKCU\Software\TJP\Broker\Defaults); Version is the product version of its broker.exe.
// While an Application lives, a process named Broker runs, as Broker.exe does for COM: the program
// finds it by that name and waits for it to end after Quit.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Broker
{
    /// <summary>
    /// The program calls every automation object through the Application's type
    /// (typeof(Application).InvokeMember with a Stocks, Stock, Window or Document as target), as
    /// IDispatch lets it. So each member is declared here once, and the object it belongs to
    /// overrides it; on any other object it is missing.
    /// </summary>
    public abstract class AutomationObject
    {
        // Application
        public virtual string Version { get { throw Missing(); } }
        public virtual short Visible { get { throw Missing(); } set { throw Missing(); } }
        public virtual string DatabasePath { get { throw Missing(); } }
        public virtual Window ActiveWindow { get { throw Missing(); } }
        public virtual Documents Documents { get { throw Missing(); } }
        public virtual Stocks Stocks { get { throw Missing(); } }
        public virtual bool LoadDatabase(string path) { throw Missing(); }
        public virtual void SaveDatabase() { throw Missing(); }
        public virtual void RefreshAll() { throw Missing(); }
        public virtual int Import(int type, string fileName) { throw Missing(); }
        public virtual void Quit() { throw Missing(); }

        // Window
        public virtual Document Document { get { throw Missing(); } }

        // Documents
        public virtual Document Open(string ticker) { throw Missing(); }

        // Document
        public virtual string Name { get { throw Missing(); } set { throw Missing(); } }

        // Stocks
        public virtual string GetTickerList(int type) { throw Missing(); }
        public virtual Stock Item(string ticker) { throw Missing(); }
        public virtual Stock Add(string ticker) { throw Missing(); }
        public virtual bool Remove(string ticker) { throw Missing(); }

        // Stock
        public virtual string Ticker { get { throw Missing(); } set { throw Missing(); } }
        public virtual int MarketID { get { throw Missing(); } set { throw Missing(); } }
        public virtual int GroupID { get { throw Missing(); } set { throw Missing(); } }
        public virtual int DataSource { get { throw Missing(); } set { throw Missing(); } }
        public virtual bool Index { get { throw Missing(); } set { throw Missing(); } }

        private Exception Missing([CallerMemberName] string member = null)
        {
            return new MissingMemberException(GetType().Name, member);
        }
    }

    public class Application : AutomationObject
    {
        private readonly string brokerExe;
        private readonly Process server;
        private readonly Stocks stocks = new Stocks();
        private readonly Documents documents;
        private string databasePath = "";
        private short visible;
        internal Window activeWindow;

        public Application()
        {
            string folder;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\TJP\Broker\Defaults"))
                folder = key == null ? null : key.GetValue("LastGoodPath") as string;
            if (folder == null || !File.Exists(Path.Combine(folder, "broker.exe")))
                throw new COMException("Class not registered", unchecked((int)0x80040154));
            brokerExe = Path.Combine(folder, "broker.exe");
            documents = new Documents(this);
            server = StartServer();
        }

        /// <summary>
        /// Under Mono a managed program's process carries the runtime's name, so this assembly runs
        /// under a copy of the runtime named Broker. It lives until its input is closed (Quit) or
        /// its parent ends.
        /// </summary>
        private static Process StartServer()
        {
            string broker = Path.Combine(Path.GetTempPath(), "AmiBroker.Stubs", "Broker");
            if (!File.Exists(broker))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(broker));
                File.Copy(Process.GetCurrentProcess().MainModule.FileName, broker);
            }
            ProcessStartInfo psi = new ProcessStartInfo(broker, "\"" + typeof(Application).Assembly.Location + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            return Process.Start(psi);
        }

        /// <summary>The server process: runs until its input ends.</summary>
        private static void Main()
        {
            Console.In.ReadToEnd();
        }

        public override string Version
        {
            get
            {
                FileVersionInfo v = FileVersionInfo.GetVersionInfo(brokerExe);
                return v.ProductMajorPart + "." + v.ProductMinorPart + "." + v.ProductBuildPart + "." + v.ProductPrivatePart;
            }
        }

        public override short Visible { get { return visible; } set { visible = value; } }
        public override string DatabasePath { get { return databasePath; } }
        public override Window ActiveWindow { get { return activeWindow; } }
        public override Documents Documents { get { return documents; } }
        public override Stocks Stocks { get { return stocks; } }

        /// <summary>A folder without broker.master is an empty database.</summary>
        public override bool LoadDatabase(string path)
        {
            stocks.Load(Path.Combine(path, "broker.master"));
            databasePath = path;
            activeWindow = null;
            return true;
        }

        public override void SaveDatabase()
        {
            if (databasePath != "")
                stocks.Save(Path.Combine(databasePath, "broker.master"));
        }

        /// <summary>The stand-in draws no charts, so there is nothing to refresh.</summary>
        public override void RefreshAll()
        {
        }

        /// <summary>
        /// ASCII import of symbol information: $SEPARATOR, $FORMAT (Ticker, Fullname, Alias, Market,
        /// Group; other columns are not kept by the stand-in), $AUTOADD 1 adds unknown tickers,
        /// $OVERWRITE 1 updates known ones. Values may be in double quotes. Returns 0.
        /// </summary>
        public override int Import(int type, string fileName)
        {
            char separator = ',';
            string[] format = { "Ticker" };
            bool autoAdd = false, overwrite = false;
            foreach (string line in File.ReadAllLines(fileName))
            {
                if (line.StartsWith("$"))
                {
                    string[] cmd = line.Split(new[] { ' ' }, 2);
                    string arg = cmd.Length > 1 ? cmd[1].Trim() : "";
                    switch (cmd[0].ToUpperInvariant())
                    {
                        case "$SEPARATOR": separator = arg == "\\t" ? '\t' : arg[0]; break;
                        case "$FORMAT": format = arg.Split(','); break;
                        case "$AUTOADD": autoAdd = arg == "1"; break;
                        case "$OVERWRITE": overwrite = arg == "1"; break;
                    }
                    continue;
                }
                Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                string[] fields = line.Split(separator);
                for (int i = 0; i < fields.Length && i < format.Length; i++)
                    values[format[i].Trim()] = fields[i].Trim().Trim('"');
                string ticker;
                if (!values.TryGetValue("Ticker", out ticker) || ticker == "")
                    continue;
                Stock stock = stocks.Item(ticker);
                if (stock == null ? !autoAdd : !overwrite)
                    continue;
                stock = stock ?? stocks.Add(ticker);
                string v;
                if (values.TryGetValue("Fullname", out v)) stock.FullName = v;
                if (values.TryGetValue("Alias", out v)) stock.Alias = v;
                if (values.TryGetValue("Market", out v)) stock.MarketID = int.Parse(v);
                if (values.TryGetValue("Group", out v)) stock.GroupID = int.Parse(v);
            }
            return 0;
        }

        /// <summary>Saves the open database and ends the server process.</summary>
        public override void Quit()
        {
            SaveDatabase();
            server.StandardInput.Close();
            server.WaitForExit();
        }
    }

    public class Stocks : AutomationObject
    {
        private readonly List<Stock> list = new List<Stock>();

        /// <summary>All tickers, comma-separated (the stand-in knows type 0, all symbols).</summary>
        public override string GetTickerList(int type)
        {
            return string.Join(",", list.Select(s => s.Ticker));
        }

        /// <summary>The stock, or null when the database has no such ticker.</summary>
        public override Stock Item(string ticker)
        {
            return list.Find(s => string.Equals(s.Ticker, ticker, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Adds a stock, or gives the one already there.</summary>
        public override Stock Add(string ticker)
        {
            Stock stock = Item(ticker);
            if (stock == null)
            {
                stock = new Stock { Ticker = ticker };
                list.Add(stock);
            }
            return stock;
        }

        public override bool Remove(string ticker)
        {
            return list.Remove(Item(ticker));
        }

        internal void Load(string file)
        {
            list.Clear();
            if (!File.Exists(file))
                return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] f = line.Split('\t');
                list.Add(new Stock { Ticker = f[0], FullName = f[1], Alias = f[2], MarketID = int.Parse(f[3]), GroupID = int.Parse(f[4]), Index = f[5] == "1", DataSource = int.Parse(f[6]) });
            }
        }

        internal void Save(string file)
        {
            File.WriteAllLines(file, list.Select(s => string.Join("\t", s.Ticker, s.FullName, s.Alias, s.MarketID, s.GroupID, s.Index ? 1 : 0, s.DataSource)));
        }
    }

    public class Stock : AutomationObject
    {
        private string fullName = "", alias = "";

        public override string Ticker { get; set; }
        public string FullName { get { return fullName; } set { fullName = value ?? ""; } }
        public string Alias { get { return alias; } set { alias = value ?? ""; } }
        public override int MarketID { get; set; }
        public override int GroupID { get; set; }
        /// <summary>0 uses the database's data source; 1 keeps the symbol's data local.</summary>
        public override int DataSource { get; set; }
        public override bool Index { get; set; }
    }

    public class Documents : AutomationObject
    {
        private readonly Application app;

        internal Documents(Application app)
        {
            this.app = app;
        }

        /// <summary>Opens a chart of the ticker; its window becomes the active one.</summary>
        public override Document Open(string ticker)
        {
            Document document = new Document { Name = ticker };
            app.activeWindow = new Window(document);
            return document;
        }
    }

    public class Window : AutomationObject
    {
        private readonly Document document;

        internal Window(Document document)
        {
            this.document = document;
        }

        public override Document Document { get { return document; } }
    }

    /// <summary>A chart; its Name is the ticker it shows.</summary>
    public class Document : AutomationObject
    {
        public override string Name { get; set; }
    }
}
