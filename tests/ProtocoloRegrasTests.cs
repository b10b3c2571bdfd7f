/*
 * Checks lab business rules one at a time: validation messages for protocols, items, supplies,
 * certificates and routines, the optional filters built by the protocol and certificate search
 * builders, the result-line view by sector and group, and the lookup of a sample id by code. The
 * data tests each start a new company from Banco.NovaEmpresa so rows from other tests cannot
 * match. Rows are built with the helpers imported from ProtocoloTests. The search tests save one
 * baseline row plus variants that each differ in a single field, so each filter is shown to drop
 * exactly its own variant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BusinessEst.Producao;
using BusinessLab;
using DAO;
using Xunit;
using static Tests.ProtocoloTests;

namespace Tests
{
    public class ProtocoloRegrasTests
    {
        [Fact]
        public void Validar_MensagensDeDataFilialClienteQuantidadeAnaliseProduto()
        {
            // An empty protocol yields date, branch and client messages in this order, and
            // Assert.Equal compares the order too.
            Assert.Equal(new[] { "Data de Emissão Menor que 01/01/1990", "Informe Filial", "Informe Cliente" },
                LabProtocoloBo.Validar(new LabPROTOCOLO()));
            // Exactly 01/01/1990 passes, so the date bound is inclusive.
            Assert.Empty(LabProtocoloBo.Validar(new LabPROTOCOLO { DTEMISSAO = new DateTime(1990, 1, 1), IDFILIAL = 1, IDCLIENTE = 1 }));
            Assert.Equal(new[] { "Informe a quantidade", "Informe Análise" }, LabProtocoloItemBo.Validar(new LabPROTOCOLOITEM()));
            // A fractional quantity of 0.5 passes the quantity check.
            Assert.Empty(LabProtocoloItemBo.Validar(new LabPROTOCOLOITEM { QTDAMOSTRA = 0.5m, IDANALISE = 1 }));
            Assert.Equal(new[] { "Informe a quantidade", "Informe Produto/Serviço" }, LabProtocoloItemInsumoBo.Validar(new LabPROTOCOLOITEMINSUMO()));
            Assert.Empty(LabProtocoloItemInsumoBo.Validar(new LabPROTOCOLOITEMINSUMO { QTDE = 1, IDPRODUTO = 1 }));
            Assert.Equal(new[] { "Data de Emissão Menor que 01/01/1990" }, LabCertificadoBo.Validar(new LabCERTIFICADO()));
            // "ABC" gets the same message as a null description, and "ABCD" passes, so four
            // characters is the shortest accepted length.
            Assert.Equal(new[] { "Descrição nao pode ser vazio" }, LabRotinaBo.Validar(new LabROTINA { DESCRICAO = "ABC" }));
            Assert.Empty(LabRotinaBo.Validar(new LabROTINA { DESCRICAO = "ABCD" }));
            Assert.Equal(new[] { "Descrição nao pode ser vazio" }, LabRotinaBo.Validar(new LabROTINA()));
        }

        [Fact]
        public void MontaPesquisaProtocolo_FiltrosOpcionaisET()
        {
            int emp = Banco.NovaEmpresa();
            var cli = Cliente("AGRO SUL");
            var cli2 = Cliente("SEMENTES NORTE");
            // P saves a protocol from one baseline (client cli, emission 10/05/2024, agreement 5,
            // seller 9, type PRO, sector SEM, area 3, registered 20/05/2024, plus the helper's
            // branch 1 and situation AB) and then applies muda.
            LabPROTOCOLO P(Action<LabPROTOCOLO> muda) => Protocolo(emp, cli.IDCLIENTE, new DateTime(2024, 5, 10), x =>
            {
                x.IDCONVENIO = 5; x.IDVENDEDOR = 9; x.TIPO = "PRO"; x.SETOR = "SEM"; x.IDAREA = 3; x.DTCADASTRO = new DateTime(2024, 5, 20);
                muda(x);
            });
            var b0 = P(x => { });
            // Indices: 0 b0, 1 branch 2, 2 other client, 3 agreement 6, 4 seller 8, 5 type ORC, 6
            // sector NEM, 7 billing period 77, 8 situation FE, 9 area 4; emissao and cadastro are
            // appended as 10 and 11.
            var todos = new[] { b0, P(x => x.IDFILIAL = 2), P(x => x.IDCLIENTE = cli2.IDCLIENTE), P(x => x.IDCONVENIO = 6), P(x => x.IDVENDEDOR = 8),
                P(x => x.TIPO = "ORC"), P(x => x.SETOR = "NEM"), P(x => x.IDLOCPERIODO = 77), P(x => x.SITUACAO = "FE"), P(x => x.IDAREA = 4) };
            var emissao = P(x => x.DTEMISSAO = new DateTime(2024, 6, 10));
            var cadastro = P(x => x.DTCADASTRO = new DateTime(2024, 7, 1));
            todos = todos.Concat(new[] { emissao, cadastro }).ToArray();

            List<int> Busca(string dtRef = "0", int filial = 0, int cliente = 0, int convenio = 0, string situacao = "T", int cod = 0, int vendedor = 0,
                string tipo = "T", string setor = "T", bool naoFaturado = false, int area = 0)
            {
                var v = new List<object>();
                string f = LabProtocoloBo.MontaPesquisa(emp, filial, new DateTime(2024, 5, 1), new DateTime(2024, 5, 31), dtRef, cliente, convenio, situacao, cod, vendedor, ref v, tipo, setor, naoFaturado, area);
                return LabProtocoloBo.GetAllByQuery(f, v, "IDPROTOCOLO").Select(x => x.IDPROTOCOLO).ToList();
            }
            List<int> Sem(params LabPROTOCOLO[] fora) => todos.Except(fora).Select(x => x.IDPROTOCOLO).ToList();

            // dtRef "1" ranges on registration date: cadastro drops, while emissao (registered
            // 20/05) stays.
            Assert.Equal(Sem(cadastro), Busca("1"));
            // dtRef "2" applies no date range, so both out-of-range variants return.
            Assert.Equal(Sem(), Busca("2"));
            // The default dtRef "0" ranges on emission date and drops emissao. naoFaturado drops
            // the row linked to period 77, and situation AB drops the FE row.
            Assert.Equal(Sem(emissao, todos[7], todos[8]), Busca(naoFaturado: true, situacao: "AB"));
            // With every filter set to b0's values only b0 is left, so the filters are joined with
            // AND.
            Assert.Equal(new[] { b0.IDPROTOCOLO }, Busca(filial: 1, cliente: cli.IDCLIENTE, convenio: 5, situacao: "AB", cod: b0.CODPROTOCOLO.Value, vendedor: 9,
                tipo: "PRO", setor: "SEM", naoFaturado: true, area: 3));
            Assert.Equal(new[] { todos[3].IDPROTOCOLO }, Busca(cod: todos[3].CODPROTOCOLO.Value));
        }

        [Fact]
        public void MontaPesquisaCertificado_FiltrosOpcionaisET()
        {
            int emp = Banco.NovaEmpresa();
            var cli = Cliente("AGRO SUL");
            var p = Protocolo(emp, cli.IDCLIENTE);
            // C mirrors P for certificates: baseline agreement 5, seller 9, protocol code 40,
            // sector SEM, area 3, TotPago 10, plus the helper's situation AT and IMPLAUDO S.
            LabCERTIFICADO C(Action<LabCERTIFICADO> muda) => Certificado(emp, p, new DateTime(2024, 5, 10), ajuste: x =>
            {
                x.IDCONVENIO = 5; x.IDVENDEDOR = 9; x.CODPROTOCOLO = 40; x.SETOR = "SEM"; x.IDAREA = 3; x.TotPago = 10; x.DTCADASTRO = new DateTime(2024, 5, 20);
                muda(x);
            });
            var c0 = C(x => { });
            // Indices: 0 c0, 1 branch 2, 2 other client, 3 agreement 6, 4 seller 8, 5 protocol
            // code 41, 6 situation CA, 7 IMPLAUDO N, 8 sector NEM, 9 area 4, 10 TotPago 0; then
            // emissao 11 and cadastro 12.
            var todos = new[] { c0, C(x => x.IDFILIAL = 2), C(x => x.IDCLIENTE = Cliente("OUTRO").IDCLIENTE), C(x => x.IDCONVENIO = 6), C(x => x.IDVENDEDOR = 8),
                C(x => x.CODPROTOCOLO = 41), C(x => x.SITUACAO = "CA"), C(x => x.IMPLAUDO = "N"), C(x => x.SETOR = "NEM"), C(x => x.IDAREA = 4), C(x => x.TotPago = 0) };
            var emissao = C(x => x.DTEMISSAO = new DateTime(2024, 6, 10));
            var cadastro = C(x => x.DTCADASTRO = new DateTime(2024, 7, 1));
            todos = todos.Concat(new[] { emissao, cadastro }).ToArray();

            List<int> Busca(string dtRef = "0", int filial = 0, int cliente = 0, int convenio = 0, string situacao = "T", int codProt = 0, int codCert = 0, int vendedor = 0,
                string publicado = "T", string setor = "T", int area = 0, bool soPagos = false)
            {
                var v = new List<object>();
                string f = LabCertificadoBo.MontaPesquisa(emp, filial, new DateTime(2024, 5, 1), new DateTime(2024, 5, 31), dtRef, cliente, convenio, situacao, codProt, codCert, vendedor, ref v, publicado, setor, area, soPagos);
                return LabCertificadoBo.GetAllByQuery(f, v, "IDCERTIFICADO").Select(x => x.IDCERTIFICADO).ToList();
            }
            List<int> Sem(params LabCERTIFICADO[] fora) => todos.Except(fora).Select(x => x.IDCERTIFICADO).ToList();

            Assert.Equal(Sem(cadastro), Busca("1"));
            Assert.Equal(Sem(), Busca("2"));
            // soPagos drops only the TotPago 0 row; emissao drops on the emission-date range.
            Assert.Equal(Sem(emissao, todos[10]), Busca(soPagos: true));
            // publicado "S" matches IMPLAUDO, and codProt matches the CODPROTOCOLO stored on the
            // certificate.
            Assert.Equal(new[] { c0.IDCERTIFICADO }, Busca(filial: 1, cliente: cli.IDCLIENTE, convenio: 5, situacao: "AT", codProt: 40, codCert: c0.CODCERTIFICADO.Value,
                vendedor: 9, publicado: "S", setor: "SEM", area: 3, soPagos: true));
            Assert.Equal(new[] { todos[4].IDCERTIFICADO }, Busca(codCert: todos[4].CODCERTIFICADO.Value));
        }

        [Fact]
        public void ResultadosProtocoloSetorNem_FiltraGrupoEOrdenaPorDescricao()
        {
            int emp = Banco.NovaEmpresa();
            var g1 = Grupo(emp);
            var g2 = Grupo(emp, "SOLOS");
            // Sample s holds g1 lines MELOIDOGYNE (order 2), HETERODERA (1) and TOTAL (4, formula
            // A+B), and g2 lines PRATYLENCHUS (0) and ARGILA (3, empty formula). AREIA sits on
            // another sample.
            var s = Amostra(emp, null, g1);
            var mel = Linha(s, Analise(emp, g1, "MELOIDOGYNE", 2));
            var het = Linha(s, Analise(emp, g1, "HETERODERA", 1));
            Linha(s, Analise(emp, g1, "TOTAL", 4, "A+B"));
            var pra = Linha(s, Analise(emp, g2, "PRATYLENCHUS", 0));
            var arg = Linha(s, Analise(emp, g2, "ARGILA", 3, ""));
            Linha(Amostra(emp, null, g1), Analise(emp, g1, "AREIA"));
            IEnumerable<int> L(params LabAMOSTRA1[] ls) => ls.Select(l => l.IDAMOSTRA1);
            List<int> Ids(string setor, int grupo) => LabAmostra1Bo.GetAllViewByAmostraProtocolo(s.IDAMOSTRA, setor, grupo).Select(l => l.IDAMOSTRA1).ToList();

            // For "NEM" the group narrows the lines and they sort by description: in g2, ARGILA
            // (order 3) comes before PRATYLENCHUS (0). TOTAL, which has a formula, never shows,
            // while an empty formula is kept.
            Assert.Equal(L(het, mel), Ids("NEM", g1.IDGRUPO));
            Assert.Equal(L(arg, pra), Ids("NEM", g2.IDGRUPO));
            Assert.Equal(L(arg, het, mel, pra), Ids("NEM", 0));
            // For "SEM" the group does not narrow the lines, and they come in print order 0, 1, 2,
            // 3.
            Assert.Equal(L(pra, het, mel, arg), Ids("SEM", g1.IDGRUPO));
        }

        [Fact]
        public void GetIdAmostraByCod_ZeroSemCorrespondencia()
        {
            int emp = Banco.NovaEmpresa();
            var g1 = Grupo(emp);
            var g2 = Grupo(emp, "SOLOS");
            // Both samples use the default key "2024", so they take codes 1 and 2 although their
            // groups differ.
            Amostra(emp, null, g1);
            var s2 = Amostra(emp, null, g2);
            Assert.Equal(s2.IDAMOSTRA, LabAmostraBo.GetIdAmostraByCod(emp, 2, 2024));
            Assert.Equal(s2.IDAMOSTRA, LabAmostraBo.GetIdAmostraByCod(emp, 2, 2024, g2.IDGRUPO));
            // Each miss (group, code, year or company) returns 0 rather than null.
            Assert.Equal(0, LabAmostraBo.GetIdAmostraByCod(emp, 2, 2024, g1.IDGRUPO));
            Assert.Equal(0, LabAmostraBo.GetIdAmostraByCod(emp, 3, 2024));
            Assert.Equal(0, LabAmostraBo.GetIdAmostraByCod(emp, 2, 2025));
            Assert.Equal(0, LabAmostraBo.GetIdAmostraByCod(Banco.NovaEmpresa(), 2, 2024));
        }
    }
}
