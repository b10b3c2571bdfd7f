/*
 * Walks each asset business class through save, read, list, change and delete against the
 * database, then the movement and transfer workflows and their searches. Every test opens its own
 * company with Banco.NovaEmpresa, so the expected per-company codes start at 1 and listings see
 * only that test's rows; a second company is sometimes added just to show filtering by company.
 * The helpers fill the required fields, save through the Bo class and return the entity carrying
 * its generated id, which later calls use. Agora checks the timestamps the business calls are
 * expected to stamp with the current time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BusinessAtivo;
using DAO;
using Xunit;

namespace Tests
{
    public class AtivoTests
    {
        /// <summary>
        /// Defaults give an active asset in filial 1 with empty serial and plate and no team, type,
        /// brand, state or vehicle; named arguments override one field at a time.
        /// </summary>
        static ATPATIVO NovoAtivo(int emp, string descricao, string situacao = "AT", int? equipe = null, int? filial = 1,
            string serial = "", string placa = "", int? tipo = null, int? marca = null, int? estado = null, int? veiculo = null)
        {
            var a = new ATPATIVO { IDEMPRESA = emp, DESCRICAO = descricao, SITUACAO = situacao, IDEQUIPE = equipe, IDFILIAL = filial,
                NUMSERIAL = serial, NUMPLACA = placa, IDTIPOATIVO = tipo, IDMARCA = marca, IDESTADO = estado, IDVEICULO = veiculo };
            AtpAtivoBo.Salvar(a);
            return a;
        }

        static ATPEQUIPE NovaEquipe(int emp, string descricao, int? pai = null, int? filial = 1)
        {
            var e = new ATPEQUIPE { IDEMPRESA = emp, DESCRICAO = descricao, IDPAI = pai, IDFILIAL = filial };
            AtpEquipeBo.Salvar(e);
            return e;
        }

        /// <summary>
        /// Defaults give an open EN movement in filial 1 with no team, requester, event or note.
        /// </summary>
        static ATPMOV NovoMov(int emp, DateTime emissao, string tipo = "EN", string situacao = "AB", int? equipe = null,
            int? filial = 1, int? solicitante = null, int? evento = null, string obs = null)
        {
            var m = new ATPMOV { IDEMPRESA = emp, DTEMISSAO = emissao, TIPOMOV = tipo, SITUACAO = situacao, IDEQUIPE = equipe,
                IDFILIAL = filial, IDSOLICITANTE = solicitante, IDEVENTO = evento, OBS = obs };
            AtpMovBo.Salvar(m);
            return m;
        }

        /// <summary>
        /// Defaults give an open AB transfer in filial 1 with no destination or employee.
        /// </summary>
        static ATPTRANSF NovaTransf(int emp, DateTime emissao, string situacao = "AB", int? destino = null, int? filial = 1, int? func = null)
        {
            var t = new ATPTRANSF { IDEMPRESA = emp, DTEMISSAO = emissao, SITUACAO = situacao, IDLOCALDEST = destino, IDFILIAL = filial, IDFUNC = func };
            AtpTransfBo.Salvar(t);
            return t;
        }

        /// <summary>
        /// Accepts any time within ten minutes either side of now, so the check does not depend on
        /// exactly when in the run the stamp was taken.
        /// </summary>
        static void Agora(DateTime? data) => Assert.True(data.HasValue && Math.Abs((data.Value - DateTime.Now).TotalMinutes) < 10, "data " + data);

        [Fact]
        public void J01_Tipo_SalvarListarAlterarExcluir()
        {
            int emp = Banco.NovaEmpresa();
            var b = new ATPTIPO { IDEMPRESA = emp, DESCRICAO = "VEICULO" };
            var a = new ATPTIPO { IDEMPRESA = emp, DESCRICAO = "FERRAMENTA" };
            AtpTipoBo.Salvar(b);
            AtpTipoBo.Salvar(a);

            // Ids are sorted before comparing, so listing order is not part of this expectation;
            // putting b first relies on ids growing in save order.
            Assert.Equal(new[] { b.IDTIPOATIVO, a.IDTIPOATIVO }, AtpTipoBo.GetAllByEmpresa(emp).Select(t => t.IDTIPOATIVO).OrderBy(i => i));
            // GetAll spans every company, so the count is taken over this company's rows only.
            Assert.Equal(2, AtpTipoBo.GetAll().Count(t => t.IDEMPRESA == emp));
            var lido = AtpTipoBo.getByID(a.IDTIPOATIVO);
            Assert.Equal("FERRAMENTA", lido.DESCRICAO);
            lido.DESCRICAO = "MAQUINA";
            AtpTipoBo.Alterar(lido);
            Assert.Equal("MAQUINA", AtpTipoBo.getByID(a.IDTIPOATIVO).DESCRICAO);
            // Excluir takes the read entity; afterwards getByID is expected to give null and only
            // VEICULO is left.
            AtpTipoBo.Excluir(lido);
            Assert.Null(AtpTipoBo.getByID(a.IDTIPOATIVO));
            Assert.Equal("VEICULO", Assert.Single(AtpTipoBo.GetAllByEmpresa(emp)).DESCRICAO);
        }

        [Fact]
        public void J02_Marca_CodigoEmSequencia()
        {
            int emp = Banco.NovaEmpresa();
            var m1 = new ATPMARCA { IDEMPRESA = emp, DESCRICAO = "BOSCH" };
            var m2 = new ATPMARCA { IDEMPRESA = emp, DESCRICAO = "MAKITA" };
            AtpMarcaBo.Salvar(m1);
            AtpMarcaBo.Salvar(m2);

            // Each company numbers its brands from 1 in save order; the code is separate from the
            // IDMARCA key that getByID and Excluir use.
            Assert.Equal(new int?[] { 1, 2 }, new[] { m1.CODMARCA, m2.CODMARCA });
            var lido = AtpMarcaBo.getByID(m2.IDMARCA);
            Assert.Equal(2, lido.CODMARCA);
            lido.DESCRICAO = "DEWALT";
            AtpMarcaBo.Alterar(lido);
            Assert.Equal("DEWALT", AtpMarcaBo.getByID(m2.IDMARCA).DESCRICAO);
            AtpMarcaBo.Excluir(m1);
            Assert.Null(AtpMarcaBo.getByID(m1.IDMARCA));
            Assert.Equal(m2.IDMARCA, Assert.Single(AtpMarcaBo.GetAllByEmpresa(emp)).IDMARCA);
        }

        [Fact]
        public void J03_EstadoConserva_CodigoEmSequencia()
        {
            int emp = Banco.NovaEmpresa();
            var e1 = new ATPESTADOCONSERVA { IDEMPRESA = emp, DESCRICAO = "NOVO" };
            var e2 = new ATPESTADOCONSERVA { IDEMPRESA = emp, DESCRICAO = "USADO" };
            AtpEstadoConservaBo.Salvar(e1);
            AtpEstadoConservaBo.Salvar(e2);

            // Same rule as brands: states get codes 1 and 2 within the new company, apart from the
            // IDESTADO key.
            Assert.Equal(new int?[] { 1, 2 }, new[] { e1.CODESTADO, e2.CODESTADO });
            var lido = AtpEstadoConservaBo.getByID(e2.IDESTADO);
            Assert.Equal(2, lido.CODESTADO);
            lido.DESCRICAO = "GASTO";
            AtpEstadoConservaBo.Alterar(lido);
            Assert.Equal("GASTO", AtpEstadoConservaBo.getByID(e2.IDESTADO).DESCRICAO);
            AtpEstadoConservaBo.Excluir(e1);
            Assert.Null(AtpEstadoConservaBo.getByID(e1.IDESTADO));
            Assert.Equal(e2.IDESTADO, Assert.Single(AtpEstadoConservaBo.GetAllByEmpresa(emp)).IDESTADO);
        }

        [Fact]
        public void J04_Garantia_CodigoEmSequencia()
        {
            int emp = Banco.NovaEmpresa();
            var g1 = new ATPGARANTIA { IDEMPRESA = emp, DESCRICAO = "6 MESES" };
            var g2 = new ATPGARANTIA { IDEMPRESA = emp, DESCRICAO = "1 ANO" };
            AtpGarantiaBo.Salvar(g1);
            AtpGarantiaBo.Salvar(g2);

            // Warranties follow the same per-company numbering from 1 in save order.
            Assert.Equal(new int?[] { 1, 2 }, new[] { g1.CODGARANTIA, g2.CODGARANTIA });
            var lido = AtpGarantiaBo.getByID(g2.IDGARANTIA);
            Assert.Equal(2, lido.CODGARANTIA);
            lido.DESCRICAO = "2 ANOS";
            AtpGarantiaBo.Alterar(lido);
            Assert.Equal("2 ANOS", AtpGarantiaBo.getByID(g2.IDGARANTIA).DESCRICAO);
            AtpGarantiaBo.Excluir(g1);
            Assert.Null(AtpGarantiaBo.getByID(g1.IDGARANTIA));
            Assert.Equal(g2.IDGARANTIA, Assert.Single(AtpGarantiaBo.GetAllByEmpresa(emp)).IDGARANTIA);
        }

        [Fact]
        public void J05_Evento_CodigoEmSequencia()
        {
            int emp = Banco.NovaEmpresa();
            var e1 = new ATPEVENTO { IDEMPRESA = emp, DESCRICAO = "OBRA A" };
            var e2 = new ATPEVENTO { IDEMPRESA = emp, DESCRICAO = "OBRA B" };
            AtpEventosBo.Salvar(e1);
            AtpEventosBo.Salvar(e2);

            // Events are numbered the same way, 1 and 2 within this company.
            Assert.Equal(new int?[] { 1, 2 }, new[] { e1.CODEVENTO, e2.CODEVENTO });
            var lido = AtpEventosBo.getByID(e2.IDEVENTO);
            Assert.Equal(2, lido.CODEVENTO);
            lido.DESCRICAO = "OBRA C";
            AtpEventosBo.Alterar(lido);
            Assert.Equal("OBRA C", AtpEventosBo.getByID(e2.IDEVENTO).DESCRICAO);
            AtpEventosBo.Excluir(e1);
            Assert.Null(AtpEventosBo.getByID(e1.IDEVENTO));
            Assert.Equal(e2.IDEVENTO, Assert.Single(AtpEventosBo.GetAllByEmpresa(emp)).IDEVENTO);
        }

        [Fact]
        public void J06_Equipe_FilialEArvore()
        {
            int emp = Banco.NovaEmpresa();
            var raiz = NovaEquipe(emp, "SEDE");
            var filho = NovaEquipe(emp, "OBRA", raiz.IDEQUIPE);
            var neto = NovaEquipe(emp, "ALMOXARIFADO", filho.IDEQUIPE, 2);
            var outra = NovaEquipe(emp, "CAMPO");

            // Listing by filial 1 is alphabetical and leaves out ALMOXARIFADO, which is in filial
            // 2.
            Assert.Equal(new[] { "CAMPO", "OBRA", "SEDE" }, AtpEquipeBo.GetAllByFilial(emp, 1).Select(e => e.DESCRICAO));
            // GetAllByPai is expected to include the given team itself along with its child.
            Assert.Equal(new[] { filho.IDEQUIPE, neto.IDEQUIPE }, AtpEquipeBo.GetAllByPai(filho.IDEQUIPE).Select(e => e.IDEQUIPE).OrderBy(i => i));
            // From the root the result holds all three levels, filial 2 included, so the listing
            // follows the tree below the given team and leaves out the unrelated CAMPO; sorting by
            // id puts the root first.
            var arvore = AtpEquipeBo.GetAllByPai(raiz.IDEQUIPE).OrderBy(e => e.IDEQUIPE).ToList();
            Assert.Equal(new[] { "SEDE", "OBRA", "ALMOXARIFADO" }, arvore.Select(e => e.DESCRICAO));
            Assert.Equal(new int?[] { null, raiz.IDEQUIPE, filho.IDEQUIPE }, arvore.Select(e => e.IDPAI));
            Assert.Equal(new int?[] { 1, 1, 2 }, arvore.Select(e => e.IDFILIAL));
            Assert.All(arvore, e => Assert.Equal(emp, e.IDEMPRESA));

            var lida = AtpEquipeBo.getByID(outra.IDEQUIPE);
            // Once CAMPO is moved to filial 2, that filial's listing is expected in alphabetical
            // order with ALMOXARIFADO first.
            lida.IDFILIAL = 2;
            AtpEquipeBo.Alterar(lida);
            Assert.Equal(new[] { "ALMOXARIFADO", "CAMPO" }, AtpEquipeBo.GetAllByFilial(emp, 2).Select(e => e.DESCRICAO));
            AtpEquipeBo.Excluir(lida);
            Assert.Null(AtpEquipeBo.getByID(outra.IDEQUIPE));
            // Only CAMPO is gone, so the three teams of the tree remain.
            Assert.Equal(3, AtpEquipeBo.GetAllByEmpresa(emp).Count);
        }

        [Fact]
        public void J07_EquipeFunc_LiderEListagens()
        {
            int emp = Banco.NovaEmpresa();
            var equipe = NovaEquipe(emp, "MANUTENCAO");
            var f1 = new ATPEQUIPEFUNC { IDEQUIPE = equipe.IDEQUIPE, IDFUNC = 10, LIDER = false };
            var f2 = new ATPEQUIPEFUNC { IDEQUIPE = equipe.IDEQUIPE, IDFUNC = 20, LIDER = true };
            AtpEquipeFuncFuncBo.Salvar(f1);
            AtpEquipeFuncFuncBo.Salvar(f2);

            // getLider finds the member flagged LIDER, here IDFUNC 20; after the flag is cleared
            // below, no leader is expected and the result is null.
            Assert.Equal(20, AtpEquipeFuncFuncBo.getLider(equipe.IDEQUIPE).IDFUNC);
            // Both listings are expected in save order, and the view joins in the team's
            // description for each member.
            Assert.Equal(new int?[] { 10, 20 }, AtpEquipeFuncFuncBo.GetAllByEquipe(equipe.IDEQUIPE).Select(f => f.IDFUNC));
            var vista = AtpEquipeFuncFuncBo.GetAllViewByEquipe(equipe.IDEQUIPE);
            Assert.Equal(new int?[] { 10, 20 }, vista.Select(f => f.IDFUNC));
            Assert.All(vista, f => Assert.Equal("MANUTENCAO", f.DescEquipe));

            var lido = AtpEquipeFuncFuncBo.getByID(f2.IDEQUIPEFUNC);
            lido.LIDER = false;
            AtpEquipeFuncFuncBo.Alterar(lido);
            Assert.Null(AtpEquipeFuncFuncBo.getLider(equipe.IDEQUIPE));
            AtpEquipeFuncFuncBo.Excluir(f1);
            Assert.Null(AtpEquipeFuncFuncBo.getByID(f1.IDEQUIPEFUNC));
            Assert.Equal(f2.IDEQUIPEFUNC, Assert.Single(AtpEquipeFuncFuncBo.GetAllByEquipe(equipe.IDEQUIPE)).IDEQUIPEFUNC);
        }

        [Fact]
        public void J08_Ativo_SalvarListarAlterarExcluir()
        {
            int emp = Banco.NovaEmpresa();
            var tipo = new ATPTIPO { IDEMPRESA = emp, DESCRICAO = "FERRAMENTA" };
            AtpTipoBo.Salvar(tipo);
            var equipe = NovaEquipe(emp, "OBRA");
            // IDVEICULO is set to emp on SERRA and BROCA only, so the vehicle listing further down
            // can tell them apart by situation alone.
            var serra = NovoAtivo(emp, "SERRA", equipe: equipe.IDEQUIPE, serial: "S-1", tipo: tipo.IDTIPOATIVO, veiculo: emp);
            var furadeira = NovoAtivo(emp, "FURADEIRA", filial: 2, serial: "F-1");
            var broca = NovoAtivo(emp, "BROCA", "IN", equipe.IDEQUIPE, serial: "B-1", veiculo: emp);

            // Codes follow save order within the company, whatever the filial or situation.
            Assert.Equal(new int?[] { 1, 2, 3 }, new[] { serra.CODATIVO, furadeira.CODATIVO, broca.CODATIVO });
            Assert.Equal("SERRA", AtpAtivoBo.getByID(serra.IDATIVO).DESCRICAO);
            Assert.Equal(broca.IDATIVO, AtpAtivoBo.getByNumSerial(emp, "B-1").IDATIVO);
            // S-1 belongs to the active SERRA and B-1 to the inactive BROCA, so only an active
            // asset's serial is expected to count as taken, even though getByNumSerial above finds
            // B-1.
            Assert.True(AtpAtivoBo.JaExisteNumFerro(emp, "S-1"));
            Assert.False(AtpAtivoBo.JaExisteNumFerro(emp, "B-1"));
            Assert.Equal(3, AtpAtivoBo.GetAllByEmpresa(emp).Count);
            Assert.Equal(new[] { "BROCA", "FURADEIRA", "SERRA" }, AtpAtivoBo.GetAllByEmpresaAlfa(emp).Select(a => a.DESCRICAO));
            // Filial 1 holds SERRA and BROCA; the inactive BROCA is still listed here.
            Assert.Equal(new[] { "BROCA", "SERRA" }, AtpAtivoBo.GetAllByFilial(emp, 1).Select(a => a.DESCRICAO));
            var vista = AtpAtivoBo.GetAllViewByEmpresaAlfa(emp);
            Assert.Equal(new[] { "BROCA", "FURADEIRA", "SERRA" }, vista.Select(a => a.DESCRICAO));
            // DescTipo and DescEquipe are null where the asset has no type or team, given in the
            // alphabetical order BROCA, FURADEIRA, SERRA.
            Assert.Equal(new[] { null, null, "FERRAMENTA" }, vista.Select(a => a.DescTipo));
            Assert.Equal(new[] { "OBRA", null, "OBRA" }, vista.Select(a => a.DescEquipe));
            // With a team id the view keeps only that team's assets, the inactive one included.
            Assert.Equal(new[] { "BROCA", "SERRA" }, AtpAtivoBo.GetAllViewByEmpresaAlfa(emp, equipe.IDEQUIPE).Select(a => a.DESCRICAO));
            // The Ativos listing is expected to drop the IN asset BROCA.
            Assert.Equal(new[] { "FURADEIRA", "SERRA" }, AtpAtivoBo.GetAllViewByEmpresaAtivos(emp).Select(a => a.DESCRICAO));
            // Of the two assets with IDVEICULO emp, only the AT one is expected.
            Assert.Equal(new[] { "SERRA" }, AtpAtivoBo.GetAllViewByVeiculo(emp).Select(a => a.DESCRICAO));

            var lido = AtpAtivoBo.getByID(furadeira.IDATIVO);
            lido.DESCRICAO = "ALICATE";
            lido.IDEQUIPE = equipe.IDEQUIPE;
            AtpAtivoBo.Alterar(lido);
            // The team set by Alterar shows at once in the team listing, with the new description
            // ALICATE sorted first.
            Assert.Equal(new[] { "ALICATE", "BROCA", "SERRA" }, AtpAtivoBo.GetAllViewByEmpresaAlfa(emp, equipe.IDEQUIPE).Select(a => a.DESCRICAO));
            AtpAtivoBo.Excluir(lido);
            Assert.Null(AtpAtivoBo.getByID(furadeira.IDATIVO));
            Assert.Equal(new[] { "BROCA", "SERRA" }, AtpAtivoBo.GetAllByEmpresaAlfa(emp).Select(a => a.DESCRICAO));
        }

        [Fact]
        public void J09_Ativo_PesquisaNoBanco()
        {
            int emp = Banco.NovaEmpresa();
            var tipo = new ATPTIPO { IDEMPRESA = emp, DESCRICAO = "FERRAMENTA" };
            AtpTipoBo.Salvar(tipo);
            var marca = new ATPMARCA { IDEMPRESA = emp, DESCRICAO = "BOSCH" };
            AtpMarcaBo.Salvar(marca);
            var estado = new ATPESTADOCONSERVA { IDEMPRESA = emp, DESCRICAO = "NOVO" };
            AtpEstadoConservaBo.Salvar(estado);
            var sede = NovaEquipe(emp, "SEDE");
            var obra = NovaEquipe(emp, "OBRA", sede.IDEQUIPE);
            var campo = NovaEquipe(emp, "CAMPO");
            NovoAtivo(emp, "FURADEIRA", equipe: obra.IDEQUIPE, tipo: tipo.IDTIPOATIVO, marca: marca.IDMARCA);
            NovoAtivo(emp, "SERRA", equipe: sede.IDEQUIPE, placa: "FUR-1", estado: estado.IDESTADO);
            NovoAtivo(emp, "TRATOR", equipe: campo.IDEQUIPE, serial: "XFURX", filial: 2);
            NovoAtivo(emp, "FURADEIRA VELHA", "IN", equipe: 0);
            NovoAtivo(Banco.NovaEmpresa(), "FURADEIRA");

            // Zero and empty text mean no filter; situation AT is the default, so inactive assets
            // stay hidden unless sit is given.
            List<string> Busca(int cod = 0, string texto = "", int filial = 0, int local = 0, int tipoAtivo = 0, int est = 0, int marc = 0, string sit = "AT")
            {
                var valores = new List<object>();
                string filtro = AtpAtivoBo.MontaPesquisa(emp, cod, texto, filial, local, tipoAtivo, est, marc, sit, ref valores);
                return AtpAtivoBo.GetAllByQuery(filtro, valores, "DESCRICAO").Select(a => a.DESCRICAO).ToList();
            }

            // FUR matches FURADEIRA's description, SERRA's plate FUR-1 and TRATOR's serial XFURX;
            // FURADEIRA VELHA is IN and the other company's FURADEIRA is out of scope.
            Assert.Equal(new[] { "FURADEIRA", "SERRA", "TRATOR" }, Busca(texto: "FUR"));
            // A null text is expected to give no rows at all, unlike the empty default, which
            // applies no text filter.
            Assert.Empty(Busca(texto: null));
            Assert.Equal(new[] { "FURADEIRA VELHA" }, Busca(sit: "IN"));
            // Code 2 is the second asset saved in this company, SERRA.
            Assert.Equal(new[] { "SERRA" }, Busca(cod: 2));
            // FURADEIRA sits in OBRA, a child of SEDE, so a team filter is expected to take in the
            // teams below it.
            Assert.Equal(new[] { "FURADEIRA", "SERRA" }, Busca(local: sede.IDEQUIPE));
            // FURADEIRA VELHA has team 0, not CAMPO, yet is expected here, so an asset with team 0
            // is expected to pass a team filter.
            Assert.Equal(new[] { "FURADEIRA VELHA" }, Busca(local: campo.IDEQUIPE, sit: "IN"));
            Assert.Equal(new[] { "FURADEIRA" }, Busca(tipoAtivo: tipo.IDTIPOATIVO));
            // Only TRATOR is in filial 2; the other assets were saved with the default filial 1.
            Assert.Equal(new[] { "TRATOR" }, Busca(filial: 2));
            Assert.Equal(new[] { "FURADEIRA" }, Busca(marc: marca.IDMARCA));
            Assert.Equal(new[] { "SERRA" }, Busca(est: estado.IDESTADO));
            // The filters combine, and SERRA is the only asset that meets every one of them.
            Assert.Equal(new[] { "SERRA" }, Busca(texto: "FUR", cod: 2, local: sede.IDEQUIPE, est: estado.IDESTADO));
        }

        [Fact]
        public void J10_AtivoComp_ListagensPorAtivo()
        {
            int emp = Banco.NovaEmpresa();
            var pai = NovoAtivo(emp, "TRATOR");
            var motor = NovoAtivo(emp, "MOTOR");
            var pneu = NovoAtivo(emp, "PNEU");
            var c1 = new ATPATIVOCOMP { IDEMPRESA = emp, IDATIVO = pai.IDATIVO, IDATIVOFILHO = pneu.IDATIVO };
            var c2 = new ATPATIVOCOMP { IDEMPRESA = emp, IDATIVO = pai.IDATIVO, IDATIVOFILHO = motor.IDATIVO };
            AtpAtivoCompBo.Salvar(c1);
            AtpAtivoCompBo.Salvar(c2);
            AtpAtivoCompBo.Salvar(new ATPATIVOCOMP { IDEMPRESA = emp, IDATIVO = motor.IDATIVO, IDATIVOFILHO = pneu.IDATIVO });

            // Only compositions whose parent is TRATOR are listed, in save order; MOTOR's own PNEU
            // is not.
            Assert.Equal(new[] { c1.IDATIVOCOMP, c2.IDATIVOCOMP }, AtpAtivoCompBo.GetAllByAtivo(pai.IDATIVO).Select(c => c.IDATIVOCOMP));
            Assert.Equal(new[] { "PNEU", "MOTOR" }, AtpAtivoCompBo.GetAllViewByAtivo(pai.IDATIVO).Select(c => c.DescFilho));
            // The Alfa view sorts by the child's description, reversing the save order here.
            Assert.Equal(new[] { "MOTOR", "PNEU" }, AtpAtivoCompBo.GetAllViewByAtivoAlfa(pai.IDATIVO).Select(c => c.DescFilho));
            // The company count includes MOTOR's composition as well, so three.
            Assert.Equal(3, AtpAtivoCompBo.GetAllByEmpresa(emp).Count);

            var lido = AtpAtivoCompBo.getByID(c1.IDATIVOCOMP);
            // Pointing c1 at MOTOR makes both of TRATOR's children MOTOR in the view.
            lido.IDATIVOFILHO = motor.IDATIVO;
            AtpAtivoCompBo.Alterar(lido);
            Assert.Equal(new[] { "MOTOR", "MOTOR" }, AtpAtivoCompBo.GetAllViewByAtivo(pai.IDATIVO).Select(c => c.DescFilho));
            AtpAtivoCompBo.Excluir(lido);
            Assert.Null(AtpAtivoCompBo.getByID(c1.IDATIVOCOMP));
            Assert.Equal(c2.IDATIVOCOMP, Assert.Single(AtpAtivoCompBo.GetAllByAtivo(pai.IDATIVO)).IDATIVOCOMP);
        }

        [Fact]
        public void J11_Mov_SalvarConsultarClonarExcluir()
        {
            int emp = Banco.NovaEmpresa();
            var equipe = NovaEquipe(emp, "OBRA");
            var evento = new ATPEVENTO { IDEMPRESA = emp, DESCRICAO = "INVENTARIO" };
            AtpEventosBo.Salvar(evento);
            var dia = new DateTime(2024, 3, 10, 8, 30, 0);
            var m1 = new ATPMOV { IDEMPRESA = emp, IDFILIAL = 1, TIPOMOV = "EN", DTEMISSAO = dia, SITUACAO = "AB", IDEQUIPE = equipe.IDEQUIPE, IDEVENTO = evento.IDEVENTO, IDSOLICITANTE = 5, OBS = "URGENTE" };
            // m1 fills every field Validar checks, so no message is expected.
            Assert.Empty(AtpMovBo.Validar(m1));
            AtpMovBo.Salvar(m1);
            var m2 = NovoMov(emp, dia.AddDays(1), "DE");
            var ativo = NovoAtivo(emp, "SERRA");
            // The same asset is added twice to m1; both items are expected to be kept, which gives
            // QtdeItens 2.
            AtpMovItemBo.Salvar(new ATPMOVITEM { IDMOV = m1.IDMOV, IDATIVO = ativo.IDATIVO, SITUACAO = "PE" });
            AtpMovItemBo.Salvar(new ATPMOVITEM { IDMOV = m1.IDMOV, IDATIVO = ativo.IDATIVO, SITUACAO = "PE" });

            Assert.Equal(new int?[] { 1, 2 }, new[] { m1.CODMOV, m2.CODMOV });
            // The time of day set in dia is expected to survive the round trip, not just the date.
            Assert.Equal(dia, AtpMovBo.GetByID(m1.IDMOV).DTEMISSAO);
            var vista = AtpMovBo.GetByIDView(m1.IDMOV);
            // The view joins the team and event descriptions onto the movement.
            Assert.Equal(new[] { "OBRA", "INVENTARIO" }, new[] { vista.DescEquipe, vista.DescEvento });
            // GetByCod takes the code, then the company; code 3 does not exist in this company, so
            // null follows.
            Assert.Equal(m2.IDMOV, AtpMovBo.GetByCod(2, emp).IDMOV);
            Assert.Null(AtpMovBo.GetByCod(3, emp));
            Assert.Equal(new[] { m1.IDMOV, m2.IDMOV }, AtpMovBo.GetAllByEmpresa(emp).Select(m => m.IDMOV));
            Assert.Equal(2, AtpMovBo.QtdeItens(m1.IDMOV));
            Assert.Equal(0, AtpMovBo.QtdeItens(m2.IDMOV));

            // The clone is expected with IDMOV 0 and every other checked field copied from m1,
            // CODMOV included.
            var clone = AtpMovBo.GetClone(m1.IDMOV);
            Assert.Equal(0, clone.IDMOV);
            Assert.Equal(new object[] { emp, 1, "EN", dia, 1, equipe.IDEQUIPE, evento.IDEVENTO, 5, "URGENTE" },
                new object[] { clone.IDEMPRESA, clone.IDFILIAL, clone.TIPOMOV, clone.DTEMISSAO, clone.CODMOV, clone.IDEQUIPE, clone.IDEVENTO, clone.IDSOLICITANTE, clone.OBS });

            var lido = AtpMovBo.GetByID(m2.IDMOV);
            // The new type is read back through the code, showing the same row was changed.
            lido.TIPOMOV = "TR";
            AtpMovBo.Alterar(lido);
            Assert.Equal("TR", AtpMovBo.GetByCod(2, emp).TIPOMOV);
            AtpMovBo.Excluir(lido);
            Assert.Null(AtpMovBo.GetByID(m2.IDMOV));
            Assert.Equal(m1.IDMOV, Assert.Single(AtpMovBo.GetAllByEmpresa(emp)).IDMOV);
        }

        [Fact]
        public void J12_Mov_AutorizarAtenderReceber()
        {
            int emp = Banco.NovaEmpresa();
            var origem = NovaEquipe(emp, "SEDE");
            var destino = NovaEquipe(emp, "OBRA");
            var a1 = NovoAtivo(emp, "SERRA", equipe: origem.IDEQUIPE);
            var a2 = NovoAtivo(emp, "FURADEIRA", equipe: origem.IDEQUIPE);
            var fora = NovoAtivo(emp, "TRATOR", equipe: origem.IDEQUIPE);
            var mov = NovoMov(emp, DateTime.Today, equipe: destino.IDEQUIPE, obs: "PEDIDO");
            AtpMovItemBo.Salvar(new ATPMOVITEM { IDMOV = mov.IDMOV, IDATIVO = a1.IDATIVO, SITUACAO = "PE" });
            AtpMovItemBo.Salvar(new ATPMOVITEM { IDMOV = mov.IDMOV, IDATIVO = a2.IDATIVO, SITUACAO = "PE" });

            // An NE situation with a note: the note is appended to OBS after a CRLF, and the
            // authorizer and DTAUTORIZA are stamped.
            AtpMovBo.Autorizar(mov, 7, "NE", "SEM VERBA");
            var lido = AtpMovBo.GetByID(mov.IDMOV);
            Assert.Equal("NE", lido.SITUACAO);
            Assert.Equal(7, lido.IDAUTORIZA);
            Agora(lido.DTAUTORIZA);
            Assert.Equal("PEDIDO\r\nSEM VERBA", lido.OBS);

            // Atender is expected to work even after an NE authorization, setting AT, stamping
            // DTATENDIDA and appending its note.
            AtpMovBo.Atender(mov, "SEPARADO");
            lido = AtpMovBo.GetByID(mov.IDMOV);
            Assert.Equal("AT", lido.SITUACAO);
            Agora(lido.DTATENDIDA);
            Assert.Equal("PEDIDO\r\nSEM VERBA\r\nSEPARADO", lido.OBS);

            // Receber with true keeps the movement at AT, records receiver 9 on the movement and
            // on every item with the time, and moves each item's asset to the movement's team.
            AtpMovBo.Receber(mov, 9, true, "OK");
            lido = AtpMovBo.GetByID(mov.IDMOV);
            Assert.Equal(new object[] { "AT", 9, "PEDIDO\r\nSEM VERBA\r\nSEPARADO\r\nOK" }, new object[] { lido.SITUACAO, lido.IDRECEBEDEV, lido.OBS });
            var itens = AtpMovItemBo.GetAllByMOV(mov.IDMOV);
            Assert.All(itens, i => { Assert.Equal("AT", i.SITUACAO); Assert.Equal(9, i.IDFUNCRECEBDEV); Agora(i.DTRECEBEDEV); });
            // TRATOR has no item in the movement, so it is expected to keep its origin team.
            Assert.Equal(new int?[] { destino.IDEQUIPE, destino.IDEQUIPE, origem.IDEQUIPE },
                new[] { a1, a2, fora }.Select(a => AtpAtivoBo.getByID(a.IDATIVO).IDEQUIPE));
        }

        [Fact]
        public void J13_Mov_Pesquisa()
        {
            int emp = Banco.NovaEmpresa();
            var equipe = NovaEquipe(emp, "OBRA");
            var evento = new ATPEVENTO { IDEMPRESA = emp, DESCRICAO = "INVENTARIO" };
            AtpEventosBo.Salvar(evento);
            var dia = new DateTime(2024, 5, 1);
            // m1, m2 and m3 get codes 1 to 3 and dates 0, 1 and 5 days after dia; the movement of
            // the other company never appears in the results.
            var m1 = NovoMov(emp, dia, "EN", "AB", equipe.IDEQUIPE, solicitante: 5);
            var m2 = NovoMov(emp, dia.AddDays(1), "DE", "AU", evento: evento.IDEVENTO, filial: 2);
            var m3 = NovoMov(emp, dia.AddDays(5), "EN", "AB");
            NovoMov(Banco.NovaEmpresa(), dia, "EN", "AB");

            List<int> Busca(DateTime ini, DateTime fim, int filial = 0, int solicitante = 0, string sit = "T", int cod = 0, string tipo = "T", int eq = 0, int ev = 0)
            {
                var valores = new List<object>();
                string filtro = AtpMovBo.MontaPesquisa(emp, filial, ini, fim, solicitante, sit, cod, tipo, eq, ev, ref valores);
                // Results are ordered newest DTEMISSAO first, so m3 leads.
                return AtpMovBo.GetAllByQuery(filtro, valores, "DTEMISSAO desc").Select(m => m.IDMOV).ToList();
            }

            var fim = dia.AddDays(10);
            Assert.Equal(new[] { m3.IDMOV, m2.IDMOV, m1.IDMOV }, Busca(dia, fim));
            // a blank situation or type means every one, as "T" does
            Assert.Equal(new[] { m3.IDMOV, m2.IDMOV, m1.IDMOV }, Busca(dia, fim, sit: "", tipo: " "));
            // A range ending one day after dia includes m2 on that day, so both ends are expected
            // to be inclusive for these midnight dates.
            Assert.Equal(new[] { m2.IDMOV, m1.IDMOV }, Busca(dia, dia.AddDays(1)));
            Assert.Equal(new[] { m2.IDMOV }, Busca(dia, fim, filial: 2));
            Assert.Equal(new[] { m1.IDMOV }, Busca(dia, fim, solicitante: 5));
            // m2 is AU, so only the AB movements m3 and m1 remain.
            Assert.Equal(new[] { m3.IDMOV, m1.IDMOV }, Busca(dia, fim, sit: "AB"));
            Assert.Equal(new[] { m3.IDMOV }, Busca(dia, fim, cod: 3));
            Assert.Equal(new[] { m2.IDMOV }, Busca(dia, fim, tipo: "DE"));
            Assert.Equal(new[] { m1.IDMOV }, Busca(dia, fim, eq: equipe.IDEQUIPE));
            Assert.Equal(new[] { m2.IDMOV }, Busca(dia, fim, ev: evento.IDEVENTO));
        }

        [Fact]
        public void J14_MovItem_ListagensEmAbertoExcluir()
        {
            int emp = Banco.NovaEmpresa();
            var mov = NovoMov(emp, DateTime.Today);
            var outro = NovoMov(emp, DateTime.Today);
            var serra = NovoAtivo(emp, "SERRA");
            var broca = NovoAtivo(emp, "BROCA");
            var i1 = new ATPMOVITEM { IDMOV = mov.IDMOV, IDATIVO = serra.IDATIVO, SITUACAO = "PE" };
            var i2 = new ATPMOVITEM { IDMOV = mov.IDMOV, IDATIVO = broca.IDATIVO, SITUACAO = "AT" };
            // An item with IDMOV, IDATIVO and SITUACAO set is expected to pass validation.
            Assert.Empty(AtpMovItemBo.Validar(i1));
            // The first item is saved together with its movement and the second alone; both forms
            // are expected to store the item.
            AtpMovItemBo.Salvar(i1, mov);
            AtpMovItemBo.Salvar(i2);
            AtpMovItemBo.Salvar(new ATPMOVITEM { IDMOV = outro.IDMOV, IDATIVO = serra.IDATIVO, SITUACAO = "AT" });

            Assert.Equal(new[] { i1.IDMOVITEM, i2.IDMOVITEM }, AtpMovItemBo.GetAllByMOV(mov.IDMOV).Select(i => i.IDMOVITEM));
            var vista = AtpMovItemBo.GetAllViewByMOV(mov.IDMOV);
            // The view is in save order and carries each asset's description and per-company code.
            Assert.Equal(new[] { "SERRA", "BROCA" }, vista.Select(i => i.DescAtivo));
            Assert.Equal(new int?[] { 1, 2 }, vista.Select(i => i.CODATIVO));
            Assert.Equal(broca.IDATIVO, AtpMovItemBo.GetByID(i2.IDMOVITEM).IDATIVO);
            Assert.Equal("BROCA", AtpMovItemBo.GetByIDView(i2.IDMOVITEM).DescAtivo);
            // mov has a PE item and so counts as open; outro has only an AT item.
            Assert.True(AtpMovItemBo.ExisteEmAberto(mov.IDMOV));
            Assert.False(AtpMovItemBo.ExisteEmAberto(outro.IDMOV));

            var lido = AtpMovItemBo.GetByID(i1.IDMOVITEM);
            lido.SITUACAO = "AT";
            AtpMovItemBo.Alterar(lido);
            // Turning the only PE item to AT leaves nothing open in mov.
            Assert.False(AtpMovItemBo.ExisteEmAberto(mov.IDMOV));
            AtpMovItemBo.Excluir(lido);
            Assert.Null(AtpMovItemBo.GetByID(i1.IDMOVITEM));
            Assert.Equal(i2.IDMOVITEM, Assert.Single(AtpMovItemBo.GetAllByMOV(mov.IDMOV)).IDMOVITEM);
            // ExcluirAllByMOV is expected to delete only this movement's items; outro keeps its
            // one.
            AtpMovItemBo.ExcluirAllByMOV(mov.IDMOV);
            Assert.Empty(AtpMovItemBo.GetAllByMOV(mov.IDMOV));
            Assert.Single(AtpMovItemBo.GetAllByMOV(outro.IDMOV));
        }

        [Fact]
        public void J15_Transf_SalvarConsultarClonarExcluir()
        {
            int emp = Banco.NovaEmpresa();
            var destino = NovaEquipe(emp, "OBRA");
            var dia = new DateTime(2024, 6, 3, 14, 0, 0);
            // t1 has a destination team and employee 4; t2 has only the defaults.
            var t1 = NovaTransf(emp, dia, destino: destino.IDEQUIPE, func: 4);
            var t2 = NovaTransf(emp, dia.AddDays(1));
            var ativo = NovoAtivo(emp, "SERRA");
            AtpTransfItemBo.Salvar(new ATPTRANSFITEM { IDTRANSF = t1.IDTRANSF, IDATIVO = ativo.IDATIVO }, t1);

            // Transfer codes follow save order within the company, 1 and 2.
            Assert.Equal(new int?[] { 1, 2 }, new[] { t1.CODTRANSF, t2.CODTRANSF });
            Assert.Equal(dia, AtpTransfBo.GetByID(t1.IDTRANSF).DTEMISSAO);
            Assert.Equal("OBRA", AtpTransfBo.GetByIDView(t1.IDTRANSF).DescLocalDest);
            // Like GetByCod, GetByCodAtpTransf takes the code, then the company.
            Assert.Equal(t2.IDTRANSF, AtpTransfBo.GetByCodAtpTransf(2, emp).IDTRANSF);
            Assert.Null(AtpTransfBo.GetByCodAtpTransf(3, emp));
            Assert.Equal(new[] { t1.IDTRANSF, t2.IDTRANSF }, AtpTransfBo.GetAllByEmpresa(emp).Select(t => t.IDTRANSF));
            Assert.Equal(1, AtpTransfBo.QtdeItens(t1.IDTRANSF));
            Assert.Equal(0, AtpTransfBo.QtdeItens(t2.IDTRANSF));

            // The clone is expected with IDTRANSF 0 and the rest copied, the code and the AB
            // situation among them.
            var clone = AtpTransfBo.GetClone(t1.IDTRANSF);
            Assert.Equal(0, clone.IDTRANSF);
            Assert.Equal(new object[] { emp, 1, destino.IDEQUIPE, "AB", dia, 1, 4 },
                new object[] { clone.IDEMPRESA, clone.CODTRANSF, clone.IDLOCALDEST, clone.SITUACAO, clone.DTEMISSAO, clone.IDFILIAL, clone.IDFUNC });

            var lido = AtpTransfBo.GetByID(t2.IDTRANSF);
            // Giving t2 a destination makes its view show OBRA.
            lido.IDLOCALDEST = destino.IDEQUIPE;
            AtpTransfBo.Alterar(lido);
            Assert.Equal("OBRA", AtpTransfBo.GetByIDView(t2.IDTRANSF).DescLocalDest);
            AtpTransfBo.Excluir(lido);
            Assert.Null(AtpTransfBo.GetByID(t2.IDTRANSF));
            Assert.Equal(t1.IDTRANSF, Assert.Single(AtpTransfBo.GetAllByEmpresa(emp)).IDTRANSF);
        }

        [Fact]
        public void J16_Transf_ConfirmarMoveAtivos()
        {
            int emp = Banco.NovaEmpresa();
            var origem = NovaEquipe(emp, "SEDE");
            var destino = NovaEquipe(emp, "OBRA");
            var a1 = NovoAtivo(emp, "SERRA", equipe: origem.IDEQUIPE);
            // FURADEIRA starts with no team and is expected to receive the destination all the
            // same.
            var a2 = NovoAtivo(emp, "FURADEIRA");
            var fora = NovoAtivo(emp, "TRATOR", equipe: origem.IDEQUIPE);
            var transf = NovaTransf(emp, DateTime.Today, destino: destino.IDEQUIPE);
            var outra = NovaTransf(emp, DateTime.Today, destino: destino.IDEQUIPE);
            AtpTransfItemBo.Salvar(new ATPTRANSFITEM { IDTRANSF = transf.IDTRANSF, IDATIVO = a1.IDATIVO }, transf);
            AtpTransfItemBo.Salvar(new ATPTRANSFITEM { IDTRANSF = transf.IDTRANSF, IDATIVO = a2.IDATIVO }, transf);
            // TRATOR is only in the other transfer, which is never confirmed.
            AtpTransfItemBo.Salvar(new ATPTRANSFITEM { IDTRANSF = outra.IDTRANSF, IDATIVO = fora.IDATIVO }, outra);

            // Confirmar is expected to move the asset of every item of this transfer to its
            // destination team and set the transfer to AT, leaving the other transfer AB and its
            // asset in place.
            AtpTransfBo.Confirmar(transf);

            Assert.Equal("AT", AtpTransfBo.GetByID(transf.IDTRANSF).SITUACAO);
            Assert.Equal("AB", AtpTransfBo.GetByID(outra.IDTRANSF).SITUACAO);
            Assert.Equal(new int?[] { destino.IDEQUIPE, destino.IDEQUIPE, origem.IDEQUIPE },
                new[] { a1, a2, fora }.Select(a => AtpAtivoBo.getByID(a.IDATIVO).IDEQUIPE));
            Assert.False(AtpTransfItemBo.ExisteEmAberto(transf.IDTRANSF));
        }

        [Fact]
        public void J17_Transf_Pesquisa()
        {
            int emp = Banco.NovaEmpresa();
            var dia = new DateTime(2024, 7, 1);
            // t1 and t3 are AB with employee 3; t2 is AT in filial 2, two days after dia; t3 is
            // nine days after.
            var t1 = NovaTransf(emp, dia, func: 3);
            var t2 = NovaTransf(emp, dia.AddDays(2), "AT", filial: 2);
            var t3 = NovaTransf(emp, dia.AddDays(9), func: 3);
            NovaTransf(Banco.NovaEmpresa(), dia);

            List<int> Busca(DateTime ini, DateTime fim, int filial = 0, int func = 0, string sit = "T", int cod = 0)
            {
                var valores = new List<object>();
                string filtro = AtpTransfBo.MontaPesquisa(emp, filial, ini, fim, func, sit, cod, ref valores);
                // Ordering by CODTRANSF desc lists the highest code first, here t3.
                return AtpTransfBo.GetAllByQuery(filtro, valores, "CODTRANSF desc").Select(t => t.IDTRANSF).ToList();
            }

            var fim = dia.AddDays(10);
            Assert.Equal(new[] { t3.IDTRANSF, t2.IDTRANSF, t1.IDTRANSF }, Busca(dia, fim));
            // A range ending two days after dia includes t2 on that day, so the end date counts.
            Assert.Equal(new[] { t2.IDTRANSF, t1.IDTRANSF }, Busca(dia, dia.AddDays(2)));
            Assert.Equal(new[] { t2.IDTRANSF }, Busca(dia, fim, filial: 2));
            Assert.Equal(new[] { t3.IDTRANSF, t1.IDTRANSF }, Busca(dia, fim, func: 3));
            Assert.Equal(new[] { t3.IDTRANSF, t1.IDTRANSF }, Busca(dia, fim, sit: "AB"));
            Assert.Equal(new[] { t2.IDTRANSF }, Busca(dia, fim, cod: 2));
        }

        [Fact]
        public void J18_TransfItem_ListagensEmAbertoExcluir()
        {
            int emp = Banco.NovaEmpresa();
            var transf = NovaTransf(emp, DateTime.Today);
            // The second transfer is AT, unlike the first, which keeps the default AB.
            var outra = NovaTransf(emp, DateTime.Today, "AT");
            var serra = NovoAtivo(emp, "SERRA");
            var broca = NovoAtivo(emp, "BROCA");
            var i1 = new ATPTRANSFITEM { IDTRANSF = transf.IDTRANSF, IDATIVO = serra.IDATIVO };
            var i2 = new ATPTRANSFITEM { IDTRANSF = transf.IDTRANSF, IDATIVO = broca.IDATIVO };
            AtpTransfItemBo.Salvar(i1, transf);
            AtpTransfItemBo.Salvar(i2, transf);
            AtpTransfItemBo.Salvar(new ATPTRANSFITEM { IDTRANSF = outra.IDTRANSF, IDATIVO = serra.IDATIVO }, outra);

            Assert.Equal(new[] { i1.IDTRANSFITEM, i2.IDTRANSFITEM }, AtpTransfItemBo.GetAllByTRANSF(transf.IDTRANSF).Select(i => i.IDTRANSFITEM));
            var vista = AtpTransfItemBo.GetAllViewByTRANSF(transf.IDTRANSF);
            Assert.Equal(new[] { "SERRA", "BROCA" }, vista.Select(i => i.DescAtivo));
            Assert.Equal(new int?[] { 1, 2 }, vista.Select(i => i.CODATIVO));
            Assert.Equal("BROCA", AtpTransfItemBo.GetByIDView(i2.IDTRANSFITEM).DescAtivo);
            // The items carry no situation of their own here; the two transfers differ only in
            // theirs, and only the AB one is expected to have open items.
            Assert.True(AtpTransfItemBo.ExisteEmAberto(transf.IDTRANSF));
            Assert.False(AtpTransfItemBo.ExisteEmAberto(outra.IDTRANSF));

            var lido = AtpTransfItemBo.GetByID(i1.IDTRANSFITEM);
            lido.IDATIVO = broca.IDATIVO;
            // Pointing i1 at BROCA makes both items show BROCA in the view.
            AtpTransfItemBo.Alterar(lido);
            Assert.Equal(new[] { "BROCA", "BROCA" }, AtpTransfItemBo.GetAllViewByTRANSF(transf.IDTRANSF).Select(i => i.DescAtivo));
            AtpTransfItemBo.Excluir(lido);
            Assert.Null(AtpTransfItemBo.GetByID(i1.IDTRANSFITEM));
            Assert.Equal(i2.IDTRANSFITEM, Assert.Single(AtpTransfItemBo.GetAllByTRANSF(transf.IDTRANSF)).IDTRANSFITEM);
            // Deleting all items by transfer is expected to leave the other transfer's item in
            // place.
            AtpTransfItemBo.ExcluirAllByTRANSF(transf.IDTRANSF);
            Assert.Empty(AtpTransfItemBo.GetAllByTRANSF(transf.IDTRANSF));
            Assert.Single(AtpTransfItemBo.GetAllByTRANSF(outra.IDTRANSF));
        }
    }
}
