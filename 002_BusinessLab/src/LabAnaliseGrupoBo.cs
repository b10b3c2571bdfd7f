/*
 * Data access for LabANALISEGRUPO rows, which are tied to a main test through IDANALISEPRINCIPAL.
 * Reads and single-row writes go through WeldaraEntities or ClasseBaseDao. ExcluirAllByAnalise
 * instead deletes all rows of a main test with a direct SQL command.
 */
using DAO;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLab
{
    public class LabAnaliseGrupoBo
    {
        /// <summary>
        /// Looks the row up by the IDANALISEGRUPO column through ClasseBaseDao.
        /// </summary>
        public static LabANALISEGRUPO GetByID(int IdAnaliseGrupo)
        {
            return new ClasseBaseDao<LabANALISEGRUPO>().GetByID("IDANALISEGRUPO", IdAnaliseGrupo);
        }

        /// <summary>
        /// Lists the rows whose IDANALISEPRINCIPAL matches, in IDANALISEGRUPO order. The list is
        /// built before the context is disposed.
        /// </summary>
        public static List<LabANALISEGRUPO> GetAllByAnalise(int IdAnalise)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                var wQuery = db.LabANALISEGRUPO
                .Where(e => e.IDANALISEPRINCIPAL == IdAnalise)
                .OrderBy(e => e.IDANALISEGRUPO);

                return wQuery.ToList();
            }
        }

        /// <summary>
        /// Uses the same filter and order as GetAllByAnalise but reads from the view.
        /// </summary>
        public static List<ViewLabAnaliseGrupo> GetAllViewByAnalise(int IdAnalise)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                var wQuery = db.ViewLabAnaliseGrupo
                .Where(e => e.IDANALISEPRINCIPAL == IdAnalise)
                .OrderBy(e => e.IDANALISEGRUPO);

                return wQuery.ToList();
            }
        }

        public static void Alterar(LabANALISEGRUPO objLabANALISEGRUPO)
        {
            var Bd = new ClasseBaseDao<LabANALISEGRUPO>();
            Bd.Atualizar(objLabANALISEGRUPO, str: "");
        }

        public static void Salvar(LabANALISEGRUPO objLabANALISEGRUPO)
        {
            var Bd = new ClasseBaseDao<LabANALISEGRUPO>();
            Bd.Inserir(objLabANALISEGRUPO, str: "");
        }

        public static void Excluir(LabANALISEGRUPO objLabANALISEGRUPO)
        {
            var Bd = new ClasseBaseDao<LabANALISEGRUPO>();
            Bd.Excluir(objLabANALISEGRUPO, "");
        }

        /// <summary>
        /// The value is compared with IdAnalisePrincipal, removing every member of the main test
        /// in one statement through a separate ADO.NET connection. This bypasses Entity
        /// Framework, so contexts already holding those rows are not told.
        /// </summary>
        public static void ExcluirAllByAnalise(int IdAnalise)
        {
            using (System.Data.SqlClient.SqlConnection wCn = new System.Data.SqlClient.SqlConnection(DAO.Conexao.GetStringConexao()))
            {
                using (System.Data.SqlClient.SqlCommand wCmd = new System.Data.SqlClient.SqlCommand("delete from LabAnaliseGrupo where IdAnalisePrincipal = @IdAnalise", wCn))
                {
                    wCmd.CommandType = System.Data.CommandType.Text;

                    // The parameter is typed as Int and filled from IdAnalise, so the value is
                    // never pasted into the SQL text.
                    wCmd.Parameters.Add("@IdAnalise", System.Data.SqlDbType.Int);
                    wCmd.Parameters["@IdAnalise"].Value = IdAnalise;

                    // The connection is opened only once the command is ready. A main test with no
                    // rows makes ExecuteNonQuery affect zero rows without error.
                    wCn.Open();
                    wCmd.ExecuteNonQuery();
                }
            }
        }
    }
}
