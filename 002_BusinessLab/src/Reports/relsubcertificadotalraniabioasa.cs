/*
 * Builds a DevExpress report that prints one column per result row of a certificate's analyses,
 * with the title, unit and result stacked in each column. Callers set the filter properties and
 * then call ConfiguraReportTab. That method builds the SQL through MontaSQLTab, connects
 * sqlDataSource2 through DAO.Conexao and fills it. During printing, VerticalDetail_BeforePrint
 * looks up each column's analysis to set its title.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using System.Data;
using DAO;

namespace BusinessLab.Reports {
    public class relsubcertificadotalraniabioasa : DevExpress.XtraReports.UI.XtraReport {

        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.DataAccess.Sql.SqlDataSource sqlDataSource1;
        private DevExpress.DataAccess.Sql.SqlDataSource sqlDataSource2;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.CrossTab.XRCrossTabCell crossTabCell1;
        private DevExpress.XtraReports.UI.CrossTab.XRCrossTabCell crossTabCell2;
        private DevExpress.XtraReports.UI.CrossTab.XRCrossTabCell crossTabCell3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRControlStyle StiloImpar;
        private DevExpress.XtraReports.UI.XRControlStyle StiloPar;
        private DevExpress.XtraReports.UI.VerticalDetailBand VerticalDetail;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRRichText rtfTitulo;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRCrossBandBox xrCrossBandBox1;

        // ── Propriedades do relatório ────────────────────────────────

        public virtual int NumIni     { get; set; }
        /// <summary>
        /// NumIni and NumFim bound c1.ordem inclusively through SQL BETWEEN, so 3 and 5 select
        /// orders 3, 4 and 5.
        /// </summary>
        public virtual int NumFim     { get; set; }
        public virtual int IdCultura  { get; set; }
        public virtual int IdCertificado { get; set; }
        public virtual int IdGrupo    { get; set; }
        public virtual int IdSubGrupo { get; set; }
        public virtual int IdCliCC    { get; set; }

        private System.ComponentModel.IContainer components = null;

        // ── Construtor ───────────────────────────────────────────────

        public relsubcertificadotalraniabioasa() {
            InitializeComponent();
        }

        // ── Montagem da consulta SQL com filtros dinâmicos ───────────

        public string MontaSQLTab() {
            // Filter values are concatenated into the text as integers. DENSE_RANK gives rows that
            // share a codanalise the same RowFilter number, with no gaps: codes 10, 10, 20 yield
            // 1, 1, 2.
            string text = "SELECT c1.IDCERTIFICADO1, c1.IDANALISE, c1.RESULTADO, c1.IDCERTIFICADO, c1.IDAMOSTRA, am.CODAMOSTRA, a.ABREVIATURA, a.METODOLOGIA," +
                         " a.CODANALISE, a.DESCRICAO, a.MEDIDA, c.CODCERTIFICADO, a.referencia, a.FORMATO, c1.GARANTIA," +
                         " a.CODGRUPO, gr.DESCRICAO AS DescGrupo, a.CODSUBGRUPO, sgr.DESCRICAO AS DescSubGrupo," +
                         " coalesce(nullif(cg.MINIMO,''),'-') AS VLRMINIMO, coalesce(nullif(cg.MAXIMO,''),'-') AS VLRMAXIMO," +
                         " DENSE_RANK() OVER(ORDER BY a.codanalise) AS RowFilter" +
                         " FROM dbo.LabCERTIFICADO1 AS c1" +
                         " INNER JOIN dbo.LabAMOSTRA AS am ON am.IDAMOSTRA = c1.IDAMOSTRA" +
                         " INNER JOIN dbo.LabANALISE AS a ON a.IDANALISE = c1.IDANALISE " +
                         " INNER JOIN dbo.LabCERTIFICADO AS c ON c.IDCERTIFICADO = c1.IDCERTIFICADO" +
                         " INNER JOIN labgrupo gr ON gr.IDGRUPO = a.IDGRUPO" +
                         " INNER JOIN dbo.LabSUBGRUPO sgr ON sgr.IDSUBGRUPO = a.IDSUBGRUPO" +
                         " LEFT OUTER JOIN labculturaanalise cg ON cg.IDANALISE = a.IDANALISE AND cg.IDCULTURA = am.IDCULTURA" +
                         " where c1.IDCERTIFICADO = " + IdCertificado.ToString() +
                         " and a.IDGRUPO = " + IdGrupo.ToString() +
                         " and sgr.CODSUBGRUPO = 9" +
                         " and c1.ordem between " + NumIni.ToString() + " and " + NumFim.ToString();

            // Zero does not switch this filter off: it selects samples whose IDCLICC is null,
            // while 7 selects only IDCLICC 7.
            if (IdCliCC == 0)
                text += " and am.IDCLICC is null";
            else
                text += " and am.IDCLICC = " + IdCliCC.ToString();

            // The culture filter follows the same rule: zero selects samples whose IDCULTURA is
            // null.
            if (IdCultura == 0)
                text += " and am.IDCULTURA is null";
            else
                text += " and am.IDCULTURA = " + IdCultura.ToString();

            // This sort sets the column order across the page: by analysis print order, then by
            // sample code, then by analysis id.
            return text + " order by a.ordemimp, am.CODAMOSTRA,  a.idanalise";
        }

        // ── Configura e preenche a fonte de dados ────────────────────

        public void ConfiguraReportTab() {
            // Must run after the filter properties are set, because the SQL text is built once
            // here.
            DevExpress.DataAccess.Sql.CustomSqlQuery customSqlQuery = new DevExpress.DataAccess.Sql.CustomSqlQuery();
            customSqlQuery.Name = "Query";
            customSqlQuery.Sql  = MontaSQLTab();

            // The runtime connection from DAO.Conexao replaces the one set in InitializeComponent.
            sqlDataSource2.Connection.ConnectionString = DAO.Conexao.GetStringConexao();
            // Clearing first leaves a single query named Query, which matches the DataMember set
            // below.
            sqlDataSource2.Queries.Clear();
            sqlDataSource2.Queries.Add(customSqlQuery);
            // Rebuilding the schema lets the bindings see the columns of the new SQL before the
            // data is filled.
            sqlDataSource2.RebuildResultSchema();

            DataSource = sqlDataSource2;
            DataMember = "Query";
            sqlDataSource2.Fill();
        }

        // ── Eventos do relatório ─────────────────────────────────────

        private void lblResultado_BeforePrint(object sender, DevExpress.XtraReports.UI.CrossTab.CrossTabCellPrintEventArgs e) {
        }

        /// <summary>
        /// Runs once for each printed column. The analysis for the current IDANALISE supplies the
        /// title: TITULOREL if it is non-empty, otherwise DESCRICAO. If no analysis is found,
        /// rtfTitulo keeps its earlier content.
        /// </summary>
        private void VerticalDetail_BeforePrint(object sender, CancelEventArgs e) {
            LabANALISE analise = LabAnaliseBo.getANALISE(
                System.Convert.ToInt32(GetCurrentColumnValue("IDANALISE")));
            if (analise != null)
                rtfTitulo.Rtf = string.IsNullOrEmpty(analise.TITULOREL)
                                    ? analise.DESCRICAO
                                    : analise.TITULOREL;
        }

        protected override void Dispose(bool disposing) {
            // Releases the components container, which owns both SQL data sources.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: each record becomes a 72-unit-wide column with the title at the top,
        /// MEDIDA at 46.08 and RESULTADO at 61.42. A header banner sits above the columns, and
        /// xrCrossBandBox1 draws one box from the page header down to the page footer.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            DevExpress.DataAccess.ConnectionParameters.CustomStringConnectionParameters customStringConnectionParameters1 = new DevExpress.DataAccess.ConnectionParameters.CustomStringConnectionParameters();
            DevExpress.DataAccess.Sql.CustomSqlQuery customSqlQuery1 = new DevExpress.DataAccess.Sql.CustomSqlQuery();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(relsubcertificadotalraniabioasa));
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            sqlDataSource2 = new DevExpress.DataAccess.Sql.SqlDataSource(components);
            sqlDataSource1 = new DevExpress.DataAccess.Sql.SqlDataSource(components);
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            crossTabCell1 = new DevExpress.XtraReports.UI.CrossTab.XRCrossTabCell();
            crossTabCell2 = new DevExpress.XtraReports.UI.CrossTab.XRCrossTabCell();
            crossTabCell3 = new DevExpress.XtraReports.UI.CrossTab.XRCrossTabCell();
            StiloImpar = new DevExpress.XtraReports.UI.XRControlStyle();
            StiloPar = new DevExpress.XtraReports.UI.XRControlStyle();
            VerticalDetail = new DevExpress.XtraReports.UI.VerticalDetailBand();
            rtfTitulo = new DevExpress.XtraReports.UI.XRRichText();
            xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            xrCrossBandBox1 = new DevExpress.XtraReports.UI.XRCrossBandBox();
            ((System.ComponentModel.ISupportInitialize)rtfTitulo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            //
            // TopMargin
            //
            TopMargin.HeightF = 23f;
            TopMargin.Name = "TopMargin";
            //
            // BottomMargin
            //
            BottomMargin.HeightF = 2.083333f;
            BottomMargin.Name = "BottomMargin";
            //
            // sqlDataSource2
            //
            sqlDataSource2.ConnectionName = "WeldaraConnectionString (AgenciaAPI)";
            customStringConnectionParameters1.ConnectionString = "XpoProvider=MSSqlServer;Data Source=203.0.113.10;Initial Catalog=jalritonet;Integrated Security=False;User ID=jalritonet;Password=YOUR_PASSWORD;Max Pool Size=100;Connect Timeout=30";
            sqlDataSource2.ConnectionParameters = customStringConnectionParameters1;
            sqlDataSource2.Name = "sqlDataSource2";
            customSqlQuery1.Name = "Query";
            customSqlQuery1.Sql = resources.GetString("customSqlQuery1.Sql");
            sqlDataSource2.Queries.AddRange(new DevExpress.DataAccess.Sql.SqlQuery[] { customSqlQuery1 });
            sqlDataSource2.ResultSchemaSerializable = resources.GetString("sqlDataSource2.ResultSchemaSerializable");
            //
            // sqlDataSource1
            //
            sqlDataSource1.Name = "sqlDataSource1";
            //
            // PageHeader
            //
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel13 });
            PageHeader.HeightF = 23f;
            PageHeader.Name = "PageHeader";
            //
            // xrLabel13
            //
            xrLabel13.BackColor = System.Drawing.Color.FromArgb(31, 78, 124);
            xrLabel13.Font = new DevExpress.Drawing.DXFont("Calibri", 10f, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel13.ForeColor = System.Drawing.Color.White;
            xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(0f, 0f);
            xrLabel13.Multiline = true;
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2f, 2f, 0f, 0f, 100f);
            xrLabel13.SizeF = new System.Drawing.SizeF(789.625f, 23f);
            xrLabel13.StylePriority.UseBackColor = false;
            xrLabel13.StylePriority.UseFont = false;
            xrLabel13.StylePriority.UseForeColor = false;
            xrLabel13.StylePriority.UseTextAlignment = false;
            xrLabel13.Text = "DETERMINAÇÕES QUÍMICAS";
            xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            //
            // crossTabCell1
            //
            crossTabCell1.ColumnIndex = 3;
            crossTabCell1.ColumnSpan = 2;
            crossTabCell1.Name = "crossTabCell1";
            crossTabCell1.RowIndex = 2;
            crossTabCell1.TextFormatString = "Total {0}";
            //
            // crossTabCell2
            //
            crossTabCell2.ColumnIndex = 5;
            crossTabCell2.Name = "crossTabCell2";
            crossTabCell2.RowIndex = 2;
            //
            // crossTabCell3
            //
            crossTabCell3.ColumnIndex = 6;
            crossTabCell3.Name = "crossTabCell3";
            crossTabCell3.RowIndex = 2;
            //
            // StiloImpar
            //
            StiloImpar.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            StiloImpar.Name = "StiloImpar";
            StiloImpar.Padding = new DevExpress.XtraPrinting.PaddingInfo(0f, 0f, 0f, 0f, 100f);
            //
            // StiloPar
            //
            StiloPar.BackColor = System.Drawing.Color.White;
            StiloPar.Name = "StiloPar";
            //
            // VerticalDetail
            //
            VerticalDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { rtfTitulo, xrLabel3, xrLabel2 });
            VerticalDetail.HeightF = 83.0416f;
            VerticalDetail.Name = "VerticalDetail";
            VerticalDetail.WidthF = 72f;
            VerticalDetail.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(VerticalDetail_BeforePrint);
            //
            // rtfTitulo
            //
            rtfTitulo.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            rtfTitulo.CanGrow = false;
            rtfTitulo.Font = new DevExpress.Drawing.DXFont("Calibri", 7f);
            rtfTitulo.LocationFloat = new DevExpress.Utils.PointFloat(0f, 0f);
            rtfTitulo.Name = "rtfTitulo";
            rtfTitulo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2f, 2f, 0f, 0f, 100f);
            rtfTitulo.SerializableRtfString = resources.GetString("rtfTitulo.SerializableRtfString");
            rtfTitulo.SizeF = new System.Drawing.SizeF(71.99999f, 46.08332f);
            rtfTitulo.StylePriority.UseBackColor = false;
            rtfTitulo.StylePriority.UseFont = false;
            //
            // xrLabel3
            //
            xrLabel3.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            xrLabel3.CanGrow = false;
            xrLabel3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[RESULTADO]")});
            xrLabel3.Font = new DevExpress.Drawing.DXFont("Calibri", 9f);
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(0f, 61.41666f);
            xrLabel3.Multiline = true;
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2f, 2f, 0f, 0f, 100f);
            xrLabel3.SizeF = new System.Drawing.SizeF(72f, 16.24995f);
            xrLabel3.StylePriority.UseBackColor = false;
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrLabel3.Text = "xrLabel1";
            xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            //
            // xrLabel2
            //
            xrLabel2.BackColor = System.Drawing.Color.White;
            xrLabel2.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel2.CanGrow = false;
            xrLabel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[MEDIDA]")});
            xrLabel2.Font = new DevExpress.Drawing.DXFont("Calibri", 7f);
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0f, 46.08332f);
            xrLabel2.Multiline = true;
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2f, 2f, 0f, 0f, 100f);
            xrLabel2.SizeF = new System.Drawing.SizeF(72f, 15.33332f);
            xrLabel2.StylePriority.UseBackColor = false;
            xrLabel2.StylePriority.UseBorders = false;
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.Text = "xrLabel1";
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            //
            // PageFooter
            //
            PageFooter.HeightF = 4.125055f;
            PageFooter.Name = "PageFooter";
            //
            // xrCrossBandBox1
            //
            xrCrossBandBox1.AnchorVertical = DevExpress.XtraReports.UI.VerticalAnchorStyles.Both;
            xrCrossBandBox1.BorderWidth = 1f;
            xrCrossBandBox1.EndBand = PageFooter;
            xrCrossBandBox1.EndPointFloat = new DevExpress.Utils.PointFloat(0f, 2f);
            xrCrossBandBox1.Name = "xrCrossBandBox1";
            xrCrossBandBox1.StartBand = PageHeader;
            xrCrossBandBox1.StartPointFloat = new DevExpress.Utils.PointFloat(0f, 0f);
            xrCrossBandBox1.WidthF = 792f;
            //
            // relsubcertificadotalraniabioasa
            //
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { TopMargin, BottomMargin, PageHeader, VerticalDetail, PageFooter });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { sqlDataSource1, sqlDataSource2 });
            CrossBandControls.AddRange(new DevExpress.XtraReports.UI.XRCrossBandControl[] { xrCrossBandBox1 });
            DataMember = "Query";
            DataSource = sqlDataSource2;
            Font = new DevExpress.Drawing.DXFont("Arial", 9.75f);
            Margins = new DevExpress.Drawing.DXMargins(0f, 0f, 23f, 2.083333f);
            StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] { StiloImpar, StiloPar });
            Version = "23.1";
            ((System.ComponentModel.ISupportInitialize)rtfTitulo).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
    }
}
