using System;

namespace BusinessLab.Reports
{
    public class relsubcertificadotalraniab : DevExpress.XtraReports.UI.XtraReport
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
        public virtual int NumIni { get; set; }
        public virtual int NumFim { get; set; }
        public virtual int IdCultura { get; set; }
        public virtual int IdCertificado { get; set; }
        public virtual int IdCliCC { get; set; }
        public virtual int IdGrupo { get; set; }
        public virtual bool ImprimeHeader { get; set; }
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        private DevExpress.XtraReports.UI.XRTableCell lblCPF;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell lblEndereco;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell lblUnidade;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.XRTableCell lblMunicipio;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        private DevExpress.XtraReports.UI.XRTableCell lblFone;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell lblDescGrupo;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;


        private System.ComponentModel.IContainer components = null;
        public relsubcertificadotalraniab()
        {
           InitializeComponent();
        }
        public string MontaSQLTab()
        {
            
            String strSql = "SELECT distinct am.CODAMOSTRA, am.IDENTIF, ct.DESCRICAO as DescCultura, c.DESCRICAO AS DescUnidade, am.DTCOLETA, am.PRODUTO, am.CARACTERISTICA, p.DTEMISSAO, am.LOTE";
            strSql = strSql + " FROM dbo.LabCERTIFICADO1 AS c1";
            strSql = strSql + " INNER JOIN dbo.LabAMOSTRA AS am ON am.IDAMOSTRA = c1.IDAMOSTRA";
            strSql = strSql + " INNER JOIN LabProtocolo AS p ON p.IDPROTOCOLO = am.IDPROTOCOLO";
            strSql = strSql + " LEFT OUTER JOIN LABCultura ct on ct.IDCULTURA = am.IDCULTURA";
            strSql = strSql + " LEFT OUTER JOIN CLICC c ON am.IDCLICC = c.IDCLICC";
            strSql = strSql + " where c1.IDCERTIFICADO = " + this.IdCertificado.ToString();
            strSql = strSql + " and c1.ordem between " + this.NumIni.ToString() + " and " + this.NumFim.ToString();
            if (this.IdCliCC == 0)
            {
                strSql = strSql + " and am.IDCLICC is null";
            }
            else
            {
                strSql = strSql + " and am.IDCLICC = " + this.IdCliCC.ToString();
            }
            if (this.IdCultura == 0)
            {
                strSql = strSql + " and am.IDCULTURA is null";
            }
            else
            {
                strSql = strSql + " and am.IDCULTURA = " + this.IdCultura.ToString();
            }
            strSql = strSql + " ORDER BY am.CODAMOSTRA";

            return strSql;
        }
        public void ConfiguraReportTab()
        {
            DevExpress.DataAccess.Sql.CustomSqlQuery qryResultado = new DevExpress.DataAccess.Sql.CustomSqlQuery();
            qryResultado.Name = "Query";
            qryResultado.Sql = MontaSQLTab();
            sqlDataSource2.Connection.ConnectionString = DAO.Conexao.GetStringConexao();
            sqlDataSource2.Queries.Clear();
            sqlDataSource2.Queries.Add(qryResultado);
            sqlDataSource2.RebuildResultSchema();
            this.DataSource = sqlDataSource2;
            this.DataMember = "Query";
            
            
            sqlDataSource2.Fill();
        }

        private void PageHeader_AfterPrint(object sender, EventArgs e)
        {

        }

