// Stand-in: Microsoft.Reporting.WinForms (the Report Viewer control, a renderer of .rdlc layouts) is not
// served for Mono. This plain stand-in keeps the members the program calls (ReportViewer with its
// LocalReport, ReportDataSource, ReportParameter) and shows, without any layout, the report's name,
// every parameter with its value, and the rows of each data source as a table built from the public
// properties of the objects it is handed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportParameter
    {
        private string name;
        private StringCollection values = new StringCollection();

        public ReportParameter(string name, string value)
        {
            this.name = name;
            values.Add(value);
        }

        public string Name
        {
            get { return name; }
        }

        public StringCollection Values
        {
            get { return values; }
        }
    }

    public class ReportDataSource
    {
        private string name;
        private object value;

        public ReportDataSource(string name, object value)
        {
            this.name = name;
            this.value = value;
        }

        public string Name
        {
            get { return name; }
        }

        public object Value
        {
            get { return value; }
        }
    }

    public class LocalReport
    {
        private string reportEmbeddedResource = "";
        private List<ReportDataSource> dataSources = new List<ReportDataSource>();
        private List<ReportParameter> parameters = new List<ReportParameter>();

        public string ReportEmbeddedResource
        {
            get { return reportEmbeddedResource; }
            set { reportEmbeddedResource = value; }
        }

        public IList<ReportDataSource> DataSources
        {
            get { return dataSources; }
        }

        internal List<ReportParameter> Parameters
        {
            get { return parameters; }
        }

        /// <summary>Like the real control, a parameter set again replaces its earlier value.</summary>
        public void SetParameters(IEnumerable<ReportParameter> ps)
        {
            foreach (ReportParameter p in ps)
            {
                parameters.RemoveAll(delegate(ReportParameter old) { return old.Name == p.Name; });
                parameters.Add(p);
            }
        }
    }

    public class ReportViewer : UserControl
    {
        private LocalReport localReport = new LocalReport();
        private FlowLayoutPanel page;

        public ReportViewer()
        {
            page = new FlowLayoutPanel();
            page.Dock = DockStyle.Fill;
            page.AutoScroll = true;
            page.FlowDirection = FlowDirection.TopDown;
            page.WrapContents = false;
            page.BackColor = Color.White;
            Controls.Add(page);
        }

        public LocalReport LocalReport
        {
            get { return localReport; }
        }

        /// <summary>
        /// The real control renders the report's .rdlc layout. Each call here clears the page and
        /// rebuilds it at once from the current parameters and data sources.
        /// </summary>
        public void RefreshReport()
        {
            page.Controls.Clear();
            int width = Math.Max(ClientSize.Width - 30, 600);

            Label title = new Label();
            title.AutoSize = true;
            title.Font = new Font(Font.FontFamily, 12, FontStyle.Bold);
            title.Text = localReport.ReportEmbeddedResource;
            page.Controls.Add(title);

            DataTable parameters = new DataTable("Parameters");
            parameters.Columns.Add("Parameter");
            parameters.Columns.Add("Value");
            // A parameter that holds several values shows only its first one here, whereas the
            // real control passes all of them to the layout.
            foreach (ReportParameter p in localReport.Parameters)
                parameters.Rows.Add(p.Name, p.Values.Count > 0 ? p.Values[0] : "");
            page.Controls.Add(Grid(parameters, width));

            foreach (ReportDataSource ds in localReport.DataSources)
            {
                Label name = new Label();
                name.AutoSize = true;
                name.Font = new Font(Font, FontStyle.Bold);
                name.Text = ds.Name;
                page.Controls.Add(name);
                page.Controls.Add(Grid(Table(ds.Value), width));
            }
        }

        /// <summary>One column per public readable property of the rows' type, one row per item.</summary>
        private static DataTable Table(object value)
        {
            DataTable table = new DataTable();
            // Only an IEnumerable value gets rows here. Any other value, a DataTable among them,
            // shows as an empty grid, whereas the real control accepts a DataTable as a data
            // source.
            IEnumerable rows = value as IEnumerable;
            if (rows == null)
                return table;
            PropertyInfo[] props = null;
            foreach (object row in rows)
            {
                if (props == null)
                {
                    props = row.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                    foreach (PropertyInfo p in props)
                        if (p.CanRead && p.GetIndexParameters().Length == 0)
                            table.Columns.Add(p.Name);
                }
                DataRow r = table.NewRow();
                foreach (PropertyInfo p in props)
                    if (table.Columns.Contains(p.Name))
                        r[p.Name] = Convert.ToString(p.GetValue(row, null));
                table.Rows.Add(r);
            }
            return table;
        }

        private static DataGridView Grid(DataTable table, int width)
        {
            DataGridView grid = new DataGridView();
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            grid.DataBindingComplete += delegate { grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); };
            grid.DataSource = table;
            grid.Width = width;
            grid.Height = Math.Min(60 + 22 * table.Rows.Count, 400);
            return grid;
        }
    }
}
