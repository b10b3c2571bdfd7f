/*
 * Reads, writes and deletes analysis component rows. Single lookups and per-analysis lists query
 * the entity context directly and return detached entities or materialized lists. Inserts, updates
 * and deletes go through the generic ClasseBaseDao. The bulk delete for one analysis reuses the
 * list query and then the single-row delete.
 */
using System.Collections.Generic;
using System.Linq;
using DAO;

namespace BusinessLab
{
    public class LabAnaliseCompBo
    {
        // Validação
        public static List<string> Validar(LabANALISECOMP objLabANALISECOMP)
        {
            var erros = new List<string>();
            
            return erros;
        }

        // Get By ID
        public static LabANALISECOMP GetByID(int IdRef)
        {
            LabANALISECOMP objLabANALISECOMP;
            using (var db = new WeldaraEntities())
            {
                // FirstOrDefault yields null when no row has this id, so the caller gets null
                // rather than an exception.
                objLabANALISECOMP = db.LabANALISECOMP.Where(e => (e.IDANALISECOMP == IdRef)).FirstOrDefault();

                if (objLabANALISECOMP != null)
                {
                    // Detaching stops the context from tracking the entity before the using block
                    // disposes the context, so the returned object is no longer tied to it.
                    db.Entry(objLabANALISECOMP).State = System.Data.Entity.EntityState.Detached;
                }
            }
            return objLabANALISECOMP;
        }

        public static ViewLabAnaliseComp GetByViewID(int IdRef)
        {
            ViewLabAnaliseComp objViewLabAnaliseComp;
            using (var db = new WeldaraEntities())
            {
                // Same lookup as GetByID but against the view, and the null check again skips
                // detaching when nothing matches.
                objViewLabAnaliseComp = db.ViewLabAnaliseComp.Where(e => (e.IDANALISECOMP == IdRef)).FirstOrDefault();

                if (objViewLabAnaliseComp != null)
                {
                    db.Entry(objViewLabAnaliseComp).State = System.Data.Entity.EntityState.Detached;
                }
            }
            return objViewLabAnaliseComp;
        }

        // Retorno Lista de ViewComp
        public static List<DAO.ViewLabAnaliseComp> GetAllByAnaliseView(int wIDAnalise)
        {
            using (var db = new DAO.WeldaraEntities())
            {
                var dados = db.ViewLabAnaliseComp.Where(c => c.IDANALISE == wIDAnalise).OrderBy(c => c.IDINSUMO);

                // ToList runs the query while the context is still open. Returning the query
                // itself would make it execute only after the using block had disposed the
                // context.
                return dados.ToList();
            }
        }

        // Retorno Lista de Comp
        public static List<DAO.LabANALISECOMP> GetAllByAnalise(int wIDAnalise)
        {
            using (var db = new DAO.WeldaraEntities())
            {
                var dados = db.LabANALISECOMP.Where(c => c.IDANALISE == wIDAnalise).OrderBy(c => c.IDINSUMO);

                return dados.ToList();
            }
        }

        // Alterar
        public static void Alterar(LabANALISECOMP objLabANALISECOMP)
        {
            var Dao = new ClasseBaseDao<LabANALISECOMP>();
            Dao.Atualizar(objLabANALISECOMP, "");
        }

        // Salvar
        public static void Salvar(LabANALISECOMP objLabANALISECOMP)
        {
            var Dao = new ClasseBaseDao<LabANALISECOMP>();
            Dao.Inserir(objLabANALISECOMP, "");
        }

        // Excluir
        public static void Excluir(LabANALISECOMP objLabANALISECOMP)
        {
            var Dao = new ClasseBaseDao<LabANALISECOMP>();
            Dao.Excluir(objLabANALISECOMP, "");
        }
        public static void ExcluirByProduto(int wIDAnalise)
        {
            using (var db = new DAO.WeldaraEntities())
            {
                // Loads every component of the analysis first, then deletes them one by one
                // through Excluir, so each row takes its own DAO call. An analysis with no
                // components leaves the loop empty and deletes nothing.
                List<LabANALISECOMP> lst = LabAnaliseCompBo.GetAllByAnalise(wIDAnalise);

                foreach (LabANALISECOMP rec in lst)
                {
                    Excluir(rec);
                }
            }
        }
    }
}
