/*
 * Business rules for group (LabGRUPO) records: a length check on the description, detached
 * lookups, company-scoped listings, and inserts, updates and deletes through ClasseBaseDao. The
 * listings differ by filter and ordering: by sector then description, by description alone, or
 * restricted to SITUACAO "AT" with an optional exact sector match. Salvar takes CODGRUPO from the
 * database before inserting. GetClone returns a detached copy of one group.
 */
using DAO;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLab
{
    public class LabGrupoBo
    {
        /// <summary>
        /// Errors are returned, not thrown, so an empty list means the group passed. A null
        /// objGrupo throws NullReferenceException before any message is added.
        /// </summary>
        public static List<string> Validar(LabGRUPO objGrupo)
        {
            List<string> m_erros = new List<string> { };

            // A description of three characters or fewer is rejected, not only an empty one; a
            // null DESCRICAO adds the same error.
            if (!(objGrupo.DESCRICAO?.Length > 3)) { m_erros.Add("Descrição nao pode ser vazio"); }

            return m_erros;
        }

        public static LabGRUPO getGrupo(int IDGRUPO)
        {
            LabGRUPO objGrupo;
            using (WeldaraEntities db = new WeldaraEntities())
            {
                objGrupo = db.LabGRUPO.Where(e => e.IDGRUPO == IDGRUPO).FirstOrDefault();
                // Detaching lets the entity outlive the disposed context; if no row matches,
                // FirstOrDefault yields null and that is returned.
                if (objGrupo != null) db.Entry(objGrupo).State = System.Data.Entity.EntityState.Detached;
            }

            return objGrupo;
        }

        public static void Alterar(LabGRUPO objLabGRUPO)
        {
            ClasseBaseDao<LabGRUPO> Dao = new ClasseBaseDao<LabGRUPO>();

            Dao.Atualizar(objLabGRUPO);
        }

        public static List<LabGRUPO> GetAllByEmpresa(int wIdEmpresa)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                // Sorting by SETOR first keeps each sector's groups together, alphabetised by
                // DESCRICAO within it. For example, with sectors A and B, all of A's groups come
                // before any of B's.
                var Grupos = from r in db.LabGRUPO where r.IDEMPRESA == wIdEmpresa orderby r.SETOR, r.DESCRICAO select r;



                // The query must be materialised here, before db is disposed at the end of the
                // using block.
                return Grupos.ToList();
            }

        }
        public static List<LabGRUPO> GetAllByEmpresaAlfa(int wIdEmpresa)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                var Grupos = from r in db.LabGRUPO where r.IDEMPRESA == wIdEmpresa orderby r.DESCRICAO select r;



                return Grupos.ToList();
            }

        }

        public static List<LabGRUPO> GetAllByEmpresaAtivos(int wIdEmpresa)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                // Only groups whose SITUACAO equals "AT" are kept, across every sector.
                var Grupos = from r in db.LabGRUPO where r.IDEMPRESA == wIdEmpresa && r.SITUACAO == "AT" orderby  r.DESCRICAO select r;



                return Grupos.ToList();
            }

        }
        public static List<LabGRUPO> GetAllByEmpresaAtivos(int wIdEmpresa, string Setor)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                // Adds an exact SETOR match to the active filter, so an empty result can mean
                // either no active groups or a sector value that matches none.
                var Grupos = from r in db.LabGRUPO where r.IDEMPRESA == wIdEmpresa && r.SITUACAO == "AT" && r.SETOR == Setor orderby r.DESCRICAO select r;



                return Grupos.ToList();
            }

        }

        public static void Salvar(LabGRUPO objLabGRUPO)
        {
            int? CodGrupo = 0;
            using (WeldaraEntities db = new WeldaraEntities())
            {
                // If Max yields null, CodGrupo.Value below throws InvalidOperationException and
                // the insert never runs.
                CodGrupo = db.GetId(objLabGRUPO.IDEMPRESA, "LabGRUPO",1).Max();
            }
            objLabGRUPO.CODGRUPO = CodGrupo.Value;


            ClasseBaseDao<LabGRUPO> Dao = new ClasseBaseDao<LabGRUPO>();

            Dao.Inserir(objLabGRUPO);
        }

        public static void Excluir(LabGRUPO objLabGRUPO)
        {

            ClasseBaseDao<LabGRUPO> Dao = new ClasseBaseDao<LabGRUPO>();

            Dao.Excluir(objLabGRUPO);
        }



        public static LabGRUPO GetClone(int IdGrupo)
        {

            using (WeldaraEntities db = new WeldaraEntities())
            {
                var Lab = (from r in db.LabGRUPO where r.IDGRUPO == IdGrupo select r).FirstOrDefault();
                // A missing id returns null without attempting a copy.
                if (Lab == null) return null;
                // Detached before copying so the clone is not tracked by the context.
                db.Entry(Lab).State = System.Data.Entity.EntityState.Detached;

                // The copy is made while db is still open, because CopyEntity receives the context
                // together with the detached original.
                return clonar.CopyEntity<LabGRUPO>(db, Lab, false);
            }
        }
    }
}