        private void relsubcertificadotimbradob_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void Detail_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DAO.LabGRUPO tGrupo = LabGrupoBo.getGrupo(this.IdGrupo);
            lblDescGrupo.Text = tGrupo.DESCRICAO;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.DataAccess.ConnectionParameters.CustomStringConnectionParameters customStringConnectionParameters1 = new DevExpress.DataAccess.ConnectionParameters.CustomStringConnectionParameters();
            DevExpress.DataAccess.Sql.CustomSqlQuery customSqlQuery1 = new DevExpress.DataAccess.Sql.CustomSqlQuery();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(relsubcertificadotalraniab));
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell12 = new DevExpress.XtraReports.UI.XRTableCell();
            lblCPF = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            lblEndereco = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            lblUnidade = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            lblMunicipio = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell11 = new DevExpress.XtraReports.UI.XRTableCell();
            lblFone = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            lblDescGrupo = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            sqlDataSource2 = new DevExpress.DataAccess.Sql.SqlDataSource(components);
            sqlDataSource1 = new DevExpress.DataAccess.Sql.SqlDataSource(components);
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            SubBand1 = new DevExpress.XtraReports.UI.SubBand();
            xrControlStyle1 = new DevExpress.XtraReports.UI.XRControlStyle();
            ((System.ComponentModel.ISupportInitialize)xrTable1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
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
            Detail.HeightF = 72.91669F;
            Detail.Name = "Detail";
            Detail.BeforePrint += Detail_BeforePrint;
            // 
            // xrTable1
            // 
            xrTable1.BackColor = System.Drawing.Color.FromArgb(242, 238, 227);
            xrTable1.BorderColor = System.Drawing.Color.Gainsboro;
            xrTable1.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTable1.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable1.Name = "xrTable1";
            xrTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow1, xrTableRow3, xrTableRow4, xrTableRow2 });
            xrTable1.SizeF = new System.Drawing.SizeF(792F, 72.91669F);
            xrTable1.StylePriority.UseBackColor = false;
            xrTable1.StylePriority.UseBorderColor = false;
            xrTable1.StylePriority.UseBorders = false;
            xrTable1.StylePriority.UseFont = false;
            xrTable1.StylePriority.UseTextAlignment = false;
            xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow1
            // 
            xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell5, xrTableCell6, xrTableCell12, lblCPF });
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 0.8333331298828126D;
            // 
            // xrTableCell5
            // 
            xrTableCell5.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            xrTableCell5.BorderColor = System.Drawing.Color.Black;
            xrTableCell5.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top;
            xrTableCell5.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell5.Multiline = true;
            xrTableCell5.Name = "xrTableCell5";
            xrTableCell5.StylePriority.UseBackColor = false;
            xrTableCell5.StylePriority.UseBorderColor = false;
            xrTableCell5.StylePriority.UseBorders = false;
            xrTableCell5.StylePriority.UseFont = false;
            xrTableCell5.Text = "Identificação da Amostra:";
            xrTableCell5.Weight = 1.6687285881306744D;
            // 
            // xrTableCell6
            // 
            xrTableCell6.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            xrTableCell6.BorderColor = System.Drawing.Color.Black;
            xrTableCell6.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            xrTableCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[IDENTIF]") });
            xrTableCell6.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            xrTableCell6.Multiline = true;
            xrTableCell6.Name = "xrTableCell6";
            xrTableCell6.StylePriority.UseBackColor = false;
            xrTableCell6.StylePriority.UseBorderColor = false;
            xrTableCell6.StylePriority.UseBorders = false;
            xrTableCell6.StylePriority.UseFont = false;
            xrTableCell6.Text = "xrTableCell6";
            xrTableCell6.Weight = 3.3611770860560646D;
            // 
            // xrTableCell12
            // 
            xrTableCell12.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            xrTableCell12.BorderColor = System.Drawing.Color.Black;
            xrTableCell12.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            xrTableCell12.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell12.Multiline = true;
            xrTableCell12.Name = "xrTableCell12";
            xrTableCell12.StylePriority.UseBackColor = false;
            xrTableCell12.StylePriority.UseBorderColor = false;
            xrTableCell12.StylePriority.UseBorders = false;
            xrTableCell12.StylePriority.UseFont = false;
            xrTableCell12.Text = "Lote:";
            xrTableCell12.Weight = 1.2648630477181348D;
            // 
            // lblCPF
            // 
            lblCPF.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            lblCPF.BorderColor = System.Drawing.Color.Black;
            lblCPF.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right;
            lblCPF.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[LOTE]") });
            lblCPF.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            lblCPF.Multiline = true;
            lblCPF.Name = "lblCPF";
            lblCPF.StylePriority.UseBackColor = false;
            lblCPF.StylePriority.UseBorderColor = false;
            lblCPF.StylePriority.UseBorders = false;
            lblCPF.StylePriority.UseFont = false;
            lblCPF.Text = "lblCPF";
            lblCPF.TextFormatString = "{0:D6}";
            lblCPF.Weight = 1.1824090124701256D;
            // 
            // xrTableRow3
            // 
            xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell1, lblEndereco, xrTableCell2, lblUnidade });
            xrTableRow3.Name = "xrTableRow3";
            xrTableRow3.Weight = 0.8333331298828126D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.BackColor = System.Drawing.Color.White;
            xrTableCell1.BorderColor = System.Drawing.Color.Black;
            xrTableCell1.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            xrTableCell1.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell1.Multiline = true;
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.StylePriority.UseBackColor = false;
            xrTableCell1.StylePriority.UseBorderColor = false;
            xrTableCell1.StylePriority.UseBorders = false;
            xrTableCell1.StylePriority.UseFont = false;
            xrTableCell1.Text = "Descrição do Produto:";
            xrTableCell1.Weight = 1.6687285881306746D;
            // 
            // lblEndereco
            // 
            lblEndereco.BackColor = System.Drawing.Color.White;
            lblEndereco.Borders = DevExpress.XtraPrinting.BorderSide.None;
            lblEndereco.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[PRODUTO]") });
            lblEndereco.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            lblEndereco.Multiline = true;
            lblEndereco.Name = "lblEndereco";
            lblEndereco.StylePriority.UseBackColor = false;
            lblEndereco.StylePriority.UseBorders = false;
            lblEndereco.StylePriority.UseFont = false;
            lblEndereco.Text = "lblEndereco";
            lblEndereco.Weight = 3.3611770860560655D;
            // 
            // xrTableCell2
            // 
            xrTableCell2.BackColor = System.Drawing.Color.White;
            xrTableCell2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell2.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell2.Multiline = true;
            xrTableCell2.Name = "xrTableCell2";
            xrTableCell2.StylePriority.UseBackColor = false;
            xrTableCell2.StylePriority.UseBorders = false;
            xrTableCell2.StylePriority.UseFont = false;
            xrTableCell2.Text = "Data da Coleta:";
            xrTableCell2.Weight = 1.2648630477181344D;
            // 
            // lblUnidade
            // 
            lblUnidade.BackColor = System.Drawing.Color.White;
            lblUnidade.BorderColor = System.Drawing.Color.Black;
            lblUnidade.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            lblUnidade.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DTCOLETA]") });
            lblUnidade.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            lblUnidade.Multiline = true;
            lblUnidade.Name = "lblUnidade";
            lblUnidade.StylePriority.UseBackColor = false;
            lblUnidade.StylePriority.UseBorderColor = false;
            lblUnidade.StylePriority.UseBorders = false;
            lblUnidade.StylePriority.UseFont = false;
            lblUnidade.Text = "lblUnidade";
            lblUnidade.TextFormatString = "{0:dd/MM/yyyy}";
            lblUnidade.Weight = 1.1824090124701256D;
            // 
            // xrTableRow4
            // 
            xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell9, lblMunicipio, xrTableCell11, lblFone });
            xrTableRow4.Name = "xrTableRow4";
            xrTableRow4.Weight = 0.7916668701171875D;
            // 
            // xrTableCell9
            // 
            xrTableCell9.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            xrTableCell9.BorderColor = System.Drawing.Color.Black;
            xrTableCell9.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            xrTableCell9.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell9.Multiline = true;
            xrTableCell9.Name = "xrTableCell9";
            xrTableCell9.StylePriority.UseBackColor = false;
            xrTableCell9.StylePriority.UseBorderColor = false;
            xrTableCell9.StylePriority.UseBorders = false;
            xrTableCell9.StylePriority.UseFont = false;
            xrTableCell9.Text = "Características:";
            xrTableCell9.Weight = 1.6687285890689854D;
            // 
            // lblMunicipio
            // 
            lblMunicipio.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            lblMunicipio.Borders = DevExpress.XtraPrinting.BorderSide.None;
            lblMunicipio.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CARACTERISTICA]") });
            lblMunicipio.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            lblMunicipio.Multiline = true;
            lblMunicipio.Name = "lblMunicipio";
            lblMunicipio.StylePriority.UseBackColor = false;
            lblMunicipio.StylePriority.UseBorders = false;
            lblMunicipio.StylePriority.UseFont = false;
            lblMunicipio.Text = "lblMunicipio";
            lblMunicipio.Weight = 3.3611772782838316D;
            // 
            // xrTableCell11
            // 
            xrTableCell11.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            xrTableCell11.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell11.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell11.Multiline = true;
            xrTableCell11.Name = "xrTableCell11";
            xrTableCell11.StylePriority.UseBackColor = false;
            xrTableCell11.StylePriority.UseBorders = false;
            xrTableCell11.StylePriority.UseFont = false;
            xrTableCell11.StylePriority.UseTextAlignment = false;
            xrTableCell11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            xrTableCell11.Weight = 1.2648636392509311D;
            // 
            // lblFone
            // 
            lblFone.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            lblFone.BorderColor = System.Drawing.Color.Black;
            lblFone.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            lblFone.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            lblFone.Multiline = true;
            lblFone.Name = "lblFone";
            lblFone.StylePriority.UseBackColor = false;
            lblFone.StylePriority.UseBorderColor = false;
            lblFone.StylePriority.UseBorders = false;
            lblFone.StylePriority.UseFont = false;
            lblFone.TextFormatString = "{0:dd/MM/yyyy}";
            lblFone.Weight = 1.1824082277712522D;
            // 
            // xrTableRow2
            // 
            xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell3, lblDescGrupo, xrTableCell7, xrTableCell8 });
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Weight = 0.7916668701171875D;
            // 
            // xrTableCell3
            // 
            xrTableCell3.BackColor = System.Drawing.Color.White;
            xrTableCell3.BorderColor = System.Drawing.Color.Black;
            xrTableCell3.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell3.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell3.Multiline = true;
            xrTableCell3.Name = "xrTableCell3";
            xrTableCell3.StylePriority.UseBackColor = false;
            xrTableCell3.StylePriority.UseBorderColor = false;
            xrTableCell3.StylePriority.UseBorders = false;
            xrTableCell3.StylePriority.UseFont = false;
            xrTableCell3.Text = "Tipo de Análise:";
            xrTableCell3.Weight = 1.6687285890689854D;
            // 
            // lblDescGrupo
            // 
            lblDescGrupo.BackColor = System.Drawing.Color.White;
            lblDescGrupo.BorderColor = System.Drawing.Color.Black;
            lblDescGrupo.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            lblDescGrupo.Multiline = true;
            lblDescGrupo.Name = "lblDescGrupo";
            lblDescGrupo.StylePriority.UseBackColor = false;
            lblDescGrupo.StylePriority.UseBorderColor = false;
            lblDescGrupo.StylePriority.UseFont = false;
            lblDescGrupo.Text = "lblDescGrupo";
            lblDescGrupo.Weight = 3.3611772782838316D;
            // 
            // xrTableCell7
            // 
            xrTableCell7.BackColor = System.Drawing.Color.White;
            xrTableCell7.BorderColor = System.Drawing.Color.Black;
            xrTableCell7.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell7.Multiline = true;
            xrTableCell7.Name = "xrTableCell7";
            xrTableCell7.StylePriority.UseBackColor = false;
            xrTableCell7.StylePriority.UseBorderColor = false;
            xrTableCell7.StylePriority.UseFont = false;
            xrTableCell7.StylePriority.UseTextAlignment = false;
            xrTableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            xrTableCell7.Weight = 1.2648636392509311D;
            // 
            // xrTableCell8
            // 
            xrTableCell8.BackColor = System.Drawing.Color.White;
            xrTableCell8.BorderColor = System.Drawing.Color.Black;
            xrTableCell8.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell8.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell8.Multiline = true;
            xrTableCell8.Name = "xrTableCell8";
            xrTableCell8.StylePriority.UseBackColor = false;
            xrTableCell8.StylePriority.UseBorderColor = false;
            xrTableCell8.StylePriority.UseBorders = false;
            xrTableCell8.StylePriority.UseFont = false;
            xrTableCell8.Weight = 1.1824082277712522D;
            // 
            // sqlDataSource2
            // 
            sqlDataSource2.ConnectionName = "WeldaraConnectionString (AgenciaAPI)";
            customStringConnectionParameters1.ConnectionString = "XpoProvider=MSSqlServer;Data Source=203.0.113.10;Initial Catalog=labdatabase;Integrated Security=False;User ID=<user>;Password=<password>;Max Pool Size=100;Connect Timeout=30";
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
            PageHeader.HeightF = 16.75F;
            PageHeader.Name = "PageHeader";
            PageHeader.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] { SubBand1 });
            PageHeader.AfterPrint += PageHeader_AfterPrint;
            // 
            // xrLabel13
            // 
            xrLabel13.BackColor = System.Drawing.Color.FromArgb(31, 78, 124);
            xrLabel13.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrLabel13.Font = new DevExpress.Drawing.DXFont("Calibri", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel13.ForeColor = System.Drawing.Color.White;
            xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabel13.Multiline = true;
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel13.SizeF = new System.Drawing.SizeF(792F, 16.75F);
            xrLabel13.StylePriority.UseBackColor = false;
            xrLabel13.StylePriority.UseBorders = false;
            xrLabel13.StylePriority.UseFont = false;
            xrLabel13.StylePriority.UseForeColor = false;
            xrLabel13.StylePriority.UseTextAlignment = false;
            xrLabel13.Text = "INFORMAÇÕES DA AMOSTRA";
            xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // SubBand1
            // 
            SubBand1.HeightF = 0F;
            SubBand1.Name = "SubBand1";
            // 
            // xrControlStyle1
            // 
            xrControlStyle1.BackColor = System.Drawing.Color.LightGray;
            xrControlStyle1.Name = "xrControlStyle1";
            xrControlStyle1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // relsubcertificadotimbradob
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { TopMargin, BottomMargin, Detail, PageHeader });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { sqlDataSource1, sqlDataSource2 });
            DataMember = "Query";
            DataSource = sqlDataSource2;
            Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            Margins = new DevExpress.Drawing.DXMargins(0F, 26F, 23F, 14.33331F);
            StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] { xrControlStyle1 });
            Version = "22.2";
            BeforePrint += relsubcertificadotimbradob_BeforePrint;
            ((System.ComponentModel.ISupportInitialize)xrTable1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }

        #endregion
    }
}
