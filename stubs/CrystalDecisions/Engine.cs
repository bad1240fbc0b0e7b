// Stand-in for Crystal Reports (CrystalDecisions.CrystalReports.Engine), which no registry serves.
// A report file (.rpt) is read here as plain text, one item a line ("; ..." is a comment):
//   section <name>        a report section; the lines below belong to it
//   field <name>          a column: the data source's field/property <name>, headed by a heading text object
//   parameter <name>      a parameter field of the report
//   subreport <file.rpt>  a subreport, read from that file beside this one; its parameters join the report's
// The report keeps the rows it is given (DataSet, DataTable, IDataReader or any list of objects) and gives
// them as plain text lines to the viewer and to Export (PDF, RTF/Word, or tab-separated text for Excel).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportObject
    {
        public string Name { get; set; }
        public ReportObjectKind Kind { get; set; }
    }

    public class TextObject : ReportObject
    {
        public string Text { get; set; }
    }

    public class ReportObjects : List<ReportObject>
    {
    }

    public class Section
    {
        public string Name { get; set; }
        public ReportObjects ReportObjects { get; } = new ReportObjects();
    }

    public class Sections : List<Section>
    {
    }

    public class ReportDefinition
    {
        public Sections Sections { get; } = new Sections();
    }

    public class ParameterFieldDefinition : IParameterField
    {
        public string Name { get; set; }

        /// <summary>The subreport the parameter belongs to; empty for the main report.</summary>
        public string ReportName { get; set; } = string.Empty;

        public ParameterValues CurrentValues { get; private set; } = new ParameterValues();

        public void ApplyCurrentValues(ParameterValues values)
        {
            CurrentValues = values;
        }
    }

    public class ParameterFieldDefinitions : List<ParameterFieldDefinition>
    {
        /// <summary>The main report's parameter of that name, or null.</summary>
        public ParameterFieldDefinition this[string name]
        {
            get { return this[name, string.Empty]; }
        }

        /// <summary>The named subreport's parameter of that name, or null.</summary>
        public ParameterFieldDefinition this[string name, string subreportName]
        {
            get { return Find(p => p.Name == name && p.ReportName == subreportName); }
        }
    }

    public class DataDefinition
    {
        public ParameterFieldDefinitions ParameterFields { get; } = new ParameterFieldDefinitions();
    }

    public class ReportDocument : Component
    {
        private ReportDefinition m_ReportDefinition = new ReportDefinition();
        private DataDefinition m_DataDefinition = new DataDefinition();
        private List<ReportDocument> m_Subreports = new List<ReportDocument>();
        private object m_DataSource;
        private bool m_Loaded;

        public string FileName { get; private set; }

        public string Name { get; private set; }

        public ExportOptions ExportOptions { get; } = new ExportOptions();

        public ReportDefinition ReportDefinition
        {
            get { LoadDefault(); return m_ReportDefinition; }
        }

        public DataDefinition DataDefinition
        {
            get { LoadDefault(); return m_DataDefinition; }
        }

        /// <summary>Reads the report file; a relative name is looked up in the current directory, then in the program's folder.</summary>
        public void Load(string filename)
        {
            string path = filename;
            if (!File.Exists(path) && !Path.IsPathRooted(path))
            {
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filename);
            }
            string[] lines = File.ReadAllLines(path);

            m_ReportDefinition = new ReportDefinition();
            m_DataDefinition = new DataDefinition();
            m_Subreports.Clear();
            m_DataSource = null;
            m_Loaded = true;
            FileName = filename;
            Name = Path.GetFileName(filename);

            Section section = null;
            foreach (string line in lines.Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith(";")))
            {
                int space = line.IndexOf(' ');
                string kind = space < 0 ? line : line.Substring(0, space);
                string name = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
                switch (kind)
                {
                    case "section":
                        section = new Section { Name = name };
                        m_ReportDefinition.Sections.Add(section);
                        break;
                    case "field":
                        section.ReportObjects.Add(new TextObject { Name = name, Kind = ReportObjectKind.FieldHeadingObject, Text = name });
                        section.ReportObjects.Add(new ReportObject { Name = name, Kind = ReportObjectKind.FieldObject });
                        break;
                    case "parameter":
                        m_DataDefinition.ParameterFields.Add(new ParameterFieldDefinition { Name = name });
                        break;
                    case "subreport":
                        ReportDocument subreport = new ReportDocument();
                        subreport.Load(Path.Combine(Path.GetDirectoryName(path), name));
                        foreach (ParameterFieldDefinition parameter in subreport.m_DataDefinition.ParameterFields)
                        {
                            parameter.ReportName = subreport.Name;
                            m_DataDefinition.ParameterFields.Add(parameter);
                        }
                        m_Subreports.Add(subreport);
                        break;
                    default:
                        throw new InvalidDataException(string.Format("{0}: unknown line '{1}'", path, line));
                }
            }
        }

        /// <summary>A report class (ReportClass) reads the report named by its resource name when first used.</summary>
        private void LoadDefault()
        {
            ReportClass reportClass = this as ReportClass;
            if (!m_Loaded && reportClass != null && reportClass.ResourceName != null)
            {
                Load(reportClass.ResourceName);
            }
        }

        public ReportDocument OpenSubreport(string subreportName)
        {
            return m_Subreports.Find(s => s.Name == subreportName);
        }

        public void SetDataSource(DataSet dataSet)
        {
            // This stub keeps only the set's first table, or an empty table when there is none.
            // Crystal Reports binds each table of a DataSet to the report table of the same name.
            m_DataSource = dataSet.Tables.Count > 0 ? dataSet.Tables[0] : new DataTable();
        }

        public void SetDataSource(DataTable dataTable)
        {
            m_DataSource = dataTable;
        }

        public void SetDataSource(IDataReader dataReader)
        {
            DataTable table = new DataTable();
            table.Load(dataReader);
            m_DataSource = table;
        }

        public void SetDataSource(IEnumerable enumerable)
        {
            m_DataSource = enumerable;
        }

        public void Close()
        {
            // Close here only drops the data source. The loaded definition, parameters and
            // subreports stay. Crystal Reports' Close releases the loaded report.
            m_DataSource = null;
        }

        /// <summary>The report's columns: its fields, or with none named every column/property of the data.</summary>
        internal List<string> GetFieldNames()
        {
            List<string> fields = ReportDefinition.Sections.SelectMany(s => s.ReportObjects)
                .Where(o => o.Kind == ReportObjectKind.FieldObject).Select(o => o.Name).ToList();
            if (fields.Count == 0)
            {
                DataTable table = m_DataSource as DataTable;
                IEnumerable items = m_DataSource as IEnumerable;
                if (table != null)
                {
                    fields = table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
                }
                else if (items != null)
                {
                    object first = items.Cast<object>().FirstOrDefault();
                    if (first != null)
                    {
                        fields = TypeDescriptor.GetProperties(first).Cast<PropertyDescriptor>()
                            .Where(p => p.PropertyType.IsPrimitive || p.PropertyType.IsEnum || p.PropertyType == typeof(string) || p.PropertyType == typeof(DateTime))
                            .Select(p => p.Name).ToList();
                    }
                }
            }
            return fields;
        }

        /// <summary>Column headings: the text of each field's heading object, or the field name where it has none.</summary>
        internal List<string> GetHeadings()
        {
            List<TextObject> headings = ReportDefinition.Sections.SelectMany(s => s.ReportObjects).OfType<TextObject>()
                .Where(o => o.Kind == ReportObjectKind.FieldHeadingObject).ToList();
            return GetFieldNames().Select(f =>
            {
                TextObject heading = headings.Find(h => h.Name == f);
                return heading == null || string.IsNullOrEmpty(heading.Text) ? f : heading.Text;
            }).ToList();
        }

        internal List<string[]> GetRows()
        {
            List<string> fields = GetFieldNames();
            List<string[]> rows = new List<string[]>();
            DataTable table = m_DataSource as DataTable;
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    rows.Add(fields.Select(f => table.Columns.Contains(f) ? Convert.ToString(row[f]) : string.Empty).ToArray());
                }
            }
            else if (m_DataSource is IEnumerable)
            {
                foreach (object item in (IEnumerable)m_DataSource)
                {
                    PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                    rows.Add(fields.Select(f => properties[f] == null ? string.Empty : Convert.ToString(properties[f].GetValue(item))).ToArray());
                }
            }
            return rows;
        }

        /// <summary>"Name: value" for each parameter that was given a value.</summary>
        internal List<string> GetParameterLines()
        {
            return DataDefinition.ParameterFields.Where(p => p.CurrentValues.Count > 0)
                .Select(p => string.Format("{0}: {1}", p.Name, string.Join(", ", p.CurrentValues.OfType<ParameterDiscreteValue>().Select(v => Convert.ToString(v.Value)))))
                .ToList();
        }

        /// <summary>The whole report as text: parameters, a blank line, headings, rows.</summary>
        internal List<string> GetTextLines(string separator)
        {
            List<string> lines = GetParameterLines();
            lines.Add(string.Empty);
            lines.Add(string.Join(separator, GetHeadings()));
            lines.AddRange(GetRows().Select(r => string.Join(separator, r)));
            return lines.SelectMany(l => l.Replace("\r\n", "\n").Split('\n')).ToList();
        }

        /// <summary>Writes the report to the file named by ExportOptions, in its format.</summary>
        public void Export()
        {
            // This stub never reads ExportDestinationType: the destination options are always cast
            // to DiskFileDestinationOptions, so any other object there throws an
            // InvalidCastException. Crystal Reports chooses the destination by that type.
            string fileName = ((DiskFileDestinationOptions)ExportOptions.ExportDestinationOptions).DiskFileName;
            switch (ExportOptions.ExportFormatType)
            {
                case ExportFormatType.PortableDocFormat:
                    WritePdf(fileName, GetTextLines(" | "));
                    break;
                case ExportFormatType.WordForWindows:
                case ExportFormatType.RichText:
                    WriteRtf(fileName, GetTextLines("\t"));
                    break;
                default:
                    File.WriteAllLines(fileName, GetTextLines("\t"), Encoding.UTF8);
                    break;
            }
        }

        private static void WriteRtf(string fileName, List<string> lines)
        {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Courier New;}}\f0\fs18 ");
            foreach (string line in lines)
            {
                foreach (char c in line)
                {
                    if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                    else if (c == '\t') rtf.Append(@"\tab ");
                    else if (c > 127) rtf.Append(@"\u").Append((int)(short)c).Append('?');
                    else rtf.Append(c);
                }
                rtf.Append("\\par\r\n");
            }
            File.WriteAllText(fileName, rtf.Append('}').ToString(), Encoding.ASCII);
        }

        /// <summary>A plain PDF: Courier text, 60 lines a page.</summary>
        private static void WritePdf(string fileName, List<string> lines)
        {
            List<string> objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Courier >>" };
            StringBuilder kids = new StringBuilder();
            int pages = 0;
            for (int start = 0; start == 0 || start < lines.Count; start += 60, pages++)
            {
                StringBuilder content = new StringBuilder("BT /F1 8 Tf 10 TL 30 815 Td\n");
                foreach (string line in lines.Skip(start).Take(60))
                {
                    string text = new string(line.Select(c => c < 32 || c > 126 ? '?' : c).ToArray());
                    content.Append('(').Append(text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
                }
                content.Append("ET");
                objects.Add(string.Format("<< /Length {0} >>\nstream\n{1}\nendstream", content.Length, content));
                objects.Add(string.Format("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {0} 0 R >>", objects.Count));
                kids.Append(objects.Count).Append(" 0 R ");
            }
            objects[1] = string.Format("<< /Type /Pages /Kids [{0}] /Count {1} >>", kids, pages);

            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.AppendFormat("{0} 0 obj\n{1}\nendobj\n", i + 1, objects[i]);
            }
            int xref = pdf.Length;
            pdf.AppendFormat("xref\n0 {0}\n0000000000 65535 f \n", objects.Count + 1);
            offsets.ForEach(o => pdf.AppendFormat("{0:D10} 00000 n \n", o));
            pdf.AppendFormat("trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", objects.Count + 1, xref);
            File.WriteAllText(fileName, pdf.ToString(), Encoding.ASCII);
        }
    }

    /// <summary>A report compiled into the program: reads the report file named by ResourceName.</summary>
    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
    }
}
