/*
 * Serves analysis level records. Single-record lookups delegate to ClasseBaseDao by the
 * IDANALISENIVEL column, and list queries filter the table or its view by analysis id. Inserts,
 * updates and single deletes also go through ClasseBaseDao. Removing all levels of an analysis
 * instead issues one parameterized SQL delete over a direct connection.
 */
using System.Collections.Generic;
using System.Linq;
using DAO;
using System.Data;
using System.Data.SqlClient;

namespace BusinessLab
{
    public class LabAnaliseNivelBo
    {
        // Get By ID
       
        public static LabANALISENIVEL GetByID(int IdAnaliseNivel)
        {
            return new ClasseBaseDao<LabANALISENIVEL>().GetByID("IDANALISENIVEL", IdAnaliseNivel);
        }
        public static ViewLabAnaliseNivel GetViewByID(int IdAnaliseNivel)
        {
            // The view is looked up by the same IDANALISENIVEL key as the table, so both lookups
            // accept the same id.
            return new ClasseBaseDao<ViewLabAnaliseNivel>().GetByID("IDANALISENIVEL", IdAnaliseNivel);
        }
        // Retorno Lista de Analise
        public static List<DAO.LabANALISENIVEL> GetAllByAnalise(int IdAnalise)
        {
            using (var db = new DAO.WeldaraEntities())
            {
                var dados = db.LabANALISENIVEL.Where(c => c.IDANALISE == IdAnalise).OrderBy(c => c.IDANALISENIVEL);

                return dados.ToList();
            }
        }

        // Retorno Lista de Analise
        public static List<DAO.ViewLabAnaliseNivel> GetAllViewByAnalise(int IdAnalise)
        {
            using (var db = new DAO.WeldaraEntities())
            {
                // The view list is sorted by DescAnalise while the table list is sorted by id, so
                // the two lists need not share an order.
                var dados = db.ViewLabAnaliseNivel.Where(c => c.IDANALISE == IdAnalise).OrderBy(c => c.DescAnalise);

                return dados.ToList();
            }
        }

        // Alterar
        public static void Alterar(LabANALISENIVEL objLabANALISENIVEL)
        {
            var Dao = new ClasseBaseDao<LabANALISENIVEL>();
            Dao.Atualizar(objLabANALISENIVEL, "");
        }

        // Salvar
        public static void Salvar(LabANALISENIVEL objLabANALISENIVEL)
        {
            var Dao = new ClasseBaseDao<LabANALISENIVEL>();
            Dao.Inserir(objLabANALISENIVEL, "");
        }

        // Excluir
        public static void Excluir(LabANALISENIVEL objLabANALISENIVEL)
        {
            var Dao = new ClasseBaseDao<LabANALISENIVEL>();
            Dao.Excluir(objLabANALISENIVEL, "");
        }

        public static void ExcluirAllByAnalise(int IdAnalise)
        {
            using (SqlConnection objConn = new SqlConnection(DAO.Conexao.GetStringConexao()))
            {
                // One statement removes every level row of the analysis. The id is bound as an Int
                // parameter rather than placed in the SQL text. No matching rows is not an error,
                // because the affected-row count is discarded.
                using (SqlCommand myCommand = new SqlCommand("delete from LabAnaliseNivel where IdAnalise = @IdAnalise", objConn))
                {
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.Add("@IdAnalise", SqlDbType.Int);
                    myCommand.Parameters["@IdAnalise"].Value = IdAnalise;
                    // The connection is opened only once the command is ready, and both using
                    // blocks close and dispose it even if ExecuteNonQuery throws.
                    objConn.Open();
                    myCommand.ExecuteNonQuery();

                }
            }
        }
    }
}
