/*
 * Exercises the lab workflow against the database: protocols with items, supplies and RENASEM
 * rows, samples and result lines, routines, billing periods, certificates with their lines, and a
 * byte-to-image helper. The internal static helpers at the top each build and save one entity with
 * fixed defaults, and ProtocoloRegrasTests shares them through a static using. The optional ajuste
 * callback runs before Salvar, so changed fields are stored and count for code numbering. Every
 * test except the image one starts its own company with Banco.NovaEmpresa, so per-company codes
 * start at 1 and listings see only that test's rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using BusinessEst.Producao;
using BusinessLab;
using DAO;
using Xunit;

namespace Tests
{
    public class ProtocoloTests
    {
        /// <summary>
        /// Default emission date for protocols, and the one-day range used in the agreement counts.
        /// </summary>
        internal static readonly DateTime Dia = new DateTime(2024, 3, 10);

        /// <summary>
        /// Tests read IDCLIENTE from the returned object, so they rely on Inserir to fill the key.
        /// </summary>
        internal static CLIENTE Cliente(string nome)
        {
            var c = new CLIENTE { NOME = nome };
            new ClasseBaseDao<CLIENTE>().Inserir(c);
            return c;
        }

        internal static LabGRUPO Grupo(int emp, string descricao = "FITOSSANIDADE")
        {
            var g = new LabGRUPO { IDEMPRESA = emp, DESCRICAO = descricao, SITUACAO = "AT" };
            LabGrupoBo.Salvar(g);
            return g;
        }

        /// <summary>
        /// ordem becomes ORDEMIMP and formula becomes FORMULA; both decide which result lines the
        /// views return and in what order.
        /// </summary>
        internal static LabANALISE Analise(int emp, LabGRUPO g, string descricao, int ordem = 0, string formula = null)
        {
            var a = new LabANALISE { IDEMPRESA = emp, IDGRUPO = g.IDGRUPO, DESCRICAO = descricao, ORDEMIMP = ordem, FORMULA = formula };
            LabAnaliseBo.Salvar(a);
            return a;
        }

        /// <summary>
        /// Branch 1, situation AB and emission Dia apply unless ajuste changes them. Salvar assigns
        /// CODPROTOCOLO: J35 shows a separate count per year, per branch with porFilial, and for
        /// sector NEM with porSetor.
        /// </summary>
        internal static LabPROTOCOLO Protocolo(int emp, int cliente = 1, DateTime? data = null, Action<LabPROTOCOLO> ajuste = null, string ano = "2024", bool porFilial = false, bool porSetor = false)
        {
            var p = new LabPROTOCOLO { IDEMPRESA = emp, IDFILIAL = 1, IDCLIENTE = cliente, DTEMISSAO = data ?? Dia, SITUACAO = "AB" };
            ajuste?.Invoke(p);
            LabProtocoloBo.Salvar(p, ano, porFilial, porSetor);
            return p;
        }

        /// <summary>
        /// The item copies its group from the analysis.
        /// </summary>
        internal static LabPROTOCOLOITEM Item(LabPROTOCOLO p, int ord, LabANALISE a, decimal qtd = 1, decimal vlr = 10, decimal? desconto = null)
        {
            var i = new LabPROTOCOLOITEM { IDPROTOCOLO = p.IDPROTOCOLO, ORD = ord, IDANALISE = a.IDANALISE, IDGRUPO = a.IDGRUPO, QTDAMOSTRA = qtd, VLRUNIT = vlr, VLRDESCONTO = desconto };
            LabProtocoloItemBo.Salvar(i);
            return i;
        }

        /// <summary>
        /// The numbering key defaults to the year as text. Samples sharing a key share one
        /// CODAMOSTRA sequence whatever their group (J41), while a key such as "X" starts its own
        /// (J43).
        /// </summary>
        internal static LabAMOSTRA Amostra(int emp, LabPROTOCOLO p, LabGRUPO g, int ano = 2024, int ord = 1, string chave = null, int? rotina = null)
        {
            var am = new LabAMOSTRA { IDEMPRESA = emp, IDPROTOCOLO = p?.IDPROTOCOLO, IDGRUPO = g.IDGRUPO, ANO = ano, ORD = ord, IDROTINA = rotina };
            LabAmostraBo.Salvar(am, chave ?? ano.ToString());
            return am;
        }

        internal static LabAMOSTRA1 Linha(LabAMOSTRA am, LabANALISE a, string resultado = null)
        {
            var l = new LabAMOSTRA1 { IDAMOSTRA = am.IDAMOSTRA, IDANALISE = a.IDANALISE, RESULTADO = resultado };
            LabAmostra1Bo.Salvar(l);
            return l;
        }

        /// <summary>
        /// Client, protocol code, agreement, seller, sector and area are copied from p through
        /// null-conditional access, so p may be null. ajuste can override them, and ano with grupo
        /// picks the CODCERTIFICADO sequence (J47).
        /// </summary>
        internal static LabCERTIFICADO Certificado(int emp, LabPROTOCOLO p, DateTime data, string ano = "2024", int grupo = 0, Action<LabCERTIFICADO> ajuste = null)
        {
            var c = new LabCERTIFICADO { IDEMPRESA = emp, IDPROTOCOLO = p?.IDPROTOCOLO, IDCLIENTE = p?.IDCLIENTE, CODPROTOCOLO = p?.CODPROTOCOLO, IDCONVENIO = p?.IDCONVENIO, IDVENDEDOR = p?.IDVENDEDOR, SETOR = p?.SETOR, IDAREA = p?.IDAREA, IDFILIAL = 1, DTEMISSAO = data, SITUACAO = "AT", IMPLAUDO = "S" };
            ajuste?.Invoke(c);
            LabCertificadoBo.Salvar(c, ano, grupo);
            return c;
        }

        [Fact]
        public void J35_Protocolo_CodigosListagensTotaisCloneExcluir()
        {
            int emp = Banco.NovaEmpresa();
            var cli = Cliente("AGRO SUL");
            var cli2 = Cliente("SEMENTES NORTE");
            var a = Protocolo(emp, cli.IDCLIENTE, ajuste: p => { p.IDCONVENIO = 5; p.IDVENDEDOR = 9; }, porFilial: true);
            var b = Protocolo(emp, cli2.IDCLIENTE, ajuste: p => { p.IDFILIAL = 2; p.IDCONVENIO = 6; p.IDVENDEDOR = 8; }, porFilial: true);
            var c = Protocolo(emp, cli.IDCLIENTE, ajuste: p => { p.SETOR = "NEM"; p.SITUACAO = "FE"; p.IDCONVENIO = 5; }, porFilial: true, porSetor: true);
            var d = Protocolo(emp, cli.IDCLIENTE, ajuste: p => { p.IDCONVENIO = 5; p.IDVENDEDOR = 8; }, porFilial: true);
            var e = Protocolo(emp, cli.IDCLIENTE, new DateTime(2025, 1, 2), p => { p.IDCONVENIO = 5; p.IDVENDEDOR = 8; }, "2025");
            // a is first on branch 1, b first on branch 2, and c is numbered within sector NEM. d
            // follows a on branch 1, and e is first for 2025.
            Assert.Equal(new int?[] { 1, 1, 1, 2, 1 }, new[] { a, b, c, d, e }.Select(p => p.CODPROTOCOLO));
            // The certificate on d keeps d out of the open counts.
            Certificado(emp, d, Dia);

            Assert.Empty(LabProtocoloBo.Validar(a));
            Assert.Equal(2, LabProtocoloBo.GetByID(b.IDPROTOCOLO).IDFILIAL);
            Assert.Equal("SEMENTES NORTE", LabProtocoloBo.GetViewByID(b.IDPROTOCOLO).NomeCliente);
            // Codes are looked up per company: here d holds code 2, and a new company has no code
            // 1.
            Assert.Equal(d.IDPROTOCOLO, LabProtocoloBo.GetViewByCodProtocolo(emp, 2).IDPROTOCOLO);
            Assert.Null(LabProtocoloBo.GetViewByCodProtocolo(Banco.NovaEmpresa(), 1));
            var ids = new[] { a, b, c, d, e }.Select(p => p.IDPROTOCOLO).ToList();
            Assert.Equal(ids, LabProtocoloBo.GetAllByEmpresa(emp).Select(p => p.IDPROTOCOLO));
            Assert.Equal(ids, LabProtocoloBo.GetAllViewByEmpresa(emp).Select(p => p.IDPROTOCOLO));
            // Agreement 5 within Dia..Dia matches a, c and d. c counts although it is FE, and e is
            // dated 2025.
            Assert.Equal(3, LabProtocoloBo.GetAllQtdByConvenio(emp, 5, Dia, Dia));
            // open ("AB") and without certificate: a, b, e; the client wins over the seller
            Assert.Equal(2, LabProtocoloBo.GetQtdEmAberto(emp, cli.IDCLIENTE, 8));
            // With client 0 the seller filters: a is the only open protocol with seller 9, and b
            // and e have seller 8.
            Assert.Equal(1, LabProtocoloBo.GetQtdEmAberto(emp, 0, 9));
            Assert.Equal(2, LabProtocoloBo.GetQtdEmAberto(emp, 0, 8));
            Assert.Equal(3, LabProtocoloBo.GetQtdEmAberto(emp, 0, 0));

            var g = Grupo(emp);
            var an = Analise(emp, g, "GERMINACAO");
            var it = Item(a, 1, an, 2, 10.5m);
            Item(a, 2, an, 3, 4);
            // 2 × 10.5 + 3 × 4 = 21 + 12 = 33.
            Assert.Equal(33m, LabProtocoloBo.ValorTotal(a.IDPROTOCOLO));
            // b has no items, so the total is null, not zero.
            Assert.Null(LabProtocoloBo.ValorTotal(b.IDPROTOCOLO));
            Assert.Equal(2, LabProtocoloBo.QtdeItens(a.IDPROTOCOLO));

            var clone = LabProtocoloBo.GetClone(a.IDPROTOCOLO);
            // The clone has IDPROTOCOLO 0 and keeps the code, client, emission date and agreement.
            Assert.Equal((0, 1, cli.IDCLIENTE, Dia, 5), (clone.IDPROTOCOLO, clone.CODPROTOCOLO.Value, clone.IDCLIENTE, clone.DTEMISSAO, clone.IDCONVENIO.Value));

            // Samples with their result lines, a supply on item it and a RENASEM row hang on a,
            // and an item goes on b, so the delete can be seen to cascade within a only.
            LabAmostraBo.GravarAmostras(a.IDPROTOCOLO, 1, g.IDGRUPO, 2, "S");
            var amostras = LabAmostraBo.GetAllByProtocolo(a.IDPROTOCOLO);
            LabProtocoloItemInsumoBo.Salvar(new LabPROTOCOLOITEMINSUMO { IDPROTOCOLOITEM = it.IDPROTOCOLOITEM, IDPRODUTO = 100, QTDE = 1 });
            LabProtocoloRenasemBo.Salvar(new LabPROTOCOLORENASEM { IDPROTOCOLO = a.IDPROTOCOLO, RENASEM = "RS-1" });
            Item(b, 1, an);
            LabProtocoloBo.Excluir(a.IDPROTOCOLO);
            Assert.Null(LabProtocoloBo.GetByID(a.IDPROTOCOLO));
            Assert.Equal(0, LabProtocoloBo.QtdeItens(a.IDPROTOCOLO));
            Assert.Empty(LabAmostraBo.GetAllByProtocolo(a.IDPROTOCOLO));
            Assert.Empty(LabAmostra1Bo.GetAllByAmostra(amostras[0].IDAMOSTRA));
            Assert.Empty(LabProtocoloItemInsumoBo.GetAllByProducaoItem(it.IDPROTOCOLOITEM));
            Assert.Empty(LabProtocoloRenasemBo.GetAllByProtocolo(a.IDPROTOCOLO));
            Assert.Equal(1, LabProtocoloBo.QtdeItens(b.IDPROTOCOLO));
            // b through e remain, in id order.
            Assert.Equal(ids.Skip(1), LabProtocoloBo.GetAllByEmpresa(emp).Select(p => p.IDPROTOCOLO));
        }

        [Fact]
        public void J36_PesquisaProtocolo_PorDataEClienteComCliente()
        {
            int emp = Banco.NovaEmpresa();
            DateTime ini = new DateTime(2024, 2, 1), fim = new DateTime(2024, 2, 29);
            var cli = Cliente("AGRO SUL");
            var cli2 = Cliente("SEMENTES NORTE");
            // x lies on the first day and y on the last, so both bounds are inclusive. The March
            // protocol and the other company's February one must not match.
            var x = Protocolo(emp, cli.IDCLIENTE, ini);
            var y = Protocolo(emp, cli2.IDCLIENTE, fim);
            Protocolo(emp, cli.IDCLIENTE, new DateTime(2024, 3, 1));
            Protocolo(Banco.NovaEmpresa(), cli.IDCLIENTE, new DateTime(2024, 2, 10));

            var valores = new List<object>();
            // Positional order: company, branch, range, dtRef "0" (emission), client, agreement,
            // situation, code, seller; the later optional filters keep their defaults. The filter
            // text and its values list go together into GetAllByQuery.
            string filtros = LabProtocoloBo.MontaPesquisa(emp, 0, ini, fim, "0", cli.IDCLIENTE, 0, "T", 0, 0, ref valores);
            Assert.Equal(new[] { x.IDPROTOCOLO }, LabProtocoloBo.GetAllByQuery(filtros, valores, "CODPROTOCOLO").Select(p => p.IDPROTOCOLO));

            // A fresh list for each search pairs every filter string with its own values.
            valores = new List<object>();
            filtros = LabProtocoloBo.MontaPesquisa(emp, 0, ini, fim, "0", 0, 0, "T", 0, 0, ref valores);
            // The Rel variant loads each row's CLIENTE, and "CODPROTOCOLO desc" puts y (code 2)
            // before x (code 1).
            var rel = LabProtocoloBo.GetAllByQueryRel(filtros, valores, "CODPROTOCOLO desc");
            Assert.Equal(new[] { y.IDPROTOCOLO, x.IDPROTOCOLO }, rel.Select(p => p.IDPROTOCOLO));
            Assert.Equal(new[] { "SEMENTES NORTE", "AGRO SUL" }, rel.Select(p => p.CLIENTE.NOME));
        }

        [Fact]
        public void J37_GerarCertificado_CabecalhoELinhasPorOrdemDeAmostra()
        {
            int emp = Banco.NovaEmpresa();
            var cli = Cliente("AGRO SUL");
            var p = Protocolo(emp, cli.IDCLIENTE, ajuste: x => { x.IDFILIAL = 4; x.IDCONVENIO = 5; x.IDVENDEDOR = 9; x.SETOR = "SEM"; x.IDAREA = 3; });
            var g = Grupo(emp);
            var an1 = Analise(emp, g, "PH");
            var an2 = Analise(emp, g, "ARGILA");
            var s1 = Amostra(emp, p, g);
            var s2 = Amostra(emp, p, g);
            // Moving s1 to code 3 ranks it after s2 (code 2), so sample order in the certificate
            // follows the code, not the id.
            s1.CODAMOSTRA = 3;
            LabAmostraBo.Alterar(s1);
            var l1 = Linha(s1, an1, "5,2");
            var l2 = Linha(s1, an2, "30");
            var l3 = Linha(s2, an1, "6,1");
            // A 2023 certificate for another protocol already takes code 1 of that year.
            Certificado(emp, Protocolo(emp), new DateTime(2023, 1, 1), "2023");
            var data = new DateTime(2023, 8, 15);

            // 77 is stored as IDFUNC and data as DTEMISSAO.
            Assert.True(LabProtocoloBo.GerarCertificado(p.IDPROTOCOLO, 77, data));

            var c = LabCertificadoBo.GetByProtocolo(p.IDPROTOCOLO);
            // Branch 4 comes from the protocol. Code 2 follows the earlier 2023 certificate, so
            // numbering uses the year of the date passed in.
            Assert.Equal((emp, 4, cli.IDCLIENTE, data, 77, "AT", 2), (c.IDEMPRESA, c.IDFILIAL.Value, c.IDCLIENTE.Value, c.DTEMISSAO, c.IDFUNC.Value, c.SITUACAO, c.CODCERTIFICADO.Value));
            // the protocol's code, agreement, seller, sector and area, registered today: the table search finds it as the view's does
            var valores = new List<object>();
            string filtros = LabCertificadoBo.MontaPesquisa(emp, 0, DateTime.Today, DateTime.Today.AddDays(1), "1", 0, 5, "T", p.CODPROTOCOLO.Value, 0, 9, ref valores, "T", "SEM", 3);
            Assert.Equal(new[] { c.IDCERTIFICADO }, LabCertificadoBo.GetAllByQuery(filtros, valores, "CODCERTIFICADO").Select(x => x.IDCERTIFICADO));
            Assert.Equal(new[] { c.IDCERTIFICADO }, LabCertificadoBo.GetAllByQueryRel(filtros, valores, "CODCERTIFICADO").Select(x => x.IDCERTIFICADO));
            // Ordering by IDAMOSTRA1 makes the check independent of the order the query returns
            // rows.
            var linhas = LabCertificado1Bo.GetAllByCertificado(c.IDCERTIFICADO).OrderBy(l => l.IDAMOSTRA1)
                .Select(l => (l.IDAMOSTRA.Value, l.IDAMOSTRA1.Value, l.IDANALISE.Value, l.RESULTADO, l.ORDEM.Value));
            // s2 (code 2) comes before s1 (code 3)
            Assert.Equal(new[] {
                (s1.IDAMOSTRA, l1.IDAMOSTRA1, an1.IDANALISE, "5,2", 2),
                (s1.IDAMOSTRA, l2.IDAMOSTRA1, an2.IDANALISE, "30", 2),
                (s2.IDAMOSTRA, l3.IDAMOSTRA1, an1.IDANALISE, "6,1", 1) }, linhas);
        }

        [Fact]
        public void J38_ItensProtocolo_CrudPorOrdemGruposExcluirComAmostras()
        {
            int emp = Banco.NovaEmpresa();
            var p = Protocolo(emp);
            var g = Grupo(emp, "FITO");
            var ger = Analise(emp, g, "GERMINACAO");
            var pur = Analise(emp, g, "PUREZA");
            // i2 and i3 share order 2 on purpose, and the item on another protocol checks that
            // lookups stay within p.
            var i1 = Item(p, 1, ger, 2, 10);
            var i2 = Item(p, 2, pur);
            var i3 = Item(p, 2, pur);
            Item(Protocolo(emp), 1, ger);
            Assert.Empty(LabProtocoloItemBo.Validar(i1));

            i1.VLRUNIT = 12;
            LabProtocoloItemBo.Alterar(i1);
            Assert.Equal(12m, LabProtocoloItemBo.GetByID(i1.IDPROTOCOLOITEM).VLRUNIT);
            // Of the two items at order 2 the lookup returns i2; order 9 has no item and gives
            // null.
            Assert.Equal(i2.IDPROTOCOLOITEM, LabProtocoloItemBo.GetByProtocoloOrd(p.IDPROTOCOLO, 2).IDPROTOCOLOITEM);
            Assert.Null(LabProtocoloItemBo.GetByProtocoloOrd(p.IDPROTOCOLO, 9));
            var v = LabProtocoloItemBo.GetByViewProtocoloOrd(p.IDPROTOCOLO, 1);
            Assert.Equal((i1.IDPROTOCOLOITEM, "GERMINACAO", "FITO"), (v.IDPROTOCOLOITEM, v.DescAnalise, v.DescGrupo));
            Assert.Equal(new[] { i1, i2, i3 }.Select(i => i.IDPROTOCOLOITEM), LabProtocoloItemBo.GetAllViewByOS(p.IDPROTOCOLO).Select(i => i.IDPROTOCOLOITEM));
            // Three items give two rows, because the repeated (group, order 2, PUREZA) appears
            // once. Sorting on ORD makes the check independent of row order.
            var grupos = LabProtocoloItemBo.GetGruposByProtocolo(p.IDPROTOCOLO).Rows.Cast<DataRow>()
                .Select(r => (Convert.ToInt32(r["IdGrupo"]), (string)r["DescGrupo"], Convert.ToInt32(r["ORD"]), (string)r["DescAnalise"])).OrderBy(r => r.Item3);
            Assert.Equal(new[] { (g.IDGRUPO, "FITO", 1, "GERMINACAO"), (g.IDGRUPO, "FITO", 2, "PUREZA") }, grupos);

            // Order 1 gets one sample although i1 has quantity 2, so the count argument decides
            // how many samples are made. Order 2 gets two.
            LabAmostraBo.GravarAmostras(p.IDPROTOCOLO, 1, g.IDGRUPO, 1, "S");
            LabAmostraBo.GravarAmostras(p.IDPROTOCOLO, 2, g.IDGRUPO, 2, "S");
            LabProtocoloItemInsumoBo.Salvar(new LabPROTOCOLOITEMINSUMO { IDPROTOCOLOITEM = i2.IDPROTOCOLOITEM, IDPRODUTO = 1, QTDE = 1 });
            // Deleting i2 removes its supply and every order-2 sample, even though i3 still has
            // order 2; the order-1 sample survives.
            LabProtocoloItemBo.Excluir(i2);
            Assert.Equal(new[] { i1.IDPROTOCOLOITEM, i3.IDPROTOCOLOITEM }, LabProtocoloItemBo.GetAllByProtocolo(p.IDPROTOCOLO).Select(i => i.IDPROTOCOLOITEM));
            Assert.Equal(new int?[] { 1 }, LabAmostraBo.GetAllByProtocolo(p.IDPROTOCOLO).Select(a => a.ORD));
            Assert.Empty(LabProtocoloItemInsumoBo.GetAllByProducaoItem(i2.IDPROTOCOLOITEM));
            // With i2 gone, order 2 resolves to i3.
            Assert.Equal(i3.IDPROTOCOLOITEM, LabProtocoloItemBo.GetByProtocoloOrd(p.IDPROTOCOLO, 2).IDPROTOCOLOITEM);
        }

        [Fact]
        public void J39_InsumosItem_CrudViewFichaTecnica()
        {
            int emp = Banco.NovaEmpresa();
            var p = Protocolo(emp);
            var an = Analise(emp, Grupo(emp), "PH");
            var i1 = Item(p, 1, an);
            var i2 = Item(p, 2, an);
            LabPROTOCOLOITEMINSUMO Insumo(LabPROTOCOLOITEM i, int produto, decimal qtde)
            {
                var s = new LabPROTOCOLOITEMINSUMO { IDPROTOCOLOITEM = i.IDPROTOCOLOITEM, IDPRODUTO = produto, QTDE = qtde };
                LabProtocoloItemInsumoBo.Salvar(s);
                return s;
            }
            // Two supplies on i1 (products 200 and 100) and one on i2 (product 200) feed the
            // technical sheet.
            var s1 = Insumo(i1, 200, 2);
            var s2 = Insumo(i1, 100, 1);
            var s3 = Insumo(i2, 200, 3);
            Assert.Empty(LabProtocoloItemInsumoBo.Validar(s1));
            s2.QTDE = 4;
            LabProtocoloItemInsumoBo.Alterar(s2);
            Assert.Equal(4m, LabProtocoloItemInsumoBo.GetByID(s2.IDPROTOCOLOINSUMO).QTDE);
            var v = LabProtocoloItemInsumoBo.GetViewByID(s3.IDPROTOCOLOINSUMO);
            // The view adds the protocol id and the item's ORD, which is 2 for i2.
            Assert.Equal((p.IDPROTOCOLO, 2), (v.IDPROTOCOLO.Value, v.ORD.Value));
            Assert.Equal(new[] { s1.IDPROTOCOLOINSUMO, s2.IDPROTOCOLOINSUMO }, LabProtocoloItemInsumoBo.GetAllViewByProducaoItem(i1.IDPROTOCOLOITEM).Select(s => s.IDPROTOCOLOINSUMO));
            // The sheet sums quantities per product over all the protocol's items: product 100
            // gives 4 after the change, product 200 gives 2 + 3 = 5. Rows come ordered by product.
            Assert.Equal(new[] { (100, 4m), (200, 5m) }, LabProtocoloBo.GetAllViewFichaTecnica(p.IDPROTOCOLO).Select(f => (f.IDPRODUTO, f.QTDE.Value)));

            // Deleting by item removes i1's supplies only; s3 on i2 stays until it is deleted on
            // its own.
            LabProtocoloItemInsumoBo.ExcluirAllByProducaoItem(i1.IDPROTOCOLOITEM);
            Assert.Empty(LabProtocoloItemInsumoBo.GetAllByProducaoItem(i1.IDPROTOCOLOITEM));
            Assert.Single(LabProtocoloItemInsumoBo.GetAllByProducaoItem(i2.IDPROTOCOLOITEM));
            LabProtocoloItemInsumoBo.Excluir(s3);
            Assert.Null(LabProtocoloItemInsumoBo.GetByID(s3.IDPROTOCOLOINSUMO));
        }

        [Fact]
        public void J40_Renasem_CrudPorChaveEPorProtocolo()
        {
            int emp = Banco.NovaEmpresa();
            var p = Protocolo(emp);
            var r1 = new LabPROTOCOLORENASEM { IDPROTOCOLO = p.IDPROTOCOLO, RENASEM = "RS-123" };
            var r2 = new LabPROTOCOLORENASEM { IDPROTOCOLO = p.IDPROTOCOLO, RENASEM = "RS-456" };
            LabProtocoloRenasemBo.Salvar(r1);
            LabProtocoloRenasemBo.Salvar(r2);
            Assert.Equal("RS-456", LabProtocoloRenasemBo.GetByID(r2.IDPROTOCOLORENASEM).RENASEM);
            // p has two rows, so GetByProtocolo may return either and only membership is asserted.
            // A protocol with no rows gives null.
            Assert.Contains(LabProtocoloRenasemBo.GetByProtocolo(p.IDPROTOCOLO).IDPROTOCOLORENASEM, new[] { r1.IDPROTOCOLORENASEM, r2.IDPROTOCOLORENASEM });
            Assert.Null(LabProtocoloRenasemBo.GetByProtocolo(Protocolo(emp).IDPROTOCOLO));
            r1.RENASEM = "RS-999";
            LabProtocoloRenasemBo.Alterar(r1);
            LabProtocoloRenasemBo.Excluir(r2);
            Assert.Equal(new[] { (r1.IDPROTOCOLORENASEM, "RS-999") }, LabProtocoloRenasemBo.GetAllByProtocolo(p.IDPROTOCOLO).Select(r => (r.IDPROTOCOLORENASEM, r.RENASEM)));
        }

        [Fact]
        public void J41_Amostras_CodigoPorAnoListagensContagensExcluir()
        {
            int emp = Banco.NovaEmpresa();
            var p = Protocolo(emp, ajuste: x => x.IDCONVENIO = 5);
            var g1 = Grupo(emp);
            var g2 = Grupo(emp, "SOLOS");
            var an = Analise(emp, g1, "PH");
            Item(p, 1, an);
            Item(p, 2, an);
            // Codes depend on the year key only: s1 and s2 share 2024 (1 and 2) across groups, and
            // s3 starts at 1 for 2025.
            var s1 = Amostra(emp, p, g1, 2024, 1);
            var s2 = Amostra(emp, p, g2, 2024, 2);
            var s3 = Amostra(emp, p, g1, 2025, 2);
            Assert.Equal(new int?[] { 1, 2, 1 }, new[] { s1, s2, s3 }.Select(s => s.CODAMOSTRA));

            Assert.Equal(2, LabAmostraBo.GetByID(s2.IDAMOSTRA).CODAMOSTRA);
            Assert.Equal(p.CODPROTOCOLO, LabAmostraBo.GetViewByID(s1.IDAMOSTRA).CODPROTOCOLO);
            // Arguments here are code, company, year, while GetIdAmostraByCod takes the company
            // first.
            Assert.Equal(s3.IDAMOSTRA, LabAmostraBo.getViewByCodAmostra(1, emp, 2025).IDAMOSTRA);
            Assert.Equal(s1.IDAMOSTRA, LabAmostraBo.GetIdAmostraByCod(emp, 1, 2024));
            Assert.Equal(new[] { s1, s2, s3 }.Select(s => s.IDAMOSTRA), LabAmostraBo.GetAllByProtocolo(p.IDPROTOCOLO).Select(s => s.IDAMOSTRA));
            // The view by protocol returns codes 1, 1, 2 (s1, s3, s2), not id order.
            Assert.Equal(new int?[] { 1, 1, 2 }, LabAmostraBo.GetAllViewByProtocolo(p.IDPROTOCOLO).Select(s => s.CODAMOSTRA));
            Assert.Equal(new[] { s1, s3, s2 }.Select(s => s.IDAMOSTRA), LabAmostraBo.GetAllViewByEmpresa(emp).Select(s => s.IDAMOSTRA));
            Assert.Equal(new[] { s1.IDGRUPO, s1.IDGRUPO, s2.IDGRUPO }, LabAmostraBo.GetAllViewByProtocoloByUnidade(p.IDPROTOCOLO).Select(s => s.IDGRUPO));
            Assert.Equal(new[] { s1.IDAMOSTRA, s3.IDAMOSTRA }, LabAmostraBo.GetAllViewByProtocoloByUnidade(p.IDPROTOCOLO, g1.IDGRUPO).Select(s => s.IDAMOSTRA).OrderBy(i => i));
            // s3 is the only g1 sample at item order 2.
            Assert.Equal(new[] { s3.IDAMOSTRA }, LabAmostraBo.GetAllAmostras(p.IDPROTOCOLO, g1.IDGRUPO, 2).Select(s => s.IDAMOSTRA));
            // Code 1 in g1 occurs in 2024 (s1) and 2025 (s3). Code 2 in g1 has no 2025 sample, so
            // the next lookup is empty.
            Assert.Equal(new int?[] { 2024, 2025 }, LabAmostraBo.GetAnosByAmostra(emp, 1, g1.IDGRUPO).OrderBy(x => x));
            Assert.Equal(new int?[] { 2025 }, LabAmostraBo.GetAmostraByAno(emp, 1, g1.IDGRUPO, 2025));
            Assert.Empty(LabAmostraBo.GetAmostraByAno(emp, 2, g1.IDGRUPO, 2025));
            // All three samples belong to p, which has agreement 5 and emission Dia.
            Assert.Equal(3, LabAmostraBo.GetAllQtdByConvenio(emp, 5, Dia, Dia));
            // the range spans all companies: a code of its own
            s2.CODAMOSTRA = emp;
            LabAmostraBo.Alterar(s2);
            Assert.Equal(new[] { s2.IDAMOSTRA }, LabAmostraBo.GetAllViewByRotina(emp, emp).Select(s => s.IDAMOSTRA));
            // Samples per item order: order 1 has s1, and order 2 has s2 and s3.
            Assert.Equal(1, LabAmostraBo.GetAllQtdByProtocItem(p.IDPROTOCOLO, 1));
            Assert.Equal(2, LabAmostraBo.GetAllQtdByProtocItem(p.IDPROTOCOLO, 2));

            Linha(s1, an, "5");
            Linha(s1, an, "6");
            // The sample's two result lines go with it.
            LabAmostraBo.Excluir(s1);
            Assert.Null(LabAmostraBo.GetByID(s1.IDAMOSTRA));
            Assert.Empty(LabAmostra1Bo.GetAllByAmostra(s1.IDAMOSTRA));
            Assert.Equal(new[] { s2.IDAMOSTRA, s3.IDAMOSTRA }, LabAmostraBo.GetAllByProtocolo(p.IDPROTOCOLO).Select(s => s.IDAMOSTRA));
        }

        [Fact]
        public void J42_GravarAmostras_CodigosDoAnoELinhasDoItem()
        {
            int emp = Banco.NovaEmpresa();
            var g = Grupo(emp);
            var a = Analise(emp, g, "FERTILIDADE");
            var b = Analise(emp, g, "PH");
            var c = Analise(emp, g, "ARGILA");
            // Linking PH to FERTILIDADE means samples for FERTILIDADE also get a PH line.
            LabAnaliseGrupoBo.Salvar(new LabANALISEGRUPO { IDANALISEPRINCIPAL = a.IDANALISE, IDANALISE = b.IDANALISE });
            var p = Protocolo(emp, data: new DateTime(2023, 6, 1));
            Item(p, 1, a, 3);
            Item(p, 2, c, 2);

            // The last argument is stored as COLETADO.
            LabAmostraBo.GravarAmostras(p.IDPROTOCOLO, 1, g.IDGRUPO, 3, "S");
            LabAmostraBo.GravarAmostras(p.IDPROTOCOLO, 2, g.IDGRUPO, 2, "N");
            // This hand-made 2023 sample gets code 6, so the five generated samples took codes 1–5
            // from the sequence of the protocol's emission year.
            var am = Amostra(emp, null, g, 2023);

            Assert.Equal(6, am.CODAMOSTRA);
            var amostras = LabAmostraBo.GetAllViewByProtocolo(p.IDPROTOCOLO);
            Assert.Equal(new[] { (1, 1, "S"), (2, 1, "S"), (3, 1, "S"), (4, 2, "N"), (5, 2, "N") },
                amostras.Select(s => (s.CODAMOSTRA.Value, s.ORD.Value, s.COLETADO)));
            Assert.All(amostras, s => Assert.Equal((2023, g.IDGRUPO, emp), (s.ANO.Value, s.IDGRUPO.Value, s.IDEMPRESA)));
            // Each sample's analysis ids are sorted and joined, so line order does not affect the
            // comparison.
            var analises = amostras.Select(s => string.Join(",", LabAmostra1Bo.GetAllByAmostra(s.IDAMOSTRA).Select(l => l.IDANALISE).OrderBy(x => x)));
            string ab = a.IDANALISE + "," + b.IDANALISE, cc = c.IDANALISE.ToString();
            // Order-1 samples get FERTILIDADE plus the linked PH, and order-2 samples get ARGILA
            // alone.
            Assert.Equal(new[] { ab, ab, ab, cc, cc }, analises);
        }

        [Fact]
        public void J43_IdentificacaoRotinaDaAmostra()
        {
            int emp = Banco.NovaEmpresa();
            var g1 = Grupo(emp);
            var g2 = Grupo(emp, "SOLOS");
            var r = new LabROTINA { IDEMPRESA = emp, DESCRICAO = "ROTINA SOLOS", DTABERTURA = Dia, IDGRUPO = g1.IDGRUPO, SITUACAO = "AB" };
            LabRotinaBo.Salvar(r);
            var s1 = Amostra(emp, null, g1, rotina: r.IDROTINA);
            var s2 = Amostra(emp, null, g2, chave: "X", rotina: r.IDROTINA);
            var s3 = Amostra(emp, null, g1, 2025);
            var s4 = Amostra(emp, null, g1);
            // s2 uses key "X", so it is code 1 in 2024 like s1; s4 is the second sample under key
            // "2024".
            Assert.Equal(new int?[] { 1, 1, 1, 2 }, new[] { s1, s2, s3, s4 }.Select(s => s.CODAMOSTRA));

            // Code 1, year 2024 and group g1 match s1 only.
            LabAmostraBo.AlterarIdentificacaoByIdAmostraAnalise(0, "LOTE A", emp, 1, 2024, g1.IDGRUPO);
            Assert.Equal(new[] { "LOTE A", null, null, null }, new[] { s1, s2, s3, s4 }.Select(s => LabAmostraBo.GetByID(s.IDAMOSTRA).IDENTIF));
            // Without a group, code 1 of 2024 also matches s2, which has another group and key, so
            // the match ignores the numbering key.
            LabAmostraBo.AlterarIdentificacaoByIdAmostraAnalise(0, "LOTE B", emp, 1, 2024);
            Assert.Equal(new[] { "LOTE B", "LOTE B", null, null }, new[] { s1, s2, s3, s4 }.Select(s => LabAmostraBo.GetByID(s.IDAMOSTRA).IDENTIF));

            var ph = Analise(emp, g1, "PH");
            Linha(s1, ph);
            // s1 gets a plain line, a formula line and an empty-formula line; s3 is outside the
            // routine.
            Linha(s1, Analise(emp, g1, "SOMA", formula: "A+B"));
            Linha(s1, Analise(emp, g1, "ARGILA", formula: ""));
            Linha(s2, ph);
            Linha(s3, Analise(emp, g1, "AREIA"));
            DataTable t = LabAmostraBo.GetAllTableByRotina(r.IDROTINA);
            // The routine table lists each analysis once (PH is on both s1 and s2) and drops the
            // formula line SOMA. It keeps ARGILA, whose formula is empty, and sorts by
            // description.
            Assert.Equal(new[] { "ARGILA", "PH" }, t.Rows.Cast<DataRow>().Select(x => (string)x["DESCRICAO"]));

            // Only s1 leaves the routine. Its three lines stay, and s2 keeps the link, which
            // leaves PH as the only analysis.
            LabAmostraBo.ExcluirRotina(s1.IDAMOSTRA);
            Assert.Null(LabAmostraBo.GetByID(s1.IDAMOSTRA).IDROTINA);
            Assert.Equal(3, LabAmostra1Bo.GetAllByAmostra(s1.IDAMOSTRA).Count);
            Assert.Equal(r.IDROTINA, LabAmostraBo.GetByID(s2.IDAMOSTRA).IDROTINA);
            Assert.Equal(new[] { "PH" }, LabAmostraBo.GetAllTableByRotina(r.IDROTINA).Rows.Cast<DataRow>().Select(x => (string)x["DESCRICAO"]));
        }

        [Fact]
        public void J44_Resultados_CrudViewsAlterarResultado()
        {
            int emp = Banco.NovaEmpresa();
            var g1 = Grupo(emp);
            var g2 = Grupo(emp, "SOLOS");
            var r = new LabROTINA { IDEMPRESA = emp, DESCRICAO = "ROTINA", DTABERTURA = Dia, SITUACAO = "AB" };
            LabRotinaBo.Salvar(r);
            // Print orders: ARGILA 1, PH 2, and SOMA 3 with a formula.
            var a = Analise(emp, g1, "PH", 2);
            var b = Analise(emp, g1, "ARGILA", 1);
            var f = Analise(emp, g1, "SOMA", 3, "A*2");
            // s1 and s3 are codes 1 and 2 under key "2024" in the routine. s2, under key "X", is
            // code 1 of 2024 in group g2.
            var s1 = Amostra(emp, null, g1, rotina: r.IDROTINA);
            var s2 = Amostra(emp, null, g2, chave: "X");
            var s3 = Amostra(emp, null, g1, rotina: r.IDROTINA);
            var s1a = Linha(s1, a, "1");
            var s1b = Linha(s1, b, "2");
            var s1f = Linha(s1, f, "3");
            var s2a = Linha(s2, a, "4");
            var s3a = Linha(s3, a, "5");
            IEnumerable<int> Ids(params LabAMOSTRA1[] ls) => ls.Select(l => l.IDAMOSTRA1);

            Assert.Equal("2", LabAmostra1Bo.GetByID(s1b.IDAMOSTRA1).RESULTADO);
            Assert.Equal(s1b.IDAMOSTRA1, LabAmostra1Bo.getByIdAmostraAnalise(s1.IDAMOSTRA, b.IDANALISE).IDAMOSTRA1);
            Assert.Null(LabAmostra1Bo.getByIdAmostraAnalise(s3.IDAMOSTRA, b.IDANALISE));
            // The sample view lists ARGILA, PH, SOMA, and the protocol variant then leaves the
            // formula line out.
            Assert.Equal(Ids(s1b, s1a, s1f), LabAmostra1Bo.GetAllViewByAmostra(s1.IDAMOSTRA).Select(l => l.IDAMOSTRA1));
            Assert.Equal(Ids(s1b, s1a), LabAmostra1Bo.GetAllViewByAmostraProtocolo(s1.IDAMOSTRA).Select(l => l.IDAMOSTRA1));
            // PH lines on the routine's samples only; s2's PH line lies outside the routine.
            Assert.Equal(Ids(s1a, s3a), LabAmostra1Bo.GetAllViewByRotinaAnalise(r.IDROTINA, a.IDANALISE).Select(l => l.IDAMOSTRA1));
            Assert.Equal(Ids(s1a, s1b, s1f, s3a), LabAmostra1Bo.GetAllViewByRotina(r.IDROTINA).Select(l => l.IDAMOSTRA1));

            // Code 1, year 2024 and group g1 hit s1's PH line only.
            LabAmostra1Bo.AlterarResultadoByIdAmostraAnalise(a.IDANALISE, "12,5", emp, 1, 2024, g1.IDGRUPO);
            string[] Resultados() => new[] { s1a, s1b, s1f, s2a, s3a }.Select(l => LabAmostra1Bo.GetByID(l.IDAMOSTRA1).RESULTADO).ToArray();
            Assert.Equal(new[] { "12,5", "2", "3", "4", "5" }, Resultados());
            // Without the group, s2's PH line (code 1 of 2024, group g2) changes too. s3 is code 2
            // and keeps "5".
            LabAmostra1Bo.AlterarResultadoByIdAmostraAnalise(a.IDANALISE, "7", emp, 1, 2024);
            Assert.Equal(new[] { "7", "2", "3", "7", "5" }, Resultados());

            s1b.RESULTADO = "8";
            LabAmostra1Bo.Alterar(s1b);
            LabAmostra1Bo.Excluir(s1f);
            Assert.Equal(new[] { (s1a.IDAMOSTRA1, "7"), (s1b.IDAMOSTRA1, "8") }, LabAmostra1Bo.GetAllByAmostra(s1.IDAMOSTRA).Select(l => (l.IDAMOSTRA1, l.RESULTADO)));
        }

        [Fact]
        public void J45_Rotinas_CodigoPesquisaGravarAmostrasExcluir()
        {
            int emp = Banco.NovaEmpresa();
            var g1 = Grupo(emp);
            var g2 = Grupo(emp, "SOLOS");
            var r1 = new LabROTINA { IDEMPRESA = emp, DESCRICAO = "ROTINA SOLOS", DTABERTURA = new DateTime(2024, 4, 1), IDGRUPO = g1.IDGRUPO, SITUACAO = "AB" };
            var r2 = new LabROTINA { IDEMPRESA = emp, DESCRICAO = "ANALISE FOLIAR", DTABERTURA = new DateTime(2024, 5, 1), IDGRUPO = g2.IDGRUPO, SITUACAO = "AB" };
            Assert.Empty(LabRotinaBo.Validar(r1));
            LabRotinaBo.Salvar(r1);
            LabRotinaBo.Salvar(r2);
            // Routine codes run per company in save order.
            Assert.Equal((1, 2), (r1.CODROTINA.Value, r2.CODROTINA.Value));
            Assert.Equal("ROTINA SOLOS", LabRotinaBo.getROTINA(r1.IDROTINA).DESCRICAO);
            Assert.Equal(r2.IDROTINA, LabRotinaBo.getROTINAByCodigo(2, emp).IDROTINA);
            Assert.Null(LabRotinaBo.getROTINAByCodigo(2, Banco.NovaEmpresa()));
            Assert.Equal(new[] { r1.IDROTINA, r2.IDROTINA }, LabRotinaBo.GetAllByEmpresa(emp).Select(r => r.IDROTINA));
            // Alphabetical order: ANALISE FOLIAR before ROTINA SOLOS.
            Assert.Equal(new[] { r2.IDROTINA, r1.IDROTINA }, LabRotinaBo.GetAllByEmpresaAlfa(emp).Select(r => r.IDROTINA));
            Assert.Equal(new[] { "FITOSSANIDADE", "SOLOS" }, LabRotinaBo.GetAllViewByEmpresa(emp).Select(r => r.DescGrupo));
            r1.SITUACAO = "FE";
            LabRotinaBo.Alterar(r1);
            IEnumerable<int> Busca(int cod, int grupo, string situacao)
            {
                var v = new List<object>();
                // Arguments are company, the 2024 range, code, situation and group; 0 and "T"
                // switch a filter off.
                string f = LabRotinaBo.MontaPesquisa(emp, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), cod, situacao, grupo, ref v);
                return LabRotinaBo.GetAllViewByQuery(f, v, "CODROTINA").Select(r => r.IDROTINA);
            }
            Assert.Equal(new[] { r1.IDROTINA, r2.IDROTINA }, Busca(0, 0, "T"));
            Assert.Equal(new[] { r2.IDROTINA }, Busca(0, 0, "AB"));
            Assert.Equal(new[] { r1.IDROTINA }, Busca(1, g1.IDGRUPO, "FE"));
            // Code 2 is r2, which is in g2, so adding group g1 leaves nothing.
            Assert.Empty(Busca(2, g1.IDGRUPO, "T"));

            var p = Protocolo(emp);
            Item(p, 1, Analise(emp, g1, "PH"));
            Item(p, 2, Analise(emp, g2, "ARGILA"));
            // Order 1 makes codes 1–4 in g1, and order 2 makes code 5 in g2.
            LabAmostraBo.GravarAmostras(p.IDPROTOCOLO, 1, g1.IDGRUPO, 4, "S");
            LabAmostraBo.GravarAmostras(p.IDPROTOCOLO, 2, g2.IDGRUPO, 1, "S");
            // Links samples with codes 2 through 4, both ends included, in group g1 to r1; code 1
            // stays out.
            LabRotinaBo.GravarAmostras(emp, 2, 4, r1.IDROTINA, g1.IDGRUPO);
            // The range 1–5 in g2 catches only code 5, because codes 1–4 are in g1.
            LabRotinaBo.GravarAmostras(emp, 1, 5, r2.IDROTINA, g2.IDGRUPO);
            Assert.Equal(new int?[] { 2, 3, 4 }, LabAmostraBo.GetAllViewByRotina(r1.IDROTINA).Select(s => s.CODAMOSTRA));
            Assert.Equal(new int?[] { 5 }, LabAmostraBo.GetAllViewByProtocoloByRotina(p.IDPROTOCOLO, r2.IDROTINA).Select(s => s.CODAMOSTRA));
            // p is listed for r1 because some of its samples belong to r1.
            Assert.Equal(new[] { p.IDPROTOCOLO }, LabProtocoloBo.GetAllViewByRotina(emp, r1.IDROTINA).Select(x => x.IDPROTOCOLO));

            // Read before the delete so the sample can be checked afterwards.
            int id2 = LabAmostraBo.GetIdAmostraByCod(emp, 2, 2024);
            // Deleting r1 sets IDROTINA to null on its samples without deleting them; r2's sample
            // stays linked.
            LabRotinaBo.Excluir(r1.IDROTINA);
            Assert.Null(LabRotinaBo.getROTINA(r1.IDROTINA));
            Assert.Empty(LabAmostraBo.GetAllViewByRotina(r1.IDROTINA));
            Assert.Null(LabAmostraBo.GetByID(id2).IDROTINA);
            Assert.Single(LabAmostraBo.GetAllViewByRotina(r2.IDROTINA));
        }

        [Fact]
        public void J46_PeriodosFaturamento_CodigoPesquisaTotalProtocolos()
        {
            int emp = Banco.NovaEmpresa();
            var cli1 = Cliente("AGRO SUL");
            var cli2 = Cliente("SEMENTES NORTE");
            // Each period covers the 30 days up to its generation date and totals 100.
            FrtLocPeriodo Periodo(CLIENTE c, DateTime geracao)
            {
                var x = new FrtLocPeriodo { IDEMPRESA = emp, IDCLIENTE = c.IDCLIENTE, DTGERACAO = geracao, DTINI = geracao.AddDays(-30), DTFIM = geracao, VLRTOTAL = 100 };
                LabProtocoloPeriodoBo.Salvar(x);
                return x;
            }
            var pe1 = Periodo(cli1, new DateTime(2024, 5, 10));
            var pe2 = Periodo(cli1, new DateTime(2024, 4, 1));
            var pe3 = Periodo(cli2, new DateTime(2024, 6, 1));
            Assert.Equal(new int?[] { 1, 2, 3 }, new[] { pe1, pe2, pe3 }.Select(x => x.CODLOCPERIODO));
            Assert.Equal(1, LabProtocoloPeriodoBo.GetByID(pe1.IDLOCPERIODO).CODLOCPERIODO);
            // pe2, generated 01/04, comes before pe1, generated 10/05.
            Assert.Equal(new[] { pe2.IDLOCPERIODO, pe1.IDLOCPERIODO }, LabProtocoloPeriodoBo.GetAllByCliente(cli1.IDCLIENTE).Select(x => x.IDLOCPERIODO));
            Assert.Equal(new[] { "AGRO SUL", "AGRO SUL", "SEMENTES NORTE" }, LabProtocoloPeriodoBo.GetAllViewByEmpresa(emp).Select(x => x.NomeCliente));
            // Both generation dates sit on the range bounds, so the bounds are inclusive; client 0
            // means any client.
            Assert.Equal(new[] { pe1.IDLOCPERIODO, pe2.IDLOCPERIODO }, LabProtocoloPeriodoBo.GetAllViewByPesquisa(emp, new DateTime(2024, 4, 1), new DateTime(2024, 5, 10), 0).Select(x => x.IDLOCPERIODO));
            Assert.Equal(new[] { pe3.IDLOCPERIODO }, LabProtocoloPeriodoBo.GetAllViewByPesquisa(emp, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), cli2.IDCLIENTE).Select(x => x.IDLOCPERIODO));
            pe1.VLRTOTAL = 250;
            LabProtocoloPeriodoBo.Alterar(pe1);
            Assert.Equal(250m, LabProtocoloPeriodoBo.GetByID(pe1.IDLOCPERIODO).VLRTOTAL);
            LabProtocoloPeriodoBo.Excluir(pe3);
            Assert.Null(LabProtocoloPeriodoBo.GetByID(pe3.IDLOCPERIODO));

            var an = Analise(emp, Grupo(emp), "PH");
            var pa = Protocolo(emp, cli1.IDCLIENTE, ajuste: x => x.IDLOCPERIODO = pe1.IDLOCPERIODO);
            Item(pa, 1, an, 5, 10);
            Item(Protocolo(emp, cli1.IDCLIENTE), 1, an, 2, 10, 1);
            Item(Protocolo(emp, cli1.IDCLIENTE, ajuste: x => x.SITUACAO = "CA"), 1, an, 1, 100);
            Item(Protocolo(emp, cli1.IDCLIENTE, ajuste: x => x.TIPO = "ORC"), 1, an, 1, 100);
            Item(Protocolo(emp, cli2.IDCLIENTE), 1, an, 1, 7);
            // Only the second protocol counts: 2 × (10 − 1) = 18. pa already belongs to a period,
            // CA and ORC drop by situation and type, and the 7 belongs to cli2.
            Assert.Equal(18m, Convert.ToDecimal(LabProtocoloPeriodoBo.GetTotalPeriodo(emp, cli1.IDCLIENTE, Dia, Dia).Rows[0][0]));
            Assert.Equal(new[] { pa.IDPROTOCOLO }, LabProtocoloBo.GetAllByLocPeriodo(pe1.IDLOCPERIODO).Select(x => x.IDPROTOCOLO));
            Assert.Equal(new[] { pa.IDPROTOCOLO }, LabProtocoloBo.GetAllViewByLocPeriodo(pe1.IDLOCPERIODO).Select(x => x.IDPROTOCOLO));
        }

        [Fact]
        public void J47_Certificados_CodigoPorAnoEGrupoContagensCloneExcluir()
        {
            int emp = Banco.NovaEmpresa();
            var cli = Cliente("AGRO SUL");
            var cli2 = Cliente("SEMENTES NORTE");
            var p = Protocolo(emp, cli.IDCLIENTE, ajuste: x => { x.IDVENDEDOR = 9; x.SETOR = "NEM"; });
            var p2 = Protocolo(emp, cli2.IDCLIENTE, ajuste: x => x.IDVENDEDOR = 8);
            var g = Grupo(emp);
            var d = new DateTime(2024, 7, 1);
            var c1 = Certificado(emp, p, d);
            // FLAG 0, FLAG 1 and IMPLAUDO "N" on these certificates shape the open counts below.
            var c2 = Certificado(emp, p, d, ajuste: x => x.FLAG = 0);
            var c3 = Certificado(emp, p2, d, grupo: g.IDGRUPO, ajuste: x => x.FLAG = 1);
            var c4 = Certificado(emp, p2, d, "2025", ajuste: x => x.IMPLAUDO = "N");
            var c5 = Certificado(emp, p2, d, ajuste: x => x.IDVENDEDOR = 9);
            // c1, c2 and c5 are 1, 2, 3 of 2024 with group 0. c3 starts group g's sequence, and c4
            // starts 2025's.
            Assert.Equal(new int?[] { 1, 2, 1, 1, 3 }, new[] { c1, c2, c3, c4, c5 }.Select(c => c.CODCERTIFICADO));

            Assert.Empty(LabCertificadoBo.Validar(c1));
            Assert.Equal(2, LabCertificadoBo.GetByID(c2.IDCERTIFICADO).CODCERTIFICADO);
            var v = LabCertificadoBo.GetViewByID(c1.IDCERTIFICADO);
            Assert.Equal(("AGRO SUL", 9, p.CODPROTOCOLO, "NEM"), (v.NomeCliente, v.IDVENDEDOR.Value, v.CODPROTOCOLO, v.SETOR));
            // p has two certificates, so either may come back.
            Assert.Contains(LabCertificadoBo.GetByProtocolo(p.IDPROTOCOLO).IDCERTIFICADO, new[] { c1.IDCERTIFICADO, c2.IDCERTIFICADO });
            Assert.Null(LabCertificadoBo.GetByProtocolo(Protocolo(emp).IDPROTOCOLO));
            var todos = new[] { c1, c2, c3, c4, c5 }.Select(c => c.IDCERTIFICADO).ToList();
            Assert.Equal(todos, LabCertificadoBo.GetAllByEmpresa(emp).Select(c => c.IDCERTIFICADO));
            Assert.Equal(todos, LabCertificadoBo.GetAllViewByEmpresa(emp).Select(c => c.IDCERTIFICADO));
            Assert.Equal(new[] { c1.IDCERTIFICADO, c2.IDCERTIFICADO }, LabCertificadoBo.GetAllViewByProtocolo(p.IDPROTOCOLO).Select(c => c.IDCERTIFICADO));
            // FLAG 1 (c3) and IMPLAUDO "N" (c4) leave the open count, so c1, c2 and c5 remain.
            // With a client the seller is ignored: cli has c1 and c2 although neither has seller
            // 8.
            Assert.Equal(2, LabCertificadoBo.GetQtdEmAberto(emp, cli.IDCLIENTE, 8));
            Assert.Equal(1, LabCertificadoBo.GetQtdEmAberto(emp, cli2.IDCLIENTE, 0));
            // Seller 9 covers c1, c2 and c5. Seller 8 has only c3 and c4, and both are excluded.
            Assert.Equal(3, LabCertificadoBo.GetQtdEmAberto(emp, 0, 9));
            Assert.Equal(0, LabCertificadoBo.GetQtdEmAberto(emp, 0, 8));

            foreach (var res in new[] { "3", "0", "", null, "12" })
                LabCertificado1Bo.Salvar(new LabCERTIFICADO1 { IDCERTIFICADO = c1.IDCERTIFICADO, RESULTADO = res });
            // Of "3", "0", empty, null and "12", only "3" and "12" are counted.
            Assert.Equal(2, LabCertificadoBo.GetQtdNematoides(c1.IDCERTIFICADO));

            var clone = LabCertificadoBo.GetClone(c1.IDCERTIFICADO);
            // The clone has IDCERTIFICADO 0 and keeps the code, protocol and date.
            Assert.Equal((0, 1, p.IDPROTOCOLO, d), (clone.IDCERTIFICADO, clone.CODCERTIFICADO.Value, clone.IDPROTOCOLO.Value, clone.DTEMISSAO));
            // A line on c2 shows that deleting c1 removes only c1's lines.
            LabCertificado1Bo.Salvar(new LabCERTIFICADO1 { IDCERTIFICADO = c2.IDCERTIFICADO, RESULTADO = "1" });
            LabCertificadoBo.Excluir(c1.IDCERTIFICADO);
            Assert.Null(LabCertificadoBo.GetByID(c1.IDCERTIFICADO));
            Assert.Empty(LabCertificado1Bo.GetAllByCertificado(c1.IDCERTIFICADO));
            Assert.Single(LabCertificado1Bo.GetAllByCertificado(c2.IDCERTIFICADO));
            Assert.Equal(todos.Skip(1), LabCertificadoBo.GetAllByEmpresa(emp).Select(c => c.IDCERTIFICADO));
        }

        [Fact]
        public void J48_PesquisaCertificado_PorDataEClienteComCliente()
        {
            int emp = Banco.NovaEmpresa();
            DateTime ini = new DateTime(2024, 7, 1), fim = new DateTime(2024, 7, 31);
            var cli = Cliente("AGRO SUL");
            var cli2 = Cliente("SEMENTES NORTE");
            var k1 = Certificado(emp, Protocolo(emp, cli.IDCLIENTE), ini);
            var k2 = Certificado(emp, Protocolo(emp, cli2.IDCLIENTE), fim);
            Certificado(emp, Protocolo(emp, cli.IDCLIENTE), new DateTime(2024, 8, 1));
            // Dated inside July but saved for another company, so the company filter must drop it.
            Certificado(Banco.NovaEmpresa(), Protocolo(emp, cli.IDCLIENTE), new DateTime(2024, 7, 10));

            var valores = new List<object>();
            // Same layout as the protocol search, with a certificate code 0 after the protocol
            // code.
            string filtros = LabCertificadoBo.MontaPesquisa(emp, 0, ini, fim, "0", cli.IDCLIENTE, 0, "T", 0, 0, 0, ref valores);
            Assert.Equal(new[] { k1.IDCERTIFICADO }, LabCertificadoBo.GetAllByQuery(filtros, valores, "CODCERTIFICADO").Select(c => c.IDCERTIFICADO));

            valores = new List<object>();
            filtros = LabCertificadoBo.MontaPesquisa(emp, 0, ini, fim, "0", 0, 0, "T", 0, 0, 0, ref valores);
            // k2 (code 2) precedes k1, and CLIENTE is loaded from the client id the helper copied
            // from the protocol.
            var rel = LabCertificadoBo.GetAllByQueryRel(filtros, valores, "CODCERTIFICADO desc");
            Assert.Equal(new[] { k2.IDCERTIFICADO, k1.IDCERTIFICADO }, rel.Select(c => c.IDCERTIFICADO));
            Assert.Equal(new[] { "SEMENTES NORTE", "AGRO SUL" }, rel.Select(c => c.CLIENTE.NOME));
        }

        [Fact]
        public void J49_LinhasCertificado_CrudViewsExcluirTodas()
        {
            int emp = Banco.NovaEmpresa();
            var g = Grupo(emp);
            var ph = Analise(emp, g, "PH");
            var arg = Analise(emp, g, "ARGILA");
            // Neither certificate has a protocol. outro also gets line b1, to show that deletes
            // stay within one certificate.
            var c = Certificado(emp, null, Dia);
            var outro = Certificado(emp, null, Dia);
            var s1 = Amostra(emp, null, g);
            var s2 = Amostra(emp, null, g);
            var a1 = Linha(s1, ph);
            var a2 = Linha(s1, arg);
            var b1 = Linha(s2, ph);
            // It gets no certificate line, so GetByAmostra1 returns null for it.
            var semCertificado = Linha(s2, arg);
            // Copies the sample, result-line and analysis ids from a, with ORDEM 1.
            LabCERTIFICADO1 L(LabCERTIFICADO cert, LabAMOSTRA1 a, string res)
            {
                var l = new LabCERTIFICADO1 { IDCERTIFICADO = cert.IDCERTIFICADO, IDAMOSTRA = a.IDAMOSTRA, IDAMOSTRA1 = a.IDAMOSTRA1, IDANALISE = a.IDANALISE, RESULTADO = res, ORDEM = 1 };
                LabCertificado1Bo.Salvar(l);
                return l;
            }
            var l1 = L(c, a1, "5");
            var l2 = L(c, a2, "30");
            var l3 = L(c, b1, "6");
            L(outro, b1, "6");

            l1.RESULTADO = "5,5";
            LabCertificado1Bo.Alterar(l1);
            Assert.Equal("5,5", LabCertificado1Bo.GetByID(l1.IDCERTIFICADO1).RESULTADO);
            Assert.Equal(l2.IDCERTIFICADO1, LabCertificado1Bo.GetByAmostra1(a2.IDAMOSTRA1).IDCERTIFICADO1);
            Assert.Null(LabCertificado1Bo.GetByAmostra1(semCertificado.IDAMOSTRA1));
            // CODAMOSTRA and DescAnalise come from the sample and the analysis: s1 is code 1, s2
            // code 2.
            Assert.Equal(new[] { (l1.IDCERTIFICADO1, 1, "PH"), (l2.IDCERTIFICADO1, 1, "ARGILA"), (l3.IDCERTIFICADO1, 2, "PH") },
                LabCertificado1Bo.GetAllViewByCertificado(c.IDCERTIFICADO).Select(l => (l.IDCERTIFICADO1, l.CODAMOSTRA.Value, l.DescAnalise)));
            Assert.Equal(new[] { l1.IDCERTIFICADO1, l2.IDCERTIFICADO1 }, LabCertificado1Bo.GetAllViewByAmostra(s1.IDAMOSTRA).Select(l => l.IDCERTIFICADO1));
            LabCertificado1Bo.Excluir(l3);
            Assert.Equal(new[] { l1.IDCERTIFICADO1, l2.IDCERTIFICADO1 }, LabCertificado1Bo.GetAllByCertificado(c.IDCERTIFICADO).Select(l => l.IDCERTIFICADO1));
            // Clearing c removes its remaining lines, while outro keeps its b1 line.
            LabCertificado1Bo.ExcluirAllByCertificado(c.IDCERTIFICADO);
            Assert.Empty(LabCertificado1Bo.GetAllByCertificado(c.IDCERTIFICADO));
            Assert.Single(LabCertificado1Bo.GetAllByCertificado(outro.IDCERTIFICADO));
        }

        [Fact]
        public void J50_ImagemDeBytesPng()
        {
            byte[] png;
            // A 3×2 bitmap is written to memory as PNG, and the conversion must return an image of
            // the same size.
            using (var bmp = new Bitmap(3, 2))
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Png);
                png = ms.ToArray();
            }
            // The returned Bitmap is disposed after the size check.
            using (Bitmap img = LabUtils.ConverteByteParaImagem(png))
                Assert.Equal(new Size(3, 2), img.Size);
        }
    }
}
