/*
 * Handles lab routines (LabROTINA): validation, lookups by id or by per-company code, listings by
 * company in code or description order, insert with a generated code, deletion and filtered
 * searches. MontaPesquisa builds a filter string and a positional value list, which callers pass
 * to GetAllByQuery or GetAllViewByQuery and on to ClasseBaseDao. GravarAmostras and Excluir work
 * on samples through SQL Server directly. Every method is static and opens its own context or
 * connection.
 */
using System;
using DAO;
using System.Collections.Generic;
using System.Linq;

using System.Data.SqlClient;
using System.Data;

namespace BusinessLab

{
   

    public class LabRotinaBo
    {
        public static List<string> Validar(LabROTINA objROTINA)
        {

            List<string> _valida = new List<string>();

            // A null DESCRICAO, or any description of three characters or fewer, not just an
            // empty one, is rejected.
            if ((objROTINA.DESCRICAO?.Length ?? 0) <= 3)
            {
                _valida.Add("Descrição nao pode ser vazio");
            }
           
            
            return _valida;

        }


        /// <summary>
        /// Returns the routine with this id, detached so it is not tracked by the context disposed
        /// on return, or null when none exists.
        /// </summary>
        public static LabROTINA getROTINA(int IDROTINA)
        {
            LabROTINA _LabROTINA;
            using (WeldaraEntities Ctx = new WeldaraEntities())
            {
              	_LabROTINA = (from e in Ctx.LabROTINA
                              where e.IDROTINA == IDROTINA 
					          select (e)).FirstOrDefault();
                 if (_LabROTINA != null) Ctx.Entry(_LabROTINA).State = System.Data.Entity.EntityState.Detached;      
            }
            
            return _LabROTINA;		
        }

        /// <summary>
        /// Looks up by CODROTINA within one company; with several matches the first one the
        /// database returns is taken, since the query has no ordering.
        /// </summary>
        public static LabROTINA getROTINAByCodigo(int CodRotina, int IdEmpresa)
        {
            LabROTINA _LabROTINA;
            using (WeldaraEntities Ctx = new WeldaraEntities())
            {
              	_LabROTINA = (from e in Ctx.LabROTINA
                              where e.CODROTINA == CodRotina && e.IDEMPRESA == IdEmpresa 
					          select (e)).FirstOrDefault();
                 if (_LabROTINA != null) Ctx.Entry(_LabROTINA).State = System.Data.Entity.EntityState.Detached;      
            }
            
            return _LabROTINA;		
        }


        public static void Alterar(LabROTINA objLabROTINA)
        {
            new ClasseBaseDao<LabROTINA>().Atualizar(objLabROTINA);
        }
        public static List<LabROTINA> GetAllByEmpresa(int wIdEmpresa)
        {
            using (WeldaraEntities Ctx = new WeldaraEntities())
            {
                var _Lista = (from e in Ctx.LabROTINA
                              where e.IDEMPRESA ==  wIdEmpresa
                              orderby e.CODROTINA
                              select (e)).ToList();

                return _Lista;
            }
        }
        public static List<ViewLabRotina> GetAllViewByEmpresa(int wIdEmpresa)
        {
            using (WeldaraEntities Ctx = new WeldaraEntities())
            {
                var _Lista = (from e in Ctx.ViewLabRotina
                              where e.IDEMPRESA == wIdEmpresa
                              orderby e.CODROTINA
                              select (e)).ToList();

                return _Lista;
            }
        }
        /// <summary>
        /// Same rows as GetAllByEmpresa, ordered by DESCRICAO instead of CODROTINA.
        /// </summary>
        public static List<LabROTINA> GetAllByEmpresaAlfa(int wIdEmpresa)
        {
            using (WeldaraEntities Ctx = new WeldaraEntities())
            {
                var _Lista = (from e in Ctx.LabROTINA
                              where e.IDEMPRESA == wIdEmpresa
                              orderby e.DESCRICAO
                              select (e)).ToList();

                return _Lista;
            }
        }
        /// <summary>
        /// The code comes from GetId for the routine's company with the name LabROTINA, in a
        /// context separate from the insert, and is written to CODROTINA before Inserir; a null
        /// maximum makes .Value throw before anything is inserted.
        /// </summary>
        public static void Salvar(LabROTINA objLabROTINA)
        {
            int? maxCodigo = 0;

            using (WeldaraEntities ctx = new WeldaraEntities())
            {
                maxCodigo = ctx.GetId(objLabROTINA.IDEMPRESA, "LabROTINA", 1).Max();
            }

            objLabROTINA.CODROTINA = maxCodigo.Value;

            new ClasseBaseDao<LabROTINA>().Inserir(objLabROTINA);
        }


