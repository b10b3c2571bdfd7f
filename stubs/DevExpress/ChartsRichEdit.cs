// Stand-in for the DevExpress reporting library, which no registry here serves. Plain: properties
// keep their values, collections keep their items, nothing renders. Only the members the project's
// reports call. Namespaces DevExpress.XtraCharts and DevExpress.XtraRichEdit.
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public abstract class ChartElement : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public abstract class Diagram : ChartElement { }

    public class XYDiagram : Diagram
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public XYDiagramPane DefaultPane { get; } = new XYDiagramPane();
    }

    public class Axis
    {
        public GridLines GridLines { get; } = new GridLines();
        public Color InterlacedColor { get; set; }
        public string VisibleInPanesSerializable { get; set; }
        public int MinorCount { get; set; }
    }

    public class GridLines { public bool Visible { get; set; } }

    public class XYDiagramPane
    {
        public DefaultBoolean EnableAxisXScrolling { get; set; }
        public DefaultBoolean EnableAxisXZooming { get; set; }
        public DefaultBoolean EnableAxisYScrolling { get; set; }
        public DefaultBoolean EnableAxisYZooming { get; set; }
    }

    public class Legend : ChartElement
    {
        public int LegendID { get; set; }
        public string Name { get; set; }
        public bool TextVisible { get; set; } = true;
        public DefaultBoolean Visibility { get; set; }
    }

    public class Series : ChartElement
    {
        public string Name { get; set; }
        public int SeriesID { get; set; }
        public object DataSource { get; set; }
        public string ArgumentDataMember { get; set; }
        public string ValueDataMembersSerializable { get; set; }
        public string LegendName { get; set; }
        public DefaultBoolean LabelsVisibility { get; set; }
    }
}

namespace DevExpress.XtraRichEdit
{
    /// <summary>Keeps the RTF it is given; formatting set on Document is kept but not applied to it.</summary>
    public class RichEditDocumentServer : System.IDisposable
    {
        public string RtfText { get; set; }
        public Document Document { get; } = new Document();
        public void Dispose() { }
    }

    public class Document
    {
        public CharacterProperties DefaultCharacterProperties { get; } = new CharacterProperties();
    }

    public class CharacterProperties
    {
        public string FontName { get; set; }
        public float? FontSize { get; set; }
        public bool? Italic { get; set; }
    }
}
