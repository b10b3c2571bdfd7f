/*
 * Business operations for asset transfers. Single-record lookups, inserts, updates and deletes go
 * through the generic ClasseBaseDao, while list and count queries open a short-lived
 * WeldaraEntities context and fully read their results before it is disposed. MontaPesquisa builds
 * a filter string and a matching value list for GetAllByQuery. Salvar sets CODTRANSF from the
 * largest value returned by GetId before inserting. Confirmar uses raw SQL to mark a transfer 'AT'
 * and then moves the assets listed in its items to the destination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAO;
using System.Data.SqlClient;

namespace BusinessAtivo
{
    public class AtpTransfBo
    {
        /// <summary>
        /// Returns an empty list for any input, so a caller that checks for messages always treats
        /// the transfer as valid.
        /// </summary>
        public static List<String> Validar(ATPTRANSF objATPTRANSF)
        {
            List<string> MsgValidacao = new List<string>();
            return MsgValidacao;
        }


        public static void Alterar(ATPTRANSF objATPTRANSF)
        {

            ClasseBaseDao<ATPTRANSF> mDAO = new ClasseBaseDao<ATPTRANSF>();
            mDAO.Atualizar(objATPTRANSF);

        }

        public static ATPTRANSF GetByID(int IdTransf)
        {
            ClasseBaseDao<ATPTRANSF> mDAO = new ClasseBaseDao<ATPTRANSF>();
            ATPTRANSF retorno = mDAO.GetByID("IDTRANSF", IdTransf);
            return retorno;
        }
        public static ViewAtpTransf GetByIDView(int IdTransf)
        {
            ClasseBaseDao<ViewAtpTransf> mDAO = new ClasseBaseDao<ViewAtpTransf>();
            ViewAtpTransf retorno = mDAO.GetByID("IDTRANSF", IdTransf);
            return retorno;
        }
        public static ATPTRANSF GetByCodAtpTransf(int CODTRANSF, int IDEMPRESA)
        {
            ATPTRANSF entity;
            using (var bd = new WeldaraEntities())
            {
                // Detaching the entity lets the caller modify it and hand it to another context
                // after this one is disposed; when no row matches both code and company, null is
                // returned.
                entity = (from e in bd.ATPTRANSF where e.CODTRANSF == CODTRANSF && e.IDEMPRESA == IDEMPRESA select e).FirstOrDefault();
                if (entity != null)
                {
                    bd.Entry(entity).State = System.Data.Entity.EntityState.Detached;
                }
            }
            return entity;
        }
        public static List<ATPTRANSF> GetAllByEmpresa(int wIdEmpresa)
        {
            using (WeldaraEntities conn = new WeldaraEntities())
            {
                var entity = from e in conn.ATPTRANSF
                             where e.IDEMPRESA == wIdEmpresa
                             orderby e.IDTRANSF
                             select e;

                // ToList runs the query while the context is still open; returning the deferred
                // query instead would fail once the using block disposes the context.
                return entity.ToList();
            }
        }
        public static List<ViewAtpTransf> GetAllByQuery(string Filtros, List<object> Valores, string Ordem)
        {
            ClasseBaseDao<ViewAtpTransf> mDAO = new ClasseBaseDao<ViewAtpTransf>();
            return mDAO.GetByQuery(Filtros, Valores, Ordem);
        }

        public static int QtdeItens(int IdAtpTransf)
        {
            using (WeldaraEntities conn = new WeldaraEntities())
            {
                return (from e in conn.ATPTRANSFITEM
                        where e.IDTRANSF == IdAtpTransf
                        select e.IDTRANSFITEM).Count();
            }
        }
        public static void Salvar(ATPTRANSF objATPTRANSF)
        {
            int? proximoCodigo = 0;
            using (WeldaraEntities bd = new WeldaraEntities())
            {
                // Max over the GetId result is null when it yields no rows, and the next line's
                // .Value then throws InvalidOperationException before anything is inserted.
                proximoCodigo = bd.GetId(objATPTRANSF.IDEMPRESA, "ATPTRANSF", 1).Max();
            }
            objATPTRANSF.CODTRANSF = proximoCodigo.Value;
            ClasseBaseDao<ATPTRANSF> mDAO = new ClasseBaseDao<ATPTRANSF>();
            mDAO.Inserir(objATPTRANSF);


        }
        public static void Excluir(ATPTRANSF objATPTRANSF)
        {
            ClasseBaseDao<ATPTRANSF> mDAO = new ClasseBaseDao<ATPTRANSF>();
            mDAO.Excluir(objATPTRANSF);
        }
        public static ATPTRANSF GetClone(int IdAtpTransf)
        {
            using (var bd = new WeldaraEntities())
            {
                // Returns null when no transfer has this id; otherwise the detached record is
                // copied by clonar.CopyEntity and the copy is returned.
                var te = (from e in bd.ATPTRANSF where e.IDTRANSF == IdAtpTransf select e).FirstOrDefault();
                if (te == null) return null;
                bd.Entry(te).State = System.Data.Entity.EntityState.Detached;

                var entity = clonar.CopyEntity<ATPTRANSF>(bd, te, false);
                return entity;
            }
        }

        /// <summary>
        /// Runs two separate commands, opening and closing the connection around each one, so the
        /// status change is already stored when the asset update starts.
        /// </summary>
        public static void Confirmar(ATPTRANSF oTransf)
        {
            using (SqlConnection myConnection = new SqlConnection(Conexao.GetStringConexao()))
            {
                //Confirma Transferencia
                String cmdText = "update ATPTransf set situacao = 'AT' where IDTRANSF = @IDTRANSF";
                myConnection.Open();
                SqlCommand myCommand = new SqlCommand(cmdText, myConnection);
                myCommand.Parameters.AddWithValue("@IDTRANSF", oTransf.IDTRANSF);
                myCommand.ExecuteNonQuery();
                myConnection.Close();

                //Atualiza Equipe dos Ativos
                 cmdText = "update AtpAtivo set IDEQUIPE = @IDEQUIPE where IDATIVO in (select IDATIVO "
                          + " from AtpTransfItem where IDTRANSF = @IDTRANSF)";
                myConnection.Open();
                myCommand = new SqlCommand(cmdText, myConnection);
                // A null IDLOCALDEST is sent as DBNull, so the transferred assets get IDEQUIPE set
                // to NULL.
                myCommand.Parameters.AddWithValue("@IDEQUIPE", (object)oTransf.IDLOCALDEST ?? DBNull.Value);
                myCommand.Parameters.AddWithValue("@IDTRANSF", oTransf.IDTRANSF);
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
        }

        /// <summary>
        /// Placeholders are numbered from 0 by the counter i and each condition appends its value
        /// in the same order, so the indexes line up with Valores only when the list arrives empty.
        /// </summary>
        public static string MontaPesquisa(int IdEmpresa, int IdFilial, DateTime DataIni, DateTime DataFim, int IdFunc, string Situacao, int CodAtpTransf, ref List<object> Valores)
        {
            string wFiltro = "";
            int i = 0;
            // Example: IdFilial 3, IdFunc 0, CodAtpTransf 0, Situacao "AB" gives "(DTEMISSAO >= @0
            // && DTEMISSAO <= @1) && IDFILIAL == @2 && SITUACAO == @3 && IDEMPRESA == @4" and
            // Valores [DataIni, DataFim, 3, "AB", IdEmpresa].
            wFiltro += string.Format("(DTEMISSAO >= @{0} && DTEMISSAO <= @{1})", 0, 1);
            Valores.Add(DataIni);
            Valores.Add(DataFim);
            i = i + 2;

            if (IdFilial > 0)
            {
                wFiltro += string.Format(" && IDFILIAL == @{0}", i);
                Valores.Add(IdFilial);
                i = i + 1;
            }

            if (IdFunc > 0)
            {
                wFiltro += string.Format(" && IDFUNC == @{0}", i);
                Valores.Add(IdFunc);
                i = i + 1;
            }

            if (CodAtpTransf > 0)
            {
                wFiltro += string.Format(" && CODTRANSF == @{0}", i);
                Valores.Add(CodAtpTransf);
                i = i + 1;
            }

            // "T" turns off the status filter; any other value, null included, is matched against
            // SITUACAO.
            if (Situacao != "T")
            {
                wFiltro += string.Format(" && SITUACAO == @{0}", i);
                Valores.Add(Situacao);
                i = i + 1;
            }

            wFiltro += string.Format(" && IDEMPRESA == @{0}", i);
            Valores.Add(IdEmpresa);
            i = i + 1;

            return wFiltro;
        }
    }
}
