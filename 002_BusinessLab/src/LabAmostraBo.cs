/*
 * Reads and writes lab sample rows (LabAMOSTRA, its view ViewLabAmostra and child LabAMOSTRA1
 * rows) through three routes: the WeldaraEntities Entity Framework context, the generic
 * ClasseBaseDao, and plain SqlCommand text or stored procedures on the connection string from
 * Conexao. The class holds no fields, so state lives only in the database, and each query method
 * opens and disposes its own context or connection. Salvar draws the next sample code from
 * context.GetId before inserting, and Excluir removes the sample's LabAMOSTRA1 rows before the
 * sample itself.
 */
using DAO;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using DevExpress.DataAccess.Sql;

namespace BusinessLab
{
    public class LabAmostraBo
    {
        /// <summary>
        /// Builds a new list and returns it with no messages for any input, so a caller that treats
        /// an empty list as valid accepts every object passed in.
        /// </summary>
        public static List<string> Validar(LabAMOSTRA objLabAMOSTRA)
        {
            List<string> listaMensagens = new List<string>();


            return listaMensagens;
        }

        /// <summary>
        /// The key column is passed by name as a string, so it must match the table's column name
        /// exactly.
        /// </summary>
        public static LabAMOSTRA GetByID(int IDAMOSTRA)
        {

            return new ClasseBaseDao<LabAMOSTRA>().GetByID("IDAMOSTRA", IDAMOSTRA);
        }
        public static ViewLabAmostra GetViewByID(int IdAmostra)
        {

            return new ClasseBaseDao<ViewLabAmostra>().GetByID("IDAMOSTRA", IdAmostra);
        }
        /// <summary>
        /// A sample code repeats across companies and years, so code, company and year are matched
        /// together; if several view rows still match, FirstOrDefault returns one of them, and null
        /// when none match.
        /// </summary>
        public static ViewLabAmostra getViewByCodAmostra(int CodAmostra, int IdEmpresa, int Ano)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                ViewLabAmostra obj = context.ViewLabAmostra.Where(z => z.CODAMOSTRA == CodAmostra && z.IDEMPRESA == IdEmpresa && z.ANO == Ano).FirstOrDefault();
                // Detaching stops the context from tracking the row, so the returned object can be
                // used after the context is disposed at the end of the using block, and changes
                // made to it are not saved by this context.
                if (obj != null)
                    context.Entry(obj).State = System.Data.Entity.EntityState.Detached;

