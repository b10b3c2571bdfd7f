/*
 * Builds a revenue-by-analysis report from protocol items. MontaSQL turns the filter properties
 * into one grouped SQL statement. ConfiguraReport installs that statement as the only query of
 * sqlDataSource1 and binds the report to it. The report-level BeforePrint handler fills the header
 * labels from the same properties. Set the filter properties before calling ConfiguraReport,
 * because MontaSQL reads them only when the query text is built.
 */
using BusinessFin;
using DAO;
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.Sql;
using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.ComponentModel;
using System.Drawing;

namespace BusinessLab.Reports
{
    /// <summary>
    /// One detail row per convenio and analysis, grouped by IdGrupo, with count and money subtotals
    /// per group and grand totals in the report footer.
    /// </summary>
    public class relfaturamentoanalise : DevExpress.XtraReports.UI.XtraReport
    {
        private System.DateTime _DataIni;

        private System.DateTime _DataFim;

        private int _IdFilial;

        private int _IdCliente;

        private int _IdEmpresa;

        private int _CodProtocolo;

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private System.Windows.Forms.BindingSource bsEmpresa;
        private System.Windows.Forms.BindingSource bsRecDup;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader3;
        private DevExpress.DataAccess.Sql.SqlDataSource sqlDataSource1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.XRTable xrTable6;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
        private DevExpress.XtraReports.UI.XRTableCell LblDescTpRevenda;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell19;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell20;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell21;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo3;
        private DevExpress.XtraReports.UI.XRLabel LblFilial;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell41;
        private DevExpress.XtraReports.UI.XRLabel LblProduto;
        private DevExpress.XtraReports.UI.XRLabel LblPeriodo;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell25;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRTable xrTable4;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell16;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell18;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell22;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell24;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell26;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell27;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell28;
        private DevExpress.XtraReports.UI.XRLine xrLine3;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;

        /// <summary>
        /// Owns the binding sources and sqlDataSource1 created in InitializeComponent, and is
        /// disposed with the report.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// DataIni and DataFim are the inclusive bounds of the BETWEEN filter on DtEmissao and are
        /// also shown in LblPeriodo.
        /// </summary>
        public virtual System.DateTime DataIni
        {
            get
            {
                return _DataIni;
            }

            set
            {
                _DataIni = value;
            }
        }

        public virtual System.DateTime DataFim
        {
            get
            {
                return _DataFim;
            }

            set
            {
                _DataFim = value;
            }
        }

        /// <summary>
        /// The only filter MontaSQL always applies: a value of 0 still adds "P.IDEMPRESA = 0"
        /// instead of being skipped.
        /// </summary>
        public virtual int IdEmpresa
        {
            get
            {
                return _IdEmpresa;
            }

            set
            {
                _IdEmpresa = value;
            }
        }

        public virtual int IdFilial
        {
            get
            {
                return _IdFilial;
            }

            set
            {
                _IdFilial = value;
            }
        }

        /// <summary>
        /// For these filters, as for IdFilial, only values above zero add a condition; 0 or a
        /// negative value leaves that dimension unfiltered.
        /// </summary>
        public virtual int IdGrupo { get; set; }

        public virtual int IdConvenio { get; set; }

        public virtual int IdAnalise { get; set; }

        public virtual int IdCliente { get; set; }

        public virtual int IdVendedor { get; set; }

        public virtual int IdTipPag { get; set; }

        public relfaturamentoanalise()
        {
            InitializeComponent();
        }

        private void relprevisaopag_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (IdFilial > 0)
            {
                DAO.FILIAL item = BusinessFin.FilialBo.getFilial(IdFilial);
                LblFilial.Text = "Filial: " + item.DESCRICAO;
            }

            if (IdConvenio > 0)
            {
                LabCONVENIO convenio = LabConvenioBo.getConvenio(IdConvenio);
                LblProduto.Text = "Convênio: " + convenio.DESCRICAO;
            }

            // Uses the same culture-dependent short date format as the query, so the period shown
            // matches the literal sent in the WHERE clause.
            LblPeriodo.Text = "De " + DataIni.ToShortDateString() + " até " + DataFim.ToShortDateString();
        }

        private void Detail_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
    
