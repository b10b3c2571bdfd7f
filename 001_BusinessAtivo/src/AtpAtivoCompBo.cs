/*
 * Manages the components of an asset: ATPATIVOCOMP rows tied to a parent asset through IDATIVO,
 * read either directly or through the ViewATPATIVOCOMP view. Writes go through
 * ClasseBaseDao<ATPATIVOCOMP>. Reads open a short-lived WeldaraEntities context and load their
 * results before it is disposed. Unlike AtpAtivoBo.Salvar, Salvar here generates no code before
 * inserting.
 */
using System.Collections.Generic;
using System.Linq;
using DAO;
using System.Data.Entity;

namespace BusinessAtivo
{
    public class AtpAtivoCompBo
    {

        public static void Alterar(ATPATIVOCOMP objATPATIVOCOMP)
        {
            new ClasseBaseDao<ATPATIVOCOMP>().Atualizar(objATPATIVOCOMP);
        }

        public static ATPATIVOCOMP getByID(int IdAtivoComp)
        {
            ATPATIVOCOMP Registros;

            using (WeldaraEntities bd = new WeldaraEntities())
            {
                Registros =
                            (from e in bd.ATPATIVOCOMP
                             where e.IDATIVOCOMP == IdAtivoComp
                             select e).FirstOrDefault<ATPATIVOCOMP>();
                // Detaching means the returned entity is not tracked once the context closes. An
                // id that does not exist returns null.
                if (Registros != null) bd.Entry(Registros).State = System.Data.Entity.EntityState.Detached;
            }

            return Registros;
        }

        public static List<ATPATIVOCOMP> GetAllByEmpresa(int wIdEmpresa)
        {
            return new ClasseBaseDao<ATPATIVOCOMP>().GetAllByEmpresa(wIdEmpresa);
        }

        /// <summary>
        /// Returns an asset's components ordered by IDATIVOCOMP. An IdAtivo with no components
        /// gives an empty list.
        /// </summary>
        public static List<ATPATIVOCOMP> GetAllByAtivo(int IdAtivo)
        {
            using (WeldaraEntities bd = new WeldaraEntities())
            {
                var Registros =
                                    from e in bd.ATPATIVOCOMP
                                    where e.IDATIVO == IdAtivo
                                    orderby e.IDATIVOCOMP
                                    select e;
                return Registros.ToList<ATPATIVOCOMP>();
            }
        }

        public static List<ViewATPATIVOCOMP> GetAllViewByAtivo(int IdAtivo)
        {
            using (WeldaraEntities bd = new WeldaraEntities())
            {
                var Registros =
                                    from e in bd.ViewATPATIVOCOMP
                                    where e.IDATIVO == IdAtivo
                                    orderby e.IDATIVOCOMP
                                    select e;
                return Registros.ToList<ViewATPATIVOCOMP>();
            }
        }

        /// <summary>
        /// Uses the same filter as GetAllViewByAtivo but sorts by the view's DescFilho column
        /// instead of the id.
        /// </summary>
        public static List<ViewATPATIVOCOMP> GetAllViewByAtivoAlfa(int IdAtivo)
        {
            using (WeldaraEntities bd = new WeldaraEntities())
            {
                var Registros =
                                    from e in bd.ViewATPATIVOCOMP
                                    where e.IDATIVO == IdAtivo
                                    orderby e.DescFilho
                                    select e;
                return Registros.ToList<ViewATPATIVOCOMP>();
            }
        }


        /// <summary>
        /// Inserts the object exactly as given, with no code lookup.
        /// </summary>
        public static void Salvar(ATPATIVOCOMP objATPATIVOCOMP)
        {
            new ClasseBaseDao<ATPATIVOCOMP>().Inserir(objATPATIVOCOMP);
        }

        public static void Excluir(ATPATIVOCOMP objATPATIVOCOMP)
        {
            new ClasseBaseDao<ATPATIVOCOMP>().Excluir(objATPATIVOCOMP);
        }




    }




}
