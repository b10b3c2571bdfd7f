/*
 * Checks that every catalog validator rejects a three-letter description and a null one. Each
 * dictionary entry wraps one Bo's Validar in a lambda that takes the text, so a single loop runs
 * the same two cases over all eight entities.
 */
using System;
using System.Collections.Generic;
using BusinessLab;
using DAO;
using Xunit;

namespace Tests
{
    public class CatalogoRegrasTests
    {
        [Fact]
        public void Validar_DescricaoDeTresOuNulaRecusada()
        {
            // The lambda puts the text into DESCRICAO for each entity, but into NOME for the
            // analyst, since that is the field its Validar is given.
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
            {
                // Exactly one message is required, so a validator that adds two messages for the
                // same input also fails. The key is the assertion message and names the entity
                // that failed.
                Assert.True(v.Value("abc").Count == 1, v.Key);
                Assert.True(v.Value(null).Count == 1, v.Key);
            }
        }
    }
}
