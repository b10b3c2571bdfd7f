/*
 * Reads and writes ATPEQUIPEFUNC rows, the members of an equipe, through static methods. Insert,
 * update and delete go to the generic ClasseBaseDao, while the id and leader lookups and the
 * per-equipe lists each open and dispose their own WeldaraEntities context. The single-row lookups
 * return a detached entity, or null when nothing matches.
 */
using DAO;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BusinessAtivo
{
    public class AtpEquipeFuncFuncBo
    {
        public static void Alterar(ATPEQUIPEFUNC objAtpEquipeFunc)
        {
            new ClasseBaseDao<ATPEQUIPEFUNC>().Atualizar(objAtpEquipeFunc);

        }
        public static ATPEQUIPEFUNC getByID(int IdEquipeFunc)
        {
            using (var db = new WeldaraEntities())
            {
                var item =
                    db.ATPEQUIPEFUNC
                    .Where(e => e.IDEQUIPEFUNC == IdEquipeFunc).FirstOrDefault();
                if (item != null)
                    db.Entry(item).State = System.Data.Entity.EntityState.Detached;
                return item;
            }
        }
        public static ATPEQUIPEFUNC getLider(int IdEquipe)
        {
            using (var db = new WeldaraEntities())
            {
                // Takes the first member of the equipe whose LIDER is true and returns null when
                // there is none. With no orderby, the row chosen is not fixed when several are
                // flagged.
                var item =
                    db.ATPEQUIPEFUNC
                    .Where(e => e.IDEQUIPE == IdEquipe && e.LIDER == true).FirstOrDefault();
                if (item != null)
                    db.Entry(item).State = System.Data.Entity.EntityState.Detached;
                return item;
            }
        }

        public static List<ATPEQUIPEFUNC> GetAllByEquipe(int IdEquipe)
        {
            using (var ctx = new WeldaraEntities())
            {
                // The list is sorted by ascending IDEQUIPEFUNC, so members come back in id order.
                var lista =
                    (from AtpEquipeFunc in ctx.ATPEQUIPEFUNC
                     where AtpEquipeFunc.IDEQUIPE == IdEquipe
                     orderby AtpEquipeFunc.IDEQUIPEFUNC
                     select AtpEquipeFunc).ToList();
                return lista;
            }
        }
        public static List<viewAtpEquipeFunc> GetAllViewByEquipe(int IdEquipe)
        {
            using (var ctx = new WeldaraEntities())
            {
                // Uses the same filter and order as GetAllByEquipe but reads the viewAtpEquipeFunc
                // view, whose rows are a separate type from ATPEQUIPEFUNC.
                var lista =
                    (from item in ctx.viewAtpEquipeFunc
                     where item.IDEQUIPE == IdEquipe
                     orderby item.IDEQUIPEFUNC
                     select item).ToList();
                return lista;
            }
        }
        public static void Salvar(ATPEQUIPEFUNC objAtpEquipeFunc)
        {
            new ClasseBaseDao<ATPEQUIPEFUNC>().Inserir(objAtpEquipeFunc);
        }
        public static void Excluir(ATPEQUIPEFUNC objAtpEquipeFunc)
        {
            new ClasseBaseDao<ATPEQUIPEFUNC>().Excluir(objAtpEquipeFunc);
        }

    }
}
