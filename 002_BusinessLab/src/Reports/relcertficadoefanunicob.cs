/*
 * Builds a DevExpress report that charts one certificate's analysis results for one group and
 * shows that group's note as rich text. Callers set the filter properties and then call
 * ConfiguraReportTab. That call turns the filters into SQL, loads it into sqlDataSource2 and fills
 * it. The report and the chart series both read from sqlDataSource2. When the page header prints,
 * the group's note is loaded and restyled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DAO;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UI.CrossTab;
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.Sql;
using DevExpress.XtraRichEdit;
using DevExpress.Data.Filtering;

namespace BusinessLab.Reports
{
    public class relcertficadoefanunicob : XtraReport
    {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private SqlDataSource sqlDataSource1;
        private SqlDataSource sqlDataSource2;
        private PageHeaderBand PageHeader;
        private XRCrossTabCell crossTabCell1;
        private XRCrossTabCell crossTabCell2;
        private XRCrossTabCell crossTabCell3;
        private XRControlStyle StiloImpar;
        private XRControlStyle StiloPar;
        private DetailBand Detail;
        private GroupFooterBand GroupFooter1;
        /// <summary>
        /// Plots Query.Resultado against Query.ABREVIATURA from sqlDataSource2, so it follows
        /// whatever query ConfiguraReportTab loads.
        /// </summary>
        private XRChart xrFertigrama;
        private XRLabel xrLabel13;
        private XRLabel xrLabel1;
        private XRLabel xrLabel4;
        private XRRichText lblPortaria;
        private SqlDataSource sqlDataSource3;
        private SubBand SubBand2;

        private System.ComponentModel.IContainer components = null;

        public relcertficadoefanunicob()
        {
            InitializeComponent();
        }

        /// <summary>
        /// NumIni and NumFim bound c1.ordem inclusively: 1 and 10 keep the rows ordered 1 through
        /// 10.
        /// </summary>
        public virtual int NumIni { get; set; }
        public virtual int NumFim { get; set; }
        public virtual int IdCultura { get; set; }
        public virtual int IdCertificado { get; set; }
        public virtual int IdGrupo { get; set; }
        public virtual int IdSubGrupo { get; set; }
        /// <summary>
        /// Zero for IdCliCC or IdCultura selects samples whose column is null, not every sample.
        /// </summary>
        public virtual int IdCliCC { get; set; }

        public string MontaSQLTab()
        {
            string txtSQL = "";

            // Resultado is stored as text with a comma decimal, so "12,5" becomes 12.5 and then
            // numeric 12.50. RowFilter numbers distinct analysis codes 1, 2, 3… in code order, and
            // repeated codes share a number.
            txtSQL = txtSQL + "SELECT c1.IDCERTIFICADO1, c1.IDANALISE, cast(replace(c1.Resultado, ',', '.') as numeric(15,2)) as Resultado, c1.IDCERTIFICADO, c1.IDAMOSTRA, am.CODAMOSTRA, a.ABREVIATURA, a.METODOLOGIA,";
            txtSQL = txtSQL + " a.CODANALISE, a.DESCRICAO, a.MEDIDA, c.CODCERTIFICADO, a.referencia, a.FORMATO, c1.GARANTIA,";
            txtSQL = txtSQL + " gr.CODGRUPO, gr.DESCRICAO AS DescGrupo, sgr.CODSUBGRUPO, sgr.DESCRICAO AS DescSubGrupo,";
            // An empty limit, or no matching culture row from the left join, is shown as '-'.
            txtSQL = txtSQL + " coalesce(nullif(cg.MINIMO,''),'-') AS VLRMINIMO, coalesce(nullif(cg.MAXIMO,''),'-') AS VLRMAXIMO,";
            txtSQL = txtSQL + " DENSE_RANK() OVER(ORDER BY a.codanalise) AS RowFilter";
            txtSQL = txtSQL + " FROM dbo.LabCERTIFICADO1 AS c1";
            txtSQL = txtSQL + " INNER JOIN dbo.LabAMOSTRA AS am ON am.IDAMOSTRA = c1.IDAMOSTRA";
            txtSQL = txtSQL + " INNER JOIN dbo.LabANALISE AS a ON a.IDANALISE = c1.IDANALISE ";
            txtSQL = txtSQL + " INNER JOIN dbo.LabCERTIFICADO AS c ON c.IDCERTIFICADO = c1.IDCERTIFICADO";
            txtSQL = txtSQL + " INNER JOIN labgrupo gr ON gr.IDGRUPO = a.IDGRUPO";
            txtSQL = txtSQL + " INNER JOIN dbo.LabSUBGRUPO sgr ON sgr.IDSUBGRUPO = a.IDSUBGRUPO";
            // A left join keeps analyses that have no limits for the sample's culture.
            txtSQL = txtSQL + " LEFT OUTER JOIN labculturaanalise cg ON cg.IDANALISE = a.IDANALISE AND cg.IDCULTURA = am.IDCULTURA";

            //where
            txtSQL = txtSQL + " where c1.IDCERTIFICADO = " + IdCertificado;
            txtSQL = txtSQL + " and a.IDGRUPO = " + IdGrupo;
            txtSQL = txtSQL + " and a.VLRMINIMO > 0";
            txtSQL = txtSQL + " AND c1.RESULTADO is not NULL and c1.RESULTADO <> ''";
            txtSQL = txtSQL + " and c1.ordem between " + NumIni +" and "+ NumFim;

            // The client filter is chosen here: IdCliCC 0 gives "is null", and 7 gives "= 7".
            if (IdCliCC == 0)
            {
                txtSQL = txtSQL + " and am.IDCLICC is null";
            }
            else
            {
                txtSQL = txtSQL + " and am.IDCLICC = " + IdCliCC;
            }

            if (IdCultura == 0)
            {
                txtSQL = txtSQL + " and am.IDCULTURA is null";
            }
            else
            {
                txtSQL = txtSQL + " and am.IDCULTURA = " + IdCultura;
            }

            //Order by
            txtSQL = txtSQL + " order by sgr.CODSUBGRUPO, a.ordemimp, am.CODAMOSTRA,  a.idanalise";

            return txtSQL;
        }


        public void ConfiguraReportTab()
        {
            // The name "Query" must match DataMember and the chart's "Query." data members, or the
            // bindings find no data.
            CustomSqlQuery query = new CustomSqlQuery();
            query.Name = "Query";

            query.Sql = MontaSQLTab();

            // Points the source at the connection string from Conexao instead of the one set in
            // the designer.
            sqlDataSource2.Connection.ConnectionString = Conexao.GetStringConexao();
            // Clearing first replaces the designer query rather than adding a second one named
            // "Query".
            sqlDataSource2.Queries.Clear();
            sqlDataSource2.Queries.Add(query);
            // Rebuilds the schema so the columns from the new SQL are known before the report and
            // chart bind to them.
            sqlDataSource2.RebuildResultSchema();

            DataSource = sqlDataSource2;
            DataMember = "Query";
            // Runs the query now, so the property values at call time decide the data.
            sqlDataSource2.Fill();
        }

        private void lblResultado_BeforePrint(object sender, DevExpress.XtraReports.UI.CrossTab.CrossTabCellPrintEventArgs e)
        {
        }

        private void Detail_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void GroupHeader1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void SubBand1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void PageHeader_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Looks up the group by IdGrupo each time the page header prints.
            LabGRUPO grupo = LabGrupoBo.getGrupo(IdGrupo);
                
            lblPortaria.Rtf = grupo.PORTARIA;


            // Round-trips the group's RTF through a document server to set its default font to
            // Calibri 9.75, not italic. This differs from the italic font set on the control in
            // the designer.
            using (RichEditDocumentServer server = new RichEditDocumentServer())
            {
                server.RtfText = lblPortaria.Rtf;
                //format the entire document
                server.Document.DefaultCharacterProperties.FontName = "Calibri";
                server.Document.DefaultCharacterProperties.FontSize = 9.75F;
                server.Document.DefaultCharacterProperties.Italic = false;

                lblPortaria.Rtf = server.RtfText;
            }

        }

        /// <summary>
        /// Disposes the designer container's components, then the base report.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and wires the bands, chart, labels, styles and the three data sources.
        /// sqlDataSource2 is both the report's source and the chart series' source.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            CustomStringConnectionParameters customStringConnectionParameters1 = new CustomStringConnectionParameters();
            CustomSqlQuery customSqlQuery1 = new CustomSqlQuery();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(relcertficadoefanunicob));
            XYDiagram xyDiagram1 = new XYDiagram();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            CustomSqlQuery customSqlQuery2 = new CustomSqlQuery();
            this.sqlDataSource2 = new SqlDataSource(this.components);
            this.TopMargin = new TopMarginBand();
            this.BottomMargin = new BottomMarginBand();
            this.sqlDataSource1 = new SqlDataSource(this.components);
            this.PageHeader = new PageHeaderBand();
            this.xrFertigrama = new XRChart();
            this.xrLabel1 = new XRLabel();
            this.xrLabel13 = new XRLabel();
            this.SubBand2 = new SubBand();
            this.lblPortaria = new XRRichText();
            this.xrLabel4 = new XRLabel();
            this.crossTabCell1 = new XRCrossTabCell();
            this.crossTabCell2 = new XRCrossTabCell();
            this.crossTabCell3 = new XRCrossTabCell();
            this.StiloImpar = new XRControlStyle();
            this.StiloPar = new XRControlStyle();
            this.Detail = new DetailBand();
            this.GroupFooter1 = new GroupFooterBand();
            this.sqlDataSource3 = new SqlDataSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.xrFertigrama)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(legend1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPortaria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // sqlDataSource2
            // 
            this.sqlDataSource2.ConnectionName = "WeldaraConnectionString (AgenciaAPI)";
            customStringConnectionParameters1.ConnectionString = "XpoProvider=MSSqlServer;Data Source=203.0.113.10;Initial Catalog=labdatabase;Integrated Security=False;User ID=<user>;Password=<password>;Max Pool Size=100;Connect Timeout=30";
            this.sqlDataSource2.ConnectionParameters = customStringConnectionParameters1;
            this.sqlDataSource2.Name = "sqlDataSource2";
            customSqlQuery1.Name = "Query";
            customSqlQuery1.Sql = resources.GetString("customSqlQuery1.Sql");
            this.sqlDataSource2.Queries.AddRange(new SqlQuery[] {
            customSqlQuery1});
            this.sqlDataSource2.ResultSchemaSerializable = resources.GetString("sqlDataSource2.ResultSchemaSerializable");
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 23F;
            this.TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 8.297284F;
            this.BottomMargin.Name = "BottomMargin";
            // 
            // sqlDataSource1
            // 
            this.sqlDataSource1.Name = "sqlDataSource1";
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new XRControl[] {
            this.xrFertigrama,
            this.xrLabel1,
            this.xrLabel13});
            this.PageHeader.HeightF = 162.7916F;
            this.PageHeader.Name = "PageHeader";
            this.PageHeader.SubBands.AddRange(new SubBand[] {
            this.SubBand2});
            this.PageHeader.BeforePrint += new BeforePrintEventHandler(this.PageHeader_BeforePrint);
            // 
            // xrFertigrama
            // 
            this.xrFertigrama.BorderColor = System.Drawing.Color.Black;
            this.xrFertigrama.Borders = BorderSide.None;
            xyDiagram1.AxisX.GridLines.Visible = true;
            xyDiagram1.AxisX.InterlacedColor = System.Drawing.Color.Black;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.MinorCount = 4;
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.DefaultPane.EnableAxisXScrolling = DefaultBoolean.False;
            xyDiagram1.DefaultPane.EnableAxisXZooming = DefaultBoolean.False;
            xyDiagram1.DefaultPane.EnableAxisYScrolling = DefaultBoolean.False;
            xyDiagram1.DefaultPane.EnableAxisYZooming = DefaultBoolean.False;
            this.xrFertigrama.Diagram = xyDiagram1;
            this.xrFertigrama.Legend.LegendID = -1;
            this.xrFertigrama.Legend.Visibility = DefaultBoolean.False;
            legend1.LegendID = 0;
            legend1.Name = "Legend 1";
            legend1.TextVisible = false;
            legend1.Visibility = DefaultBoolean.False;
            this.xrFertigrama.Legends.AddRange(new Legend[] {
            legend1});
            this.xrFertigrama.LocationFloat = new PointFloat(0F, 30.70834F);
            this.xrFertigrama.Name = "xrFertigrama";
            this.xrFertigrama.PaletteName = "Civic";
            series1.ArgumentDataMember = "Query.ABREVIATURA";
            series1.DataSource = this.sqlDataSource2;
            series1.LabelsVisibility = DefaultBoolean.False;
            series1.LegendName = "Legend 1";
            series1.Name = "Series 1";
            series1.SeriesID = 0;
            series1.ValueDataMembersSerializable = "Query.Resultado";
            this.xrFertigrama.SeriesSerializable = new Series[] {
            series1};
            this.xrFertigrama.SizeF = new System.Drawing.SizeF(850F, 132.0832F);
            // 
            // xrLabel1
            // 
            this.xrLabel1.BackColor = System.Drawing.Color.FromArgb(109, 23, 24);
            this.xrLabel1.Font = new DXFont("Calibri", 10F, DXFontStyle.Bold);
            this.xrLabel1.ForeColor = System.Drawing.Color.White;
            this.xrLabel1.LocationFloat = new PointFloat(0F, 15F);
            this.xrLabel1.Multiline = true;
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(850F, 15.70834F);
            this.xrLabel1.StylePriority.UseBackColor = false;
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            this.xrLabel1.Text = "Fertigrama";
            this.xrLabel1.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrLabel13
            // 
            this.xrLabel13.BackColor = System.Drawing.Color.FromArgb(109, 23, 24);
            this.xrLabel13.Font = new DXFont("Calibri", 10F, DXFontStyle.Bold);
            this.xrLabel13.ForeColor = System.Drawing.Color.White;
            this.xrLabel13.LocationFloat = new PointFloat(0F, 0F);
            this.xrLabel13.Multiline = true;
            this.xrLabel13.Name = "xrLabel13";
            this.xrLabel13.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
            this.xrLabel13.SizeF = new System.Drawing.SizeF(850F, 15.70834F);
            this.xrLabel13.StylePriority.UseBackColor = false;
            this.xrLabel13.StylePriority.UseFont = false;
            this.xrLabel13.StylePriority.UseForeColor = false;
            this.xrLabel13.StylePriority.UseTextAlignment = false;
            this.xrLabel13.Text = "Intepretaçoes";
            this.xrLabel13.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // SubBand2
            // 
            this.SubBand2.Controls.AddRange(new XRControl[] {
            this.lblPortaria,
            this.xrLabel4});
            this.SubBand2.HeightF = 41.62501F;
            this.SubBand2.Name = "SubBand2";
            // 
            // lblPortaria
            // 
            this.lblPortaria.Font = new DXFont("Calibri", 9.75F, DXFontStyle.Italic);
            this.lblPortaria.LocationFloat = new PointFloat(0F, 23.83334F);
            this.lblPortaria.Name = "lblPortaria";
            this.lblPortaria.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
            this.lblPortaria.SerializableRtfString = resources.GetString("lblPortaria.SerializableRtfString");
            this.lblPortaria.SizeF = new System.Drawing.SizeF(380.0001F, 17.79167F);
            this.lblPortaria.StylePriority.UseFont = false;
            // 
            // xrLabel4
            // 
            this.xrLabel4.Font = new DXFont("Calibri Light", 11.25F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] {
            new DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrLabel4.LocationFloat = new PointFloat(0F, 0F);
            this.xrLabel4.Multiline = true;
            this.xrLabel4.Name = "xrLabel4";
            this.xrLabel4.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
            this.xrLabel4.SizeF = new System.Drawing.SizeF(160.4167F, 23F);
            this.xrLabel4.StylePriority.UseFont = false;
            this.xrLabel4.Text = "Observações:";
            // 
            // crossTabCell1
            // 
            this.crossTabCell1.ColumnIndex = 3;
            this.crossTabCell1.ColumnSpan = 2;
            this.crossTabCell1.Name = "crossTabCell1";
            this.crossTabCell1.RowIndex = 2;
            this.crossTabCell1.TextFormatString = "Total {0}";
            // 
            // crossTabCell2
            // 
            this.crossTabCell2.ColumnIndex = 5;
            this.crossTabCell2.Name = "crossTabCell2";
            this.crossTabCell2.RowIndex = 2;
            // 
            // crossTabCell3
            // 
            this.crossTabCell3.ColumnIndex = 6;
            this.crossTabCell3.Name = "crossTabCell3";
            this.crossTabCell3.RowIndex = 2;
            // 
            // StiloImpar
            // 
            this.StiloImpar.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.StiloImpar.Name = "StiloImpar";
            this.StiloImpar.Padding = new PaddingInfo(0F, 0F, 0F, 0F, 100F);
            // 
            // StiloPar
            // 
            this.StiloPar.BackColor = System.Drawing.Color.White;
            this.StiloPar.Name = "StiloPar";
            // 
            // Detail
            // 
            this.Detail.HeightF = 0F;
            this.Detail.MultiColumn.ColumnCount = 2;
            this.Detail.MultiColumn.ColumnWidth = 400F;
            this.Detail.MultiColumn.Mode = MultiColumnMode.UseColumnWidth;
            this.Detail.Name = "Detail";
            this.Detail.BeforePrint += new BeforePrintEventHandler(this.Detail_BeforePrint);
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.HeightF = 2.297211F;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // sqlDataSource3
            // 
            this.sqlDataSource3.ConnectionName = "WeldaraConnectionString";
            this.sqlDataSource3.Name = "sqlDataSource3";
            customSqlQuery2.Name = "Query";
            customSqlQuery2.Sql = resources.GetString("customSqlQuery2.Sql");
            this.sqlDataSource3.Queries.AddRange(new SqlQuery[] {
            customSqlQuery2});
            this.sqlDataSource3.ResultSchemaSerializable = "PERhdGFTZXQgTmFtZT0ic3FsRGF0YVNvdXJjZTMiPjxWaWV3IE5hbWU9IlF1ZXJ5Ij48RmllbGQgTmFtZT0iZGVzY2NhdGVnb3JpYSIgVHlwZT0iU3RyaW5nIiAvPjxGaWVsZCBOYW1lPSJ0b3RhbCIgVHlwZT0iRGVjaW1hbCIgLz48L1ZpZXc+PC9EYXRhU2V0Pg==";
            // 
            // relcertficadoefanunicob
            // 
            this.Bands.AddRange(new Band[] {
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader,
            this.Detail,
            this.GroupFooter1});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.sqlDataSource1,
            this.sqlDataSource2,
            this.sqlDataSource3});
            this.DataMember = "Query";
            this.DataSource = this.sqlDataSource2;
            this.Font = new DXFont("Arial", 9.75F);
            this.Margins = new DXMargins(0F, 0F, 23F, 8.297284F);
            this.StyleSheet.AddRange(new XRControlStyle[] {
            this.StiloImpar,
            this.StiloPar});
            this.Version = "23.1";
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(legend1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrFertigrama)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPortaria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

    }
}
