/*
 * Runs the catalog Bo classes end to end. Each test saves rows, reads them back through list, view
 * and lookup methods, changes one with Alterar, and removes rows with Excluir or a bulk delete.
 * Every test takes a new company id from Banco.NovaEmpresa, so it expects the per-company code
 * numbers to start at 1 and the company lists to hold only its own rows. Salvar is expected to
 * fill the id of the object passed in, and later steps read that id. Assertions depend on the
 * state left by earlier steps in the same test, so the steps cannot be reordered freely.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BusinessLab;
using DAO;
using Xunit;

namespace Tests
{
    public class CatalogoTests
    {
        /// <summary>
        /// Saves an analysis and returns the same object, whose IDANALISE is filled by Salvar.
        /// TIPOINFO defaults to "E" and SITUACAO to "AT", and both are varied where a test needs
        /// rows that filters should drop.
        /// </summary>
        private static LabANALISE NovaAnalise(int emp, string desc, int? grupo = null, string tipo = "E", int? subGrupo = null, string situacao = "AT")
        {
            var a = new LabANALISE { IDEMPRESA = emp, DESCRICAO = desc, IDGRUPO = grupo, TIPOINFO = tipo, IDSUBGRUPO = subGrupo, SITUACAO = situacao };
            LabAnaliseBo.Salvar(a);
            return a;
        }

        /// <summary>
        /// Saves and returns a group. SETOR defaults to "S", and tests that check setor filters or
        /// ordering pass "Q" or "B" explicitly.
        /// </summary>
        private static LabGRUPO NovoGrupo(int emp, string desc, string setor = "S", string situacao = "AT")
        {
            var g = new LabGRUPO { IDEMPRESA = emp, DESCRICAO = desc, SETOR = setor, SITUACAO = situacao };
            LabGrupoBo.Salvar(g);
            return g;
        }

        [Fact]
        public void J19_Tabela_SalvarListarAlterarExcluir()
        {
            int emp = Banco.NovaEmpresa();
            var b = new LabTABELA { IDEMPRESA = emp, DESCRICAO = "VAREJO" };
            var a = new LabTABELA { IDEMPRESA = emp, DESCRICAO = "ATACADO" };
            Assert.Empty(LabTabelaBo.Validar(b));
            LabTabelaBo.Salvar(b);
            LabTabelaBo.Salvar(a);

            // CODTABELA is expected as 1 and 2 in save order. This holds only because emp has no
            // earlier rows.
            Assert.Equal(new int?[] { 1, 2 }, new[] { b.CODTABELA, a.CODTABELA });
            // The alphabetical list puts ATACADO first even though VAREJO was saved first.
            Assert.Equal(new[] { "ATACADO", "VAREJO" }, LabTabelaBo.GetAllByEmpresaAlfa(emp).Select(t => t.DESCRICAO));
            Assert.Equal(2, LabTabelaBo.GetAllByEmpresa(emp).Count);

            // The row is read back and then changed, rather than changing b, so Alterar is checked
            // on a loaded object.
            var lida = LabTabelaBo.getTabela(b.IDTABELA);
            lida.DESCRICAO = "BALCAO";
            LabTabelaBo.Alterar(lida);
            Assert.Equal("BALCAO", LabTabelaBo.getTabela(b.IDTABELA).DESCRICAO);

            // Only lida is deleted. The remaining list must still hold a, so the delete is
            // expected to touch a single row.
            LabTabelaBo.Excluir(lida);
            Assert.Equal(new[] { a.IDTABELA }, LabTabelaBo.GetAllByEmpresa(emp).Select(t => t.IDTABELA));
        }

        [Fact]
        public void J20_TabPreco_ListasPorAnaliseETabela_ExcluirAllByProducaoItem()
        {
            int emp = Banco.NovaEmpresa();
            var t1 = new LabTABELA { IDEMPRESA = emp, DESCRICAO = "VAREJO" };
            var t2 = new LabTABELA { IDEMPRESA = emp, DESCRICAO = "ATACADO" };
            LabTabelaBo.Salvar(t1);
            LabTabelaBo.Salvar(t2);
            var ph = NovaAnalise(emp, "PH AGUA");
            var boro = NovaAnalise(emp, "BORO");
            var p1 = new LabTABPRECO { IDANALISE = ph.IDANALISE, IDTABELA = t1.IDTABELA, VLRUNIT = 10.5m };
            var p2 = new LabTABPRECO { IDANALISE = ph.IDANALISE, IDTABELA = t2.IDTABELA, VLRUNIT = 8m };
            var p3 = new LabTABPRECO { IDANALISE = boro.IDANALISE, IDTABELA = t1.IDTABELA, VLRUNIT = 20m };
            // Three prices: PH has one in each table, and BORO has one only in the first table.
            // This gives each lookup below one row it should find and one it should skip.
            foreach (var p in new[] { p1, p2, p3 }) LabTabPrecoBo.Salvar(p);

            // Both PH prices come back in save order. The BORO price on the same table is left
            // out.
            Assert.Equal(new[] { p1.IDTABPRECO, p2.IDTABPRECO }, LabTabPrecoBo.GetAllByAnalise(ph.IDANALISE).Select(p => p.IDTABPRECO));
            var view = LabTabPrecoBo.GetAllViewByAnalise(ph.IDANALISE);
            // View rows carry the table description and come in save order, VAREJO before ATACADO,
            // not alphabetically.
            Assert.Equal(new[] { "VAREJO", "ATACADO" }, view.Select(v => v.DescTabela));
            Assert.Equal("PH AGUA", view[0].DescAnalise);
            var daTabela = LabTabPrecoBo.GetAllViewByTabela(t1.IDTABELA);
            Assert.Equal(new[] { p1.IDTABPRECO, p3.IDTABPRECO }, daTabela.Select(p => p.IDTABPRECO));
            Assert.Equal(new[] { "PH AGUA", "BORO" }, daTabela.Select(p => p.DescAnalise));
            // The lookup takes analysis id first, then table id, and finds the single row for that
            // pair.
            Assert.Equal(8m, LabTabPrecoBo.getByTabPreco(ph.IDANALISE, t2.IDTABELA).VLRUNIT);
            // BORO has no price in the second table, so the pair lookup returns null instead of
            // throwing.
            Assert.Null(LabTabPrecoBo.getByTabPreco(boro.IDANALISE, t2.IDTABELA));

            p2.VLRUNIT = 9.25m;
            LabTabPrecoBo.Alterar(p2);
            // Alterar is called with p2 itself, and GetByID reads the stored value 9.25 back.
            Assert.Equal(9.25m, LabTabPrecoBo.GetByID(p2.IDTABPRECO).VLRUNIT);
            LabTabPrecoBo.Excluir(p3);
            Assert.Null(LabTabPrecoBo.GetByID(p3.IDTABPRECO));

            // p3 was deleted above, so a new BORO price is saved. This gives the bulk delete a row
            // on another analysis that it must leave in place.
            LabTabPrecoBo.Salvar(p3 = new LabTABPRECO { IDANALISE = boro.IDANALISE, IDTABELA = t1.IDTABELA, VLRUNIT = 20m });
            // The bulk delete is keyed by analysis id. Only PH's two prices go, and the fresh BORO
            // row remains in the first table.
            LabTabPrecoBo.ExcluirAllByProducaoItem(ph.IDANALISE);
            Assert.Empty(LabTabPrecoBo.GetAllByAnalise(ph.IDANALISE));
            Assert.Equal(new[] { p3.IDTABPRECO }, LabTabPrecoBo.GetAllViewByTabela(t1.IDTABELA).Select(p => p.IDTABPRECO));
        }

        [Fact]
        public void J21_Grupo_SalvarListagensCloneAlterarExcluir()
        {
            int emp = Banco.NovaEmpresa();
            var solos = NovoGrupo(emp, "SOLOS", "Q");
            var fito = NovoGrupo(emp, "FITOSSANIDADE", "B");
            var adubo = NovoGrupo(emp, "ADUBOS", "Q", "IN");
            var bromato = NovoGrupo(emp, "BROMATOLOGIA", "Q");
            Assert.Empty(LabGrupoBo.Validar(solos));

            // The inactive ADUBOS group still gets a code, 3, so numbering counts every saved
            // group whatever its SITUACAO.
            Assert.Equal(new int?[] { 1, 2, 3, 4 }, new[] { solos.CODGRUPO, fito.CODGRUPO, adubo.CODGRUPO, bromato.CODGRUPO });
            // The expected order fits sorting by SETOR, then DESCRICAO. The only "B" group comes
            // first, then the three "Q" groups alphabetically, including the inactive one.
            Assert.Equal(new[] { "FITOSSANIDADE", "ADUBOS", "BROMATOLOGIA", "SOLOS" }, LabGrupoBo.GetAllByEmpresa(emp).Select(g => g.DESCRICAO));
            Assert.Equal(new[] { "ADUBOS", "BROMATOLOGIA", "FITOSSANIDADE", "SOLOS" }, LabGrupoBo.GetAllByEmpresaAlfa(emp).Select(g => g.DESCRICAO));
            // ADUBOS, saved with "IN", is left out, and the rest are alphabetical.
            Assert.Equal(new[] { "BROMATOLOGIA", "FITOSSANIDADE", "SOLOS" }, LabGrupoBo.GetAllByEmpresaAtivos(emp).Select(g => g.DESCRICAO));
            // The second argument narrows the list to SETOR "Q". FITOSSANIDADE ("B") drops out, as
            // does the inactive ADUBOS.
            Assert.Equal(new[] { "BROMATOLOGIA", "SOLOS" }, LabGrupoBo.GetAllByEmpresaAtivos(emp, "Q").Select(g => g.DESCRICAO));

            solos.PORTARIA = "PORTARIA 12";
            LabGrupoBo.Alterar(solos);
            // PORTARIA was not set at creation, so reading "PORTARIA 12" back shows that Alterar
            // stored the new field.
            Assert.Equal("PORTARIA 12", LabGrupoBo.getGrupo(solos.IDGRUPO).PORTARIA);

            // The clone is read from the stored row, so it includes the PORTARIA saved just above.
            var clone = LabGrupoBo.GetClone(solos.IDGRUPO);
            // IDGRUPO is zero, so saving the clone would add a new row rather than overwrite
            // SOLOS. Every other field, including CODGRUPO, is copied unchanged.
            Assert.Equal(0, clone.IDGRUPO);
            Assert.Equal(new object[] { "SOLOS", emp, 1, "Q", "AT", "PORTARIA 12" },
                new object[] { clone.DESCRICAO, clone.IDEMPRESA, clone.CODGRUPO, clone.SETOR, clone.SITUACAO, clone.PORTARIA });

            // Deleting the inactive group leaves the other three, so the count goes from 4 to 3.
            LabGrupoBo.Excluir(adubo);
            Assert.DoesNotContain(LabGrupoBo.GetAllByEmpresa(emp), g => g.IDGRUPO == adubo.IDGRUPO);
            Assert.Equal(3, LabGrupoBo.GetAllByEmpresa(emp).Count);
        }

        [Fact]
        public void J22_SubGrupo_SalvarListarAlterarExcluir()
        {
            int emp = Banco.NovaEmpresa();
            var m = new LabSUBGRUPO { IDEMPRESA = emp, DESCRICAO = "MICRONUTRIENTES" };
            var f = new LabSUBGRUPO { IDEMPRESA = emp, DESCRICAO = "FISICA" };
            Assert.Empty(LabSubGrupoBo.Validar(m));
            LabSubGrupoBo.Salvar(m);
            LabSubGrupoBo.Salvar(f);

            // Codes follow save order, so MICRONUTRIENTES gets 1 even though it sorts after
            // FISICA.
            Assert.Equal(new int?[] { 1, 2 }, new[] { m.CODSUBGRUPO, f.CODSUBGRUPO });
            Assert.Equal(new[] { "FISICA", "MICRONUTRIENTES" }, LabSubGrupoBo.GetAllByEmpresaAlfa(emp).Select(s => s.DESCRICAO));
            Assert.Equal(2, LabSubGrupoBo.GetAllByEmpresa(emp).Count);

            var lido = LabSubGrupoBo.getSubGrupo(m.IDSUBGRUPO);
            lido.DESCRICAO = "MACRONUTRIENTES";
            LabSubGrupoBo.Alterar(lido);
            Assert.Equal("MACRONUTRIENTES", LabSubGrupoBo.getSubGrupo(m.IDSUBGRUPO).DESCRICAO);

            LabSubGrupoBo.Excluir(lido);
            // After Excluir, the single-row lookup returns null rather than throwing.
            Assert.Null(LabSubGrupoBo.getSubGrupo(m.IDSUBGRUPO));
            Assert.Equal(new[] { f.IDSUBGRUPO }, LabSubGrupoBo.GetAllByEmpresa(emp).Select(s => s.IDSUBGRUPO));
        }

        [Fact]
        public void J23_Convenio_SalvarListagensAlterarExcluir()
        {
            int emp = Banco.NovaEmpresa();
            var u = new LabCONVENIO { IDEMPRESA = emp, DESCRICAO = "UNIMED", SITUACAO = "AT" };
            var c = new LabCONVENIO { IDEMPRESA = emp, DESCRICAO = "COOPERATIVA", SITUACAO = "IN" };
            var a = new LabCONVENIO { IDEMPRESA = emp, DESCRICAO = "ASSOCIACAO", SITUACAO = "AT" };
            Assert.Empty(LabConvenioBo.Validar(u));
            foreach (var x in new[] { u, c, a }) LabConvenioBo.Salvar(x);

            // Codes are given in save order, including to the "IN" convenio.
            Assert.Equal(new int?[] { 1, 2, 3 }, new[] { u.CODCONVENIO, c.CODCONVENIO, a.CODCONVENIO });
            // The ids are sorted before comparing, so only which rows come back is checked, not
            // the order GetAllByEmpresa uses.
            Assert.Equal(new[] { u.IDCONVENIO, c.IDCONVENIO, a.IDCONVENIO }, LabConvenioBo.GetAllByEmpresa(emp).Select(v => v.IDCONVENIO).OrderBy(i => i));
            Assert.Equal(new[] { "ASSOCIACAO", "COOPERATIVA", "UNIMED" }, LabConvenioBo.GetAllByEmpresaAlfa(emp).Select(v => v.DESCRICAO));
            // The "IN" row is left out, and the two "AT" rows come alphabetically.
            Assert.Equal(new[] { "ASSOCIACAO", "UNIMED" }, LabConvenioBo.GetAllByEmpresaAtivos(emp).Select(v => v.DESCRICAO));

            var lido = LabConvenioBo.getConvenio(c.IDCONVENIO);
            lido.SITUACAO = "AT";
            // Changing SITUACAO to "AT" through Alterar is enough to bring the row into the
            // filtered list, which goes from 2 to 3.
            LabConvenioBo.Alterar(lido);
            Assert.Equal(3, LabConvenioBo.GetAllByEmpresaAtivos(emp).Count);

            LabConvenioBo.Excluir(u);
            // The first saved convenio is gone, and the other two stay alphabetical.
            Assert.Equal(new[] { "ASSOCIACAO", "COOPERATIVA" }, LabConvenioBo.GetAllByEmpresaAlfa(emp).Select(v => v.DESCRICAO));
        }

        [Fact]
        public void J24_Analista_SalvarListarAlterarExcluir()
        {
            int emp = Banco.NovaEmpresa();
            // The analyst's name lives in NOME, not DESCRICAO, and the alphabetical list sorts on
            // it.
            var m = new LabANALISTA { IDEMPRESA = emp, NOME = "MARIA SOUZA" };
            var j = new LabANALISTA { IDEMPRESA = emp, NOME = "JOAO LIMA" };
            Assert.Empty(LabAnalistaBo.Validar(m));
            LabAnalistaBo.Salvar(m);
            LabAnalistaBo.Salvar(j);

            Assert.Equal(new int?[] { 1, 2 }, new[] { m.CODANALISTA, j.CODANALISTA });
            Assert.Equal(new[] { "JOAO LIMA", "MARIA SOUZA" }, LabAnalistaBo.GetAllByEmpresaAlfa(emp).Select(x => x.NOME));
            Assert.Equal(2, LabAnalistaBo.GetAllByEmpresa(emp).Count);

            var lido = LabAnalistaBo.getAnalista(j.IDANALISTA);
            lido.NOME = "PEDRO LIMA";
            LabAnalistaBo.Alterar(lido);
            Assert.Equal("PEDRO LIMA", LabAnalistaBo.getAnalista(j.IDANALISTA).NOME);

            LabAnalistaBo.Excluir(lido);
            // After Excluir, the lookup returns null, and only the other analyst remains in the
            // company list.
            Assert.Null(LabAnalistaBo.getAnalista(j.IDANALISTA));
            Assert.Equal(new[] { m.IDANALISTA }, LabAnalistaBo.GetAllByEmpresa(emp).Select(x => x.IDANALISTA));
        }

        [Fact]
        public void J25_Selos_SalvarListarValidadeAlterarExcluir()
        {
            int emp = Banco.NovaEmpresa();
            var grupo = NovoGrupo(emp, "SEMENTES");
            // The two seals share a group and cover back-to-back yearly ranges, so a date at the
            // edge of each range tests which one is chosen.
            var velho = new LabSELOS { IDEMPRESA = emp, DESCRICAO = "SELO 2023", DTVALIDADE_INICIO = new DateTime(2023, 1, 1), DTVALIDADE_FIM = new DateTime(2023, 12, 31), IDGRUPO = grupo.IDGRUPO };
            var novo = new LabSELOS { IDEMPRESA = emp, DESCRICAO = "SELO 2024", DTVALIDADE_INICIO = new DateTime(2024, 1, 1), DTVALIDADE_FIM = new DateTime(2024, 12, 31), IDGRUPO = grupo.IDGRUPO };
            Assert.Empty(LabSelosBo.Validar(novo));
            // The later seal is saved first, so it gets CODSELO 1, as checked below.
            LabSelosBo.Salvar(novo);
            LabSelosBo.Salvar(velho);
            // another company's seal, valid all along, is never picked
            LabSelosBo.Salvar(new LabSELOS { IDEMPRESA = Banco.NovaEmpresa(), DTVALIDADE_INICIO = new DateTime(2022, 1, 1), DTVALIDADE_FIM = new DateTime(2025, 12, 31), IDGRUPO = grupo.IDGRUPO });

            // Codes follow save order, not the validity dates. The seal saved under the other
            // company id does not take a number in emp's sequence.
            Assert.Equal(new int?[] { 1, 2 }, new[] { novo.CODSELO, velho.CODSELO });
            // Both the plain and the view lists sort by DESCRICAO and hold only emp's two seals.
            Assert.Equal(new[] { "SELO 2023", "SELO 2024" }, LabSelosBo.GetAllByEmpresaAlfa(emp).Select(s => s.DESCRICAO));
            Assert.Equal(new[] { "SELO 2023", "SELO 2024" }, LabSelosBo.GetAllByViewEmpresaAlfa(emp).Select(s => s.DESCRICAO));
            Assert.Equal(2, LabSelosBo.GetAllByEmpresa(emp).Count);

            // the two-argument form wants the date between start and end, both included
            Assert.Equal(velho.IDSELO, LabSelosBo.GetAllByValidade(emp, new DateTime(2023, 12, 31)).IDSELO);
            // The first day of the later range returns the later seal, so the start date is
            // inclusive.
            Assert.Equal(novo.IDSELO, LabSelosBo.GetAllByValidade(emp, new DateTime(2024, 1, 1)).IDSELO);
            // A date after both ranges end returns null, although the other company's seal still
            // covers it.
            Assert.Null(LabSelosBo.GetAllByValidade(emp, new DateTime(2025, 6, 1)));
            // the group form takes the group's latest start on or before the date, whatever the end
            Assert.Equal(novo.IDSELO, LabSelosBo.GetAllByValidade(emp, new DateTime(2025, 6, 1), grupo.IDGRUPO).IDSELO);
            // A date before the start of every seal in the group returns null.
            Assert.Null(LabSelosBo.GetAllByValidade(emp, new DateTime(2022, 12, 31), grupo.IDGRUPO));
            // A new group with no seals returns null, even though the date is covered by this
            // company's seals in the other group.
            Assert.Null(LabSelosBo.GetAllByValidade(emp, new DateTime(2025, 6, 1), NovoGrupo(emp, "SOLOS").IDGRUPO));

            var lido = LabSelosBo.getSelos(velho.IDSELO);
            lido.DTVALIDADE_FIM = new DateTime(2023, 6, 30);
            LabSelosBo.Alterar(lido);
            // Once the earlier seal's end is moved back, a date just after its new end falls in
            // neither range. The later seal has not started yet, so the two-argument form returns
            // null.
            Assert.Null(LabSelosBo.GetAllByValidade(emp, new DateTime(2023, 7, 1)));

            LabSelosBo.Excluir(lido);
            Assert.Null(LabSelosBo.getSelos(velho.IDSELO));
            // Only the later seal remains in the company list.
            Assert.Equal(new[] { novo.IDSELO }, LabSelosBo.GetAllByEmpresa(emp).Select(s => s.IDSELO));
        }

        [Fact]
        public void J26_Cultura_SalvarListarAlterarExcluir()
        {
            int emp = Banco.NovaEmpresa();
            var s = new LabCULTURA { IDEMPRESA = emp, DESCRICAO = "SOJA" };
            // The description contains a non-ASCII letter. The checks below expect it stored and
            // compared unchanged.
            var m = new LabCULTURA { IDEMPRESA = emp, DESCRICAO = "FEIJÃO" };
            Assert.Empty(LabCulturaBo.Validar(s));
            LabCulturaBo.Salvar(s);
            LabCulturaBo.Salvar(m);

            Assert.Equal(new int?[] { 1, 2 }, new[] { s.CODCULTURA, m.CODCULTURA });
            // FEIJÃO sorts before SOJA. Its accented letter comes after the first character, so
            // the order is fixed by F and S.
            Assert.Equal(new[] { "FEIJÃO", "SOJA" }, LabCulturaBo.GetAllByEmpresaAlfa(emp).Select(c => c.DESCRICAO));
            Assert.Equal(2, LabCulturaBo.GetAllByEmpresa(emp).Count);

            // Alterar is applied to a loaded copy, and the longer name is read back through a
            // second lookup.
            var lida = LabCulturaBo.getCultura(m.IDCULTURA);
            lida.DESCRICAO = "FEIJÃO CARIOCA";
            LabCulturaBo.Alterar(lida);
            Assert.Equal("FEIJÃO CARIOCA", LabCulturaBo.getCultura(m.IDCULTURA).DESCRICAO);

            LabCulturaBo.Excluir(lida);
            Assert.Equal(new[] { s.IDCULTURA }, LabCulturaBo.GetAllByEmpresa(emp).Select(c => c.IDCULTURA));
        }

        [Fact]
        public void J27_Especie_SalvarListarAlterarExcluir()
        {
            int emp = Banco.NovaEmpresa();
            var t = new LabESPECIE { IDEMPRESA = emp, DESCRICAO = "TRIGO" };
            var a = new LabESPECIE { IDEMPRESA = emp, DESCRICAO = "AVEIA" };
            Assert.Empty(LabEspecieBo.Validar(t));
            LabEspecieBo.Salvar(t);
            LabEspecieBo.Salvar(a);

            // Codes follow save order, so TRIGO is 1 although AVEIA sorts first.
            Assert.Equal(new int?[] { 1, 2 }, new[] { t.CODESPECIE, a.CODESPECIE });
            Assert.Equal(new[] { "AVEIA", "TRIGO" }, LabEspecieBo.GetAllByEmpresaAlfa(emp).Select(e => e.DESCRICAO));
            Assert.Equal(2, LabEspecieBo.GetAllByEmpresa(emp).Count);

            var lida = LabEspecieBo.getEspecie(a.IDESPECIE);
            lida.DESCRICAO = "AVEIA PRETA";
            LabEspecieBo.Alterar(lida);
            Assert.Equal("AVEIA PRETA", LabEspecieBo.getEspecie(a.IDESPECIE).DESCRICAO);

            // Deleting the loaded copy removes the stored row, leaving only TRIGO in the company
            // list.
            LabEspecieBo.Excluir(lida);
            Assert.Equal(new[] { t.IDESPECIE }, LabEspecieBo.GetAllByEmpresa(emp).Select(e => e.IDESPECIE));
        }

        [Fact]
        public void J28_EspecieDenomina_ListarAlterarExcluirAllByEspecie()
        {
            int emp = Banco.NovaEmpresa();
            var soja = new LabESPECIE { IDEMPRESA = emp, DESCRICAO = "SOJA" };
            var milho = new LabESPECIE { IDEMPRESA = emp, DESCRICAO = "MILHO" };
            LabEspecieBo.Salvar(soja);
            LabEspecieBo.Salvar(milho);
            // Two names belong to one species and one to the other, so the bulk delete below has a
            // row it must keep.
            var d1 = new LabESPECIEDENOMINA { IDESPECIE = soja.IDESPECIE, DESCRICAO = "GLYCINE MAX" };
            var d2 = new LabESPECIEDENOMINA { IDESPECIE = soja.IDESPECIE, DESCRICAO = "FEIJAO SOJA" };
            var d3 = new LabESPECIEDENOMINA { IDESPECIE = milho.IDESPECIE, DESCRICAO = "ZEA MAYS" };
            foreach (var d in new[] { d1, d2, d3 }) LabEspecieDenominaBo.Salvar(d);

            // Names come back in save order, not alphabetically, and only for the species asked
            // for.
            Assert.Equal(new[] { "GLYCINE MAX", "FEIJAO SOJA" }, LabEspecieDenominaBo.GetAllByEspcie(soja.IDESPECIE).Select(d => d.DESCRICAO));
            d2.DESCRICAO = "SOJA COMUM";
            LabEspecieDenominaBo.Alterar(d2);
            // d2 itself is changed and saved, and GetByID reads the new text back.
            Assert.Equal("SOJA COMUM", LabEspecieDenominaBo.GetByID(d2.IDESPECIEDENOMINA).DESCRICAO);
            LabEspecieDenominaBo.Excluir(d1);
            Assert.Equal(new[] { d2.IDESPECIEDENOMINA }, LabEspecieDenominaBo.GetAllByEspcie(soja.IDESPECIE).Select(d => d.IDESPECIEDENOMINA));

            // The bulk delete is keyed by species id. It empties SOJA's list and leaves MILHO's
            // one name untouched.
            LabEspecieDenominaBo.ExcluirAllByEspecie(soja.IDESPECIE);
            Assert.Empty(LabEspecieDenominaBo.GetAllByEspcie(soja.IDESPECIE));
            Assert.Equal(new[] { d3.IDESPECIEDENOMINA }, LabEspecieDenominaBo.GetAllByEspcie(milho.IDESPECIE).Select(d => d.IDESPECIEDENOMINA));
        }

        [Fact]
        public void J29_Analise_SalvarViewListagensCloneAlterarExcluir()
        {
            int emp = Banco.NovaEmpresa();
            var grupo = NovoGrupo(emp, "SOLOS", "Q");
            var sub = new LabSUBGRUPO { IDEMPRESA = emp, DESCRICAO = "MACRO" };
            LabSubGrupoBo.Salvar(sub);
            // Only PH gets a subgroup, so the view's subgroup description can be checked on it.
            var ph = NovaAnalise(emp, "PH", grupo.IDGRUPO, "E", sub.IDSUBGRUPO);
            var completa = NovaAnalise(emp, "COMPLETA", grupo.IDGRUPO);
            var argila = NovaAnalise(emp, "ARGILA", grupo.IDGRUPO, "L");
            var fora = NovaAnalise(emp, "FORA DO GRUPO");
            // A fifth analysis of TIPOINFO "T" in the group tests that the view list drops types
            // other than "E" and "L".
            NovaAnalise(emp, "OBSERVACAO", grupo.IDGRUPO, "T");
            Assert.Empty(LabAnaliseBo.Validar(completa));
            // This row makes COMPLETA the principal analysis with PH as its member. That is why
            // COMPLETA is missing from the view list below.
            LabAnaliseGrupoBo.Salvar(new LabANALISEGRUPO { IDANALISEPRINCIPAL = completa.IDANALISE, IDANALISE = ph.IDANALISE });

            // The first four get codes 1 to 4 in save order. The group-less analysis still takes
            // code 4.
            Assert.Equal(new int?[] { 1, 2, 3, 4 }, new[] { ph.CODANALISE, completa.CODANALISE, argila.CODANALISE, fora.CODANALISE });
            var v = LabAnaliseBo.getViewANALISE(ph.IDANALISE);
            // The view joins the group's description and SETOR and the subgroup's description. It
            // also reports AGRUPADO "N" for PH, although PH is listed as a member in the grouping
            // row.
            Assert.Equal(new object[] { "SOLOS", "MACRO", "Q", "N", 1 }, new object[] { v.DescGrupo, v.DescSubGrupo, v.SETOR, v.AGRUPADO, v.CODANALISE });
            // Every analysis of the group comes back whatever its TIPOINFO, and the one without a
            // group is absent. The expected order is neither save order nor alphabetical.
            Assert.Equal(new[] { "COMPLETA", "ARGILA", "OBSERVACAO", "PH" }, LabAnaliseBo.GetAllByGrupo(grupo.IDGRUPO).Select(a => a.DESCRICAO));
            // only TIPOINFO "E" and "L", and no analysis that groups others
            Assert.Equal(new[] { "ARGILA", "PH" }, LabAnaliseBo.GetAllViewByGrupo(grupo.IDGRUPO).Select(a => a.DESCRICAO));
            // The company list includes the analysis without a group and sorts all five by
            // DESCRICAO.
            Assert.Equal(new[] { "ARGILA", "COMPLETA", "FORA DO GRUPO", "OBSERVACAO", "PH" }, LabAnaliseBo.GetAllByEmpresaAlfa(emp).Select(a => a.DESCRICAO));
            Assert.Equal(5, LabAnaliseBo.GetAllByEmpresa(emp).Count);

            ph.METODOLOGIA = "POTENCIOMETRIA";
            // A value with four decimal places checks that precision survives Alterar and the
            // clone below.
            ph.VLRMINIMO = 0.0025m;
            LabAnaliseBo.Alterar(ph);
            var clone = LabAnaliseBo.GetClone(ph.IDANALISE);
            // IDANALISE is zero, so the clone is not tied to the stored row. CODANALISE, group,
            // subgroup and the fields just altered are copied.
            Assert.Equal(0, clone.IDANALISE);
            Assert.Equal(new object[] { "PH", emp, 1, grupo.IDGRUPO, sub.IDSUBGRUPO, "E", "POTENCIOMETRIA", 0.0025m },
                new object[] { clone.DESCRICAO, clone.IDEMPRESA, clone.CODANALISE, clone.IDGRUPO, clone.IDSUBGRUPO, clone.TIPOINFO, clone.METODOLOGIA, clone.VLRMINIMO });

            LabAnaliseBo.Excluir(fora);
            // Deleting the group-less analysis makes its lookup return null, while PH is still
            // found.
            Assert.Null(LabAnaliseBo.getANALISE(fora.IDANALISE));
            Assert.Equal("PH", LabAnaliseBo.getANALISE(ph.IDANALISE).DESCRICAO);
        }

        [Fact]
        public void J30_Analise_MontaPesquisaGetAllByQuery()
        {
            int emp = Banco.NovaEmpresa();
            var solos = NovoGrupo(emp, "SOLOS", "Q");
            var fito = NovoGrupo(emp, "FITOSSANIDADE", "B");
            var sub = new LabSUBGRUPO { IDEMPRESA = emp, DESCRICAO = "MACRO" };
            LabSubGrupoBo.Salvar(sub);
            var ph = NovaAnalise(emp, "PH", solos.IDGRUPO, "E", sub.IDSUBGRUPO);
            var argila = NovaAnalise(emp, "ARGILA", solos.IDGRUPO, "L", sub.IDSUBGRUPO);
            var boro = NovaAnalise(emp, "BORO", solos.IDGRUPO, "E", sub.IDSUBGRUPO, "IN");
            var fungo = NovaAnalise(emp, "FUNGOS", fito.IDGRUPO, "E");
            // A PH under another company, with the same group and subgroup, must never appear in
            // any search below, since the filter always includes emp.
            NovaAnalise(Banco.NovaEmpresa(), "PH", solos.IDGRUPO, "E", sub.IDSUBGRUPO);

            // MontaPesquisa returns a filter text and fills valores through ref with the values it
            // refers to. GetAllByQuery needs both, and orders by DESCRICAO. A new list is made for
            // each call so no values carry over between searches.
            List<int> Pesquisa(int grupo, int subGrupo, string tipo, string situacao, string setor = "T")
            {
                var valores = new List<object>();
                string filtro = LabAnaliseBo.MontaPesquisa(emp, grupo, subGrupo, tipo, situacao, ref valores, setor);
                return LabAnaliseBo.GetAllByQuery(filtro, valores, "DESCRICAO").Select(a => a.IDANALISE).ToList();
            }

            // Group and subgroup 0 with "T" for type, situation and setor apply no filter beyond
            // the company. This returns all four analyses alphabetically, including the "IN" one.
            Assert.Equal(new[] { argila.IDANALISE, boro.IDANALISE, fungo.IDANALISE, ph.IDANALISE }, Pesquisa(0, 0, "T", "T"));
            // Filtering on group and subgroup drops FUNGOS, which belongs to the other group and
            // has no subgroup.
            Assert.Equal(new[] { argila.IDANALISE, boro.IDANALISE, ph.IDANALISE }, Pesquisa(solos.IDGRUPO, sub.IDSUBGRUPO, "T", "T"));
            // Subgroup 0 leaves it unfiltered. Type "E" drops ARGILA ("L"), and situation "AT"
            // drops BORO ("IN"), leaving only PH.
            Assert.Equal(new[] { ph.IDANALISE }, Pesquisa(solos.IDGRUPO, 0, "E", "AT"));
            // Setor "B" matches only the group FUNGOS belongs to, so it is the single result.
            Assert.Equal(new[] { fungo.IDANALISE }, Pesquisa(0, 0, "T", "T", "B"));
        }

        [Fact]
        public void J31_AnaliseComp_ViewListaExcluirByProduto()
        {
            int emp = Banco.NovaEmpresa();
            var ph = NovaAnalise(emp, "PH");
            var boro = NovaAnalise(emp, "BORO");
            // IDINSUMO values are bare numbers with no insumo rows behind them, and the component
            // calls below are expected to accept them.
            var c1 = new LabANALISECOMP { IDANALISE = ph.IDANALISE, IDINSUMO = 30, QTDE = 1.2345m };
            var c2 = new LabANALISECOMP { IDANALISE = ph.IDANALISE, IDINSUMO = 10, QTDE = 2m };
            var c3 = new LabANALISECOMP { IDANALISE = boro.IDANALISE, IDINSUMO = 10, QTDE = 3m };
            foreach (var c in new[] { c1, c2, c3 }) LabAnaliseCompBo.Salvar(c);

            // c2 comes before c1 although it was saved later. This fits ordering by IDINSUMO, 10
            // before 30.
            Assert.Equal(new[] { c2.IDANALISECOMP, c1.IDANALISECOMP }, LabAnaliseCompBo.GetAllByAnaliseView(ph.IDANALISE).Select(c => c.IDANALISECOMP));
            var v = LabAnaliseCompBo.GetByViewID(c1.IDANALISECOMP);
            // The view adds the analysis description and keeps QTDE with its four decimal places.
            Assert.Equal(new object[] { "PH", 30, 1.2345m }, new object[] { v.DescAnalise, v.IDINSUMO, v.QTDE });
            c1.QTDE = 4m;
            LabAnaliseCompBo.Alterar(c1);
            Assert.Equal(4m, LabAnaliseCompBo.GetByID(c1.IDANALISECOMP).QTDE);
            LabAnaliseCompBo.Excluir(c2);
            Assert.Null(LabAnaliseCompBo.GetByID(c2.IDANALISECOMP));

            // ExcluirByProduto takes an analysis id, removes PH's remaining component, and leaves
            // BORO's one row.
            LabAnaliseCompBo.ExcluirByProduto(ph.IDANALISE);
            Assert.Empty(LabAnaliseCompBo.GetAllByAnaliseView(ph.IDANALISE));
            Assert.Equal(new[] { c3.IDANALISECOMP }, LabAnaliseCompBo.GetAllByAnaliseView(boro.IDANALISE).Select(c => c.IDANALISECOMP));
        }

        [Fact]
        public void J32_AnaliseGrupo_ViewListaExcluirAllByAnalise()
        {
            int emp = Banco.NovaEmpresa();
            var completa = NovaAnalise(emp, "COMPLETA");
            var basica = NovaAnalise(emp, "BASICA");
            var ph = NovaAnalise(emp, "PH");
            var boro = NovaAnalise(emp, "BORO");
            // COMPLETA groups PH and BORO, and BASICA groups PH too, so PH is a member under two
            // principals.
            var g1 = new LabANALISEGRUPO { IDANALISEPRINCIPAL = completa.IDANALISE, IDANALISE = ph.IDANALISE };
            var g2 = new LabANALISEGRUPO { IDANALISEPRINCIPAL = completa.IDANALISE, IDANALISE = boro.IDANALISE };
            var g3 = new LabANALISEGRUPO { IDANALISEPRINCIPAL = basica.IDANALISE, IDANALISE = ph.IDANALISE };
            foreach (var g in new[] { g1, g2, g3 }) LabAnaliseGrupoBo.Salvar(g);

            var view = LabAnaliseGrupoBo.GetAllViewByAnalise(completa.IDANALISE);
            Assert.Equal(new[] { "PH", "BORO" }, view.Select(g => g.DescAnalise));
            // The view's CODANALISE is the member's code (PH 3, BORO 4), not the principal's code
            // 1.
            Assert.Equal(new int?[] { 3, 4 }, view.Select(g => g.CODANALISE));
            Assert.Equal(new[] { g1.IDANALISEGRUPO, g2.IDANALISEGRUPO }, LabAnaliseGrupoBo.GetAllByAnalise(completa.IDANALISE).Select(g => g.IDANALISEGRUPO));
            // Alterar can move a grouping row to another member. BASICA now holds BORO in place of
            // PH.
            g3.IDANALISE = boro.IDANALISE;
            LabAnaliseGrupoBo.Alterar(g3);
            Assert.Equal(boro.IDANALISE, LabAnaliseGrupoBo.GetByID(g3.IDANALISEGRUPO).IDANALISE);
            LabAnaliseGrupoBo.Excluir(g2);
            Assert.Null(LabAnaliseGrupoBo.GetByID(g2.IDANALISEGRUPO));

            // The bulk delete is keyed by the principal id. COMPLETA's rows go, and BASICA's row
            // stays even though it holds BORO, a member COMPLETA had.
            LabAnaliseGrupoBo.ExcluirAllByAnalise(completa.IDANALISE);
            Assert.Empty(LabAnaliseGrupoBo.GetAllViewByAnalise(completa.IDANALISE));
            Assert.Equal(new[] { g3.IDANALISEGRUPO }, LabAnaliseGrupoBo.GetAllViewByAnalise(basica.IDANALISE).Select(g => g.IDANALISEGRUPO));
        }

        [Fact]
        public void J33_AnaliseNivel_ViewListaExcluirAllByAnalise()
        {
            int emp = Banco.NovaEmpresa();
            var ph = NovaAnalise(emp, "PH");
            var boro = NovaAnalise(emp, "BORO");
            // The two levels touch at 5, with the higher one starting just above it. The
            // four-place start checks decimal precision.
            var baixo = new LabANALISENIVEL { IDANALISE = ph.IDANALISE, DESCRICAO = "BAIXO", VLRINICIAL = 0m, VLRFINAL = 5m };
            var alto = new LabANALISENIVEL { IDANALISE = ph.IDANALISE, DESCRICAO = "ALTO", VLRINICIAL = 5.0125m, VLRFINAL = 14m };
            var outro = new LabANALISENIVEL { IDANALISE = boro.IDANALISE, DESCRICAO = "MEDIO", VLRINICIAL = 1m, VLRFINAL = 2m };
            foreach (var n in new[] { baixo, alto, outro }) LabAnaliseNivelBo.Salvar(n);

            var v = LabAnaliseNivelBo.GetViewByID(alto.IDANALISENIVEL);
            // The view adds the analysis description and returns both limits unchanged.
            Assert.Equal(new object[] { "PH", "ALTO", 5.0125m, 14m }, new object[] { v.DescAnalise, v.DESCRICAO, v.VLRINICIAL, v.VLRFINAL });
            // The ids are sorted descending before comparing, so only membership is checked. The
            // expected order assumes ids grow in save order.
            Assert.Equal(new[] { alto.IDANALISENIVEL, baixo.IDANALISENIVEL }, LabAnaliseNivelBo.GetAllViewByAnalise(ph.IDANALISE).Select(n => n.IDANALISENIVEL).OrderByDescending(i => i));
            baixo.VLRFINAL = 5.5m;
            LabAnaliseNivelBo.Alterar(baixo);
            Assert.Equal(5.5m, LabAnaliseNivelBo.GetByID(baixo.IDANALISENIVEL).VLRFINAL);
            LabAnaliseNivelBo.Excluir(baixo);
            Assert.Null(LabAnaliseNivelBo.GetByID(baixo.IDANALISENIVEL));

            // After the single delete, the bulk delete removes PH's remaining level. BORO's level
            // is left.
            LabAnaliseNivelBo.ExcluirAllByAnalise(ph.IDANALISE);
            Assert.Empty(LabAnaliseNivelBo.GetAllViewByAnalise(ph.IDANALISE));
            Assert.Equal(new[] { outro.IDANALISENIVEL }, LabAnaliseNivelBo.GetAllViewByAnalise(boro.IDANALISE).Select(n => n.IDANALISENIVEL));
        }

        [Fact]
        public void J34_CulturaAnalise_ViewListaExcluirAllByCultura()
        {
            int emp = Banco.NovaEmpresa();
            var soja = new LabCULTURA { IDEMPRESA = emp, DESCRICAO = "SOJA" };
            var milho = new LabCULTURA { IDEMPRESA = emp, DESCRICAO = "MILHO" };
            LabCulturaBo.Salvar(soja);
            LabCulturaBo.Salvar(milho);
            var ph = NovaAnalise(emp, "PH");
            var boro = NovaAnalise(emp, "BORO");
            // MINIMO and MAXIMO are strings with a comma as decimal mark, so they are stored and
            // compared as text, not numbers.
            var l1 = new LabCULTURAANALISE { IDANALISE = ph.IDANALISE, IDCULTURA = soja.IDCULTURA, MINIMO = "5,5", MAXIMO = "6,5" };
            var l2 = new LabCULTURAANALISE { IDANALISE = ph.IDANALISE, IDCULTURA = milho.IDCULTURA, MINIMO = "5,0", MAXIMO = "6,0" };
            var l3 = new LabCULTURAANALISE { IDANALISE = boro.IDANALISE, IDCULTURA = soja.IDCULTURA, MINIMO = "0,3", MAXIMO = "0,6" };
            foreach (var l in new[] { l1, l2, l3 }) LabCulturaAnaliseBo.Salvar(l);

            var view = LabCulturaAnaliseBo.GetAllViewByAnalise(ph.IDANALISE);
            // The view's DESCRICAO is the culture's description, sorted alphabetically. MINIMO
            // follows each row, so MILHO's value comes first.
            Assert.Equal(new[] { "MILHO", "SOJA" }, view.Select(l => l.DESCRICAO));
            Assert.Equal(new[] { "5,0", "5,5" }, view.Select(l => l.MINIMO));
            l2.MAXIMO = "7,0";
            LabCulturaAnaliseBo.Alterar(l2);
            // The id field for this entity is IDCULTURAGRUPO, and GetByID takes it.
            Assert.Equal("7,0", LabCulturaAnaliseBo.GetByID(l2.IDCULTURAGRUPO).MAXIMO);

            // The bulk delete is keyed by culture. It removes SOJA's links under both analyses,
            // leaving only MILHO's link to PH.
            LabCulturaAnaliseBo.ExcluirAllByCultura(soja.IDCULTURA);
            Assert.Equal(new[] { l2.IDCULTURAGRUPO }, LabCulturaAnaliseBo.GetAllViewByAnalise(ph.IDANALISE).Select(l => l.IDCULTURAGRUPO));
            Assert.Empty(LabCulturaAnaliseBo.GetAllViewByAnalise(boro.IDANALISE));
            LabCulturaAnaliseBo.Excluir(l2);
            Assert.Null(LabCulturaAnaliseBo.GetByID(l2.IDCULTURAGRUPO));
        }
    }
}
