namespace BusinessLab.Reports {
    public class relsubcertificadotalrania2b : DevExpress.XtraReports.UI.XtraReport {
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
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        /// <summary>
        /// NumIni and NumFim give the inclusive range of c1.ordem values that MontaSQLTab selects,
        /// so 1 and 10 yield "between 1 and 10".
        /// </summary>
        public virtual int NumIni { get; set; }
        public virtual int NumFim { get; set; }
        public virtual int IdCultura { get; set; }
        public virtual int IdCertificado { get; set; }
        /// <summary>
        /// IdCliCC and IdCultura use 0 to mean no value, and MontaSQLTab then filters for rows
        /// whose column is null instead of equal to 0.
        /// </summary>
        public virtual int IdCliCC { get; set; }
        public virtual int IdGrupo { get; set; }
        public virtual bool ImprimeHeader { get; set; }
        private System.ComponentModel.IContainer components = null;
        public relsubcertificadotalrania2b() {
            InitializeComponent();
        }
        /// <summary>
        /// Builds the query text by appending clauses in order, reading the properties at call
        /// time. For example, IdCertificado 5, NumIni 1, NumFim 3, IdCliCC 0 and IdCultura 7 give
        /// "where c1.IDCERTIFICADO = 5 and c1.ordem between 1 and 3 and am.IDCLICC is null and
        /// am.IDCULTURA = 7 ORDER BY am.CODAMOSTRA".
        /// </summary>
        public string MontaSQLTab() {
            // The Detail cells bind to CODAMOSTRA, IDENTIF and DescCultura by these exact names,
            // so renaming a column or alias breaks its cell.
            string sql = "SELECT distinct am.CODAMOSTRA, am.IDENTIF, ct.DESCRICAO as DescCultura, c.DESCRICAO AS DescUnidade, am.DTCOLETA, am.CARACTERISTICA, p.DTEMISSAO";
            sql += " FROM dbo.LabCERTIFICADO1 AS c1";
            sql += " INNER JOIN dbo.LabAMOSTRA AS am ON am.IDAMOSTRA = c1.IDAMOSTRA";
            sql += " INNER JOIN LabProtocolo AS p ON p.IDPROTOCOLO = am.IDPROTOCOLO";
            // Left outer joins keep samples with no LABCultura or CLICC match, and their
            // descriptions come back null.
            sql += " LEFT OUTER JOIN LABCultura ct on ct.IDCULTURA = am.IDCULTURA";
            sql += " LEFT OUTER JOIN CLICC c ON am.IDCLICC = c.IDCLICC";
            sql = sql + " where c1.IDCERTIFICADO = " + IdCertificado.ToString();
            sql = sql + " and c1.ordem between " + NumIni.ToString() + " and " + NumFim.ToString();
            // A zero id becomes an IS NULL test, because "= 0" would not match rows where the
            // column is unset.
            if (IdCliCC == 0) {
                sql += " and am.IDCLICC is null";
            } else {
                sql = sql + " and am.IDCLICC = " + IdCliCC.ToString();
            }
            if (IdCultura == 0) {
                sql += " and am.IDCULTURA is null";
            } else {
                sql = sql + " and am.IDCULTURA = " + IdCultura.ToString();
            }
            // Sorting by sample code fixes the printed row order.
            sql += " ORDER BY am.CODAMOSTRA";
            return sql;
        }
        /// <summary>
        /// Replaces the designer query with one built from the current properties, sets the
        /// connection string from DAO.Conexao, then loads the data, so the properties must be set
        /// first.
        /// </summary>
        public void ConfiguraReportTab() {
            DevExpress.DataAccess.Sql.CustomSqlQuery query = new DevExpress.DataAccess.Sql.CustomSqlQuery();
            query.Name = "Query";
            query.Sql = MontaSQLTab();
            sqlDataSource2.Connection.ConnectionString = DAO.Conexao.GetStringConexao();
            // Clearing first leaves a single query named "Query", which is the DataMember set
            // below.
            sqlDataSource2.Queries.Clear();
            sqlDataSource2.Queries.Add(query);
            // The schema is rebuilt so the new query's fields are known before binding.
            sqlDataSource2.RebuildResultSchema();
            this.DataSource = sqlDataSource2;
            this.DataMember = "Query";
            sqlDataSource2.Fill();
        }
        private void PageHeader_AfterPrint(object sender, System.EventArgs e) {
        }
        private void relsubcertificadotimbradob_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e) {
        }
        private void Detail_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e) {
        }
        /// <summary>
        /// Disposing components also releases the data sources created with that container in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out a titled page header with column captions, one bound row per record in Detail
        /// and a line in the page footer. Even rows take xrControlStyle1.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            DevExpress.DataAccess.ConnectionParameters.CustomStringConnectionParameters customStringConnectionParameters1 = new DevExpress.DataAccess.ConnectionParameters.CustomStringConnectionParameters();
            DevExpress.DataAccess.Sql.CustomSqlQuery customSqlQuery1 = new DevExpress.DataAccess.Sql.CustomSqlQuery();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(relsubcertificadotalrania2b));
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            lblUnidade = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            sqlDataSource2 = new DevExpress.DataAccess.Sql.SqlDataSource(components);
            sqlDataSource1 = new DevExpress.DataAccess.Sql.SqlDataSource(components);
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            SubBand1 = new DevExpress.XtraReports.UI.SubBand();
            xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell10 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            xrControlStyle1 = new DevExpress.XtraReports.UI.XRControlStyle();
            xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            //
            // TopMargin
            //
            TopMargin.HeightF = 23F;
            TopMargin.Name = "TopMargin";
            //
            // BottomMargin
            //
            BottomMargin.HeightF = 14.33331F;
            BottomMargin.Name = "BottomMargin";
            //
            // Detail
            //
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable1 });
            Detail.HeightF = 11.45833F;
            Detail.Name = "Detail";
            Detail.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(Detail_BeforePrint);
            //
            // xrTable1
            //
            xrTable1.BackColor = System.Drawing.Color.FromArgb(242, 238, 227);
            xrTable1.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            xrTable1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTable1.EvenStyleName = "xrControlStyle1";
            xrTable1.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable1.Name = "xrTable1";
            xrTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2F, 2F, 0F, 0F, 96F);
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow3 });
            xrTable1.SizeF = new System.Drawing.SizeF(792F, 11.45833F);
            xrTable1.StylePriority.UseBorderColor = false;
            xrTable1.StylePriority.UseBorders = false;
            xrTable1.StylePriority.UseFont = false;
            xrTable1.StylePriority.UseTextAlignment = false;
            xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            //
            // xrTableRow3
            //
            xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell1, lblUnidade, xrTableCell2 });
            xrTableRow3.Name = "xrTableRow3";
            xrTableRow3.Weight = 0.8333331298828126D;
            //
            // xrTableCell1
            //
            xrTableCell1.BackColor = System.Drawing.Color.White;
            xrTableCell1.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            xrTableCell1.EvenStyleName = "xrControlStyle1";
            xrTableCell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CODAMOSTRA]") });
            xrTableCell1.Font = new DevExpress.Drawing.DXFont("Calibri", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell1.Multiline = true;
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.StylePriority.UseBorders = false;
            xrTableCell1.StylePriority.UseFont = false;
            xrTableCell1.StylePriority.UseTextAlignment = false;
            xrTableCell1.Text = "Descrição do Produto:";
            xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell1.Weight = 2.263973524923734D;
            //
            // lblUnidade
            //
            lblUnidade.BackColor = System.Drawing.Color.White;
            lblUnidade.Borders = DevExpress.XtraPrinting.BorderSide.None;
            lblUnidade.EvenStyleName = "xrControlStyle1";
            lblUnidade.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[IDENTIF]") });
            lblUnidade.Font = new DevExpress.Drawing.DXFont("Calibri", 10F);
            lblUnidade.Multiline = true;
            lblUnidade.Name = "lblUnidade";
            lblUnidade.StylePriority.UseBorders = false;
            lblUnidade.StylePriority.UseFont = false;
            lblUnidade.Text = "lblUnidade";
            lblUnidade.TextFormatString = "{0:dd/MM/yyyy}";
            lblUnidade.Weight = 3.4818502532956397D;
            //
            // xrTableCell2
            //
            xrTableCell2.BackColor = System.Drawing.Color.White;
            xrTableCell2.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            xrTableCell2.EvenStyleName = "xrControlStyle1";
            xrTableCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DescCultura]") });
            xrTableCell2.Font = new DevExpress.Drawing.DXFont("Calibri", 10F);
            xrTableCell2.Multiline = true;
            xrTableCell2.Name = "xrTableCell2";
            xrTableCell2.StylePriority.UseBorders = false;
            xrTableCell2.StylePriority.UseFont = false;
            xrTableCell2.StylePriority.UseTextAlignment = false;
            xrTableCell2.Text = "xrTableCell2";
            xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell2.Weight = 1.7313539561556266D;
            //
            // sqlDataSource2
            //
            sqlDataSource2.ConnectionName = "WeldaraConnectionString (AgenciaAPI)";
            customStringConnectionParameters1.ConnectionString = "XpoProvider=MSSqlServer;Data Source=203.0.113.10;Initial Catalog=labdb;Integrated Security=False;User ID=<db-user>;Password=<db-password>;Max Pool Size=100;Connect Timeout=30";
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
            PageHeader.HeightF = 23F;
            PageHeader.Name = "PageHeader";
            PageHeader.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] { SubBand1 });
            PageHeader.AfterPrint += new System.EventHandler(PageHeader_AfterPrint);
            //
            // xrLabel13
            //
            xrLabel13.BackColor = System.Drawing.Color.FromArgb(31, 78, 124);
            xrLabel13.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            xrLabel13.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right;
            xrLabel13.Font = new DevExpress.Drawing.DXFont("Calibri", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel13.ForeColor = System.Drawing.Color.White;
            xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabel13.Multiline = true;
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2F, 2F, 0F, 0F, 100F);
            xrLabel13.SizeF = new System.Drawing.SizeF(792F, 23F);
            xrLabel13.StylePriority.UseBackColor = false;
            xrLabel13.StylePriority.UseBorderColor = false;
            xrLabel13.StylePriority.UseBorders = false;
            xrLabel13.StylePriority.UseFont = false;
            xrLabel13.StylePriority.UseForeColor = false;
            xrLabel13.StylePriority.UseTextAlignment = false;
            xrLabel13.Text = "INFORMAÇÕES DA AMOSTRA";
            xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            //
            // SubBand1
            //
            SubBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable2 });
            SubBand1.HeightF = 18.04166F;
            SubBand1.Name = "SubBand1";
            //
            // xrTable2
            //
            xrTable2.BackColor = System.Drawing.Color.FromArgb(31, 78, 124);
            xrTable2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTable2.Font = new DevExpress.Drawing.DXFont("Arial", 12F);
            xrTable2.ForeColor = System.Drawing.Color.White;
            xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable2.Name = "xrTable2";
            xrTable2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2F, 2F, 0F, 0F, 96F);
            xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow5 });
            xrTable2.SizeF = new System.Drawing.SizeF(792.0001F, 18.04166F);
            xrTable2.StylePriority.UseBackColor = false;
            xrTable2.StylePriority.UseBorders = false;
            xrTable2.StylePriority.UseFont = false;
            xrTable2.StylePriority.UseForeColor = false;
            //
            // xrTableRow5
            //
            xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell4, xrTableCell10, xrTableCell3 });
            xrTableRow5.Name = "xrTableRow5";
            xrTableRow5.Weight = 0.7916666412353516D;
            //
            // xrTableCell4
            //
            xrTableCell4.BackColor = System.Drawing.Color.FromArgb(31, 78, 124);
            xrTableCell4.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            xrTableCell4.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell4.Font = new DevExpress.Drawing.DXFont("Calibri", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell4.Multiline = true;
            xrTableCell4.Name = "xrTableCell4";
            xrTableCell4.StylePriority.UseBackColor = false;
            xrTableCell4.StylePriority.UseBorderColor = false;
            xrTableCell4.StylePriority.UseBorders = false;
            xrTableCell4.StylePriority.UseFont = false;
            xrTableCell4.StylePriority.UseTextAlignment = false;
            xrTableCell4.Text = "Cód Laboratório";
            xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell4.Weight = 2.3854168701171874D;
            //
            // xrTableCell10
            //
            xrTableCell10.BackColor = System.Drawing.Color.FromArgb(31, 78, 124);
            xrTableCell10.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            xrTableCell10.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell10.Font = new DevExpress.Drawing.DXFont("Calibri", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell10.Multiline = true;
            xrTableCell10.Name = "xrTableCell10";
            xrTableCell10.StylePriority.UseBackColor = false;
            xrTableCell10.StylePriority.UseBorderColor = false;
            xrTableCell10.StylePriority.UseBorders = false;
            xrTableCell10.StylePriority.UseFont = false;
            xrTableCell10.StylePriority.UseTextAlignment = false;
            xrTableCell10.Text = "Identificação da Amostra";
            xrTableCell10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell10.Weight = 3.6686219450398005D;
            //
            // xrTableCell3
            //
            xrTableCell3.BackColor = System.Drawing.Color.FromArgb(31, 78, 124);
            xrTableCell3.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            xrTableCell3.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell3.Font = new DevExpress.Drawing.DXFont("Calibri", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell3.Multiline = true;
            xrTableCell3.Name = "xrTableCell3";
            xrTableCell3.StylePriority.UseBackColor = false;
            xrTableCell3.StylePriority.UseBorderColor = false;
            xrTableCell3.StylePriority.UseBorders = false;
            xrTableCell3.StylePriority.UseFont = false;
            xrTableCell3.StylePriority.UseTextAlignment = false;
            xrTableCell3.Text = "Cultura";
            xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell3.Weight = 1.8242285132026335D;
            //
            // xrControlStyle1
            //
            xrControlStyle1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            xrControlStyle1.Name = "xrControlStyle1";
            xrControlStyle1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0F, 0F, 0F, 0F, 100F);
            //
            // xrLine1
            //
            xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLine1.Name = "xrLine1";
            xrLine1.SizeF = new System.Drawing.SizeF(792.0001F, 2F);
            //
            // PageFooter
            //
            PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLine1 });
            PageFooter.HeightF = 2F;
            PageFooter.Name = "PageFooter";
            //
            // relsubcertificadotalrania2b
            //
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { TopMargin, BottomMargin, Detail, PageHeader, PageFooter });
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { sqlDataSource1, sqlDataSource2 });
            this.DataMember = "Query";
            this.DataSource = sqlDataSource2;
            this.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.Margins = new DevExpress.Drawing.DXMargins(0F, 26F, 23F, 14.33331F);
            this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] { xrControlStyle1 });
            this.Version = "23.1";
            this.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(relsubcertificadotimbradob_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