                return obj;
            }


        }
        /// <summary>
        /// Returns 0 when no row matches, because ExecuteScalar gives null and
        /// Convert.ToInt32(null) is 0; a connection or query error is written to the console and
        /// thrown again.
        /// </summary>
        public static int GetIdAmostraByCod(int IdEmpresa, int CodAmostra, int Ano, int IdGrupo = 0)
        {

            int idAmostra = 0;
            // The filter values are ints concatenated as decimal digits, so the text holds only
            // numbers; if several rows match, ExecuteScalar returns the first column of the first
            // row.
            string sql = "select IdAmostra from LabAmostra";
            sql = sql + " where IdEmpresa = " + IdEmpresa.ToString();
            sql = sql + " and CodAmostra = " + CodAmostra.ToString();
            sql = sql + " and Ano = " + Ano.ToString();

            // IdGrupo 0, the default, or any negative value leaves out the group filter, so the
            // lookup then spans every group of the company for that code and year.
            if (IdGrupo > 0)
                sql = sql + " and IdGrupo = " + IdGrupo.ToString();

            using (SqlConnection sqlConn = new SqlConnection(Conexao.GetStringConexao()))
            {
                SqlCommand Comm = new SqlCommand(sql, sqlConn);

                try
                {
                    sqlConn.Open();
                    idAmostra = Convert.ToInt32(Comm.ExecuteScalar());
                }
                catch (Exception ex)
                {

                    Console.WriteLine(ex.Message);
                    throw;
                }

            }

            return idAmostra;
        }

        /// <summary>
        /// Changes identif on every LabAmostra row matching company, code and year, and the group
        /// only when IdGrupo is above 0; e.g. IdGrupo 0 renames the sample in all groups that share
        /// that code in that year.
        /// </summary>
        public static void AlterarIdentificacaoByIdAmostraAnalise(int IdAnalise, string Identif, int IdEmpresa, int CodAmostra, int Ano, int IdGrupo = 0)
        {

            string sql = "update LabAmostra set identif=@identif";
            sql = sql + " where IdEmpresa = " + IdEmpresa.ToString();
            sql = sql + " and CodAmostra = " + CodAmostra.ToString();
            sql = sql + " and Ano = " + Ano.ToString();

            if (IdGrupo > 0)
                sql = sql + " and IdGrupo = " + IdGrupo.ToString();


            using (SqlConnection sqlConn = new SqlConnection(Conexao.GetStringConexao()))
            {
                using (SqlCommand Comm = new SqlCommand(sql, sqlConn))
                {
                    Comm.CommandType = System.Data.CommandType.Text;
                    // The identification text goes in as a VarChar parameter rather than being
                    // concatenated, so quotes in it do not alter the statement.
                    Comm.Parameters.Add("@Identif", SqlDbType.VarChar);
                    Comm.Parameters["@identif"].Value = Identif;

                    sqlConn.Open();
                    Comm.ExecuteNonQuery();
                }


            }
        }


        /// <summary>
        /// Clears only the routine link of one sample and keeps the row; afterwards the sample no
        /// longer matches la.IDROTINA in GetAllTableByRotina.
        /// </summary>
        public static void ExcluirRotina(int IdAmostra)
        {

            string sql = "update LabAmostra set idrotina = null where idamostra = @IdAmostra";
            using (SqlConnection sqlConn = new SqlConnection(Conexao.GetStringConexao()))
            {
                using (SqlCommand Comm = new SqlCommand(sql, sqlConn))
                {
                    Comm.CommandType = System.Data.CommandType.Text;
                    Comm.Parameters.Add("@IdAmostra", SqlDbType.Int);
                    Comm.Parameters["@IdAmostra"].Value = IdAmostra;

                    sqlConn.Open();
                    Comm.ExecuteNonQuery();
                }


            }

        }


   

        public static List<LabAMOSTRA> GetAllByProtocolo(int wIDPROTOCOLO)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                // ToList runs the query before the using block disposes the context, ordered by
                // IDAMOSTRA.
                var retorno = context.LabAMOSTRA.Where(e => e.IDPROTOCOLO == wIDPROTOCOLO).OrderBy(e => e.IDAMOSTRA);
                return retorno.ToList();
            }
        }
        public static List<int?> GetAnosByAmostra(int IdEmpresa, int CodAmostra, int IdGrupo)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                // Returns the distinct years in which this code exists for the company and group;
                // the list holds int? because ANO is nullable.
                var retorno = context.LabAMOSTRA.Where(e => e.CODAMOSTRA == CodAmostra && e.IDEMPRESA == IdEmpresa && e.IDGRUPO == IdGrupo).OrderBy(e => e.ANO).Select(e => e.ANO).Distinct().ToList();
                return retorno;
            }
        }
        public static List<int?> GetAmostraByAno(int IdEmpresa, int CodAmostra, int IdGrupo, int Ano)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                // Every matching row has ANO equal to Ano, so Distinct leaves at most one element:
                // e.g. Ano 2024 with matches gives [2024] and no match gives an empty list, which
                // lets a caller test existence by Count.
                var retorno = context.LabAMOSTRA.Where(e => e.CODAMOSTRA == CodAmostra && e.IDEMPRESA == IdEmpresa && e.IDGRUPO == IdGrupo && e.ANO == Ano).Select(e => e.ANO).Distinct().ToList();
                return retorno;
            }
        }
        public static List<ViewLabAmostra> GetAllViewByProtocolo(int wIDPROTOCOLO)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                // Samples of one protocol, sorted by sample code.
                var retorno = context.ViewLabAmostra.Where(e => e.IDPROTOCOLO == wIDPROTOCOLO).OrderBy(e => e.CODAMOSTRA);
                return retorno.ToList();
            }
        }
        public static List<ViewLabAmostra> GetAllViewByEmpresa(int IdEmpresa)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                // Sorted by code and then year, because the same code recurs in different years.
                var retorno = context.ViewLabAmostra.Where(e => e.IDEMPRESA == IdEmpresa).OrderBy(e => e.CODAMOSTRA).ThenBy(e => e.ANO);
                return retorno.ToList();
            }
        }
        public static List<ViewLabAmostra> GetAllViewByProtocoloByUnidade(int wIDPROTOCOLO)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                // Sorts by group, then IDCLICC, then culture, then code, so the rows come out
                // grouped by unit.
                var retorno = context.ViewLabAmostra.Where(e => e.IDPROTOCOLO == wIDPROTOCOLO).OrderBy(e => e.IDGRUPO).ThenBy(e => e.IDCLICC).ThenBy(e => e.IDCULTURA).ThenBy(e => e.CODAMOSTRA);
                return retorno.ToList();
            }
        }
        public static List<ViewLabAmostra> GetAllViewByProtocoloByUnidade(int wIDPROTOCOLO, int IdGrupo)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                // Same as the overload above but limited to one group, so the group key is dropped
                // from the sort.
                var retorno = context.ViewLabAmostra.Where(e => e.IDPROTOCOLO == wIDPROTOCOLO && e.IDGRUPO == IdGrupo).OrderBy(e => e.IDCLICC).ThenBy(e => e.IDCULTURA).ThenBy(e => e.CODAMOSTRA);
                return retorno.ToList();
            }
        }
        public static List<ViewLabAmostra> GetAllViewByProtocoloByRotina(int wIDPROTOCOLO, int IdRotina)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                // Adds a routine filter to the unit ordering of the protocol listing.
                var retorno = context.ViewLabAmostra.Where(e => e.IDPROTOCOLO == wIDPROTOCOLO && e.IDROTINA == IdRotina).OrderBy(e => e.IDGRUPO).ThenBy(e => e.IDCLICC).ThenBy(e => e.IDCULTURA).ThenBy(e => e.CODAMOSTRA);
                return retorno.ToList();
            }
        }




        public static List<ViewLabAmostra> GetAllViewByRotina(int wIDROTINA)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                var retorno = context.ViewLabAmostra.Where(e => e.IDROTINA == wIDROTINA).OrderBy(e => e.CODAMOSTRA);
                return retorno.ToList();
            }
        }
        /// <summary>
        /// Despite the name, this overload filters by an inclusive code range across all companies
        /// and years, not by routine; e.g. 10 and 20 return codes 10 to 20, and CodIni above CodFim
        /// returns an empty list.
        /// </summary>
        public static List<ViewLabAmostra> GetAllViewByRotina(int CodIni, int CodFim)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {

                var retorno = context.ViewLabAmostra.Where(e => e.CODAMOSTRA >= CodIni && e.CODAMOSTRA <= CodFim).OrderBy(e => e.IDAMOSTRA);
                return retorno.ToList();
            }
        }
        public static List<ViewLabAmostra> GetAllAmostras(int wIDPROTOCOLO, int IdGrupo, int Ordem)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                // Picks the samples of one protocol item (ORD) within one group, sorted by code.
                var retorno = context.ViewLabAmostra.Where
                    (e => e.IDPROTOCOLO == wIDPROTOCOLO
                    && e.IDGRUPO == IdGrupo
                    && e.ORD == Ordem).OrderBy(e => e.CODAMOSTRA);

                return retorno.ToList();
            }
        }




        public static int GetAllQtdByConvenio(int wIdEmpresa, int IdConvenio, DateTime DataIni, DateTime DataFim)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                // Each joined pair is one sample of a matching protocol, so the count is the
                // number of samples, and protocols with no samples add nothing; the OrderBy has no
                // effect on Count. Both date bounds are inclusive, so if DataFim is a midnight
                // value, protocols issued later that day fall outside.
                var retorno = context.LabPROTOCOLO
                    .Join(context.LabAMOSTRA,
                    e => e.IDPROTOCOLO,
                     am => am.IDPROTOCOLO,
                     (e, am) => new { e, am })
                    .Where(h => h.e.IDEMPRESA == wIdEmpresa
                     && h.e.IDCONVENIO == IdConvenio
                     && h.e.DTEMISSAO >= DataIni && h.e.DTEMISSAO <= DataFim).Select(h => h.e).OrderBy(h => h.IDPROTOCOLO).Count();

                return retorno;

            }

        }

        /// <summary>
        /// Counts the samples of the protocol's item Ord (joined on IDPROTOCOLO and ORD).
        /// </summary>
        public static int GetAllQtdByProtocItem(int IdProtocolo, int Ord)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                // An item with no samples yields 0, since the inner join drops it.
                var retorno = context.LabPROTOCOLOITEM
                    .Join(context.LabAMOSTRA,
                    e => new { e.IDPROTOCOLO, e.ORD },
                     am => new { am.IDPROTOCOLO, am.ORD },
                     (e, am) => new { e, am })
                    .Where(h => h.e.IDPROTOCOLO == IdProtocolo
                     && h.e.ORD == Ord)
                    .Select(h => h.e).Count();

                return retorno;

            }

        }


        public static void Alterar(LabAMOSTRA objLabAMOSTRA)
        {
            new ClasseBaseDao<LabAMOSTRA>().Atualizar(objLabAMOSTRA, "");
        }
        public static void Salvar(LabAMOSTRA objLabAMOSTRA, string Ano = "")
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                // The sequence key is "LabAMOSTRA" followed by Ano, so each year string gets its
                // own code series per company: Ano "2024" uses "LabAMOSTRA2024", while the default
                // empty Ano uses "LabAMOSTRA".
                var retorno = context.GetId(objLabAMOSTRA.IDEMPRESA, "LabAMOSTRA" + Ano, 1);
                // If the result holds no value, .Value throws InvalidOperationException and the
                // insert below never runs.
                objLabAMOSTRA.CODAMOSTRA = retorno.Max().Value;

            }
            new ClasseBaseDao<LabAMOSTRA>().Inserir(objLabAMOSTRA, "");


        }

        /// <summary>
        /// Deletes the sample's LabAMOSTRA1 rows one by one before the sample, so no child row is
        /// left pointing at a removed sample.
        /// </summary>
        public static void Excluir(LabAMOSTRA objLabAMOSTRA)
        {
            List<LabAMOSTRA1> lista = LabAmostra1Bo.GetAllByAmostra(objLabAMOSTRA.IDAMOSTRA);
            foreach (LabAMOSTRA1 item in lista)
            {
                LabAmostra1Bo.Excluir(item);
            }
            new ClasseBaseDao<LabAMOSTRA>().Excluir(objLabAMOSTRA, "");
        }

        /// <summary>
        /// Returns a DataTable with columns IDANALISE and DESCRICAO listing each analysis used by
        /// any sample of the routine, once, sorted by description.
        /// </summary>
        public static DataTable GetAllTableByRotina(int IdRotina)
        {
            SqlConnection SqlConn;
            SqlCommand Command;
            DataTable dt = new DataTable();

            using (SqlConn = new SqlConnection(Conexao.GetStringConexao()))
            using (Command = new SqlCommand())
            {
                string sSelect = "SELECT DISTINCT a.IDANALISE, a.DESCRICAO from dbo.LabAMOSTRA1 la1";
                sSelect += " INNER JOIN dbo.LabANALISE a ON la1.IDANALISE = a.IDANALISE";
                sSelect += " INNER JOIN labamostra la ON la.IDAMOSTRA = la1.IDAMOSTRA";
                sSelect = sSelect + " WHERE la.IDROTINA = " + IdRotina.ToString();
                // Keeps only analyses whose FORMULA is null or has zero length, leaving out those
                // with a formula.
                sSelect += " and (a.FORMULA is null OR datalength(a.FORMULA)= 0)";
                sSelect += " ORDER BY a.descricao";
                Command.CommandText = sSelect;
                Command.CommandType = System.Data.CommandType.Text;
                Command.Connection = SqlConn;

                SqlConn.Open();

                SqlDataAdapter DA = new SqlDataAdapter(Command);
                DA.Fill(dt);
                SqlConn.Close();
                DA.Dispose();
            }




            return dt;
        }





        /// <summary>
        /// Passes the protocol, group, item order, quantity and collected text to the stored
        /// procedure sp_LabGravaAmostras, which creates the samples on the server.
        /// </summary>
        public static void GravarAmostras(int IdProtocolo, int Ord, int IdGrupo, int QtdAmostra, string Coletado)
        {
            string stringConexaoSql = Conexao.GetStringConexao();

            using (SqlConnection sqlConn = new SqlConnection(stringConexaoSql))
            {
                using (SqlCommand Comm = new SqlCommand("sp_LabGravaAmostras"))
                {
                    Comm.CommandType = System.Data.CommandType.StoredProcedure;
                    Comm.Connection = sqlConn;
                    // CommandTimeout is in seconds, so 6000 lets the procedure run for up to 100
                    // minutes before the client stops waiting.
                    Comm.CommandTimeout = 6000;

                    Comm.Parameters.AddWithValue("@IDPROTOCOLO", IdProtocolo);
                    Comm.Parameters.AddWithValue("@IDGRUPO", IdGrupo);
                    Comm.Parameters.AddWithValue("@ORD", Ord);
                    Comm.Parameters.AddWithValue("@QTDAMOSTRA", QtdAmostra);
                    Comm.Parameters.AddWithValue("@COLETADO", Coletado);

                    sqlConn.Open();
                    Comm.ExecuteNonQuery();
                    sqlConn.Close();


                }

            }

        }






    }

}
