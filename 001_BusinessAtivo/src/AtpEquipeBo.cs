/*
 * Reads and writes ATPEQUIPE rows through static methods. Insert, update, delete and the full and
 * per-empresa lists go to the generic ClasseBaseDao, while the lookups by id, by parent and by
 * filial each open their own WeldaraEntities context and dispose it before returning. No state is
 * kept between calls.
 */
using DAO;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BusinessAtivo
{
    public class AtpEquipeBo
    {
        public static void Alterar(ATPEQUIPE objAtpEquipe)
        {
            new ClasseBaseDao<ATPEQUIPE>().Atualizar(objAtpEquipe);

        }
        public static ATPEQUIPE getByID(int IdEquipe)
        {
            using (var db = new WeldaraEntities())
            {
                var item =
                    db.ATPEQUIPE
                    .Where(e => e.IDEQUIPE == IdEquipe).FirstOrDefault();
                // FirstOrDefault gives null when no IDEQUIPE matches, and the caller then gets
                // null; a row that is found is detached, so the disposed context no longer tracks
                // it.
                if (item != null)
                    db.Entry(item).State = System.Data.Entity.EntityState.Detached;
                return item;
            }
        }
        public static List<ATPEQUIPE> GetAll()
        {
            return new ClasseBaseDao<ATPEQUIPE>().GetAll();
        }
        public static List<ATPEQUIPE> GetAllByEmpresa(int wIdEmpresa)
        {
            return new ClasseBaseDao<ATPEQUIPE>().GetAllByEmpresa(wIdEmpresa);
        }

        public static List<ATPEQUIPE> GetAllByPai(int wIdPai)
        {
            using (var ctx = new WeldaraEntities())
            {
                // ToList runs LocalAtivoPorPai while the context is still open, so the returned
                // list outlives the dispose at the end of the using block.
                var result = ctx.LocalAtivoPorPai(wIdPai).ToList();
                return result;
            }
        }
        public static List<ATPEQUIPE> GetAllByFilial(int IdEmpresa, int IdFilial)
        {
            using (var ctx = new WeldaraEntities())
            {
                // Both IDEMPRESA and IDFILIAL must match, and the rows come back sorted by
                // DESCRICAO.
                var lista =
                    (from AtpEquipe in ctx.ATPEQUIPE
                     where AtpEquipe.IDEMPRESA == IdEmpresa && AtpEquipe.IDFILIAL == IdFilial
                     orderby AtpEquipe.DESCRICAO
                     select AtpEquipe).ToList();
                return lista;
            }
        }
        public static void Salvar(ATPEQUIPE objAtpEquipe)
        {
            new ClasseBaseDao<ATPEQUIPE>().Inserir(objAtpEquipe);
        }
        public static void Excluir(ATPEQUIPE objAtpEquipe)
        {
            new ClasseBaseDao<ATPEQUIPE>().Excluir(objAtpEquipe);
        }

    }
}
