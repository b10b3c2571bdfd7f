using System;
using System.Collections.Generic;
using System.Linq;
using BusinessLab;
using DAO;
using Xunit;

namespace Tests
{
    public class CatalogoRegrasTests
    {
        [Fact]
        public void Validar_DescricaoDeTresRecusadaQuatroAceita()
        {
            var validacoes = new Dictionary<string, Func<string, List<string>>>
            {
                ["tabela"] = d => LabTabelaBo.Validar(new LabTABELA { DESCRICAO = d }),
                ["grupo"] = d => LabGrupoBo.Validar(new LabGRUPO { DESCRICAO = d }),
                ["subgrupo"] = d => LabSubGrupoBo.Validar(new LabSUBGRUPO { DESCRICAO = d }),
                ["convenio"] = d => LabConvenioBo.Validar(new LabCONVENIO { DESCRICAO = d }),
                ["analista"] = d => LabAnalistaBo.Validar(new LabANALISTA { NOME = d }),
                ["cultura"] = d => LabCulturaBo.Validar(new LabCULTURA { DESCRICAO = d }),
                ["especie"] = d => LabEspecieBo.Validar(new LabESPECIE { DESCRICAO = d }),
                ["analise"] = d => LabAnaliseBo.Validar(new LabANALISE { DESCRICAO = d }),
            };
            foreach (var v in validacoes)
                Assert.True(v.Value("abc").Count == 1, v.Key);
        }

        [Fact]
        public void GetAllViewByGrupo_DeixaForaAgrupadasEOutrosTipos()
        {
            int emp = Banco.NovaEmpresa();
            var grupo = new LabGRUPO { IDEMPRESA = emp, DESCRICAO = "SOLOS", SETOR = "Q", SITUACAO = "AT" };
            var outro = new LabGRUPO { IDEMPRESA = emp, DESCRICAO = "FOLHAS", SETOR = "Q", SITUACAO = "AT" };
            LabGrupoBo.Salvar(grupo);
            LabGrupoBo.Salvar(outro);
            LabANALISE Nova(string desc, string tipo, int idGrupo)
            {
                var a = new LabANALISE { IDEMPRESA = emp, DESCRICAO = desc, TIPOINFO = tipo, IDGRUPO = idGrupo };
                LabAnaliseBo.Salvar(a);
                return a;
            }
            var zinco = Nova("ZINCO", "E", grupo.IDGRUPO);
            var argila = Nova("ARGILA", "L", grupo.IDGRUPO);
            Nova("OBSERVACAO", "T", grupo.IDGRUPO);
            Nova("COBRE", "E", outro.IDGRUPO);
            var completa = Nova("COMPLETA", "E", grupo.IDGRUPO);
            var laudo = Nova("LAUDO", "L", grupo.IDGRUPO);
            LabAnaliseGrupoBo.Salvar(new LabANALISEGRUPO { IDANALISEPRINCIPAL = completa.IDANALISE, IDANALISE = zinco.IDANALISE });
            LabAnaliseGrupoBo.Salvar(new LabANALISEGRUPO { IDANALISEPRINCIPAL = laudo.IDANALISE, IDANALISE = argila.IDANALISE });

            Assert.Equal(new[] { "ARGILA", "ZINCO" }, LabAnaliseBo.GetAllViewByGrupo(grupo.IDGRUPO).Select(a => a.DESCRICAO));
            Assert.Equal(new[] { "COMPLETA", "LAUDO", "ARGILA", "OBSERVACAO", "ZINCO" }, LabAnaliseBo.GetAllByGrupo(grupo.IDGRUPO).Select(a => a.DESCRICAO));
        }

        [Fact]
        public void GetAllByValidade_EscolheSeloMaisRecenteDoGrupo()
        {
            int emp = Banco.NovaEmpresa();
            int grupo = 1, outroGrupo = 2;
            LabSELOS Novo(int dia, int idGrupo, int? diaFim = null)
            {
                var s = new LabSELOS { IDEMPRESA = emp, DESCRICAO = "SELO " + dia, DTVALIDADE_INICIO = new DateTime(2024, 3, dia), DTVALIDADE_FIM = new DateTime(2024, 3, diaFim ?? dia + 5), IDGRUPO = idGrupo };
                LabSelosBo.Salvar(s);
                return s;
            }
            var dia15 = Novo(15, grupo);
            var dia5 = Novo(5, grupo);
            var dia25 = Novo(25, grupo);
            var dia18 = Novo(18, outroGrupo, 19);
            var outraEmpresa = new LabSELOS { IDEMPRESA = Banco.NovaEmpresa(), DTVALIDADE_INICIO = new DateTime(2024, 3, 19), DTVALIDADE_FIM = new DateTime(2024, 3, 31), IDGRUPO = grupo };
            LabSelosBo.Salvar(outraEmpresa);

            Assert.Equal(dia15.IDSELO, LabSelosBo.GetAllByValidade(emp, new DateTime(2024, 3, 20), grupo).IDSELO);
            Assert.Equal(dia15.IDSELO, LabSelosBo.GetAllByValidade(emp, new DateTime(2024, 3, 15), grupo).IDSELO);
            Assert.Equal(dia18.IDSELO, LabSelosBo.GetAllByValidade(emp, new DateTime(2024, 3, 24), outroGrupo).IDSELO);
            Assert.Null(LabSelosBo.GetAllByValidade(emp, new DateTime(2024, 3, 4), grupo));

            // A forma de dois argumentos pede DataAtual entre o início e o fim, limites incluídos.
            Assert.Equal(dia15.IDSELO, LabSelosBo.GetAllByValidade(emp, new DateTime(2024, 3, 20)).IDSELO);
            Assert.Equal(dia5.IDSELO, LabSelosBo.GetAllByValidade(emp, new DateTime(2024, 3, 10)).IDSELO);
            Assert.Equal(dia25.IDSELO, LabSelosBo.GetAllByValidade(emp, new DateTime(2024, 3, 25)).IDSELO);
            Assert.Null(LabSelosBo.GetAllByValidade(emp, new DateTime(2024, 3, 24)));
        }
    }
}
