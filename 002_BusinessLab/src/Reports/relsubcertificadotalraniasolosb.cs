/*
 * Builds a subreport listing each sample's lab code and identification for one certificate, using
 * SQL assembled from its integer properties. Callers set the properties, then call
 * ConfiguraReportTab. That method gets the query from MontaSQLTab and points sqlDataSource2 at the
 * connection string from DAO.Conexao. It then rebuilds the result schema, binds the report and
 * fills the data.
 */
using System;

namespace BusinessLab.Reports
{
    public class relsubcertificadotalraniasolosb : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.DataAccess.Sql.SqlDataSource sqlDataSource1;
        private DevExpress.DataAccess.Sql.SqlDataSource sqlDataSource2;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.SubBand SubBand1;
        private DevExpress.XtraReports.UI.XRControlStyle xrControlStyle1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell lblUnidade;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;

        /// <summary>
        /// NumIni and NumFim bound c1.ordem inclusively through SQL BETWEEN; for example, 1 and 10
        /// selects orders 1 through 10.
        /// </summary>
        public virtual int NumIni { get; set; }
        public virtual int NumFim { get; set; }
        public virtual int IdCultura { get; set; }
        public virtual int IdCertificado { get; set; }
        public virtual int IdCliCC { get; set; }
        public virtual int IdGrupo { get; set; }
        public virtual bool ImprimeHeader { get; set; }

        private System.ComponentModel.IContainer components = null;
        public relsubcertificadotalraniasolosb() { InitializeComponent(); }

        public string MontaSQLTab()
        {
            string sql = "SELECT distinct am.CODAMOSTRA, am.IDENTIF, ct.DESCRICAO as DescCultura, c.DESCRICAO AS DescUnidade, am.DTCOLETA, am.CARACTERISTICA, p.DTEMISSAO";
            sql += " FROM dbo.LabCERTIFICADO1 AS c1";
            sql += " INNER JOIN dbo.LabAMOSTRA AS am ON am.IDAMOSTRA = c1.IDAMOSTRA";
            sql += " INNER JOIN LabProtocolo AS p ON p.IDPROTOCOLO = am.IDPROTOCOLO";
            sql += " LEFT OUTER JOIN LABCultura ct on ct.IDCULTURA = am.IDCULTURA";
            sql += " LEFT OUTER JOIN CLICC c ON am.IDCLICC = c.IDCLICC";
            // Each filter value is an int, so concatenation inserts only a number into the SQL
            // text.
            sql += " where c1.IDCERTIFICADO = " + IdCertificado.ToString();
            sql += " and c1.ordem between " + NumIni.ToString() + " and " + NumFim.ToString();
            // A zero id selects samples whose column is NULL instead of matching id 0; for
            // example, IdCultura = 0 appends "and am.IDCULTURA is null".
            if (IdCliCC == 0) sql += " and am.IDCLICC is null"; else sql += " and am.IDCLICC = " + IdCliCC.ToString();
            if (IdCultura == 0) sql += " and am.IDCULTURA is null"; else sql += " and am.IDCULTURA = " + IdCultura.ToString();
            sql += " ORDER BY am.CODAMOSTRA";
            return sql;
        }

        public void ConfiguraReportTab()
        {
            var query = new DevExpress.DataAccess.Sql.CustomSqlQuery { Name = "Query", Sql = MontaSQLTab() };
            this.sqlDataSource2.Connection.ConnectionString = DAO.Conexao.GetStringConexao();
            // Clearing removes the query added in InitializeComponent, which is also named
            // "Query", so only the new SQL remains under that name.
            this.sqlDataSource2.Queries.Clear();
            this.sqlDataSource2.Queries.Add(query);
            // The schema must match the new SQL before binding; DataMember "Query" resolves
            // through the Name set when the query is created.
            this.sqlDataSource2.RebuildResultSchema();
            this.DataSource = this.sqlDataSource2;
            this.DataMember = "Query";
            this.sqlDataSource2.Fill();
        }

