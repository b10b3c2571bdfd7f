/*
 * Exercises DevExpress report classes against a database fixture built by Monta and inspects what
 * each report prints. Monta saves a company, branch, covenant, group, subgroup, two analyses and a
 * protocol, fills in sample results, generates the certificate and then changes the second sample.
 * Each test sets the report's filter properties, calls its Configura method, then CreateDocument,
 * and only after that reads the filled data table or a named control through the static helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BusinessLab;
using BusinessLab.Reports;
using DAO;
using DevExpress.DataAccess.Sql;
using DevExpress.XtraReports.UI;
using Xunit;

namespace Tests
{
    public class RelatorioTests
    {
        /// <summary>
        /// Fixed emission date shared by the protocol, the certificate and the period filter in
        /// J51.
        /// </summary>
        static readonly DateTime Emissao = new DateTime(2024, 3, 20);

        // A group, a subgroup and two analyses; a protocol with one item per analysis and two samples each; results, a certificate (ORDEM 1 to 4) and a cost centre on the second sample.
        class Dados
        {
            public int Empresa, IdFilial, IdConvenio, IdCertificado;
            public LabGRUPO Grupo;
            public LabSUBGRUPO SubGrupo;
            public LabANALISE A1, A2;
            public List<LabAMOSTRA> Amostras;
        }

        /// <summary>
        /// Saves the fixture in dependency order, since each record needs the ids of the ones
        /// before it. Pass codSubGrupo to give the subgroup a specific code.
        /// </summary>
        static Dados Monta(int codSubGrupo = 1)
        {
            var d = new Dados { Empresa = Banco.NovaEmpresa() };
            var filial = new FILIAL { DESCRICAO = "MATRIZ" };
            new ClasseBaseDao<FILIAL>().Inserir(filial);
            d.IdFilial = filial.IDFILIAL;
            var convenio = new LabCONVENIO { IDEMPRESA = d.Empresa, DESCRICAO = "UNIMED", SITUACAO = "AT" };
            LabConvenioBo.Salvar(convenio);
            d.IdConvenio = convenio.IDCONVENIO;
            d.Grupo = new LabGRUPO { IDEMPRESA = d.Empresa, DESCRICAO = "SOLOS", SITUACAO = "AT", PORTARIA = @"{\rtf1 Portaria MAPA 12}" };
            LabGrupoBo.Salvar(d.Grupo);
            d.SubGrupo = new LabSUBGRUPO { IDEMPRESA = d.Empresa, DESCRICAO = "QUIMICA" };
            LabSubGrupoBo.Salvar(d.SubGrupo);
            // Alterar is only called when the code Salvar assigned differs from the one requested.
            if (codSubGrupo != d.SubGrupo.CODSUBGRUPO) { d.SubGrupo.CODSUBGRUPO = codSubGrupo; LabSubGrupoBo.Alterar(d.SubGrupo); }
            d.A1 = Analise(d, "FOSFORO", 2, "Fósforo P");
            d.A2 = Analise(d, "POTASSIO", 1, "");
            var p = new LabPROTOCOLO { IDEMPRESA = d.Empresa, IDFILIAL = d.IdFilial, IDCONVENIO = d.IdConvenio, DTEMISSAO = Emissao, TIPO = "NOR", SITUACAO = "AB" };
            LabProtocoloBo.Salvar(p, "2024");
            int ord = 0;
            foreach (var a in new[] { d.A1, d.A2 })
            {
                // ++ord numbers the items 1 and 2, and the same number tells GravarAmostras which
                // item its two samples belong to.
                LabProtocoloItemBo.Salvar(new LabPROTOCOLOITEM { IDPROTOCOLO = p.IDPROTOCOLO, ORD = ++ord, IDANALISE = a.IDANALISE, IDGRUPO = d.Grupo.IDGRUPO, QTDAMOSTRA = 2, VLRUNIT = 50, VLRDESCONTO = 5 });
                LabAmostraBo.GravarAmostras(p.IDPROTOCOLO, ord, d.Grupo.IDGRUPO, 2, "CLIENTE");
            }
            // Sorting by CODAMOSTRA keeps the Amostras indexes stable for the tests' expected
            // lists.
            d.Amostras = LabAmostraBo.GetAllByProtocolo(p.IDPROTOCOLO).OrderBy(a => a.CODAMOSTRA).ToList();
            foreach (var am in d.Amostras)
                foreach (var l in LabAmostra1Bo.GetAllByAmostra(am.IDAMOSTRA))
                { l.RESULTADO = am.CODAMOSTRA + ",5"; LabAmostra1Bo.Alterar(l); }
            // The certificate is generated before IDCLICC is set on Amostras[1]. No test expects
            // that sample in its rows.
            LabProtocoloBo.GerarCertificado(p.IDPROTOCOLO, 1, Emissao);
            d.Amostras[1].IDCLICC = 77;
            LabAmostraBo.Alterar(d.Amostras[1]);
            d.IdCertificado = LabCertificadoBo.GetByProtocolo(p.IDPROTOCOLO).IDCERTIFICADO;
            return d;
        }

        static LabANALISE Analise(Dados d, string descricao, int ordemImp, string titulo)
        {
            var a = new LabANALISE { IDEMPRESA = d.Empresa, DESCRICAO = descricao, IDGRUPO = d.Grupo.IDGRUPO, IDSUBGRUPO = d.SubGrupo.IDSUBGRUPO, ORDEMIMP = ordemImp, VLRMINIMO = 1, MEDIDA = "mg", TITULOREL = titulo };
            LabAnaliseBo.Salvar(a);
            return a;
        }

        /// <summary>
        /// Valid only after CreateDocument has filled the SqlDataSource; it returns the table named
        /// by the report's DataMember.
        /// </summary>
        static DataTable Linhas(XtraReport r) => ((SqlDataSource)r.DataSource).Result[r.DataMember];

        static List<object> Coluna(XtraReport r, string nome) => Linhas(r).Rows.Cast<DataRow>().Select(l => l[nome]).ToList();

        /// <summary>
        /// Walks a control tree depth-first. Table cells are reached through Rows rather than
        /// Controls, and a band's SubBands are added to its children.
        /// </summary>
        static IEnumerable<XRControl> Todos(XRControl c) => new[] { c }.Concat((c is XRTable t ? t.Rows.SelectMany(l => l.Cells).Cast<XRControl>() : c.Controls)
            .Concat(c is Band b ? b.SubBands : Enumerable.Empty<XRControl>()).SelectMany(Todos));

        /// <summary>
        /// First throws if no control in any band has that name.
        /// </summary>
        static XRControl Controle(XtraReport r, string nome) => r.Bands.SelectMany(Todos).First(c => c.Name == nome);

        [Fact]
        public void J51_FaturamentoAnalise_TotaisERotulos()
        {
            var d = Monta();
            var r = new relfaturamentoanalise { IdEmpresa = d.Empresa, IdFilial = d.IdFilial, IdConvenio = d.IdConvenio, DataIni = Emissao.AddDays(-1), DataFim = Emissao };
            r.ConfiguraReport();
            r.CreateDocument();
            var t = Linhas(r);
            Assert.Equal(new object[] { "FOSFORO", "POTASSIO" }, Coluna(r, "DescAnalise"));
            // 90 equals QTDAMOSTRA 2 times VLRUNIT 50 less VLRDESCONTO 5 for the first analysis.
            Assert.Equal(90m, Convert.ToDecimal(t.Rows[0]["Total"]));
            Assert.Equal(1, Convert.ToInt32(t.Rows[0]["QTD"]));
            Assert.Equal("Filial: MATRIZ", Controle(r, "LblFilial").Text);
            Assert.Equal("Convênio: UNIMED", Controle(r, "LblProduto").Text);
            Assert.Equal("De " + Emissao.AddDays(-1).ToShortDateString() + " até " + Emissao.ToShortDateString(), Controle(r, "LblPeriodo").Text);
        }

        [Fact]
        public void J52_CertificadoEfanUnico_LinhasEPortaria()
        {
            var d = Monta();
            var r = new relcertficadoefanunicob { IdCertificado = d.IdCertificado, IdGrupo = d.Grupo.IDGRUPO, NumIni = 1, NumFim = 3 };
            r.ConfiguraReportTab();
            r.CreateDocument();
            // Range 1 to 3 is expected to list Amostras[2] before Amostras[0]. Amostras[1] is
            // absent.
            Assert.Equal(new object[] { d.Amostras[2].CODAMOSTRA, d.Amostras[0].CODAMOSTRA }, Coluna(r, "CODAMOSTRA"));
            // The first row's result is its sample code plus 0.5, from the ",5" written in Monta.
            Assert.Equal(d.Amostras[2].CODAMOSTRA + 0.5m, Convert.ToDecimal(Linhas(r).Rows[0]["Resultado"]));
        }

        [Fact]
        public void J53_SubCertificadoBioensaio_TituloPorAnalise()
        {
            var d = Monta(9); // the report lists only the subgroup of code 9
            var r = new relsubcertificadotalraniabioasa { IdCertificado = d.IdCertificado, IdGrupo = d.Grupo.IDGRUPO, NumIni = 1, NumFim = 3 };
            r.ConfiguraReportTab();
            var titulos = new List<string>();
            // The handler must be attached before CreateDocument so it runs for every printed
            // column.
            var banda = r.Bands.OfType<VerticalDetailBand>().Single();
            // Captures the title control's Rtf after each vertical band prints, so titulos records
            // one title per analysis in print order.
            banda.AfterPrint += (s, e) => titulos.Add(((XRRichText)Controle(r, "rtfTitulo")).Rtf);
            r.CreateDocument();
            // A2 (ORDEMIMP 1) is expected before A1 (ORDEMIMP 2).
            Assert.Equal(new object[] { d.A2.IDANALISE, d.A1.IDANALISE }, Coluna(r, "IDANALISE"));
            // A2 has an empty TITULOREL and is expected to show its description. A1 shows its
            // TITULOREL.
            Assert.Equal(new[] { "POTASSIO", "Fósforo P" }, titulos);
        }

        [Fact]
        public void J54_SubCertificados_AmostrasDoIntervalo()
        {
            var d = Monta();
            var esperado = new object[] { d.Amostras[0].CODAMOSTRA, d.Amostras[2].CODAMOSTRA };
            var r15 = new relsubcertificado15b { IdCertificado = d.IdCertificado, NumIni = 1, NumFim = 3 };
            var r2 = new relsubcertificadotalrania2b { IdCertificado = d.IdCertificado, NumIni = 1, NumFim = 3 };
            var rb = new relsubcertificadotalraniab { IdCertificado = d.IdCertificado, IdGrupo = d.Grupo.IDGRUPO, NumIni = 1, NumFim = 3 };
            var rs = new relsubcertificadotalraniasolosb { IdCertificado = d.IdCertificado, NumIni = 1, NumFim = 3 };
            // Each tuple pairs a report with its own ConfiguraReportTab, bound to that instance,
            // so one loop can drive all four.
            foreach (var (r, configura) in new (XtraReport, Action)[] { (r15, r15.ConfiguraReportTab), (r2, r2.ConfiguraReportTab), (rb, rb.ConfiguraReportTab), (rs, rs.ConfiguraReportTab) })
            {
                configura();
                r.CreateDocument();
                Assert.Equal(esperado, Coluna(r, "CODAMOSTRA"));
            }
            // Only the grouped report rb is checked for the group description label.
            Assert.Equal("SOLOS", Controle(rb, "lblDescGrupo").Text);
        }
    }
}
