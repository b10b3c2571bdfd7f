/*
 * Lists the samples of one certificate as a DevExpress report: a green header row over a
 * four-column table showing laboratory code, identification, depth and crop description. Callers
 * set the filter properties and then call ConfiguraReportTab. That method gets its SQL from
 * MontaSQLTab, runs it on sqlDataSource2 and binds the report to the result. Detail cells bind to
 * the query's column names, so the SELECT aliases must match those expression bindings.
 */
namespace BusinessLab.Reports;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Drawing;
using DevExpress.XtraReports.UI;
using DAO;
using DevExpress.DataAccess.Sql;
using DevExpress.DataAccess.ConnectionParameters;

public class relsubcertificado15b : XtraReport
{

    public relsubcertificado15b()
    {
        InitializeComponent();
    }

    /// <summary>
    /// NumIni and NumFim bound the certificate row order and are inclusive on both ends, because
    /// SQL BETWEEN is inclusive.
    /// </summary>
    public virtual int NumIni { get; set; }
    public virtual int NumFim { get; set; }
    public virtual int IdCultura { get; set; }
    public virtual int IdCertificado { get; set; }
    public virtual int IdCliCC { get; set; }
    public virtual int IdGrupo { get; set; }
    /// <summary>
    /// Builds the query text by concatenating the property values. For example, IdCertificado=7,
    /// NumIni=1 and NumFim=10 yield "where c1.IDCERTIFICADO = 7 and c1.ordem between 1 and 10".
    /// DISTINCT keeps a sample to one row even if it has several certificate rows.
    /// </summary>
    public string MontaSQLTab()
    {
        string t = "SELECT distinct am.CODAMOSTRA, am.IDENTIF, ct.DESCRICAO as DescCultura, am.PROFUNDIDADE";
        t = t + " FROM dbo.LabCERTIFICADO1 AS c1";
        t = t + " INNER JOIN dbo.LabAMOSTRA AS am ON am.IDAMOSTRA = c1.IDAMOSTRA";
        t = t + " LEFT OUTER JOIN LABCultura ct on ct.IDCULTURA = am.IDCULTURA";
        t = t + " where c1.IDCERTIFICADO = " + IdCertificado.ToString();
        t = t + " and c1.ordem between " + NumIni.ToString() + " and " + NumFim.ToString();
        // Zero does not mean "any client": it selects only samples whose IDCLICC is NULL.
        if (this.IdCliCC == 0)
        {
            t = t + " and am.IDCLICC is null";
        }
        else
        {
            t = t + " and am.IDCLICC = " + IdCliCC.ToString();
        }
        // The same rule applies to crop: zero matches samples with no crop, and the LEFT JOIN
        // keeps them with a null DescCultura.
        if (IdCultura == 0)
        {
            t = t + " and am.IDCULTURA is null";
        }
        else
        {
            t = t + " and am.IDCULTURA = " + IdCultura.ToString();
        }
        t = t + " ORDER BY am.CODAMOSTRA";
        return t;
    }

    /// <summary>
    /// Call this only after the filter properties are set, because the SQL is built from their
    /// current values.
    /// </summary>
    public void ConfiguraReportTab()
    {

        var customSqlQuery1 = new CustomSqlQuery();
        customSqlQuery1.Name = "Query";
        customSqlQuery1.Sql = this.MontaSQLTab();

        sqlDataSource2.Connection.ConnectionString = Conexao.GetStringConexao();
        // Clearing first leaves exactly one query named "Query", which DataMember and the cell
        // bindings look up by name.
        sqlDataSource2.Queries.Clear();
        sqlDataSource2.Queries.Add(customSqlQuery1);
        // Rebuilds the schema from the new SQL before Fill so that the result columns match the
        // bindings.
        sqlDataSource2.RebuildResultSchema();

        DataSource = sqlDataSource2;
        DataMember = "Query";
        sqlDataSource2.Fill();
    }