        public static void Excluir(int IdRotina)
        {
            // Primeiro exclui das amostras

            string strSl = "update LabAmostra set idrotina = null where idrotina = @IdRotina";

            using (SqlConnection oConn = new SqlConnection(Conexao.GetStringConexao()))
            using (SqlCommand cmd = new SqlCommand(strSl, oConn))
            {
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@IdRotina", SqlDbType.Int);

                cmd.Parameters["@IdRotina"].Value = IdRotina;

                oConn.Open();
                cmd.ExecuteNonQuery();
            }

            // The delete runs only after the update has cleared every LabAmostra reference to the
            // routine; the two statements use separate connections with no shared transaction, so
            // if the delete fails the samples stay unlinked.
            using (SqlConnection oConn1 = new SqlConnection(Conexao.GetStringConexao()))
            using (SqlCommand cmd = new SqlCommand("delete from LabRotina where IdRotina = @IdRotina", oConn1))
            {
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@IdRotina", SqlDbType.Int);

                cmd.Parameters["@IdRotina"].Value = IdRotina;

                oConn1.Open();
                cmd.ExecuteNonQuery();
            }
           

        }

        /// <summary>
        /// Filtros, Valores and Ordem are passed unchanged to ClasseBaseDao; MontaPesquisa produces
        /// Filtros and Valores in the matching positional form.
        /// </summary>
        public static List<LabROTINA> GetAllByQuery(string Filtros, List<object> Valores, string Ordem)
        {
            return new ClasseBaseDao<LabROTINA>().GetByQuery(Filtros, Valores, Ordem);
        }
        public static List<ViewLabRotina> GetAllViewByQuery(string Filtros, List<object> Valores, string Ordem)
        {
            return new ClasseBaseDao<ViewLabRotina>().GetByQuery(Filtros, Valores, Ordem);
        }

        /// <summary>
        /// Runs sp_LabGravaRotinaGrupo with the company, the range of sample codes from
        /// CodAmostraIni to CodAmostraFim, the routine id and the group id; what gets written is
        /// decided by the procedure.
        /// </summary>
        public static void GravarAmostras(int IdEmpresa, int CodAmostraIni, int CodAmostraFim, int IdRotina, int IdGrupo)
        {

            string _strConnEscolhida = Conexao.GetStringConexao();

            using (SqlConnection cnn = new SqlConnection(_strConnEscolhida))
            {
                using (SqlCommand cmd = new SqlCommand("sp_LabGravaRotinaGrupo"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection = cnn;
                    cmd.Parameters.AddWithValue("@IdEmpresa", IdEmpresa);
                    cmd.Parameters.AddWithValue("@CodAmostraIni", CodAmostraIni);
                    cmd.Parameters.AddWithValue("@CodAmostraFim", CodAmostraFim);
                    cmd.Parameters.AddWithValue("@IdRotina", IdRotina);
                    cmd.Parameters.AddWithValue("@IdGrupo", IdGrupo);
                    cnn.Open();
                    cmd.ExecuteNonQuery();
                    cnn.Close();
                }
            }
        }
   
    public static string MontaPesquisa(int IdEmpresa, DateTime DtIni, DateTime DtFim, int CodRotina, string Situacao, int IdGrupo, ref List<Object> Valores)
        {
            string Filtros = "";

            var wQtdV = 0;

            Filtros = Filtros + string.Format("(DTABERTURA >= @{0} && DTABERTURA <= @{1})", 0, 1); Valores.Add(DtIni); Valores.Add(DtFim); wQtdV = wQtdV + 2;

            // A zero or negative CodRotina, like IdGrupo below, adds no condition on that field.
            if (CodRotina > 0)
            {
                Filtros = Filtros + string.Format("&& CODROTINA == @{0}", wQtdV); Valores.Add(CodRotina); wQtdV = wQtdV + 1;
            }

            if (IdGrupo > 0)
            {
                Filtros = Filtros + string.Format("&& IDGRUPO == @{0}", wQtdV); Valores.Add(IdGrupo); wQtdV = wQtdV + 1;
            }

            // Situacao "T" skips the situation filter; the comparison is case-sensitive, so "t" or
            // null still adds a SITUACAO condition.
            if (Situacao != "T")
            {
                Filtros = Filtros + string.Format(" && SITUACAO == @{0}", wQtdV); Valores.Add(Situacao); wQtdV = wQtdV + 1;
            }


            // Empresa em todos, é obrigatório
            Filtros = Filtros + string.Format(" && IDEMPRESA == @{0}", wQtdV); Valores.Add(IdEmpresa); wQtdV = wQtdV + 1;
         
            return Filtros;
        }



    }
}