        /// <summary>
        /// Each optional filter is appended only when its Id is above zero. For example,
        /// IdEmpresa=3, IdFilial=0 and IdConvenio=5 add "P.IDEMPRESA = 3" and "P.IDCONVENIO = 5"
        /// and skip the filial filter.
        /// </summary>
        public string MontaSQL()
        {
            // QTD counts protocol item rows, not the sum of QtdAmostra. Items of (50-10)*2=80 and
            // (30-0)*1=30 in one group give QTD 2, Total 110 and ValorMedio 55.
            string sql = "Select P.IdConvenio, lc.DESCRICAO AS DescConvenio, la.IdGrupo, lg.DESCRICAO AS DescGrupo, la.Descricao AS DescAnalise, Count(P1.IdAnalise) as QTD, ";
            sql = sql + " Sum((P1.VlrUnit - P1.VlrDesconto) * P1.QtdAmostra) as Total, avg((P1.VlrUnit - P1.VlrDesconto) * P1.QtdAmostra) AS ValorMedio";
            sql = sql + " from LabProtocolo P";
            sql = sql + " INNER JOIN LabProtocoloItem P1 ON P1.IDPROTOCOLO = P.IDPROTOCOLO";
            sql = sql + " INNER JOIN LabAnalise la ON la.IDANALISE = P1.IDANALISE";
            sql = sql + " INNER JOIN dbo.LabCONVENIO lc ON P.IDCONVENIO = lc.IDCONVENIO";
            sql = sql + " INNER JOIN dbo.LabGRUPO lg ON lG.IDGRUPO = P1.IDGRUPO";
            // Keeps only rows with a positive CodProtocolo, a TIPO other than 'ORC' and a SITUACAO
            // other than 'CA'.
            sql = sql + " where P.CodProtocolo > 0";
            sql = sql + " and P.TIPO <> 'ORC'";
            sql = sql + " and P.SITUACAO <> 'CA'";
            sql = sql + " and P.IDEMPRESA = " + IdEmpresa.ToString();
            // ToShortDateString follows the current culture's short date pattern, so the text SQL
            // Server receives depends on that culture. BETWEEN includes both end dates.
            sql = sql + " and P.DtEmissao BETWEEN '" + DataIni.ToShortDateString() + "' AND '" + DataFim.ToShortDateString() + "'";
            if (IdFilial > 0)
            {
                sql = sql + " and P.IDFILIAL = " + IdFilial.ToString();
            }

            if (IdConvenio > 0)
            {
                sql = sql + " and P.IDCONVENIO = " + IdConvenio.ToString();
            }

            if (IdGrupo > 0)
            {
                sql = sql + " and P1.IDGRUPO = " + IdGrupo.ToString();
            }

            if (IdAnalise > 0)
            {
                sql = sql + " and la.IDANALISE = " + IdAnalise.ToString();
            }

            if (IdCliente > 0)
            {
                sql = sql + " and P.IDCLIENTE = " + IdCliente.ToString();
            }

            if (IdVendedor > 0)
            {
                sql = sql + " and P.IDVENDEDOR = " + IdVendedor.ToString();
            }

            if (IdTipPag > 0)
            {
                sql = sql + " and P.IDTIPPAG = " + IdTipPag.ToString();
            }

            // Every non-aggregated column in the SELECT must appear here; any column added to the
            // SELECT list has to be added to this clause too.
            sql = sql + " GROUP BY P.IdConvenio, lc.DESCRICAO, la.IdGrupo, la.Descricao, lg.DESCRICAO";
            // SQL Server accepts the SELECT aliases in ORDER BY. The report still regroups rows by
            // IdGrupo through GroupHeader3.
            sql = sql + " ORDER BY DescGrupo, DescAnalise, Total";
            return sql;
        }

        /// <summary>
        /// Call after setting the filters and before rendering. It replaces the designer query and
        /// connection with the built SQL and the connection string from DAO.Conexao.
        /// </summary>
        public void ConfiguraReport()
        {
            // Create the query object.
            CustomSqlQuery query = new CustomSqlQuery();
            // This name has to match DataMember and the "CustomSqlQuery." prefix used by every
            // cell binding.
            query.Name = "CustomSqlQuery";
            query.Sql = MontaSQL();
            // Add the query to the list of queries of the data source.
            this.sqlDataSource1.Connection.ConnectionString = DAO.Conexao.GetStringConexao();
            // Removes the designer query of the same name, so the data source holds exactly one
            // query.
            this.sqlDataSource1.Queries.Clear();
            this.sqlDataSource1.Queries.Add(query);

            // Regenerates the result schema from the new SQL, so the bound fields such as
            // DescConvenio, QTD and Total resolve against the columns it returns.
            this.sqlDataSource1.RebuildResultSchema();
            // Binding the report to the data source.
            this.DataSource = sqlDataSource1;
            this.DataMember = "CustomSqlQuery";
        }

