/*
 * Manages FrtLocPeriodo records and their ViewFrtLocPeriodo view, plus a pending-total query over
 * ViewLabProtocolo. Reads go through WeldaraEntities or ClasseBaseDao, and writes through
 * ClasseBaseDao. Inserting first asks the context's GetId for a per-company code. Each method
 * opens and disposes its own context or connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAO;
using System.Data.SqlClient;
using System.Data;

namespace BusinessLab
{
    public  class LabProtocoloPeriodoBo
    {
        public static List<string> Validar(FrtLocPeriodo objFrtLocPeriodo)
        {
            List<string> _valida = new List<string>();

            return _valida;
        }

        public static FrtLocPeriodo GetByID(int IdLocPeriodo)
        {
            return new ClasseBaseDao<FrtLocPeriodo>().GetByID("IDLOCPERIODO", IdLocPeriodo);
        }

        /// <summary>
        /// Lists a client's periods ordered by generation date; the list is materialized before the
        /// context is disposed.
        /// </summary>
        public static List<FrtLocPeriodo> GetAllByCliente(int wIDCLIENTE)
        {
            using (WeldaraEntities Ctx = new WeldaraEntities())
            {
                var _Lista = (from e in Ctx.FrtLocPeriodo
                              where e.IDCLIENTE == wIDCLIENTE
                              orderby e.DTGERACAO
                              select (e)).ToList();

                return _Lista;
            }
        }
        public static List<ViewFrtLocPeriodo> GetAllViewByEmpresa(int IdEmpresa)
        {
            using (WeldaraEntities Ctx = new WeldaraEntities())
            {
                var _Lista = (from e in Ctx.ViewFrtLocPeriodo
                              where e.IDEMPRESA == IdEmpresa
                              orderby e.CODLOCPERIODO
                              select (e)).ToList();

                return _Lista;
            }
        }

        /// <summary>
        /// Both date bounds are inclusive, so a DtFim at midnight leaves out rows generated later
        /// that same day; an IdCliente of 0 turns the client filter off, e.g. IdEmpresa 3 with
        /// IdCliente 0 returns every period of company 3 in the range.
        /// </summary>
        public static List<ViewFrtLocPeriodo> GetAllViewByPesquisa(int IdEmpresa, DateTime DtIni, DateTime DtFim, int IdCliente)
        {
            using (WeldaraEntities Ctx = new WeldaraEntities())
            {
                var _Lista = (from e in Ctx.ViewFrtLocPeriodo
                              where e.IDEMPRESA == IdEmpresa && (e.DTGERACAO >= DtIni && e.DTGERACAO <= DtFim) && (e.IDCLIENTE == IdCliente || IdCliente == 0)
                              orderby e.CODLOCPERIODO
                              select (e)).ToList();

                return _Lista;
            }
        }
        


        public static void Alterar(FrtLocPeriodo objFrtLocPeriodo)
        {
            new ClasseBaseDao<FrtLocPeriodo>().Atualizar(objFrtLocPeriodo);
        }

        /// <summary>
        /// The code comes from GetId for the record's company with the name FrtLocPeriodo, in a
        /// context separate from the insert, and is written to CODLOCPERIODO before Inserir runs; a
        /// null maximum makes .Value throw and nothing is inserted.
        /// </summary>
        public static void Salvar(FrtLocPeriodo objFrtLocPeriodo)
        {
            int? maxCodigo = 0;
            using (WeldaraEntities ctx = new WeldaraEntities())
            {
                maxCodigo = ctx.GetId(objFrtLocPeriodo.IDEMPRESA, "FrtLocPeriodo", 1).Max();
            }
            objFrtLocPeriodo.CODLOCPERIODO = maxCodigo.Value;
            new ClasseBaseDao<FrtLocPeriodo>().Inserir(objFrtLocPeriodo);
        }

        public static void Excluir(FrtLocPeriodo objFrtLocPeriodo)
        {
            new ClasseBaseDao<FrtLocPeriodo>().Excluir(objFrtLocPeriodo);
        }
        /// <summary>
        /// Returns a one-row, one-column table with the sum of TotPendente for the company and
        /// client, skipping rows whose Situacao is 'CA'; when no row matches, SQL SUM yields a
        /// single NULL cell rather than zero.
        /// </summary>
        public static DataTable GetTotalPeriodo(int IdEmpresa, int IdCliente, DateTime DtIni, DateTime DtFim)
        {
            using (SqlConnection cnn = new SqlConnection(Conexao.GetStringConexao()))
            using (SqlCommand cmd = new SqlCommand())
            {
                DataTable dsPeriodo = new DataTable();

                string strSQL = "";
                strSQL += "select sum(TotPendente) from ViewLabProtocolo";
                strSQL += " where IdEmpresa = " + IdEmpresa.ToString();
                strSQL += " and IdCliente = " + IdCliente.ToString();
                strSQL += " and Situacao <> 'CA'";

 
                cmd.CommandText = strSQL;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cnn;

                cnn.Open();

                SqlDataAdapter _mAdapter = new SqlDataAdapter(cmd);
                _mAdapter.Fill(dsPeriodo);
                cnn.Close();
                _mAdapter.Dispose();
                return dsPeriodo;
            }




        }

        
    }
}