    private void InitializeComponent()
    {
        components = new Container();
        var resources = new ComponentResourceManager(typeof(relsubcertificado15b));
        TopMargin = new TopMarginBand();
        BottomMargin = new BottomMarginBand();
        Detail = new DetailBand();
        xrTable2 = new XRTable();
        xrTableRow2 = new XRTableRow();
        xrTableCell3 = new XRTableCell();
        xrTableCell4 = new XRTableCell();
        xrTableCell6 = new XRTableCell();
        xrTableCell8 = new XRTableCell();
        sqlDataSource2 = new SqlDataSource(components);
        sqlDataSource1 = new SqlDataSource(components);
        PageHeader = new PageHeaderBand();
        xrTable1 = new XRTable();
        xrTableRow1 = new XRTableRow();
        xrTableCell1 = new XRTableCell();
        xrTableCell2 = new XRTableCell();
        xrTableCell5 = new XRTableCell();
        xrTableCell7 = new XRTableCell();
        ((ISupportInitialize)xrTable2).BeginInit();
        ((ISupportInitialize)xrTable1).BeginInit();
        ((ISupportInitialize)this).BeginInit();
        // 
        // TopMargin
        // 
        TopMargin.HeightF = 23F;
        TopMargin.Name = "TopMargin";
        // 
        // BottomMargin
        // 
        BottomMargin.HeightF = 27F;
        BottomMargin.Name = "BottomMargin";
        // 
        // Detail
        // 
        Detail.Controls.AddRange(new XRControl[] { xrTable2 });
        Detail.HeightF = 10.91667F;
        Detail.Name = "Detail";
        // 
        // xrTable2
        // 
        xrTable2.BorderColor = Color.LightGreen;
        xrTable2.Borders = DevExpress.XtraPrinting.BorderSide.All;
        xrTable2.Font = new DXFont("Microsoft Sans Serif", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
        xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
        xrTable2.Name = "xrTable2";
        xrTable2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
        xrTable2.Rows.AddRange(new XRTableRow[] { xrTableRow2 });
        xrTable2.SizeF = new SizeF(785.5413F, 10.91667F);
        xrTable2.StylePriority.UseBorderColor = false;
        xrTable2.StylePriority.UseBorders = false;
        xrTable2.StylePriority.UseFont = false;
        // 
        // xrTableRow2
        // 
        xrTableRow2.Cells.AddRange(new XRTableCell[] { xrTableCell3, xrTableCell4, xrTableCell6, xrTableCell8 });
        xrTableRow2.Name = "xrTableRow2";
        xrTableRow2.Weight = 0.7916666412353516D;
        // 
        // xrTableCell3
        // 
        xrTableCell3.BackColor = Color.FromArgb(204, 255, 204);
        xrTableCell3.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[CODAMOSTRA]") });
        xrTableCell3.Font = new DXFont("Arial", 8.75F, DevExpress.Drawing.DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
        xrTableCell3.Multiline = true;
        xrTableCell3.Name = "xrTableCell3";
        xrTableCell3.StylePriority.UseBackColor = false;
        xrTableCell3.StylePriority.UseFont = false;
        xrTableCell3.StylePriority.UseTextAlignment = false;
        xrTableCell3.Text = "Cód Laboratório";
        xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
        xrTableCell3.TextFormatString = "{0:D6}";
        xrTableCell3.Weight = 1.0729165622297177D;
        // 
        // xrTableCell4
        // 
        xrTableCell4.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[IDENTIF]") });
        xrTableCell4.Font = new DXFont("Arial", 8.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
        xrTableCell4.Multiline = true;
        xrTableCell4.Name = "xrTableCell4";
        xrTableCell4.StylePriority.UseFont = false;
        xrTableCell4.StylePriority.UseTextAlignment = false;
        xrTableCell4.Text = "Identificação da Amostra";
        xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
        xrTableCell4.Weight = 6.475421735245084D;
        // 
        // xrTableCell6
        // 
        xrTableCell6.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[PROFUNDIDADE]") });
        xrTableCell6.Font = new DXFont("Arial", 8.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
        xrTableCell6.Multiline = true;
        xrTableCell6.Name = "xrTableCell6";
        xrTableCell6.StylePriority.UseFont = false;
        xrTableCell6.StylePriority.UseTextAlignment = false;
        xrTableCell6.Text = "xrTableCell6";
        xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
        xrTableCell6.Weight = 0.9941718282108446D;
        // 
        // xrTableCell8
        // 
        xrTableCell8.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[DescCultura]") });
        xrTableCell8.Font = new DXFont("Arial", 7F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
        xrTableCell8.Multiline = true;
        xrTableCell8.Name = "xrTableCell8";
        xrTableCell8.StylePriority.UseFont = false;
        xrTableCell8.StylePriority.UseTextAlignment = false;
        xrTableCell8.Text = "xrTableCell8";
        xrTableCell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
        xrTableCell8.Weight = 1.8703299651365066D;
        // 
        // sqlDataSource2
        // 
        sqlDataSource2.ConnectionName = "WeldaraConnectionString (AgenciaAPI)";
        var customStringConnectionParameters1 = new CustomStringConnectionParameters();
        customStringConnectionParameters1.ConnectionString = "XpoProvider=MSSqlServer;Data Source=203.0.113.10;Initial Catalog=labdb;In" +
                "tegrated Security=False;User ID=<db-user>;Password=<db-password>;Max Pool Size=100" +
                ";Connect Timeout=30";
        sqlDataSource2.ConnectionParameters = customStringConnectionParameters1;
        sqlDataSource2.Name = "sqlDataSource2";
        var customSqlQuery1 = new CustomSqlQuery();
        customSqlQuery1.Name = "Query";
        customSqlQuery1.Sql = resources.GetString("customSqlQuery1.Sql");
        sqlDataSource2.Queries.AddRange(new SqlQuery[] { customSqlQuery1 });
        sqlDataSource2.ResultSchemaSerializable = resources.GetString("sqlDataSource2.ResultSchemaSerializable");
        // 
        // sqlDataSource1
        // 
        sqlDataSource1.Name = "sqlDataSource1";
        // 
        // PageHeader
        // 
        PageHeader.Controls.AddRange(new XRControl[] { xrTable1 });
        PageHeader.HeightF = 10.83333F;
        PageHeader.Name = "PageHeader";
        // 
        // xrTable1
        // 
        xrTable1.BackColor = Color.Green;
        xrTable1.Borders = DevExpress.XtraPrinting.BorderSide.None;
        xrTable1.ForeColor = Color.White;
        xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
        xrTable1.Name = "xrTable1";
        xrTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
        xrTable1.Rows.AddRange(new XRTableRow[] { xrTableRow1 });
        xrTable1.SizeF = new SizeF(785.5413F, 10.83333F);
        xrTable1.StylePriority.UseBackColor = false;
        xrTable1.StylePriority.UseBorders = false;
        xrTable1.StylePriority.UseForeColor = false;
        // 
        // xrTableRow1
        // 
        xrTableRow1.Cells.AddRange(new XRTableCell[] { xrTableCell1, xrTableCell2, xrTableCell5, xrTableCell7 });
        xrTableRow1.Name = "xrTableRow1";
        xrTableRow1.Weight = 0.7916666412353516D;
        // 
        // xrTableCell1
        // 
        xrTableCell1.BorderColor = Color.White;
        xrTableCell1.Borders = DevExpress.XtraPrinting.BorderSide.Right;
        xrTableCell1.Font = new DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold);
        xrTableCell1.Multiline = true;
        xrTableCell1.Name = "xrTableCell1";
        xrTableCell1.StylePriority.UseBorderColor = false;
        xrTableCell1.StylePriority.UseBorders = false;
        xrTableCell1.StylePriority.UseFont = false;
        xrTableCell1.StylePriority.UseTextAlignment = false;
        xrTableCell1.Text = "Cód Laboratório";
        xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
        xrTableCell1.Weight = 0.8051399503242109D;
        // 
        // xrTableCell2
        // 
        xrTableCell2.BorderColor = Color.White;
        xrTableCell2.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
        xrTableCell2.Font = new DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold);
        xrTableCell2.Multiline = true;
        xrTableCell2.Name = "xrTableCell2";
        xrTableCell2.StylePriority.UseBorderColor = false;
        xrTableCell2.StylePriority.UseBorders = false;
        xrTableCell2.StylePriority.UseFont = false;
        xrTableCell2.StylePriority.UseTextAlignment = false;
        xrTableCell2.Text = "Identificação da Amostra";
        xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
        xrTableCell2.Weight = 4.859295727173383D;
        // 
        // xrTableCell5
        // 
        xrTableCell5.BorderColor = Color.White;
        xrTableCell5.Borders = DevExpress.XtraPrinting.BorderSide.Left;
        xrTableCell5.Font = new DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold);
        xrTableCell5.Multiline = true;
        xrTableCell5.Name = "xrTableCell5";
        xrTableCell5.StylePriority.UseBorderColor = false;
        xrTableCell5.StylePriority.UseBorders = false;
        xrTableCell5.StylePriority.UseFont = false;
        xrTableCell5.StylePriority.UseTextAlignment = false;
        xrTableCell5.Text = "Profundidade";
        xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
        xrTableCell5.Weight = 0.7460479878010701D;
        // 
        // xrTableCell7
        // 
        xrTableCell7.BorderColor = Color.White;
        xrTableCell7.Borders = DevExpress.XtraPrinting.BorderSide.Left;
        xrTableCell7.Font = new DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold);
        xrTableCell7.Multiline = true;
        xrTableCell7.Name = "xrTableCell7";
        xrTableCell7.StylePriority.UseBorderColor = false;
        xrTableCell7.StylePriority.UseBorders = false;
        xrTableCell7.StylePriority.UseFont = false;
        xrTableCell7.StylePriority.UseTextAlignment = false;
        xrTableCell7.Text = "Garantia";
        xrTableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
        xrTableCell7.Weight = 1.4035361834956972D;
        // 
        // relsubcertificado15b
        // 
        Bands.AddRange(new Band[] { TopMargin, BottomMargin, Detail, PageHeader });
        ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { sqlDataSource1, sqlDataSource2 });
        DataMember = "Query";
        DataSource = sqlDataSource2;
        Font = new DXFont("Arial", 9.75F);
        Margins = new DevExpress.Drawing.DXMargins(0F, 26F, 23F, 27F);
        Version = "22.2";
        ((ISupportInitialize)xrTable2).EndInit();
        ((ISupportInitialize)xrTable1).EndInit();
        ((ISupportInitialize)this).EndInit();
    }

    /// <summary>
    /// Disposes the designer container, which owns both SqlDataSource components.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
    private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
    private DevExpress.XtraReports.UI.DetailBand Detail;
    private DevExpress.DataAccess.Sql.SqlDataSource sqlDataSource1;

    #region Designer generated code
    private System.ComponentModel.IContainer components = null;
    private DevExpress.DataAccess.Sql.SqlDataSource sqlDataSource2;
    private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
    private DevExpress.XtraReports.UI.XRTable xrTable2;
    private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
    private DevExpress.XtraReports.UI.XRTable xrTable1;
    private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
    #endregion
}