        private void GroupFooter2_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void ReportFooter_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void GroupHeader3_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void GroupHeader1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // components is null if InitializeComponent never ran; the base class disposes the
            // bands and controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: page header with titles and column captions, a detail table, a group
        /// header keyed on IdGrupo, and a group footer and report footer holding summaries. The
        /// count summaries format with D5, so 42 rows print as "Total Geral: 00042" or "SubTotal
        /// Grupo: 00042". The QTD and Total summaries keep the default Sum function and run per
        /// group or over the whole report. ConfiguraReport replaces the query loaded here from
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            XRSummary summaryTotalConvenio = new XRSummary();
            XRSummary summaryTotalQtd = new XRSummary();
            XRSummary summaryTotalValor = new XRSummary();
            CustomStringConnectionParameters connectionParameters = new CustomStringConnectionParameters();
            CustomSqlQuery customSqlQuery1 = new CustomSqlQuery();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(relfaturamentoanalise));
            XRSummary summaryGrupoConvenio = new XRSummary();
            XRSummary summaryGrupoQtd = new XRSummary();
            XRSummary summaryGrupoValor = new XRSummary();
            this.Detail = new DetailBand();
            this.xrTable2 = new XRTable();
            this.xrTableRow2 = new XRTableRow();
            this.xrTableCell1 = new XRTableCell();
            this.xrTableCell3 = new XRTableCell();
            this.xrTableCell4 = new XRTableCell();
            this.xrTableCell5 = new XRTableCell();
            this.xrTableCell6 = new XRTableCell();
            this.TopMargin = new TopMarginBand();
            this.bsEmpresa = new System.Windows.Forms.BindingSource(this.components);
            this.BottomMargin = new BottomMarginBand();
            this.ReportFooter = new ReportFooterBand();
            this.xrTable3 = new XRTable();
            this.xrTableRow3 = new XRTableRow();
            this.xrTableCell9 = new XRTableCell();
            this.xrTableCell14 = new XRTableCell();
            this.xrTableCell17 = new XRTableCell();
            this.xrTableCell19 = new XRTableCell();
            this.xrTableCell15 = new XRTableCell();
            this.xrTableCell20 = new XRTableCell();
            this.xrTableCell21 = new XRTableCell();
            this.xrLine2 = new XRLine();
            this.GroupHeader3 = new GroupHeaderBand();
            this.xrTable6 = new XRTable();
            this.xrTableRow6 = new XRTableRow();
            this.LblDescTpRevenda = new XRTableCell();
            this.sqlDataSource1 = new SqlDataSource(this.components);
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.bsRecDup = new System.Windows.Forms.BindingSource(this.components);
            this.PageHeader = new PageHeaderBand();
            this.xrLabel1 = new XRLabel();
            this.xrLabel2 = new XRLabel();
            this.xrLabel3 = new XRLabel();
            this.xrPageInfo1 = new XRPageInfo();
            this.xrPageInfo2 = new XRPageInfo();
            this.xrPageInfo3 = new XRPageInfo();
            this.LblFilial = new XRLabel();
            this.xrTable1 = new XRTable();
            this.xrTableRow1 = new XRTableRow();
            this.xrTableCell2 = new XRTableCell();
            this.xrTableCell41 = new XRTableCell();
            this.xrTableCell25 = new XRTableCell();
            this.xrTableCell8 = new XRTableCell();
            this.xrTableCell10 = new XRTableCell();
            this.LblProduto = new XRLabel();
            this.LblPeriodo = new XRLabel();
            this.GroupFooter1 = new GroupFooterBand();
            this.xrTable4 = new XRTable();
            this.xrTableRow4 = new XRTableRow();
            this.xrTableCell16 = new XRTableCell();
            this.xrTableCell18 = new XRTableCell();
            this.xrTableCell22 = new XRTableCell();
            this.xrTableCell24 = new XRTableCell();
            this.xrTableCell26 = new XRTableCell();
            this.xrTableCell27 = new XRTableCell();
            this.xrTableCell28 = new XRTableCell();
            this.xrLine3 = new XRLine();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEmpresa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsRecDup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new XRControl[] { this.xrTable2 });
            this.Detail.HeightF = 15.36459F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new PaddingInfo(0F, 0F, 0F, 0F, 100F);
            this.Detail.TextAlignment = TextAlignment.TopLeft;
            this.Detail.BeforePrint += new BeforePrintEventHandler(this.Detail_BeforePrint);
            // 
            // xrTable2
            // 
            this.xrTable2.Borders = BorderSide.None;
            this.xrTable2.Font = new DXFont("Arial", 8F);
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0.3645935F);
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Rows.AddRange(new XRTableRow[] { this.xrTableRow2 });
            this.xrTable2.SizeF = new SizeF(797F, 15F);
            this.xrTable2.StylePriority.UseBorders = false;
            this.xrTable2.StylePriority.UseFont = false;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new XRTableCell[] { this.xrTableCell1, this.xrTableCell3, this.xrTableCell4, this.xrTableCell5, this.xrTableCell6 });
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 0.6D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CustomSqlQuery.DescConvenio") });
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 2.600521976607723D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CustomSqlQuery.DescAnalise") });
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.StylePriority.UseTextAlignment = false;
            this.xrTableCell3.TextAlignment = TextAlignment.TopCenter;
            this.xrTableCell3.Weight = 3.72849161461651D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CustomSqlQuery.QTD") });
            this.xrTableCell4.Multiline = true;
            this.xrTableCell4.Name = "xrTableCell4";
            this.xrTableCell4.StylePriority.UseTextAlignment = false;
            this.xrTableCell4.TextAlignment = TextAlignment.TopRight;
            this.xrTableCell4.Weight = 0.7181174965762904D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CustomSqlQuery.Total") });
            this.xrTableCell5.Multiline = true;
            this.xrTableCell5.Name = "xrTableCell5";
            this.xrTableCell5.StylePriority.UseTextAlignment = false;
            this.xrTableCell5.TextAlignment = TextAlignment.TopRight;
            this.xrTableCell5.TextFormatString = "{0:n2}";
            this.xrTableCell5.Weight = 0.8571836255409209D;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CustomSqlQuery.ValorMedio") });
            this.xrTableCell6.Multiline = true;
            this.xrTableCell6.Name = "xrTableCell6";
            this.xrTableCell6.StylePriority.UseTextAlignment = false;
            this.xrTableCell6.TextAlignment = TextAlignment.TopRight;
            this.xrTableCell6.TextFormatString = "{0:n2}";
            this.xrTableCell6.Weight = 0.8571836255409209D;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 15F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new PaddingInfo(0F, 0F, 0F, 0F, 100F);
            this.TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // bsEmpresa
            // 
            this.bsEmpresa.DataSource = typeof(DAO.EMPRESA);
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 15F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new PaddingInfo(0F, 0F, 0F, 0F, 100F);
            this.BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // ReportFooter
            // 
            this.ReportFooter.Controls.AddRange(new XRControl[] { this.xrTable3, this.xrLine2 });
            this.ReportFooter.HeightF = 23.3073F;
            this.ReportFooter.Name = "ReportFooter";
            this.ReportFooter.BeforePrint += new BeforePrintEventHandler(this.ReportFooter_BeforePrint);
            // 
            // xrTable3
            // 
            this.xrTable3.Borders = BorderSide.None;
            this.xrTable3.Font = new DXFont("Arial", 8F);
            this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(1.041667F, 5.182298F);
            this.xrTable3.Name = "xrTable3";
            this.xrTable3.Rows.AddRange(new XRTableRow[] { this.xrTableRow3 });
            this.xrTable3.SizeF = new SizeF(795.9583F, 15F);
            this.xrTable3.StylePriority.UseBorders = false;
            this.xrTable3.StylePriority.UseFont = false;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new XRTableCell[] { this.xrTableCell9, this.xrTableCell14, this.xrTableCell17, this.xrTableCell19, this.xrTableCell15, this.xrTableCell20, this.xrTableCell21 });
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 0.6D;
            // 
            // xrTableCell9
            // 
            this.xrTableCell9.Name = "xrTableCell9";
            this.xrTableCell9.Weight = 0.0850153471156409D;
            // 
            // xrTableCell14
            // 
            this.xrTableCell14.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CustomSqlQuery.IdConvenio") });
            this.xrTableCell14.Font = new DXFont("Arial", 8F, DXFontStyle.Bold);
            this.xrTableCell14.Name = "xrTableCell14";
            this.xrTableCell14.StylePriority.UseFont = false;
            summaryTotalConvenio.FormatString = "Total Geral: {0:D5}";
            summaryTotalConvenio.Func = SummaryFunc.Count;
            summaryTotalConvenio.Running = SummaryRunning.Report;
            this.xrTableCell14.Summary = summaryTotalConvenio;
            this.xrTableCell14.Weight = 1.1463010615067255D;
            // 
            // xrTableCell17
            // 
            this.xrTableCell17.Name = "xrTableCell17";
            this.xrTableCell17.Weight = 0.021199692011166255D;
            // 
            // xrTableCell19
            // 
            this.xrTableCell19.Name = "xrTableCell19";
            this.xrTableCell19.Weight = 3.537762435109379D;
            // 
            // xrTableCell15
            // 
            this.xrTableCell15.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CustomSqlQuery.QTD") });
            this.xrTableCell15.Font = new DXFont("Arial", 8F, DXFontStyle.Bold);
            this.xrTableCell15.Multiline = true;
            this.xrTableCell15.Name = "xrTableCell15";
            this.xrTableCell15.StylePriority.UseFont = false;
            this.xrTableCell15.StylePriority.UseTextAlignment = false;
            summaryTotalQtd.Running = SummaryRunning.Report;
            this.xrTableCell15.Summary = summaryTotalQtd;
            this.xrTableCell15.TextAlignment = TextAlignment.TopRight;
            this.xrTableCell15.Weight = 0.6507823178730532D;
            // 
            // xrTableCell20
            // 
            this.xrTableCell20.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CustomSqlQuery.Total") });
            this.xrTableCell20.Font = new DXFont("Arial", 8F, DXFontStyle.Bold);
            this.xrTableCell20.Name = "xrTableCell20";
            this.xrTableCell20.StylePriority.UseFont = false;
            this.xrTableCell20.StylePriority.UseTextAlignment = false;
            summaryTotalValor.Running = SummaryRunning.Report;
            this.xrTableCell20.Summary = summaryTotalValor;
            this.xrTableCell20.TextAlignment = TextAlignment.TopRight;
            this.xrTableCell20.TextFormatString = "{0:n2}";
            this.xrTableCell20.Weight = 0.6629036869459712D;
            // 
            // xrTableCell21
            // 
            this.xrTableCell21.Font = new DXFont("Arial", 8F, DXFontStyle.Bold);
            this.xrTableCell21.Name = "xrTableCell21";
            this.xrTableCell21.StylePriority.UseFont = false;
            this.xrTableCell21.StylePriority.UseTextAlignment = false;
            this.xrTableCell21.TextAlignment = TextAlignment.TopRight;
            this.xrTableCell21.TextFormatString = "{0:n2}";
            this.xrTableCell21.Weight = 0.6629063726474276D;
            // 
            // xrLine2
            // 
            this.xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 2.083333F);
            this.xrLine2.Name = "xrLine2";
            this.xrLine2.SizeF = new SizeF(797F, 2.083333F);
            // 
            // GroupHeader3
            // 
            this.GroupHeader3.Controls.AddRange(new XRControl[] { this.xrTable6 });
            this.GroupHeader3.GroupFields.AddRange(new GroupField[] { new GroupField("IdGrupo", XRColumnSortOrder.Ascending) });
            this.GroupHeader3.HeightF = 15F;
            this.GroupHeader3.Name = "GroupHeader3";
            this.GroupHeader3.BeforePrint += new BeforePrintEventHandler(this.GroupHeader3_BeforePrint);
            // 
            // xrTable6
            // 
            this.xrTable6.BackColor = Color.LightGray;
            this.xrTable6.Borders = BorderSide.Top | BorderSide.Bottom;
            this.xrTable6.Font = new DXFont("Arial", 8F);
            this.xrTable6.LocationFloat = new DevExpress.Utils.PointFloat(0.08333302F, 0F);
            this.xrTable6.Name = "xrTable6";
            this.xrTable6.Rows.AddRange(new XRTableRow[] { this.xrTableRow6 });
            this.xrTable6.SizeF = new SizeF(796.8751F, 15F);
            this.xrTable6.StylePriority.UseBackColor = false;
            this.xrTable6.StylePriority.UseBorders = false;
            this.xrTable6.StylePriority.UseFont = false;
            // 
            // xrTableRow6
            // 
            this.xrTableRow6.Cells.AddRange(new XRTableCell[] { this.LblDescTpRevenda });
            this.xrTableRow6.Name = "xrTableRow6";
            this.xrTableRow6.Weight = 0.6D;
            // 
            // LblDescTpRevenda
            // 
            this.LblDescTpRevenda.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CustomSqlQuery.DescGrupo") });
            this.LblDescTpRevenda.Font = new DXFont("Arial", 8F, DXFontStyle.Bold);
            this.LblDescTpRevenda.Name = "LblDescTpRevenda";
            this.LblDescTpRevenda.StylePriority.UseFont = false;
            this.LblDescTpRevenda.TextFormatString = "Grupo {0:dd/MM/yyyy}";
            this.LblDescTpRevenda.Weight = 1.669978266437678D;
            // 
            // sqlDataSource1
            // 
            this.sqlDataSource1.ConnectionName = "MainConnectionString (webfin)";
            connectionParameters.ConnectionString = "XpoProvider=MSSqlServer;Data Source=db.example;Initial Catalog=appdb;Integrated Security=False;User ID=appuser;Password=<password>;Max Pool Size=3;Connect Timeout=30";
            this.sqlDataSource1.ConnectionParameters = connectionParameters;
            this.sqlDataSource1.Name = "sqlDataSource1";
            customSqlQuery1.Name = "CustomSqlQuery";
            customSqlQuery1.Sql = resources.GetString("customSqlQuery1.Sql");
            this.sqlDataSource1.Queries.AddRange(new SqlQuery[] { customSqlQuery1 });
            this.sqlDataSource1.ResultSchemaSerializable = resources.GetString("sqlDataSource1.ResultSchemaSerializable");
            // 
            // bsRecDup
            // 
            this.bsRecDup.DataSource = typeof(DAO.RECDUP);
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new XRControl[] { this.xrLabel1, this.xrLabel2, this.xrLabel3, this.xrPageInfo1, this.xrPageInfo2, this.xrPageInfo3, this.LblFilial, this.xrTable1, this.LblProduto, this.LblPeriodo });
            this.PageHeader.HeightF = 104.6667F;
            this.PageHeader.Name = "PageHeader";
            // 
            // xrLabel1
            // 
            this.xrLabel1.AutoWidth = true;
            this.xrLabel1.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", this.bsEmpresa, "NOME") });
            this.xrLabel1.Font = new DXFont("Arial", 8F, DXFontStyle.Bold);
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(5.309631F, 0F);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
            this.xrLabel1.SizeF = new SizeF(319.7917F, 18F);
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            this.xrLabel1.Text = "xrLabel1";
            this.xrLabel1.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel2
            // 
            this.xrLabel2.AutoWidth = true;
            this.xrLabel2.Font = new DXFont("Arial", 8F, DXFontStyle.Bold);
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(5.309631F, 18F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
            this.xrLabel2.SizeF = new SizeF(111.5886F, 18F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.Text = "SysEmpresa.net";
            this.xrLabel2.WordWrap = false;
            // 
            // xrLabel3
            // 
            this.xrLabel3.AutoWidth = true;
            this.xrLabel3.Font = new DXFont("Arial", 10F, DXFontStyle.Bold);
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(236.5596F, 18F);
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
            this.xrLabel3.SizeF = new SizeF(382.1048F, 23F);
            this.xrLabel3.StylePriority.UseFont = false;
            this.xrLabel3.StylePriority.UseTextAlignment = false;
            this.xrLabel3.Text = "FATURAMENTO POR ANÁLISES";
            this.xrLabel3.TextAlignment = TextAlignment.MiddleCenter;
            this.xrLabel3.WordWrap = false;
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Font = new DXFont("Arial", 7F);
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(683.9641F, 0F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
            this.xrPageInfo1.PageInfo = PageInfo.DateTime;
            this.xrPageInfo1.SizeF = new SizeF(112.4166F, 18F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = TextAlignment.MiddleRight;
            this.xrPageInfo1.TextFormatString = "Data: {0:dd/MM/yyyy}";
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.Font = new DXFont("Arial", 7F);
            this.xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(683.9641F, 18F);
            this.xrPageInfo2.Name = "xrPageInfo2";
            this.xrPageInfo2.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
            this.xrPageInfo2.PageInfo = PageInfo.DateTime;
            this.xrPageInfo2.SizeF = new SizeF(112.4166F, 18F);
            this.xrPageInfo2.StylePriority.UseFont = false;
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = TextAlignment.MiddleRight;
            this.xrPageInfo2.TextFormatString = "Hora: {0:HH:mm}";
            // 
            // xrPageInfo3
            // 
            this.xrPageInfo3.Font = new DXFont("Arial", 7F);
            this.xrPageInfo3.LocationFloat = new DevExpress.Utils.PointFloat(683.9641F, 36F);
            this.xrPageInfo3.Name = "xrPageInfo3";
            this.xrPageInfo3.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
            this.xrPageInfo3.PageInfo = PageInfo.Number;
            this.xrPageInfo3.SizeF = new SizeF(112.4166F, 18F);
            this.xrPageInfo3.StylePriority.UseFont = false;
            this.xrPageInfo3.TextAlignment = TextAlignment.MiddleRight;
            this.xrPageInfo3.TextFormatString = "Pág: {0}";
            // 
            // LblFilial
            // 
            this.LblFilial.AutoWidth = true;
            this.LblFilial.Font = new DXFont("Arial", 8F);
            this.LblFilial.LocationFloat = new DevExpress.Utils.PointFloat(0F, 67.5F);
            this.LblFilial.Name = "LblFilial";
            this.LblFilial.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
            this.LblFilial.SizeF = new SizeF(304.4821F, 18F);
            this.LblFilial.StylePriority.UseFont = false;
            this.LblFilial.Text = "Filial: Todas";
            this.LblFilial.WordWrap = false;
            // 
            // xrTable1
            // 
            this.xrTable1.Borders = BorderSide.Top | BorderSide.Bottom;
            this.xrTable1.Font = new DXFont("Arial", 8F);
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 89.66667F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new XRTableRow[] { this.xrTableRow1 });
            this.xrTable1.SizeF = new SizeF(797F, 15F);
            this.xrTable1.StylePriority.UseBorders = false;
            this.xrTable1.StylePriority.UseFont = false;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new XRTableCell[] { this.xrTableCell2, this.xrTableCell41, this.xrTableCell25, this.xrTableCell8, this.xrTableCell10 });
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.6D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Text = "Convênio";
            this.xrTableCell2.Weight = 2.600521976607723D;
            // 
            // xrTableCell41
            // 
            this.xrTableCell41.Name = "xrTableCell41";
            this.xrTableCell41.StylePriority.UseTextAlignment = false;
            this.xrTableCell41.Text = "Análise";
            this.xrTableCell41.TextAlignment = TextAlignment.TopCenter;
            this.xrTableCell41.Weight = 3.72849161461651D;
            // 
            // xrTableCell25
            // 
            this.xrTableCell25.Multiline = true;
            this.xrTableCell25.Name = "xrTableCell25";
            this.xrTableCell25.StylePriority.UseTextAlignment = false;
            this.xrTableCell25.Text = "Qtd Amostra";
            this.xrTableCell25.TextAlignment = TextAlignment.TopRight;
            this.xrTableCell25.Weight = 0.7181174965762904D;
            // 
            // xrTableCell8
            // 
            this.xrTableCell8.Multiline = true;
            this.xrTableCell8.Name = "xrTableCell8";
            this.xrTableCell8.StylePriority.UseTextAlignment = false;
            this.xrTableCell8.Text = "Total";
            this.xrTableCell8.TextAlignment = TextAlignment.TopRight;
            this.xrTableCell8.Weight = 0.8571836255409209D;
            // 
            // xrTableCell10
            // 
            this.xrTableCell10.Multiline = true;
            this.xrTableCell10.Name = "xrTableCell10";
            this.xrTableCell10.StylePriority.UseTextAlignment = false;
            this.xrTableCell10.Text = "Valor Médio";
            this.xrTableCell10.TextAlignment = TextAlignment.TopRight;
            this.xrTableCell10.Weight = 0.8571836255409209D;
            // 
            // LblProduto
            // 
            this.LblProduto.AutoWidth = true;
            this.LblProduto.Font = new DXFont("Arial", 8F);
            this.LblProduto.LocationFloat = new DevExpress.Utils.PointFloat(328.9763F, 67.5F);
            this.LblProduto.Name = "LblProduto";
            this.LblProduto.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
            this.LblProduto.SizeF = new SizeF(244.4875F, 18F);
            this.LblProduto.StylePriority.UseFont = false;
            this.LblProduto.Text = "Convênio: Todos";
            this.LblProduto.WordWrap = false;
            // 
            // LblPeriodo
            // 
            this.LblPeriodo.AutoWidth = true;
            this.LblPeriodo.Font = new DXFont("Arial", 8F, DXFontStyle.Bold);
            this.LblPeriodo.LocationFloat = new DevExpress.Utils.PointFloat(318.8513F, 41F);
            this.LblPeriodo.Name = "LblPeriodo";
            this.LblPeriodo.Padding = new PaddingInfo(2F, 2F, 0F, 0F, 100F);
            this.LblPeriodo.SizeF = new SizeF(187.3542F, 23F);
            this.LblPeriodo.StylePriority.UseFont = false;
            this.LblPeriodo.StylePriority.UseTextAlignment = false;
            this.LblPeriodo.Text = "De 99/99/9999 até 99/99/9999";
            this.LblPeriodo.TextAlignment = TextAlignment.TopCenter;
            this.LblPeriodo.WordWrap = false;
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Controls.AddRange(new XRControl[] { this.xrTable4, this.xrLine3 });
            this.GroupFooter1.HeightF = 19.26034F;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // xrTable4
            // 
            this.xrTable4.Borders = BorderSide.None;
            this.xrTable4.Font = new DXFont("Arial", 8F);
            this.xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 2.70834F);
            this.xrTable4.Name = "xrTable4";
            this.xrTable4.Rows.AddRange(new XRTableRow[] { this.xrTableRow4 });
            this.xrTable4.SizeF = new SizeF(796.3806F, 15F);
            this.xrTable4.StylePriority.UseBorders = false;
            this.xrTable4.StylePriority.UseFont = false;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new XRTableCell[] { this.xrTableCell16, this.xrTableCell18, this.xrTableCell22, this.xrTableCell24, this.xrTableCell26, this.xrTableCell27, this.xrTableCell28 });
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 0.6D;
            // 
            // xrTableCell16
            // 
            this.xrTableCell16.Name = "xrTableCell16";
            this.xrTableCell16.Weight = 0.0850153471156409D;
            // 
            // xrTableCell18
            // 
            this.xrTableCell18.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CustomSqlQuery.IdConvenio") });
            this.xrTableCell18.Name = "xrTableCell18";
            summaryGrupoConvenio.Func = SummaryFunc.Count;
            summaryGrupoConvenio.Running = SummaryRunning.Group;
            this.xrTableCell18.Summary = summaryGrupoConvenio;
            this.xrTableCell18.TextFormatString = "SubTotal Grupo: {0:D5}";
            this.xrTableCell18.Weight = 2.093868281481858D;
            // 
            // xrTableCell22
            // 
            this.xrTableCell22.Name = "xrTableCell22";
            this.xrTableCell22.Weight = 0.13283706504181947D;
            // 
            // xrTableCell24
            // 
            this.xrTableCell24.Name = "xrTableCell24";
            this.xrTableCell24.Weight = 2.582838114439588D;
            // 
            // xrTableCell26
            // 
            this.xrTableCell26.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CustomSqlQuery.QTD") });
            this.xrTableCell26.Multiline = true;
            this.xrTableCell26.Name = "xrTableCell26";
            this.xrTableCell26.StylePriority.UseTextAlignment = false;
            summaryGrupoQtd.Running = SummaryRunning.Group;
            this.xrTableCell26.Summary = summaryGrupoQtd;
            this.xrTableCell26.TextAlignment = TextAlignment.TopRight;
            this.xrTableCell26.Weight = 0.5553573570856787D;
            // 
            // xrTableCell27
            // 
            this.xrTableCell27.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CustomSqlQuery.Total") });
            this.xrTableCell27.Name = "xrTableCell27";
            this.xrTableCell27.StylePriority.UseTextAlignment = false;
            summaryGrupoValor.Running = SummaryRunning.Group;
            this.xrTableCell27.Summary = summaryGrupoValor;
            this.xrTableCell27.TextAlignment = TextAlignment.TopRight;
            this.xrTableCell27.TextFormatString = "{0:n2}";
            this.xrTableCell27.Weight = 0.6629048434296556D;
            // 
            // xrTableCell28
            // 
            this.xrTableCell28.Font = new DXFont("Arial", 8F);
            this.xrTableCell28.Name = "xrTableCell28";
            this.xrTableCell28.StylePriority.UseFont = false;
            this.xrTableCell28.StylePriority.UseTextAlignment = false;
            this.xrTableCell28.TextAlignment = TextAlignment.TopRight;
            this.xrTableCell28.TextFormatString = "{0:n2}";
            this.xrTableCell28.Weight = 0.6576395675006848D;
            // 
            // xrLine3
            // 
            this.xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLine3.Name = "xrLine3";
            this.xrLine3.SizeF = new SizeF(797F, 2.083333F);
            // 
            // relfaturamentoanalise
            // 
            this.Bands.AddRange(new Band[] { this.Detail, this.TopMargin, this.BottomMargin, this.ReportFooter, this.GroupHeader3, this.PageHeader, this.GroupFooter1 });
            this.DataMember = "CustomSqlQuery";
            this.DataSource = this.sqlDataSource1;
            this.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Bold);
            this.Margins = new DXMargins(15F, 10F, 15F, 15F);
            this.PageHeight = 1169;
            this.PageWidth = 827;
            this.PaperKind = DXPaperKind.A4;
            this.Version = "24.2";
            this.BeforePrint += new BeforePrintEventHandler(this.relprevisaopag_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEmpresa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsRecDup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
