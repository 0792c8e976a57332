// Stand-in for the Crystal Reports engine (CrystalDecisions.CrystalReports.Engine), which can't be
// had here. A report keeps what the program hands it (the data source's tables and the parameter
// values) so that CrystalReportViewer can show it plainly; no .rpt layout is read or rendered.
// Only the members the program calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>
    /// A report: a layout loaded from an .rpt file (Load), or a generated ReportClass. The layout of
    /// a loaded file is unknown here, so such a report takes any parameter name; a ReportClass takes
    /// only the parameters it declares.
    /// </summary>
    public class ReportDocument : Component
    {
        private DataDefinition dataDefinition;
        private ReportDefinition reportDefinition;
        private Subreports subreports;

        public ReportDocument()
        {
        }

        /// <summary>
        /// The .rpt file given to Load, or null.
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// The data set given to SetDataSource (stand-in: kept as given, for the viewer).
        /// </summary>
        public DataSet DataSource { get; private set; }

        public DataDefinition DataDefinition
        {
            get
            {
                if (dataDefinition == null)
                {
                    dataDefinition = new DataDefinition(new ParameterFieldDefinitions());
                    DeclareLayout();
                }
                return dataDefinition;
            }
        }

        /// <summary>
        /// The layout's subreports by position. The layout is absent here, so a subreport is made
        /// on first use of its index and then kept, with its own data source and parameters.
        /// </summary>
        public Subreports Subreports
        {
            get { return subreports ?? (subreports = new Subreports()); }
        }

        /// <summary>
        /// The report's tables by name (stand-in: the tables of the data source).
        /// </summary>
        public Database Database
        {
            get { return new Database(this); }
        }

        public ReportDefinition ReportDefinition
        {
            get
            {
                if (reportDefinition == null)
                {
                    reportDefinition = new ReportDefinition(new Sections());
                    DeclareLayout();
                }
                return reportDefinition;
            }
        }

        /// <summary>
        /// The parameters set so far, by name, in the order the report declares them (stand-in).
        /// </summary>
        public IDictionary<string, object> ParameterValues
        {
            get
            {
                Dictionary<string, object> vrednosti = new Dictionary<string, object>();
                foreach (ParameterFieldDefinition p in DataDefinition.ParameterFields)
                    if (p.HasCurrentValue && p.Name != null)
                        vrednosti[p.Name] = p.CurrentValue;
                return vrednosti;
            }
        }

        internal virtual bool DeclaresParameters
        {
            get { return false; }
        }

        internal virtual void DeclareLayout()
        {
        }

        /// <summary>
        /// Takes an .rpt file; it must exist and not be empty. The file is not kept open, so the
        /// caller may delete it at once.
        /// </summary>
        public virtual void Load(string filename)
        {
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename) || new FileInfo(filename).Length == 0)
                throw new FileNotFoundException("Load report failed.", filename);
            FileName = filename;
        }

        public virtual void SetDataSource(DataSet dataSet)
        {
            DataSource = dataSet;
        }

        /// <summary>
        /// Sets a parameter's value; a name the report does not declare throws, as it does with a
        /// real layout.
        /// </summary>
        public virtual void SetParameterValue(string name, object val)
        {
            ParameterFieldDefinition p = DataDefinition.ParameterFields.Find(name);
            if (p == null)
            {
                if (DeclaresParameters)
                    throw new ArgumentException(string.Format("Invalid parameter name: {0} (report {1}).", name, GetType().Name), "name");
                p = DataDefinition.ParameterFields.Add(name);
            }
            p.CurrentValue = val;
            p.HasCurrentValue = true;
        }
    }

    /// <summary>
    /// The base of the generated report classes. Its layout (.rpt, an embedded resource in the
    /// real program) is absent; the sections and parameters are those the subclass declares with
    /// its Section and Parameter_* properties, each at the index its getter reads.
    /// </summary>
    public class ReportClass : ReportDocument
    {
        public ReportClass()
        {
        }

        public virtual string ResourceName { get; set; }

        public virtual string FullResourceName { get; set; }

        public virtual bool NewGenerator { get; set; }

        internal override bool DeclaresParameters
        {
            get { return true; }
        }

        private bool declared;

        /// <summary>
        /// Reads each Section and Parameter_* property once, letting the collections grow to the
        /// index the getter asks for, and names that entry after the property.
        /// </summary>
        internal override void DeclareLayout()
        {
            if (declared)
                return;
            declared = true;
            ParameterFieldDefinitions parametri = DataDefinition.ParameterFields;
            Sections sekcije = ReportDefinition.Sections;
            parametri.Probing = sekcije.Probing = true;
            try
            {
                foreach (PropertyInfo p in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).OrderBy(x => x.MetadataToken))
                {
                    if (p.GetIndexParameters().Length > 0 || p.GetGetMethod(true) == null)
                        continue;
                    if (p.PropertyType == typeof(Section))
                    {
                        Section s = (Section)p.GetValue(this, null);
                        s.Name = p.Name;
                    }
                    else if (p.PropertyType == typeof(IParameterField) && p.Name.StartsWith("Parameter_"))
                    {
                        ParameterFieldDefinition d = (ParameterFieldDefinition)p.GetValue(this, null);
                        d.Name = p.Name.Substring("Parameter_".Length);
                    }
                }
            }
            finally
            {
                parametri.Probing = sekcije.Probing = false;
            }
        }
    }

    public class Subreports : IEnumerable
    {
        private readonly List<ReportDocument> lista = new List<ReportDocument>();

        internal Subreports()
        {
        }

        public ReportDocument this[int index]
        {
            get
            {
                if (index < 0)
                    throw new ArgumentOutOfRangeException("index");
                while (lista.Count <= index)
                    lista.Add(new ReportDocument());
                return lista[index];
            }
        }

        public IEnumerator GetEnumerator()
        {
            return lista.GetEnumerator();
        }
    }

    public class Database
    {
        internal Database(ReportDocument report)
        {
            Tables = new Tables(report);
        }

        public Tables Tables { get; private set; }
    }

    public class Tables
    {
        private readonly ReportDocument report;

        internal Tables(ReportDocument report)
        {
            this.report = report;
        }

        public Table this[string name]
        {
            get { return new Table(report, name); }
        }
    }

    public class Table
    {
        private readonly ReportDocument report;
        private readonly string name;

        internal Table(ReportDocument report, string name)
        {
            this.report = report;
            this.name = name;
        }

        /// <summary>
        /// Gives this table its rows: a copy of the DataTable, in place of the data source's table
        /// of this name (a report without a data source gets one).
        /// </summary>
        public void SetDataSource(object val)
        {
            DataTable tabela = (DataTable)val;
            if (report.DataSource == null)
                report.SetDataSource(new DataSet());
            if (tabela.DataSet == report.DataSource)
                return;
            if (report.DataSource.Tables.Contains(name))
                report.DataSource.Tables.Remove(name);
            DataTable kopija = tabela.Copy();
            kopija.TableName = name;
            report.DataSource.Tables.Add(kopija);
        }
    }

    public class DataDefinition
    {
        internal DataDefinition(ParameterFieldDefinitions parameterFields)
        {
            ParameterFields = parameterFields;
        }

        public ParameterFieldDefinitions ParameterFields { get; private set; }
    }

    public class ReportDefinition
    {
        internal ReportDefinition(Sections sections)
        {
            Sections = sections;
        }

        public Sections Sections { get; private set; }
    }

    public class Section
    {
        internal Section()
        {
        }

        public string Name { get; internal set; }
    }

    public class Sections : IEnumerable
    {
        private readonly List<Section> lista = new List<Section>();

        internal bool Probing;

        public Section this[int index]
        {
            get
            {
                while (Probing && lista.Count <= index)
                    lista.Add(new Section());
                return lista[index];
            }
        }

        public IEnumerator GetEnumerator()
        {
            return lista.GetEnumerator();
        }
    }

    public class ParameterFieldDefinition : IParameterField
    {
        internal ParameterFieldDefinition()
        {
        }

        public string Name { get; internal set; }

        /// <summary>
        /// The value last set (stand-in).
        /// </summary>
        public object CurrentValue { get; internal set; }

        public bool HasCurrentValue { get; internal set; }
    }

    public class ParameterFieldDefinitions : IEnumerable
    {
        private readonly List<ParameterFieldDefinition> lista = new List<ParameterFieldDefinition>();

        internal bool Probing;

        internal ParameterFieldDefinitions()
        {
        }

        public ParameterFieldDefinition this[int index]
        {
            get
            {
                while (Probing && lista.Count <= index)
                    lista.Add(new ParameterFieldDefinition());
                return lista[index];
            }
        }

        internal ParameterFieldDefinition Find(string name)
        {
            return lista.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.Ordinal));
        }

        internal ParameterFieldDefinition Add(string name)
        {
            ParameterFieldDefinition p = new ParameterFieldDefinition { Name = name };
            lista.Add(p);
            return p;
        }

        public IEnumerator GetEnumerator()
        {
            return lista.GetEnumerator();
        }
    }
}
