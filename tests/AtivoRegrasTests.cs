/*
 * Exercises edge rules of the asset, movement and transfer business classes against the database:
 * blank and missing fields in validation, unknown or absent authorization situations, null
 * arguments, receiving without moving assets, confirming a transfer with no destination, the local
 * 0 listing and situation T in search. Each test opens a fresh company through Banco.NovaEmpresa,
 * and the helpers save through the Bo classes and hand back the entity, whose generated keys the
 * tests then use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BusinessAtivo;
using DAO;
using Xunit;

namespace Tests
{
    public class AtivoRegrasTests
    {
        static ATPATIVO NovoAtivo(int emp, string descricao, int? equipe, string situacao = "AT")
        {
            var a = new ATPATIVO { IDEMPRESA = emp, DESCRICAO = descricao, IDEQUIPE = equipe, SITUACAO = situacao, NUMSERIAL = "", NUMPLACA = "" };
            AtpAtivoBo.Salvar(a);
            return a;
        }

        static ATPEQUIPE NovaEquipe(int emp, string descricao)
        {
            var e = new ATPEQUIPE { IDEMPRESA = emp, DESCRICAO = descricao };
            AtpEquipeBo.Salvar(e);
            return e;
        }

        static ATPMOV NovoMov(int emp, int? equipe = null, string situacao = "AB", string tipo = "EN")
        {
            var m = new ATPMOV { IDEMPRESA = emp, IDFILIAL = 1, TIPOMOV = tipo, DTEMISSAO = new DateTime(2024, 1, 15), SITUACAO = situacao, IDEQUIPE = equipe };
            AtpMovBo.Salvar(m);
            return m;
        }

        /// <summary>
        /// Reads the asset back from the database, so the team checked is the stored one and not
        /// the in-memory entity's.
        /// </summary>
        static int? Equipe(ATPATIVO a) => AtpAtivoBo.getByID(a.IDATIVO).IDEQUIPE;

        [Fact]
        public void Validar_ObjetoNuloECamposFaltando()
        {
            Assert.Equal(new[] { "Objeto nulo." }, AtpMovBo.Validar(null));
            // A blank TIPOMOV is expected to be reported like an unset one, and the names come
            // back in this fixed field order.
            Assert.Equal(new[] { "TIPOMOV", "IDEMPRESA", "IDFILIAL", "DTEMISSAO" }, AtpMovBo.Validar(new ATPMOV { TIPOMOV = " " }));
            Assert.Equal(new[] { "IDFILIAL" }, AtpMovBo.Validar(new ATPMOV { TIPOMOV = "EN", IDEMPRESA = 1, DTEMISSAO = DateTime.Today }));
            Assert.Equal(new[] { "Objeto nulo." }, AtpMovItemBo.Validar(null));
            // SITUACAO is filled but IDATIVO is -1, and both IDMOV and IDATIVO are expected as
            // missing.
            Assert.Equal(new[] { "IDMOV", "IDATIVO" }, AtpMovItemBo.Validar(new ATPMOVITEM { SITUACAO = "AB", IDATIVO = -1 }));
        }

        [Fact]
        public void Autorizar_SituacaoDesconhecidaViraAU_NotaNulaMantemObs()
        {
            int emp = Banco.NovaEmpresa();
            var mov = NovoMov(emp);

            // An unknown situation XX is expected to be stored as AU, and with no note OBS reads
            // back as an empty string.
            AtpMovBo.Autorizar(mov, 3, "XX");
            var lido = AtpMovBo.GetByID(mov.IDMOV);
            Assert.Equal(new object[] { "AU", 3, "" }, new object[] { lido.SITUACAO, lido.IDAUTORIZA, lido.OBS });

            AtpMovBo.Autorizar(mov, 4, "NE");
            // A null situation is also expected to give AU; the NE call before it had no note, so
            // only this note is appended, after a CRLF that appears even though OBS was empty.
            AtpMovBo.Autorizar(mov, 5, null, "LIBERADO");
            lido = AtpMovBo.GetByID(mov.IDMOV);
            Assert.Equal(new object[] { "AU", 5, "\r\nLIBERADO" }, new object[] { lido.SITUACAO, lido.IDAUTORIZA, lido.OBS });

            // Null movements are expected to be ignored without throwing, leaving the stored
            // situation unchanged.
            AtpMovBo.Autorizar(null, 6, "NE");
            AtpMovBo.Atender(null);
            AtpMovBo.Receber(null, 6);
            Assert.Equal("AU", AtpMovBo.GetByID(mov.IDMOV).SITUACAO);
        }

        [Fact]
        public void Receber_AtivosFicamOndeEstaoSalvoQuandoPedido()
        {
            int emp = Banco.NovaEmpresa();
            var origem = NovaEquipe(emp, "SEDE");
            var destino = NovaEquipe(emp, "OBRA");
            var a1 = NovoAtivo(emp, "SERRA", origem.IDEQUIPE);
            var a2 = NovoAtivo(emp, "BROCA", origem.IDEQUIPE);
            var comEquipe = NovoMov(emp, destino.IDEQUIPE);
            var semEquipe = NovoMov(emp);
            AtpMovItemBo.Salvar(new ATPMOVITEM { IDMOV = comEquipe.IDMOV, IDATIVO = a1.IDATIVO, SITUACAO = "PE" });
            AtpMovItemBo.Salvar(new ATPMOVITEM { IDMOV = semEquipe.IDMOV, IDATIVO = a2.IDATIVO, SITUACAO = "PE" });

            // Without the third argument, or with it on a movement that has no team, both assets
            // are expected to keep their origin team while every item still becomes AT.
            AtpMovBo.Receber(comEquipe, 9);
            AtpMovBo.Receber(semEquipe, 9, true);

            Assert.Equal(new int?[] { origem.IDEQUIPE, origem.IDEQUIPE }, new[] { Equipe(a1), Equipe(a2) });
            Assert.All(AtpMovItemBo.GetAllByMOV(comEquipe.IDMOV).Concat(AtpMovItemBo.GetAllByMOV(semEquipe.IDMOV)), i => Assert.Equal("AT", i.SITUACAO));
            Assert.False(AtpMovItemBo.ExisteEmAberto(comEquipe.IDMOV));
        }

        [Fact]
        public void Confirmar_SemDestinoLimpaEquipe()
        {
            int emp = Banco.NovaEmpresa();
            var ativo = NovoAtivo(emp, "SERRA", NovaEquipe(emp, "SEDE").IDEQUIPE);
            var transf = new ATPTRANSF { IDEMPRESA = emp, DTEMISSAO = DateTime.Today, SITUACAO = "AB" };
            AtpTransfBo.Salvar(transf);
            AtpTransfItemBo.Salvar(new ATPTRANSFITEM { IDTRANSF = transf.IDTRANSF, IDATIVO = ativo.IDATIVO }, transf);

            // The transfer has no IDLOCALDEST, so confirming it is expected to set the asset's
            // team to null and the transfer to AT.
            AtpTransfBo.Confirmar(transf);

            Assert.Null(Equipe(ativo));
            Assert.Equal("AT", AtpTransfBo.GetByID(transf.IDTRANSF).SITUACAO);
        }

        [Fact]
        public void GetAllViewByEmpresaAlfa_LocalZeroListaAtivosSemEquipe()
        {
            int emp = Banco.NovaEmpresa();
            var equipe = NovaEquipe(emp, "OBRA");
            // BROCA has team 0 and situation IN, TRATOR has no team, and ALICATE belongs to
            // another company; local 0 is expected to list the first two alphabetically, whatever
            // their situation.
            NovoAtivo(emp, "TRATOR", null);
            NovoAtivo(emp, "SERRA", equipe.IDEQUIPE);
            NovoAtivo(emp, "BROCA", 0, "IN");
            NovoAtivo(Banco.NovaEmpresa(), "ALICATE", null);

            Assert.Equal(new[] { "BROCA", "TRATOR" }, AtpAtivoBo.GetAllViewByEmpresaAlfa(emp, 0).Select(a => a.DESCRICAO));
        }

        [Fact]
        public void MontaPesquisa_TQualquerSituacao()
        {
            int emp = Banco.NovaEmpresa();
            NovoAtivo(emp, "SERRA", null, "AT");
            NovoAtivo(emp, "BROCA", null, "IN");

            var valores = new List<object>();
            // Situation T is expected to let both the AT and the IN asset through, ordered by
            // DESCRICAO.
            string filtro = AtpAtivoBo.MontaPesquisa(emp, 0, "", 0, 0, 0, 0, 0, "T", ref valores);
            Assert.Equal(new[] { "BROCA", "SERRA" }, AtpAtivoBo.GetAllByQuery(filtro, valores, "DESCRICAO").Select(a => a.DESCRICAO));
        }

        [Fact]
        public void GetClone_IdInexistenteDaNull()
        {
            // An id that does not exist is expected to give null instead of a clone.
            Assert.Null(AtpMovBo.GetClone(-1));
            Assert.Null(AtpTransfBo.GetClone(-1));
        }
    }
}
