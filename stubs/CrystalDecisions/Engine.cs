// STAND-IN for the SAP Crystal Reports runtime (namespace CrystalDecisions.CrystalReports.Engine), which is a
// Windows-only product and cannot be had here. It holds only the types and members that the suite's code calls.
// The .rpt layouts are not in the repository and are not read: sections, subreports and text objects come into
// being when the code asks for them by index or name. ExportToDisk writes a plain PDF (Listing.cs) that lists the
// report's name, the texts set on its text objects and the rows of every data source set on it and on its
// subreports. PrintToPrinter writes that same PDF as a new file into <PrintFolder>/<PrintOptions.PrinterName>/,
// where PrintFolder is the appSettings key of that name (default /tmp/BrisaNia/Printers).
namespace CrystalDecisions.CrystalReports.Engine
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration;
    using System.Data;
    using System.IO;
    using CrystalDecisions.Shared;

    public class ReportDocument : Component
    {
        internal const string DefaultPrintFolder = "/tmp/BrisaNia/Printers";

        private readonly string subreportName;
        private readonly List<DataTable> dataSources = new List<DataTable>();
        private ReportDefinition reportDefinition;
        private Database database;
        private Subreports subreports;
        private PrintOptions printOptions;

        public ReportDocument()
        {
        }

        internal ReportDocument(string subreportName)
        {
            this.subreportName = subreportName;
        }

        /// <summary>The subreport's name, or the report class's name for a main report.</summary>
        public string Name
        {
            get { return subreportName ?? GetType().Name; }
        }

        public ReportDefinition ReportDefinition
        {
            get { return reportDefinition ?? (reportDefinition = new ReportDefinition()); }
        }

        public Database Database
        {
            get { return database ?? (database = new Database()); }
        }

        public Subreports Subreports
        {
            get { return subreports ?? (subreports = new Subreports()); }
        }

        public PrintOptions PrintOptions
        {
            get { return printOptions ?? (printOptions = new PrintOptions()); }
        }

        internal IList<DataTable> DataSources
        {
            get { return dataSources; }
        }

        /// <summary>A plain ReportDocument has no layout loaded; only report classes and subreports have one.</summary>
        internal bool IsLoaded
        {
            get { return subreportName != null || GetType() != typeof(ReportDocument); }
        }

        /// <summary>Takes a copy of the rows, as the runtime reads them when they are set.</summary>
        public void SetDataSource(DataTable dataTable)
        {
            if (dataTable == null) throw new ArgumentNullException("dataTable");
            dataSources.Clear();
            dataSources.Add(dataTable.Copy());
        }

        public void SetDataSource(DataSet dataSet)
        {
            if (dataSet == null) throw new ArgumentNullException("dataSet");
            dataSources.Clear();
            foreach (DataTable table in dataSet.Tables) dataSources.Add(table.Copy());
        }

        /// <summary>No layout means no tables of its own to log on to: the rows come only through SetDataSource.</summary>
        public void SetDatabaseLogon(string user, string password, string server, string database)
        {
        }

        public void Refresh()
        {
        }

        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            File.WriteAllBytes(fileName, Render());
        }

        /// <summary>
        /// Writes the whole listing once per copy into &lt;PrintFolder&gt;/&lt;PrinterName&gt;/ (the page range is not
        /// applied: the listing's pages are not the layout's). Characters a file name cannot hold become '_'; an
        /// empty printer name is the folder "Default".
        /// </summary>
        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            byte[] pdf = Render();
            string folder = ConfigurationManager.AppSettings["PrintFolder"];
            if (string.IsNullOrEmpty(folder)) folder = DefaultPrintFolder;
            string printer = (PrintOptions.PrinterName ?? "").Trim();
            if (printer.Length == 0) printer = "Default";
            foreach (char c in Path.GetInvalidFileNameChars()) printer = printer.Replace(c, '_');
            string dir = Path.Combine(folder, printer.Replace('\\', '_').Replace(':', '_'));
            Directory.CreateDirectory(dir);
            string stem = Name + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
            for (int copy = 0; copy < Math.Max(1, nCopies); copy++)
            {
                for (int n = 1; ; n++)
                {
                    string path = Path.Combine(dir, stem + (n == 1 ? "" : "_" + n) + ".pdf");
                    try
                    {
                        using (FileStream fs = new FileStream(path, FileMode.CreateNew)) fs.Write(pdf, 0, pdf.Length);
                        break;
                    }
                    catch (IOException) when (File.Exists(path))
                    {
                    }
                }
            }
        }

        private byte[] Render()
        {
            if (!IsLoaded) throw new InvalidOperationException("Load report failed: no report is loaded in this document.");
            return Listing.Render(this);
        }
    }

    public abstract class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }

        public virtual bool NewGenerator { get; set; }

        public virtual string FullResourceName { get; set; }
    }

    public class ReportDefinition
    {
        private readonly Sections sections = new Sections();

        public Sections Sections
        {
            get { return sections; }
        }
    }

    /// <summary>Section i (from 0) is the section named "Section{i+1}"; other names are sections of their own.</summary>
    public class Sections
    {
        private readonly List<Section> byIndex = new List<Section>();
        private readonly List<Section> byOtherName = new List<Section>();

        public Section this[int index]
        {
            get
            {
                if (index < 0) throw new ArgumentOutOfRangeException("index");
                while (byIndex.Count <= index) byIndex.Add(new Section("Section" + (byIndex.Count + 1)));
                return byIndex[index];
            }
        }

        public Section this[string name]
        {
            get
            {
                int n;
                if (name != null && name.StartsWith("Section", StringComparison.OrdinalIgnoreCase)
                    && int.TryParse(name.Substring(7), out n) && n >= 1 && name.Substring(7) == n.ToString())
                    return this[n - 1];
                Section s = byOtherName.Find(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                if (s == null) byOtherName.Add(s = new Section(name));
                return s;
            }
        }

        internal IEnumerable<Section> All
        {
            get
            {
                List<Section> all = new List<Section>(byIndex);
                all.AddRange(byOtherName);
                return all;
            }
        }
    }

    public class Section
    {
        private readonly ReportObjects reportObjects = new ReportObjects();

        internal Section(string name)
        {
            Name = name;
        }

        internal string Name { get; private set; }

        public int Height { get; set; }

        public ReportObjects ReportObjects
        {
            get { return reportObjects; }
        }
    }

    /// <summary>Every object asked for by name is a TextObject.</summary>
    public class ReportObjects
    {
        private readonly List<TextObject> objects = new List<TextObject>();

        public ReportObject this[string name]
        {
            get
            {
                TextObject o = objects.Find(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                if (o == null) objects.Add(o = new TextObject(name));
                return o;
            }
        }

        internal IEnumerable<TextObject> All
        {
            get { return objects; }
        }
    }

    public abstract class ReportObject
    {
        private readonly ObjectFormat objectFormat = new ObjectFormat();

        internal ReportObject(string name)
        {
            Name = name;
        }

        internal string Name { get; private set; }

        public ObjectFormat ObjectFormat
        {
            get { return objectFormat; }
        }
    }

    public class TextObject : ReportObject
    {
        internal TextObject(string name) : base(name)
        {
        }

        public string Text { get; set; }
    }

    public class ObjectFormat
    {
        public bool EnableSuppress { get; set; }
    }

    /// <summary>Subreport i (from 0) is named "Subreport{i+1}".</summary>
    public class Subreports
    {
        private readonly List<ReportDocument> items = new List<ReportDocument>();

        public int Count
        {
            get { return items.Count; }
        }

        public ReportDocument this[int index]
        {
            get
            {
                if (index < 0) throw new ArgumentOutOfRangeException("index");
                while (items.Count <= index) items.Add(new ReportDocument("Subreport" + (items.Count + 1)));
                return items[index];
            }
        }
    }

    public class Database
    {
        private readonly Tables tables = new Tables();

        public Tables Tables
        {
            get { return tables; }
        }
    }

    /// <summary>Without a layout a report has no database tables of its own: the list stays empty.</summary>
    public class Tables : IEnumerable
    {
        private readonly List<Table> tables = new List<Table>();

        IEnumerator IEnumerable.GetEnumerator()
        {
            return tables.GetEnumerator();
        }
    }

    public class Table
    {
        private TableLogOnInfo logOnInfo = new TableLogOnInfo();

        public TableLogOnInfo LogOnInfo
        {
            get { return logOnInfo; }
        }

        public void ApplyLogOnInfo(TableLogOnInfo logonInfo)
        {
            logOnInfo = logonInfo;
        }
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; }
        public PageMargins PageMargins { get; private set; }
        public void ApplyPageMargins(PageMargins margins) { PageMargins = margins; }
    }
}
