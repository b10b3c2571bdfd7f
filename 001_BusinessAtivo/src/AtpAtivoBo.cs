/*
 * Reads and writes asset records (ATPATIVO) and the ViewAtpAtivo view through the WeldaraEntities
 * context, and hands inserts, updates and deletes to ClasseBaseDao<ATPATIVO>. Each query method
 * opens its own short-lived context and runs the query with ToList or FirstOrDefault before that
 * context is disposed. Single-record lookups also detach the entity, so the returned object is no
 * longer tracked by that context. Searching takes two steps: MontaPesquisa builds a Dynamic LINQ
 * predicate string and fills a positional parameter list, then GetAllByQuery runs that predicate
 * against ViewAtpAtivo. Salvar takes CODATIVO from the database function GetId before inserting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAO;
using System.Data.Entity;
using System.Linq.Dynamic.Core;

namespace BusinessAtivo
{
    public class AtpAtivoBo
    {

        public static void Alterar(ATPATIVO objAtivo)
        {

            new ClasseBaseDao<ATPATIVO>().Atualizar(objAtivo);
        }



        public static ATPATIVO getByID(int IdAtivo)
        {
            ATPATIVO Registros;

            using (WeldaraEntities bd = new WeldaraEntities())
            {
                Registros =
                            (from e in bd.ATPATIVO
                             where e.IDATIVO == IdAtivo
                             select e).FirstOrDefault<ATPATIVO>();
                // Detaching before the using block ends leaves the returned entity untracked. When
                // no row has this IDATIVO, null is returned as is.
                if (Registros != null) bd.Entry(Registros).State = System.Data.Entity.EntityState.Detached;
            }

            return Registros;
        }


        /// <summary>
        /// Matches on both company and serial number and returns null when nothing matches. There
        /// is no orderby, so if several rows share the pair, the database decides which one
        /// FirstOrDefault returns.
        /// </summary>
        public static ATPATIVO getByNumSerial(int IdEmpresa, string NumSerial)
        {
            ATPATIVO Registros;

            using (WeldaraEntities bd = new WeldaraEntities())
            {
                Registros =
                            (from e in bd.ATPATIVO
                             where  e.NUMSERIAL == NumSerial && e.IDEMPRESA == IdEmpresa
                             select e).FirstOrDefault<ATPATIVO>();
                if(Registros != null ) bd.Entry(Registros).State = System.Data.Entity.EntityState.Detached;
            }

            return Registros;
        }

        public static List<ATPATIVO> GetAllByEmpresa(int wIdEmpresa)
        {
            return new ClasseBaseDao<ATPATIVO>().GetAllByEmpresa(wIdEmpresa);
        }

        /// <summary>
        /// Uses the same filter as GetAllByEmpresa but queries the base table directly, sorted by
        /// DESCRICAO. ToList runs the query inside the using block, before the context is disposed.
        /// </summary>
        public static List<ATPATIVO> GetAllByEmpresaAlfa(int wIdEmpresa)
        {
            using (WeldaraEntities bd = new WeldaraEntities())
            {
                var Registros =
                                    from e in bd.ATPATIVO
                                    where e.IDEMPRESA == wIdEmpresa
                                    orderby e.DESCRICAO
                                    select e;
                return Registros.ToList<ATPATIVO>();
            }
        }


        /// <summary>
        /// Filters the view by company and branch (IDFILIAL) and sorts by DESCRICAO.
        /// </summary>
        public static List<ViewAtpAtivo> GetAllByFilial(int IdEmpresa, int IdFilial)
        {
            using (WeldaraEntities bd = new WeldaraEntities())
            {
                var Registros =
                                    from e in bd.ViewAtpAtivo
                                    where e.IDEMPRESA == IdEmpresa && e.IDFILIAL == IdFilial
                                    orderby e.DESCRICAO
                                    select e;
                return Registros.ToList<ViewAtpAtivo>();
            }
        }


        public static List<ViewAtpAtivo> GetAllViewByEmpresaAlfa(int wIdEmpresa)
        {
            using (WeldaraEntities bd = new WeldaraEntities())
            {
                var Registros =
                                    from e in bd.ViewAtpAtivo
                                    where e.IDEMPRESA == wIdEmpresa
                                    orderby e.DESCRICAO
                                    select e;
                return Registros.ToList<ViewAtpAtivo>();
            }
        }

        public static List<ViewAtpAtivo> GetAllViewByEmpresaAlfa(int wIdEmpresa, int IdLocal)
        {
            using (WeldaraEntities bd = new WeldaraEntities())
            {
                // AsNoTracking returns rows the context does not track, unlike the other view
                // queries in this class.
                var Registros =
                                    from e in bd.ViewAtpAtivo.AsNoTracking()
                                    where e.IDEMPRESA == wIdEmpresa
                                    && (IdLocal == 0 ? (e.IDEQUIPE == null || e.IDEQUIPE == 0 ) : e.IDEQUIPE == IdLocal)
                                    orderby e.DESCRICAO
                                    select e;
                return Registros.ToList<ViewAtpAtivo>();
            }
        }

        public static List<ViewAtpAtivo> GetAllViewByEmpresaAtivos(int wIdEmpresa)
        {
            using (WeldaraEntities bd = new WeldaraEntities())
            {
                var Registros =
                                    from e in bd.ViewAtpAtivo
                                    where e.IDEMPRESA == wIdEmpresa
                                    && e.SITUACAO == "AT"
                                    orderby e.DESCRICAO
                                    select e;
                return Registros.ToList<ViewAtpAtivo>();
            }
        }

        /// <summary>
        /// Filters by vehicle only, with no company filter, and keeps rows whose SITUACAO is "AT".
        /// </summary>
        public static List<ViewAtpAtivo> GetAllViewByVeiculo(int IdVeiculo)
        {
            using (WeldaraEntities bd = new WeldaraEntities())
            {
                var Registros =
                                    from e in bd.ViewAtpAtivo
                                    where e.IDVEICULO == IdVeiculo
                                    && e.SITUACAO == "AT"
                                    orderby e.DESCRICAO
                                    select e;
                return Registros.ToList<ViewAtpAtivo>();
            }
        }

        /// <summary>
        /// Returns true when at least one row of the view in this company has the given NUMSERIAL
        /// and SITUACAO "AT". Rows with other statuses are ignored, so a serial used only by assets
        /// with a different status gives false.
        /// </summary>
        public static bool JaExisteNumFerro(int IdEmpresa, string NumSerial)
        {
            using (WeldaraEntities bd = new WeldaraEntities())
            {
                int Registros =
                                    (from e in bd.ViewAtpAtivo
                                     where e.IDEMPRESA == IdEmpresa && e.NUMSERIAL == NumSerial && e.SITUACAO == "AT"
                                    select e.IDATIVO).Count();
                return Registros > 0;
            }
        }

        public static void Salvar(ATPATIVO objAtivo)
        {
            int? codAtivo;
            using (WeldaraEntities bd = new WeldaraEntities())
            {
                // GetId is called with the company, the name "ATPATIVO" and 1, and the largest
                // value it yields becomes the new code. This lookup uses its own context, which is
                // closed before the insert starts.
                codAtivo =
                    (from e in bd.GetId(objAtivo.IDEMPRESA, "ATPATIVO", 1)
                     select e).Max();
            }

            // Atualiza o código 
            objAtivo.CODATIVO = codAtivo.Value;

            new ClasseBaseDao<ATPATIVO>().Inserir(objAtivo);
        }


        public static void Excluir(ATPATIVO objAtivo)
        {
                    new ClasseBaseDao<ATPATIVO>().Excluir(objAtivo);
                }


        public static List<ViewAtpAtivo> GetAllByQuery(string Filtros, List<object> Valores, string Ordem)
        {
            using (WeldaraEntities bd = new WeldaraEntities())
            {
                var Registros = bd.ViewAtpAtivo.Where(Filtros, Valores.ToArray()).OrderBy(Ordem);
                return Registros.ToList<ViewAtpAtivo>();
            }
        }

        public static string MontaPesquisa(int IdEmpresa, int CodAtivo, string Descricao, int IdFilial, int IdLocal, int IdTipo, int IdEstado, int IdMarca, string Situacao, ref List<object> Valores)
        {
            string Query = "";

            int Indice = 0;
            Query = Query + string.Format("IDEMPRESA == @{0}", Indice);
            Valores.Add(IdEmpresa);
            Indice = Indice + 1;

            if (Descricao != "")
            {
                // All three Contains terms reference @Indice, yet the value is added three times
                // and Indice advances by three, which keeps later placeholders aligned with
                // Valores. Example: IdEmpresa 5, Descricao "abc" and Situacao "AT" give "IDEMPRESA
                // == @0&& (DESCRICAO.Contains(@1) ||NUMPLACA.Contains(@1)
                // ||NUMSERIAL.Contains(@1)) && SITUACAO == @4" with Valores [5, "abc", "abc",
                // "abc", "AT"].
                Query = Query + string.Format("&& (DESCRICAO.Contains(@{0}) ||", Indice);
                Valores.Add(Descricao);
                Query = Query + string.Format("NUMPLACA.Contains(@{0}) ||", Indice);
                Valores.Add(Descricao);
                Query = Query + string.Format("NUMSERIAL.Contains(@{0}))", Indice);
                Valores.Add(Descricao);
                Indice = Indice + 3;
            }

            if (Situacao != "T")
            {
                Query = Query + string.Format(" && SITUACAO == @{0}", Indice);
                Valores.Add(Situacao);
                Indice = Indice + 1;
            }

            if (CodAtivo > 0)
            {
                Query = Query + string.Format(" && CODATIVO == @{0}", Indice);
                Valores.Add(CodAtivo);
                Indice = Indice + 1;
            }

            if (IdLocal > 0)
            {
               // The team filter always admits IDEQUIPE 0 and adds one OR term per team that
               // AtpEquipeBo.GetAllByPai(IdLocal) returns. If that list is empty, only IDEQUIPE 0
               // matches, and IdLocal itself is included only if GetAllByPai returns it.
               List<ATPEQUIPE> equipes = AtpEquipeBo.GetAllByPai(IdLocal);

                Query = Query + " && ( IDEQUIPE == 0 ";
                foreach (ATPEQUIPE equipe in equipes)
                {
                    Query = Query + string.Format(" || IDEQUIPE == @{0}", Indice);
                    Valores.Add(equipe.IDEQUIPE);
                    Indice = Indice + 1;
                }
                Query = Query + " )";
            }

            if (IdTipo > 0)
            {
                Query = Query + string.Format(" && IDTIPOATIVO == @{0}", Indice);
                Valores.Add(IdTipo);
                Indice = Indice + 1;
            }

            if (IdFilial > 0)
            {
                Query = Query + string.Format(" && IDFILIAL == @{0}", Indice);
                Valores.Add(IdFilial);
                Indice = Indice + 1;
            }

            if (IdMarca > 0)
            {
                Query = Query + string.Format(" && Marca == @{0}", Indice);
                Valores.Add(IdMarca);
                Indice = Indice + 1;
            }

            if (IdEstado > 0)
            {
                Query = Query + string.Format(" && IDESTADO == @{0}", Indice);
                Valores.Add(IdEstado);
                Indice = Indice + 1;
            }

           

            return Query;
        }



    }




}
