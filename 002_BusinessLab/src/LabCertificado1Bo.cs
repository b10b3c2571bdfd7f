/*
 * Handles certificate item rows, which carry a certificate id and sample ids. Lookups by item id
 * go through ClasseBaseDao, while the lookup by sample queries the context directly and returns a
 * detached entity. Lists per certificate or per sample come from the table or its view, each
 * ordered by IDCERTIFICADO1. Inserts, updates and single deletes go through ClasseBaseDao, while
 * clearing a certificate runs one parameterized SQL delete on its own connection.
 */
using System.Collections.Generic;
using System.Linq;
using DAO;

namespace BusinessLab
{
    public class LabCertificado1Bo
    {
        // Validação
        public static List<string> Validar(LabCERTIFICADO1 objLabCERTIFICADO1)
        {
            var erros = new List<string>();

            return erros;
        }

        // Get By ID
        public static LabCERTIFICADO1 GetByID(int IDCERTIFICADO1)
        {
            return new ClasseBaseDao<LabCERTIFICADO1>().GetByID("IDCERTIFICADO1", IDCERTIFICADO1);
        }

        
        public static LabCERTIFICADO1 GetByAmostra1(int IdAmostra1)
        {
            LabCERTIFICADO1 objLabCertificado1;
            using (var db = new WeldaraEntities())
            {
                // No ordering is applied, so if several rows share this IDAMOSTRA1, the one
                // returned is whichever the database yields first. With no match, null is returned
                // and nothing is detached.
                objLabCertificado1 = db.LabCERTIFICADO1.Where(e => (e.IDAMOSTRA1 == IdAmostra1)).FirstOrDefault();

                if (objLabCertificado1 != null)
                {
                    // Detached before the using block disposes the context, so the entity is
                    // returned without that context tracking it.
                    db.Entry(objLabCertificado1).State = System.Data.Entity.EntityState.Detached;
                }
            }
            return objLabCertificado1;
        }

        // Retorno Lista de Certificado1
        public static List<DAO.LabCERTIFICADO1> GetAllByCertificado(int wIDCERTIFICADO)
        {
            using (var db = new DAO.WeldaraEntities())
            {
                var dados = db.LabCERTIFICADO1.Where(c => c.IDCERTIFICADO == wIDCERTIFICADO).OrderBy(c => c.IDCERTIFICADO1);

                return dados.ToList();
            }
        }

        // Retorno Lista de ViewCertificado1
        public static List<DAO.ViewLabCertificado1> GetAllViewByCertificado(int wIDCERTIFICADO)
        {
            using (var db = new DAO.WeldaraEntities())
            {
                // ToList materializes the view rows inside the using block, before the context is
                // disposed.
                var dados = db.ViewLabCertificado1.Where(c => c.IDCERTIFICADO == wIDCERTIFICADO).OrderBy(c => c.IDCERTIFICADO1);

                return dados.ToList();
            }
        }

        // Retorno Lista de ViewCertificado1
        public static List<DAO.ViewLabCertificado1> GetAllViewByAmostra(int IdAmostra)
        {
            using (var db = new DAO.WeldaraEntities())
            {
                // Filters the view on IDAMOSTRA, a different column from the IDAMOSTRA1 used by
                // GetByAmostra1, and again materializes with ToList before the context closes.
                var dados = db.ViewLabCertificado1.Where(c => c.IDAMOSTRA == IdAmostra).OrderBy(c => c.IDCERTIFICADO1);

                return dados.ToList();
            }
        }

        // Alterar
        public static void Alterar(LabCERTIFICADO1 objLabCERTIFICADO1)
        {
            var Dao = new ClasseBaseDao<LabCERTIFICADO1>();
            Dao.Atualizar(objLabCERTIFICADO1, "");
        }

        // Salvar
        public static void Salvar(LabCERTIFICADO1 objLabCERTIFICADO1)
        {
            var Dao = new ClasseBaseDao<LabCERTIFICADO1>();
            Dao.Inserir(objLabCERTIFICADO1, "");
        }

        // Excluir
        public static void Excluir(LabCERTIFICADO1 objLabCERTIFICADO1)
        {
            var Dao = new ClasseBaseDao<LabCERTIFICADO1>();
            Dao.Excluir(objLabCERTIFICADO1, "");
        }
        
        public static void ExcluirAllByCertificado(int IdCertificado)
        {
            using (System.Data.SqlClient.SqlConnection objConn = new System.Data.SqlClient.SqlConnection(DAO.Conexao.GetStringConexao()))
            {
                // Deletes every item of the certificate in a single statement without loading the
                // rows and without going through ClasseBaseDao. The id goes in as an Int
                // parameter, and a certificate with no items simply affects zero rows.
                using (System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand("Delete from LabCertificado1 where IdCertificado = @IdCertificado", objConn))
                {
                    myCommand.CommandType = System.Data.CommandType.Text;
                    myCommand.Parameters.Add("@IdCertificado", System.Data.SqlDbType.Int);
                    myCommand.Parameters["@IdCertificado"].Value = IdCertificado;
                    // The connection is opened only once the command is set up, and the using
                    // blocks close it even if the delete throws.
                    objConn.Open();
                    myCommand.ExecuteNonQuery();

                }
            }
        }


    }
}
