using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using BusinessAtivo;
using DAO;
using Xunit;

namespace Tests
{
    public class J09_PesquisaAtivoTests
    {
        [Fact]
        public void MontaPesquisa_TextoSituacaoTipo_FiltraEmMemoria()
        {
            var valores = new List<object>();
            string filtro = AtpAtivoBo.MontaPesquisa(7, 0, "FUR", 0, 0, 3, 0, 0, "AT", ref valores);

            Assert.Equal(new object[] { 7, "FUR", "FUR", "FUR", "AT", 3 }, valores.ToArray());
            var ativos = new List<ViewAtpAtivo>
            {
                new ViewAtpAtivo { IDATIVO = 1, IDEMPRESA = 7, DESCRICAO = "FURADEIRA", NUMPLACA = "", NUMSERIAL = "", SITUACAO = "AT", IDTIPOATIVO = 3 },
                new ViewAtpAtivo { IDATIVO = 2, IDEMPRESA = 7, DESCRICAO = "SERRA", NUMPLACA = "", NUMSERIAL = "FUR-9", SITUACAO = "AT", IDTIPOATIVO = 3 },
                new ViewAtpAtivo { IDATIVO = 3, IDEMPRESA = 7, DESCRICAO = "FURADEIRA", NUMPLACA = "", NUMSERIAL = "", SITUACAO = "IN", IDTIPOATIVO = 3 },
                new ViewAtpAtivo { IDATIVO = 4, IDEMPRESA = 7, DESCRICAO = "FURADEIRA", NUMPLACA = "", NUMSERIAL = "", SITUACAO = "AT", IDTIPOATIVO = 4 },
                new ViewAtpAtivo { IDATIVO = 5, IDEMPRESA = 8, DESCRICAO = "FURADEIRA", NUMPLACA = "", NUMSERIAL = "", SITUACAO = "AT", IDTIPOATIVO = 3 },
            };
            var achados = ativos.AsQueryable().Where(filtro, valores.ToArray()).Select(a => a.IDATIVO).ToList();
            Assert.Equal(new[] { 1, 2 }, achados);
        }
    }
}
