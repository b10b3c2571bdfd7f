/*
 * Static business operations for LabAMOSTRA1 rows, each keyed by IDAMOSTRA1 and linked to an
 * IDAMOSTRA and an IDANALISE. Reads query WeldaraEntities, either the LabAMOSTRA1 table or the
 * ViewLabAmostra1 view, and several reads join LabANALISE or LabAMOSTRA to filter or sort.
 * Single-row insert, update and delete go through ClasseBaseDao. A bulk result update instead runs
 * parameterized SQL over a SqlConnection built from Conexao.GetStringConexao, so it can update
 * many rows matched through their parent sample in one statement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAO;
using System.Data.SqlClient;

namespace BusinessLab
{
    public class LabAmostra1Bo
    {
        /// <summary>
        /// No rule is checked, so every input yields an empty list.
        /// </summary>
        public static List<string> Validar(LabAMOSTRA1 objLabAMOSTRA1)
        {
            List<string> listaErros = new List<string>();

            return listaErros;
        }

        public static LabAMOSTRA1 GetByID(int IDAMOSTRA1)
        {
            return new ClasseBaseDao<LabAMOSTRA1>().GetByID("IDAMOSTRA1", IDAMOSTRA1);
        }
        public static LabAMOSTRA1 getByIdAmostraAnalise(int IdAmostra, int IdAnalise)
        {
            LabAMOSTRA1 objLabAMOSTRA1;

            using (WeldaraEntities context = new WeldaraEntities())
            {
                // With no ordering, FirstOrDefault returns an arbitrary match if several rows
                // share the sample and analysis pair, and null if none does.
                objLabAMOSTRA1 = context.LabAMOSTRA1.Where(e => e.IDANALISE == IdAnalise && e.IDAMOSTRA == IdAmostra).FirstOrDefault();
                // Detaching stops the disposed context from tracking the returned object; the null
                // check is needed because Entry throws on null.
                if (objLabAMOSTRA1 != null)
                    context.Entry(objLabAMOSTRA1).State = System.Data.Entity.EntityState.Detached;
            }

            return objLabAMOSTRA1;

        }

        public static List<LabAMOSTRA1> GetAllByAmostra(int wIDAMOSTRA)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                var query = context.LabAMOSTRA1.Where(e => e.IDAMOSTRA == wIDAMOSTRA).OrderBy(e => e.IDAMOSTRA1);

                return query.ToList();
            }
        }

        public static List<ViewLabAmostra1> GetAllViewByRotinaAnalise(int wIDROTINA, int IdAnalise)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                var query = context.ViewLabAmostra1.Where(e => e.IDROTINA == wIDROTINA && e.IDANALISE == IdAnalise).OrderBy(e => e.CODAMOSTRA);

                return query.ToList();
            }
        }

        public static List<ViewLabAmostra1> GetAllViewByAmostra(int wIDAMOSTRA)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                // IDAMOSTRA1 breaks ties between rows with the same ORDEM, so the order is stable.
                var query = context.ViewLabAmostra1.Where(e => e.IDAMOSTRA == wIDAMOSTRA).OrderBy(e => e.ORDEM).ThenBy(e => e.IDAMOSTRA1);

                return query.ToList();
            }
        }

        public static List<ViewLabAmostra1> GetAllViewByAmostraProtocolo(int wIDAMOSTRA, String Setor = "", int IdGrupo = 0)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                // Only "NEM" applies the group filter and sorts by analysis description; any other
                // Setor ignores IdGrupo and sorts by ORDEMIMP then IDAMOSTRA1. Example: Setor
                // "NEM" with IdGrupo 3 keeps analyses of group 3 only, and IdGrupo 0 keeps all
                // groups.
                if (Setor == "NEM")
                {
                    // The inner join drops view rows with no matching LabANALISE, and the FORMULA
                    // test keeps only analyses whose formula is empty or null in both branches.
                    var query = from e in context.ViewLabAmostra1
                                join a in context.LabANALISE on e.IDANALISE equals a.IDANALISE
                                where e.IDAMOSTRA == wIDAMOSTRA && (a.FORMULA.Length == 0 || a.FORMULA == null) && (a.IDGRUPO == IdGrupo || IdGrupo == 0)
                                orderby e.CODAMOSTRA, a.DESCRICAO
                                select e;

                    return query.ToList();
                }
                else
                {
                    var query = from e in context.ViewLabAmostra1
                                join a in context.LabANALISE on e.IDANALISE equals a.IDANALISE
                                where e.IDAMOSTRA == wIDAMOSTRA && (a.FORMULA.Length == 0 || a.FORMULA == null)
                                orderby e.CODAMOSTRA, a.ORDEMIMP, e.IDAMOSTRA1
                                select e;

                    return query.ToList();
                }

            }
        }

        public static List<ViewLabAmostra1> GetAllViewByRotina(int wIDROTINA)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                // The join exists because the routine is read from the parent LabAMOSTRA row, not
                // from the view.
                var query = from e in context.ViewLabAmostra1
                            join a in context.LabAMOSTRA on e.IDAMOSTRA equals a.IDAMOSTRA
                            where a.IDROTINA == wIDROTINA
                            orderby e.IDAMOSTRA1
                            select e;

                return query.ToList();
            }
        }

        /// <summary>
        /// Sets Resultado on every LabAmostra1 row of the given analysis whose parent sample
        /// matches company, sample code and year. A group filter is added only when IdGrupo is
        /// above 0. Example: IdGrupo 0 updates that analysis in samples of every group with the
        /// same code and year.
        /// </summary>
        public static void AlterarResultadoByIdAmostraAnalise(int IdAnalise, String Resultado, int IdEmpresa, int CodAmostra, int Ano, int IdGrupo = 0)
        {
            string wSql = "update LabAmostra1 set Resultado=@resultado";
            wSql += " FROM LabAmostra1 a1";
            wSql += " INNER JOIN LabAmostra am ON a1.IDAMOSTRA = am.IDAMOSTRA";
            wSql += " where a1.idanalise = @IdAnalise ";
            wSql += " and am.IdEmpresa = @IdEmpresa";
            wSql += " and am.CodAmostra = @CodAmostra";
            wSql += " and am.Ano = @Ano";
            // The clause and the @IdGrupo parameter at the later check use the same condition, so
            // the SQL never names a parameter that was not added.
            if (IdGrupo > 0)
                wSql += " and am.IdGrupo = @IdGrupo";

            using (SqlConnection sqlConn = new SqlConnection(Conexao.GetStringConexao()))
            {
                using (SqlCommand wComm = new SqlCommand(wSql, sqlConn))
                {
                    wComm.CommandType = System.Data.CommandType.Text;
                    wComm.Parameters.Add("@IdAnalise", System.Data.SqlDbType.Int);
                    wComm.Parameters.Add("@Resultado", System.Data.SqlDbType.VarChar);

                    wComm.Parameters["@IdAnalise"].Value = IdAnalise;
                    wComm.Parameters["@Resultado"].Value = Resultado;

                    wComm.Parameters.Add("@IdEmpresa", System.Data.SqlDbType.Int).Value = IdEmpresa;
                    wComm.Parameters.Add("@CodAmostra", System.Data.SqlDbType.Int).Value = CodAmostra;
                    wComm.Parameters.Add("@Ano", System.Data.SqlDbType.Int).Value = Ano;
                    if (IdGrupo > 0)
                        wComm.Parameters.Add("@IdGrupo", System.Data.SqlDbType.Int).Value = IdGrupo;

                    // The connection opens only after the command is fully built, and the using
                    // blocks close it even if execution throws.
                    sqlConn.Open();

                    // The affected-row count is discarded, so zero matching rows is not reported
                    // as an error.
                    wComm.ExecuteNonQuery();
                }
            }
        }

        public static void Alterar(LabAMOSTRA1 objLabAMOSTRA1)
        {
            new ClasseBaseDao<LabAMOSTRA1>().Atualizar(objLabAMOSTRA1, "");
        }

        public static void Salvar(LabAMOSTRA1 objLabAMOSTRA1)
        {
            new ClasseBaseDao<LabAMOSTRA1>().Inserir(objLabAMOSTRA1, "");
        }

        public static void Excluir(LabAMOSTRA1 objLabAMOSTRA1)
        {
            new ClasseBaseDao<LabAMOSTRA1>().Excluir(objLabAMOSTRA1, "");
        }
    }
}
