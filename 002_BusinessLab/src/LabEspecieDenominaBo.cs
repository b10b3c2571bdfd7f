/*
 * Manages the LabESPECIEDENOMINA rows tied to a LabESPECIE record through IDESPECIE. Single rows
 * are looked up, inserted, updated and deleted through the generic ClasseBaseDao. The per-species
 * list uses its own entity context, and removal of all rows of one species runs a direct SQL
 * command.
 */
using System.Collections.Generic;
using System.Linq;
using BusinessFin;
using DAO;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity;
using System.Linq.Dynamic.Core;

namespace BusinessLab
{
    public class LabEspecieDenominaBo
    {
        public static LabESPECIEDENOMINA GetByID(int IdEspecieDenomina)
        {
            ClasseBaseDao<LabESPECIEDENOMINA> db = new ClasseBaseDao<LabESPECIEDENOMINA>();
            return db.GetByID("IDESPECIEDENOMINA", IdEspecieDenomina);
        }
        /// <summary>
        /// Returns the rows of one IDESPECIE ordered by IDESPECIEDENOMINA. ToList runs the query
        /// before the context is disposed.
        /// </summary>
        public static List<LabESPECIEDENOMINA> GetAllByEspcie(int IdEspecie)
        {
            using (var ctx = new WeldaraEntities())
            {
                var resultado = from e in ctx.LabESPECIEDENOMINA
                                where e.IDESPECIE == IdEspecie
                                orderby e.IDESPECIEDENOMINA
                                select e;
                return resultado.ToList();
            }
        }
        public static void Alterar(LabESPECIEDENOMINA objLabESPECIEDENOMINA)
        {
            ClasseBaseDao<LabESPECIEDENOMINA> db = new ClasseBaseDao<LabESPECIEDENOMINA>();
            db.Atualizar(objLabESPECIEDENOMINA);
        }
        /// <summary>
        /// Unlike LabCulturaBo and LabEspecieBo, no counter code is drawn here, so the object is
        /// inserted exactly as given.
        /// </summary>
        public static void Salvar(LabESPECIEDENOMINA objLabESPECIEDENOMINA)
        {
            ClasseBaseDao<LabESPECIEDENOMINA> db = new ClasseBaseDao<LabESPECIEDENOMINA>();
            db.Inserir(objLabESPECIEDENOMINA);
        }
        public static void Excluir(LabESPECIEDENOMINA objLabESPECIEDENOMINA)
        {
            ClasseBaseDao<LabESPECIEDENOMINA> db = new ClasseBaseDao<LabESPECIEDENOMINA>();
            db.Excluir(objLabESPECIEDENOMINA);
        }
        /// <summary>
        /// Deletes every row with the given IdEspecie in one parameterized SQL statement, outside
        /// the entity context. An id with no rows deletes nothing and raises no error.
        /// </summary>
        public static void ExcluirAllByEspecie(int IdEspecie)
        {
            using (SqlConnection objConn = new SqlConnection(Conexao.GetStringConexao()))
            {
                using (SqlCommand objCmd = new SqlCommand("delete from LabEspecieDenomina where IdEspecie = @IdEspecie", objConn))
                {
                    objCmd.CommandType = CommandType.Text;
                    objCmd.Parameters.Add("@IdEspecie", SqlDbType.Int);
                    objCmd.Parameters["@IdEspecie"].Value = IdEspecie;
                    objConn.Open();
                    objCmd.ExecuteNonQuery();
                }
            }
        }
    }
}
