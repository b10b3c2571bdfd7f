/*
 * Business rules for table (LabTABELA) records: description validation, detached lookup by id,
 * company-scoped listings, and inserts, updates and deletes through ClasseBaseDao. Salvar takes
 * CODTABELA from the database before handing the entity to the DAO. Validar's messages do not stop
 * any write, so callers must check the list themselves.
 */
using DAO;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLab
{
    public class LabTabelaBo
    {
        /// <summary>
        /// A null objTabela throws NullReferenceException, since only DESCRICAO is null-checked.
        /// </summary>
        public static List<string> Validar(LabTABELA objTabela)
        {
            List<string> m_erros = new List<string> { };

            // Rejects descriptions of three characters or fewer, and a null DESCRICAO.
            if (!(objTabela.DESCRICAO?.Length > 3)) { m_erros.Add("Descrição nao pode ser vazio"); }

            return m_erros;
        }

        public static LabTABELA getTabela(int IDTABELA)
        {
            LabTABELA objTabela;
            using (WeldaraEntities db = new WeldaraEntities())
            {
                objTabela = db.LabTABELA.Where(e => e.IDTABELA == IDTABELA).FirstOrDefault();
                // A missing id leaves objTabela null, which is returned.
                if (objTabela != null) db.Entry(objTabela).State = System.Data.Entity.EntityState.Detached;
            }

            return objTabela;
        }

        public static void Alterar(LabTABELA objLabTABELA)
        {
            ClasseBaseDao<LabTABELA> Dao = new ClasseBaseDao<LabTABELA>();

            Dao.Atualizar(objLabTABELA);
        }

        public static List<LabTABELA> GetAllByEmpresa(int wIdEmpresa)
        {
            ClasseBaseDao<LabTABELA> Dao = new ClasseBaseDao<LabTABELA>();
            // Ordering is left to the DAO. GetAllByEmpresaAlfa is the variant sorted by DESCRICAO.
            return Dao.GetAllByEmpresa(wIdEmpresa);
        }
        public static List<LabTABELA> GetAllByEmpresaAlfa(int wIdEmpresa)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                var Tabelaes = from r in db.LabTABELA where r.IDEMPRESA == wIdEmpresa orderby r.DESCRICAO select r;



                // ToList executes the query before the context is disposed. A deferred query would
                // fail when enumerated later.
                return Tabelaes.ToList();
            }

        }

        public static void Salvar(LabTABELA objLabTABELA)
        {
            int? CODTABELA = 0;
            using (WeldaraEntities db = new WeldaraEntities())
            {
                // A null result from Max makes CODTABELA.Value throw InvalidOperationException, so
                // no row is inserted.
                CODTABELA = db.GetId(objLabTABELA.IDEMPRESA, "LabTABELA", 1).Max();
            }
            objLabTABELA.CODTABELA = CODTABELA.Value;

            ClasseBaseDao<LabTABELA> Dao = new ClasseBaseDao<LabTABELA>();

            Dao.Inserir(objLabTABELA);
        }

        public static void Excluir(LabTABELA objLabTABELA)
        {

            ClasseBaseDao<LabTABELA> Dao = new ClasseBaseDao<LabTABELA>();

            Dao.Excluir(objLabTABELA);
        }
    }
}