        /// <summary>
        /// InitializeComponent attaches these handlers to PageHeader.AfterPrint, the report's
        /// BeforePrint and Detail.BeforePrint.
        /// </summary>
        private void PageHeader_AfterPrint(object sender, EventArgs e) { }
        private void relsubcertificadotimbradob_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e) { }
        private void Detail_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e) { }

        /// <summary>
        /// Disposing components also disposes both SqlDataSources, since they were created with
        /// that container.
        /// </summary>
        protected override void Dispose(bool disposing) { if (disposing && (components != null)) components.Dispose(); base.Dispose(disposing); }

        /// <summary>
        /// Builds the banded layout. At print, the detail cells take their text from the CODAMOSTRA
        /// and IDENTIF bindings, replacing the static Text values set here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.DataAccess.ConnectionParameters.CustomStringConnectionParameters customStringConnectionParameters1 = new DevExpress.DataAccess.ConnectionParameters.CustomStringConnectionParameters();
            DevExpress.DataAccess.Sql.CustomSqlQuery customSqlQuery1 = new DevExpress.DataAccess.Sql.CustomSqlQuery();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(relsubcertificadotalraniasolosb));
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            lblUnidade = new DevExpress.XtraReports.UI.XRTableCell();
            sqlDataSource2 = new DevExpress.DataAccess.Sql.SqlDataSource(components);
            sqlDataSource1 = new DevExpress.DataAccess.Sql.SqlDataSource(components);
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            SubBand1 = new DevExpress.XtraReports.UI.SubBand();
            xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell10 = new DevExpress.XtraReports.UI.XRTableCell();
            xrControlStyle1 = new DevExpress.XtraReports.UI.XRControlStyle();
            xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            TopMargin.HeightF = 23F; TopMargin.Name = "TopMargin";
            BottomMargin.HeightF = 0F; BottomMargin.Name = "BottomMargin";
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable1 });
            Detail.HeightF = 8.33333F; Detail.Name = "Detail";
            Detail.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.Detail_BeforePrint);
            xrTable1.BackColor = System.Drawing.Color.FromArgb(242, 238, 227);
            xrTable1.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            xrTable1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTable1.EvenStyleName = "xrControlStyle1";
            xrTable1.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable1.Name = "xrTable1";
            xrTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow3 });
            xrTable1.SizeF = new System.Drawing.SizeF(792F, 8.33333F);
            xrTable1.StylePriority.UseBorderColor = false; xrTable1.StylePriority.UseBorders = false; xrTable1.StylePriority.UseFont = false; xrTable1.StylePriority.UseTextAlignment = false;
            xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell1, lblUnidade });
            xrTableRow3.Name = "xrTableRow3"; xrTableRow3.Weight = 0.83333312988281257D;
            xrTableCell1.BackColor = System.Drawing.Color.White; xrTableCell1.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            xrTableCell1.EvenStyleName = "xrControlStyle1";
            xrTableCell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CODAMOSTRA]") });
            xrTableCell1.Font = new DevExpress.Drawing.DXFont("Calibri", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell1.Multiline = true; xrTableCell1.Name = "xrTableCell1"; xrTableCell1.StylePriority.UseBorders = false; xrTableCell1.StylePriority.UseFont = false; xrTableCell1.StylePriority.UseTextAlignment = false;
            xrTableCell1.Text = "Descrição do Produto:"; xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter; xrTableCell1.Weight = 2.263973524923734D;
            lblUnidade.BackColor = System.Drawing.Color.White; lblUnidade.Borders = DevExpress.XtraPrinting.BorderSide.Right; lblUnidade.CanGrow = false;
            lblUnidade.EvenStyleName = "xrControlStyle1";
            lblUnidade.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[IDENTIF]") });
            lblUnidade.Font = new DevExpress.Drawing.DXFont("Calibri", 8F);
            lblUnidade.Multiline = true; lblUnidade.Name = "lblUnidade"; lblUnidade.StylePriority.UseBorders = false; lblUnidade.StylePriority.UseFont = false; lblUnidade.StylePriority.UseTextAlignment = false;
            lblUnidade.Text = "lblUnidade"; lblUnidade.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter; lblUnidade.TextFormatString = "{0:dd/MM/yyyy}"; lblUnidade.Weight = 5.213204209451266D;
            sqlDataSource2.ConnectionName = "ExampleConnectionString (AgenciaAPI)";
            customStringConnectionParameters1.ConnectionString = "XpoProvider=MSSqlServer;Data Source=203.0.113.10;Initial Catalog=sampledb;Integrated Security=False;User ID=sampleuser;Password=<password>;Max Pool Size=100;Connect Timeout=30";
            sqlDataSource2.ConnectionParameters = customStringConnectionParameters1; sqlDataSource2.Name = "sqlDataSource2";
            customSqlQuery1.Name = "Query"; customSqlQuery1.Sql = resources.GetString("customSqlQuery1.Sql");
            sqlDataSource2.Queries.AddRange(new DevExpress.DataAccess.Sql.SqlQuery[] { customSqlQuery1 });
            sqlDataSource2.ResultSchemaSerializable = resources.GetString("sqlDataSource2.ResultSchemaSerializable"); sqlDataSource1.Name = "sqlDataSource1";
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel13 });
            PageHeader.HeightF = 23F; PageHeader.Name = "PageHeader"; PageHeader.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] { SubBand1 });
            PageHeader.AfterPrint += new System.EventHandler(this.PageHeader_AfterPrint);
            xrLabel13.BackColor = System.Drawing.Color.FromArgb(31, 78, 124); xrLabel13.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            xrLabel13.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right;
            xrLabel13.Font = new DevExpress.Drawing.DXFont("Calibri", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel13.ForeColor = System.Drawing.Color.White; xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F); xrLabel13.Multiline = true; xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel13.SizeF = new System.Drawing.SizeF(792F, 23F); xrLabel13.StylePriority.UseBackColor = false; xrLabel13.StylePriority.UseBorderColor = false; xrLabel13.StylePriority.UseBorders = false; xrLabel13.StylePriority.UseFont = false; xrLabel13.StylePriority.UseForeColor = false; xrLabel13.StylePriority.UseTextAlignment = false;
            xrLabel13.Text = "INFORMAÇÕES DA AMOSTRA"; xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            SubBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable2 });
            SubBand1.HeightF = 18.04166F; SubBand1.Name = "SubBand1";
            xrTable2.BackColor = System.Drawing.Color.FromArgb(31, 78, 124); xrTable2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTable2.Font = new DevExpress.Drawing.DXFont("Arial", 12F); xrTable2.ForeColor = System.Drawing.Color.White;
            xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F); xrTable2.Name = "xrTable2";
            xrTable2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F); xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow5 });
            xrTable2.SizeF = new System.Drawing.SizeF(792.0001F, 18.04166F);
            xrTable2.StylePriority.UseBackColor = false; xrTable2.StylePriority.UseBorders = false; xrTable2.StylePriority.UseFont = false; xrTable2.StylePriority.UseForeColor = false;
            xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell4, xrTableCell10 }); xrTableRow5.Name = "xrTableRow5"; xrTableRow5.Weight = 0.79166664123535164D;
            xrTableCell4.BackColor = System.Drawing.Color.FromArgb(31, 78, 124); xrTableCell4.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64); xrTableCell4.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell4.Font = new DevExpress.Drawing.DXFont("Calibri", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell4.Multiline = true; xrTableCell4.Name = "xrTableCell4"; xrTableCell4.StylePriority.UseBackColor = false; xrTableCell4.StylePriority.UseBorderColor = false; xrTableCell4.StylePriority.UseBorders = false; xrTableCell4.StylePriority.UseFont = false; xrTableCell4.StylePriority.UseTextAlignment = false;
            xrTableCell4.Text = "Cód Laboratório"; xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter; xrTableCell4.Weight = 2.3854168701171874D;
            xrTableCell10.BackColor = System.Drawing.Color.FromArgb(31, 78, 124); xrTableCell10.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64); xrTableCell10.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell10.Font = new DevExpress.Drawing.DXFont("Calibri", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell10.Multiline = true; xrTableCell10.Name = "xrTableCell10"; xrTableCell10.StylePriority.UseBackColor = false; xrTableCell10.StylePriority.UseBorderColor = false; xrTableCell10.StylePriority.UseBorders = false; xrTableCell10.StylePriority.UseFont = false; xrTableCell10.StylePriority.UseTextAlignment = false;
            xrTableCell10.Text = "Identificação da Amostra"; xrTableCell10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter; xrTableCell10.Weight = 5.4928504582424339D;
            xrControlStyle1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241); xrControlStyle1.Name = "xrControlStyle1"; xrControlStyle1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F); xrLine1.Name = "xrLine1"; xrLine1.SizeF = new System.Drawing.SizeF(792.0001F, 2F);
            PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLine1 }); PageFooter.HeightF = 2F; PageFooter.Name = "PageFooter";
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { TopMargin, BottomMargin, Detail, PageHeader, PageFooter });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { sqlDataSource1, sqlDataSource2 });
            DataMember = "Query"; DataSource = sqlDataSource2; Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            Margins = new DevExpress.Drawing.DXMargins(0F, 26F, 23F, 0F); StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] { xrControlStyle1 });
            Version = "23.1"; BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.relsubcertificadotimbradob_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
