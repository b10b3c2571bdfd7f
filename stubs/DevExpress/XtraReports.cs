// Stand-in for the DevExpress reporting library, which no registry here serves. Plain: properties
// keep their values, collections keep their items, nothing renders. Only the members the project's
// reports call. Namespaces DevExpress.XtraReports.UI, .UI.CrossTab and .Parameters. The bindings
// and group fields, which no report reads back, drop their constructors' arguments.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.DataAccess.Sql;
using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public delegate void BeforePrintEventHandler(object sender, CancelEventArgs e);

    public enum SummaryFunc { Count }
    public enum SummaryRunning { Group, Report }
    public enum XRColumnSortOrder { Ascending }
    public enum MultiColumnMode { UseColumnWidth }
    public enum VerticalAnchorStyles { Both }

    public class StylePriority
    {
        public bool UseFont { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseBorderColor { get; set; } = true;
        public bool UseBackColor { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
    }

    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember) { }
    }

    public class ExpressionBinding
    {
        public ExpressionBinding(string eventName, string propertyName, string expression) { }
    }

    public class XRSummary
    {
        public string FormatString { get; set; }
        public SummaryFunc Func { get; set; }
        public SummaryRunning Running { get; set; }
    }

    public class GroupField
    {
        public GroupField(string fieldName, XRColumnSortOrder sortOrder) { }
    }

    public class MultiColumn
    {
        public int ColumnCount { get; set; }
        public float ColumnWidth { get; set; }
        public MultiColumnMode Mode { get; set; }
    }

    public class XRControlStyle
    {
        public string Name { get; set; }
        public Color BackColor { get; set; }
        public PaddingInfo Padding { get; set; }
    }

    public class XRControl : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public virtual string Text { get; set; }
        public DXFont Font { get; set; }
        public PointFloat LocationFloat { get; set; }
        public SizeF SizeF { get; set; }
        public float WidthF { get => SizeF.Width; set => SizeF = new SizeF(value, SizeF.Height); }
        public float HeightF { get => SizeF.Height; set => SizeF = new SizeF(SizeF.Width, value); }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public bool WordWrap { get; set; } = true;
        public bool AutoWidth { get; set; }
        public bool Multiline { get; set; }
        public bool CanGrow { get; set; } = true;
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public BorderSide Borders { get; set; }
        public float BorderWidth { get; set; }
        public string TextFormatString { get; set; }
        public string EvenStyleName { get; set; }
        public StylePriority StylePriority { get; } = new StylePriority();
        public List<XRBinding> DataBindings { get; } = new List<XRBinding>();
        public List<ExpressionBinding> ExpressionBindings { get; } = new List<ExpressionBinding>();
        public List<XRControl> Controls { get; } = new List<XRControl>();

        public event BeforePrintEventHandler BeforePrint;
        public event EventHandler AfterPrint;

        /// <summary>Raises BeforePrint; true unless a handler cancelled.</summary>
        internal bool RaiseBeforePrint()
        {
            var e = new CancelEventArgs();
            BeforePrint?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void RaiseAfterPrint() => AfterPrint?.Invoke(this, EventArgs.Empty);

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XRLabel : XRControl { public XRSummary Summary { get; set; } }
    public class XRTableCell : XRLabel { public double Weight { get; set; } }
    public class XRPageInfo : XRLabel { public PageInfo PageInfo { get; set; } }
    public class XRLine : XRControl { }

    public class XRTableRow : XRControl
    {
        public List<XRTableCell> Cells { get; } = new List<XRTableCell>();
        public double Weight { get; set; }
    }

    public class XRTable : XRControl { public List<XRTableRow> Rows { get; } = new List<XRTableRow>(); }

    public class XRRichText : XRControl
    {
        public string Rtf { get; set; }
        /// <summary>The designer's stored RTF; the same text as Rtf.</summary>
        public string SerializableRtfString { get => Rtf; set => Rtf = value; }
    }

    public class XRChart : XRControl
    {
        public Diagram Diagram { get; set; }
        public Legend Legend { get; } = new Legend();
        public List<Legend> Legends { get; } = new List<Legend>();
        public string PaletteName { get; set; }
        public Series[] SeriesSerializable { get; set; }
    }

    public class XRCrossBandControl : XRControl
    {
        public Band StartBand { get; set; }
        public Band EndBand { get; set; }
        public PointFloat StartPointFloat { get; set; }
        public PointFloat EndPointFloat { get; set; }
    }

    public class XRCrossBandBox : XRCrossBandControl { public VerticalAnchorStyles AnchorVertical { get; set; } }

    public class Band : XRControl
    {
        public List<SubBand> SubBands { get; } = new List<SubBand>();
        /// <summary>Place in the printed page: margins outside, headers, detail, footers.</summary>
        internal virtual int Order => 4;
    }

    public class TopMarginBand : Band { internal override int Order => 0; }
    public class PageHeaderBand : Band { internal override int Order => 2; }
    public class GroupHeaderBand : Band
    {
        internal override int Order => 3;
        public List<GroupField> GroupFields { get; } = new List<GroupField>();
    }
    public class DetailBand : Band { public MultiColumn MultiColumn { get; } = new MultiColumn(); }
    public class VerticalDetailBand : Band { }
    public class GroupFooterBand : Band { internal override int Order => 5; }
    public class ReportFooterBand : Band { internal override int Order => 6; }
    public class PageFooterBand : Band { internal override int Order => 7; }
    public class BottomMarginBand : Band { internal override int Order => 8; }
    public class SubBand : Band { }

    public class XtraReport : Band
    {
        DataTable printTable;
        int printRow = -1;

        public List<Band> Bands { get; } = new List<Band>();
        public List<IComponent> ComponentStorage { get; } = new List<IComponent>();
        public List<XRControlStyle> StyleSheet { get; } = new List<XRControlStyle>();
        public List<XRCrossBandControl> CrossBandControls { get; } = new List<XRCrossBandControl>();
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public DXMargins Margins { get; set; }
        public int PageHeight { get; set; }
        public int PageWidth { get; set; }
        public DXPaperKind PaperKind { get; set; }
        public string Version { get; set; }

        /// <summary>
        /// Runs the print events without drawing: fills a SqlDataSource that is not filled yet, raises
        /// the report's BeforePrint, then each band's (sub-bands after their band) in page order, the
        /// detail band once per data row, and last the report's AfterPrint. A cancelled BeforePrint
        /// skips that band.
        /// </summary>
        public void CreateDocument()
        {
            printTable = GetTable(true);
            printRow = 0;
            try
            {
                if (!RaiseBeforePrint()) return;
                int rows = printTable?.Rows.Count ?? 0;
                foreach (Band band in Bands.OrderBy(b => b.Order))
                {
                    if (band is DetailBand || band is VerticalDetailBand)
                    {
                        for (printRow = 0; printRow < rows; printRow++) Print(band);
                        printRow = Math.Max(rows - 1, 0);
                    }
                    else Print(band);
                }
                RaiseAfterPrint();
            }
            finally
            {
                printTable = null;
                printRow = -1;
            }
        }

        static void Print(Band band)
        {
            if (!band.RaiseBeforePrint()) return;
            band.RaiseAfterPrint();
            foreach (SubBand sub in band.SubBands) Print(sub);
        }

        /// <summary>
        /// The value of a column (name matched without regard to case) in the row being printed, or
        /// in the first row outside printing; null for DBNull, a missing column or no row.
        /// </summary>
        public object GetCurrentColumnValue(string columnName)
        {
            DataTable table = printTable ?? GetTable(false);
            int row = Math.Max(printRow, 0);
            if (table == null || row >= table.Rows.Count || !table.Columns.Contains(columnName)) return null;
            object value = table.Rows[row][columnName];
            return value is DBNull ? null : value;
        }

        DataTable GetTable(bool fill)
        {
            if (!(DataSource is SqlDataSource sql)) return null;
            if (fill && !sql.Filled) sql.Fill();
            return string.IsNullOrEmpty(DataMember) ? sql.Result.Values.FirstOrDefault() : sql.Result[DataMember];
        }
    }
}

namespace DevExpress.XtraReports.UI.CrossTab
{
    public class XRCrossTabCell : XRLabel
    {
        public int ColumnIndex { get; set; }
        public int ColumnSpan { get; set; } = 1;
        public int RowIndex { get; set; }
    }

    public class CrossTabCellPrintEventArgs : EventArgs { }
}

namespace DevExpress.XtraReports.Parameters
{
    /// <summary>Only so that a report's `using` of this namespace resolves; no report calls it.</summary>
    public class Parameter { }
}
