/*
 * Maintains rows pairing cultures with analyses. Lookups and per-analysis lists read the table or
 * its view, and inserts, updates and single deletes go through ClasseBaseDao. Removing every row
 * of one culture runs a single parameterized SQL delete on a direct connection.
 */
using System.Collections.Generic;
using System.Linq;
using DAO;
using System.Data;
using System.Data.SqlClient;

namespace BusinessLab
{
    public class LabCulturaAnaliseBo
    {
        // Get By ID
        public static LabCULTURAANALISE GetByID(int IdCulturaAnalise)
        {
            // The id is matched against the IDCULTURAGRUPO column, the same column GetAllByAnalise
            // sorts by.
            return new ClasseBaseDao<LabCULTURAANALISE>().GetByID("IDCULTURAGRUPO", IdCulturaAnalise);
        }
       

        // Retorno Lista de Analise
        public static List<DAO.LabCULTURAANALISE> GetAllByAnalise(int IdAnalise)
        {
            using(var db = new DAO.WeldaraEntities())
            {
                var dados = db.LabCULTURAANALISE.Where(c => c.IDANALISE == IdAnalise).OrderBy(c => c.IDCULTURAGRUPO);

                return dados.ToList();
            }
        }

        // Retorno Lista de Analise
        public static List<DAO.ViewLabCulturaAnalise> GetAllViewByAnalise(int IdAnalise)
        {
            using (var db = new DAO.WeldaraEntities())
            {
                // The view list is sorted by DESCRICAO, so its order can differ from
                // GetAllByAnalise, which sorts by IDCULTURAGRUPO.
                var dados = db.ViewLabCulturaAnalise.Where(c => c.IDANALISE == IdAnalise).OrderBy(c => c.DESCRICAO);

                return dados.ToList();
            }
        }

        // Alterar
        public static void Alterar(LabCULTURAANALISE objLabCULTURAANALISE)
        {
            var Dao = new ClasseBaseDao<LabCULTURAANALISE>();
            Dao.Atualizar(objLabCULTURAANALISE, "");
        }

        // Salvar
        public static void Salvar(LabCULTURAANALISE objLabCULTURAANALISE)
        {
            var Dao = new ClasseBaseDao<LabCULTURAANALISE>();
            Dao.Inserir(objLabCULTURAANALISE, "");
        }

        // Excluir
        public static void Excluir(LabCULTURAANALISE objLabCULTURAANALISE)
        {
                var Dao = new ClasseBaseDao<LabCULTURAANALISE>();
                Dao.Excluir(objLabCULTURAANALISE, "");
        }

        public static void ExcluirAllByCultura(int IdCultura)
        {
            using (SqlConnection objConn = new SqlConnection(DAO.Conexao.GetStringConexao()))
            {
                // Filters by culture rather than by analysis as the list queries do, so one call
                // clears that culture's rows across every analysis. Zero matches affect no rows
                // and raise no error.
                using (SqlCommand myCommand = new SqlCommand("delete from LabCulturaAnalise where IdCultura = @IdCultura", objConn))
                {
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.Add("@IdCultura", System.Data.SqlDbType.Int);
                    myCommand.Parameters["@IdCultura"].Value = IdCultura;
                    objConn.Open();
                    myCommand.ExecuteNonQuery();

                }
            }
        }
    }
}
