/*
 * Manages ATPMOV records and their ATPMOVITEM items. Reads and the basic insert, update and delete
 * go through ClasseBaseDao or short-lived WeldaraEntities contexts, and Salvar assigns CODMOV per
 * empresa from GetId. Autorizar, Atender and Receber skip the entity model. They run parameterized
 * SQL UPDATEs on their own connection, keyed only by mov.IDMOV, so the object passed in is not
 * changed in memory. MontaPesquisa builds a filter string with numbered placeholders and a
 * matching value list for GetAllByQuery.
 */
using DAO;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BusinessAtivo
{
    public class AtpMovBo
    {
        /// <summary>
        /// Returns the names of required fields that are empty, so an empty list means the object
        /// passed. A null object yields only the single null message.
        /// </summary>
        public static List<string> Validar(ATPMOV obj)
        {
            List<string> lisErros = new List<string>();
            if (obj == null)
            {
                lisErros.Add("Objeto nulo.");
                return lisErros;
            }

            if (String.IsNullOrWhiteSpace(obj.TIPOMOV))
                lisErros.Add("TIPOMOV");
            if (!obj.IDEMPRESA.HasValue)
                lisErros.Add("IDEMPRESA");
            if (!obj.IDFILIAL.HasValue)
                lisErros.Add("IDFILIAL");
            if (!obj.DTEMISSAO.HasValue)
                lisErros.Add("DTEMISSAO");

            return lisErros;
        }

        public static void Alterar(ATPMOV obj)
        {
            new ClasseBaseDao<ATPMOV>().Atualizar(obj);
        }
        public static ATPMOV GetByID(int id)
        {
            return new ClasseBaseDao<ATPMOV>().GetByID("IDMOV", id);
        }
        public static ViewAtpMov GetByIDView(int id)
        {
            return new ClasseBaseDao<ViewAtpMov>().GetByID("IDMOV", id);
        }

        public static ATPMOV GetByCod(int codMov, int idEmpresa)
        {
            using (var db = new WeldaraEntities())
            {
                // CODMOV is matched together with IDEMPRESA because Salvar draws CODMOV from GetId
                // per empresa. A match is detached; when there is none, null is returned.
                var item =
                    db.ATPMOV
                    .Where(e => e.CODMOV == codMov && e.IDEMPRESA == idEmpresa).FirstOrDefault();
                if (item != null)
                    db.Entry(item).State = System.Data.Entity.EntityState.Detached;
                return item;
            }
        }

        public static List<ATPMOV> GetAllByEmpresa(int idEmpresa)
        {
            using (var ctx = new WeldaraEntities())
            {
                var lista =
                    (from Ent in ctx.ATPMOV
                     where Ent.IDEMPRESA == idEmpresa
                     orderby Ent.IDMOV
                     select Ent).ToList();
                return lista;
            }
        }
        public static List<ViewAtpMov> GetAllByQuery(string filtros, List<object> valores, string ordem)
        {
            // filtros and valores are the kind of pair MontaPesquisa builds, in which each @n
            // placeholder refers to valores[n].
            return new ClasseBaseDao<ViewAtpMov>().GetByQuery(filtros, valores, ordem);
        }
        public static int QtdeItens(int idMov)
        {
            using (var ctx = new WeldaraEntities())
            {
                return ctx.ATPMOVITEM
                    .Where(e => e.IDMOV == idMov)
                    .Select(e => e.IDMOVITEM).Count();
            }
        }
        public static void Salvar(ATPMOV obj)
        {
            int contador = 0;

            using (WeldaraEntities linq = new WeldaraEntities())
            {
                // A null IDEMPRESA is sent as 0, and a null maximum becomes CODMOV 0, so a code is
                // set before the insert.
                contador = linq.GetId(obj.IDEMPRESA ?? 0, "ATPMOV", 1).Max() ?? 0;
            }
            obj.CODMOV = contador;
            new ClasseBaseDao<ATPMOV>().Inserir(obj);
        }
        public static void Excluir(ATPMOV obj)
        {
            new ClasseBaseDao<ATPMOV>().Excluir(obj);
        }
        /// <summary>
        /// Returns null if no request has that id.
        /// </summary>
        public static ATPMOV GetClone(int idMov)
        {
            using (WeldaraEntities contexto = new WeldaraEntities())
            {
                ATPMOV newMov = contexto.ATPMOV.Where(e => e.IDMOV == idMov).FirstOrDefault();
                if (newMov == null) return null;
                // The found row is detached and then passed, with the context that is still open,
                // to clonar.CopyEntity. Its result is returned before the using block disposes the
                // context.
                contexto.Entry(newMov).State = System.Data.Entity.EntityState.Detached;
                var retorno = clonar.CopyEntity(contexto, newMov, false);

                return retorno;
            }
        }

        public static void Autorizar(ATPMOV mov, int idAutorizador, string situacao = "AU", string obsAdicional = null)
        {
            if (mov == null) return;
            // Only AU and NE are kept as given. Any other value, including null, becomes AU; for
            // example, "XX" is written as AU.
            if (situacao != "AU" && situacao != "NE") situacao = "AU";

            using (SqlConnection con = new SqlConnection(Conexao.GetStringConexao()))
            {
                con.Open();
                // DTAUTORIZA takes the database server's time. COALESCE turns a null OBS into
                // empty text, and a non-null @obs is added after a CR LF, so earlier notes are
                // kept; for example, OBS "a" with obs "b" becomes "a", then a line break, then
                // "b".
                string sql = @"UPDATE ATPMOV SET SITUACAO=@sit, IDAUTORIZA=@ida, DTAUTORIZA=GETDATE(),     OBS = COALESCE(OBS,'') + CASE WHEN @obs IS NULL THEN '' ELSE CHAR(13)+CHAR(10)+@obs END WHERE IDMOV=@id";

                using (SqlCommand cmd = new SqlCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@sit", situacao);
                    cmd.Parameters.AddWithValue("@ida", idAutorizador);
                    // A null obsAdicional is sent as DBNull.Value because ADO.NET treats a null
                    // parameter value as not supplied. With DBNull, the SQL's @obs IS NULL branch
                    // adds nothing.
                    cmd.Parameters.AddWithValue("@obs", (object)obsAdicional ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@id", mov.IDMOV);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static void Atender(ATPMOV mov, string obsAdicional = null)
        {
            if (mov == null) return;
            using (SqlConnection con = new SqlConnection(Conexao.GetStringConexao()))
            {
                con.Open();
                // Sets SITUACAO to AT and stamps DTATENDIDA with server time; OBS is appended in
                // the same way as in Autorizar.
                string sql = @"UPDATE ATPMOV SET SITUACAO='AT', DTATENDIDA=GETDATE(),     OBS = COALESCE(OBS,'') + CASE WHEN @obs IS NULL THEN '' ELSE CHAR(13)+CHAR(10)+@obs END WHERE IDMOV=@id";

                using (SqlCommand cmd = new SqlCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@obs", (object)obsAdicional ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@id", mov.IDMOV);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static void Receber(ATPMOV mov, int idFuncRecebe, bool atualizarEquipeDoAtivo = false, string obsAdicional = null)
        {
            if (mov == null) return;
            using (SqlConnection con = new SqlConnection(Conexao.GetStringConexao()))
            {
                con.Open();

                // The UPDATEs share one open connection but no transaction, so each one takes
                // effect on its own. If a later statement fails, the header has already been set
                // to AT.
                string sqlMov = @"UPDATE ATPMOV SET SITUACAO='AT', IDRECEBEDEV=@idfunc,     OBS = COALESCE(OBS,'') + CASE WHEN @obs IS NULL THEN '' ELSE CHAR(13)+CHAR(10)+@obs END WHERE IDMOV=@id";

                using (SqlCommand cmd = new SqlCommand(sqlMov, con))
                {
                    cmd.Parameters.AddWithValue("@idfunc", idFuncRecebe);
                    cmd.Parameters.AddWithValue("@obs", (object)obsAdicional ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@id", mov.IDMOV);
                    cmd.ExecuteNonQuery();
                }

                // Atualiza itens 
                string sqlItens = @"UPDATE ATPMOVITEM SET SITUACAO='AT', DTRECEBEDEV=GETDATE(), IDFUNCRECEBDEV=@idfunc WHERE IDMOV=@id";
                using (SqlCommand cmd = new SqlCommand(sqlItens, con))
                {
                    cmd.Parameters.AddWithValue("@idfunc", idFuncRecebe);
                    cmd.Parameters.AddWithValue("@id", mov.IDMOV);
                    cmd.ExecuteNonQuery();
                }

                // Se solicitado, atualize a equipe de cada ativo do mov
                if (atualizarEquipeDoAtivo && mov.IDEQUIPE.HasValue)
                {
                    // Runs only when the caller asks for it and the record has an IDEQUIPE. Every
                    // ATPATIVO referenced by this record's items is then moved to that equipe.
                    string sqlEquipe = @"UPDATE ATPATIVO SET IDEQUIPE = @idequipe WHERE IDATIVO IN (SELECT IDATIVO FROM ATPMOVITEM WHERE IDMOV=@id)";
                    using (SqlCommand cmd = new SqlCommand(sqlEquipe, con))
                    {
                        cmd.Parameters.AddWithValue("@idequipe", mov.IDEQUIPE);
                        cmd.Parameters.AddWithValue("@id", mov.IDMOV);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        public static string MontaPesquisa(int idEmpresa, int idFilial, DateTime dataIni, DateTime dataFim, int idSolicitante, string situacao, int codMov, string tipoMov, int idEquipe, int idEvento, ref List<object> valores)
        {
            string filtros = "";
            int i = 0;

            // Datas (sempre)
            filtros += string.Format("(DTEMISSAO >= @{0} && DTEMISSAO <= @{1})", i, i + 1);
            valores.Add(dataIni);
            valores.Add(dataFim);
            i += 2;

            // Filtros opcionais
            if (idFilial > 0)
            {
                // An id of 0 or less means no filter for that field, and solicitante, equipe,
                // evento and codMov below follow the same rule. Blank text or "T" skips the
                // tipoMov and situacao filters.
                filtros += string.Format(" && IDFILIAL == @{0}", i);
                valores.Add(idFilial);
                i++;
            }

            if (!String.IsNullOrWhiteSpace(tipoMov) && tipoMov != "T")
            {
                filtros += string.Format(" && TIPOMOV == @{0}", i);
                valores.Add(tipoMov);
                i++;
            }

            if (idSolicitante > 0)
            {
                filtros += string.Format(" && IDSOLICITANTE == @{0}", i);
                valores.Add(idSolicitante);
                i++;
            }

            if (idEquipe > 0)
            {
                filtros += string.Format(" && IDEQUIPE == @{0}", i);
                valores.Add(idEquipe);
                i++;
            }

            if (idEvento > 0)
            {
                filtros += string.Format(" && IDEVENTO == @{0}", i);
                valores.Add(idEvento);
                i++;
            }

            if (codMov > 0)
            {
                filtros += string.Format(" && CODMOV == @{0}", i);
                valores.Add(codMov);
                i++;
            }

            if (!String.IsNullOrWhiteSpace(situacao) && situacao != "T")
            {
                filtros += string.Format(" && SITUACAO == @{0}", i);
                valores.Add(situacao);
                i++;
            }

            // Empresa (sempre obrigatório)
            filtros += string.Format(" && IDEMPRESA == @{0}", i);
            valores.Add(idEmpresa);
            i++;

            return filtros;
        }
    }
}
