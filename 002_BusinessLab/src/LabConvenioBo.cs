/*
 * Business rules for agreement (LabCONVENIO) records: validation, lookup by id, company-scoped
 * listings, and insert, update and delete. Writes go through ClasseBaseDao. Lookups and sorted
 * listings open their own WeldaraEntities context per call and finish reading before it is
 * disposed. Validar only collects messages and does not block Salvar or Alterar, so a caller must
 * check the returned list itself.
 */
using DAO;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLab
{
    public class LabConvenioBo
    {
        /// <summary>
        /// Returns an empty list when the agreement passes, and each failed rule adds one message
        /// instead of throwing. A null objConvenio throws NullReferenceException, because only
        /// DESCRICAO is null-checked.
        /// </summary>
        public static List<string> Validar(LabCONVENIO objConvenio)
        {
            List<string> m_erros = new List<string> { };

            // Descriptions need at least four characters; a null DESCRICAO adds the same error.
            if (!(objConvenio.DESCRICAO?.Length > 3)) { m_erros.Add("Descrição nao pode ser vazio"); }

            return m_erros;
        }

        public static LabCONVENIO getConvenio(int IDCONVENIO)
        {
            LabCONVENIO objConvenio;
            using (WeldaraEntities db = new WeldaraEntities())
            {
                objConvenio = db.LabCONVENIO.Where(e => e.IDCONVENIO == IDCONVENIO).FirstOrDefault();
                // Returns null when no agreement has this id.
                if (objConvenio != null) db.Entry(objConvenio).State = System.Data.Entity.EntityState.Detached;
            }

            return objConvenio;
        }

        public static void Alterar(LabCONVENIO objLabCONVENIO)
        {
            ClasseBaseDao<LabCONVENIO> Dao = new ClasseBaseDao<LabCONVENIO>();

            Dao.Atualizar(objLabCONVENIO);
        }

        public static List<ViewLabConvenio> GetAllByEmpresa(int wIdEmpresa)
        {
            ClasseBaseDao<ViewLabConvenio> Dao = new ClasseBaseDao<ViewLabConvenio>();
            // Returns view rows, not LabCONVENIO entities, and this method applies no ordering of
            // its own.
            return Dao.GetAllByEmpresa(wIdEmpresa);
        }
        public static List<LabCONVENIO> GetAllByEmpresaAlfa(int wIdEmpresa)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                var Convenioes = from r in db.LabCONVENIO where r.IDEMPRESA == wIdEmpresa orderby r.DESCRICAO select r;



                // ToList runs the query while the context is still open. Returning the query
                // itself would fail once the using block disposes db.
                return Convenioes.ToList();
            }

        }

        public static List<ViewLabConvenio> GetAllByEmpresaAtivos(int wIdEmpresa)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                // Reads from the view rather than the table and keeps only rows whose SITUACAO is
                // exactly "AT", sorted by DESCRICAO.
                var Convenioes = from r in db.ViewLabConvenio where r.IDEMPRESA == wIdEmpresa && r.SITUACAO == "AT" orderby r.DESCRICAO select r;



                return Convenioes.ToList();
            }

        }

        public static void Salvar(LabCONVENIO objLabCONVENIO)
        {
            int? CODCONVENIO = 0;
            using (WeldaraEntities db = new WeldaraEntities())
            {
                // Max collapses the id result to one value. If it yields null, CODCONVENIO.Value
                // on the next line throws InvalidOperationException and nothing is inserted.
                CODCONVENIO = db.GetId(objLabCONVENIO.IDEMPRESA, "LabCONVENIO", 1).Max();
            }
            objLabCONVENIO.CODCONVENIO = CODCONVENIO.Value;

            ClasseBaseDao<LabCONVENIO> Dao = new ClasseBaseDao<LabCONVENIO>();

            Dao.Inserir(objLabCONVENIO);
        }

        public static void Excluir(LabCONVENIO objLabCONVENIO)
        {

            ClasseBaseDao<LabCONVENIO> Dao = new ClasseBaseDao<LabCONVENIO>();

            Dao.Excluir(objLabCONVENIO);
        }
    }
}
