/*
 * Reads and writes ATPMARCA rows through static methods that call the generic ClasseBaseDao. The
 * exception is getByID, which queries its own context and returns a detached row or null. Salvar
 * fills CODMARCA with the largest value that GetId returns for the row's empresa and the AtpMarca
 * name before inserting.
 */
using DAO;
using System.Collections.Generic;
using System.Linq;

namespace BusinessAtivo
{
    public class AtpMarcaBo
    {
        public static void Alterar(ATPMARCA objAtpMarca)
        {
            new ClasseBaseDao<ATPMARCA>().Atualizar(objAtpMarca);
        }
        public static ATPMARCA getByID(int IdMarca)
        {
            using (var db = new WeldaraEntities())
            {
                var item =
                    db.ATPMARCA
                    .Where(e => e.IDMARCA == IdMarca).FirstOrDefault();
                if (item != null)
                    db.Entry(item).State = System.Data.Entity.EntityState.Detached;
                return item;
            }
        }
        public static List<ATPMARCA> GetAll()
        {
            return new ClasseBaseDao<ATPMARCA>().GetAll();
        }
        public static List<ATPMARCA> GetAllByEmpresa(int wIdEmpresa)
        {
            return new ClasseBaseDao<ATPMARCA>().GetAllByEmpresa(wIdEmpresa);
        }
        public static void Salvar(ATPMARCA objAtpMarca)
        {
            int contador = 0;

            using (WeldaraEntities linq = new WeldaraEntities())
            {
                // CODMARCA is taken from GetId's largest value in a separate context, which is
                // disposed before Inserir is called.
                contador = (int)linq.GetId(objAtpMarca.IDEMPRESA, "AtpMarca", 1).Max();
            }
            objAtpMarca.CODMARCA = contador;
            new ClasseBaseDao<ATPMARCA>().Inserir(objAtpMarca);
        }
        public static void Excluir(ATPMARCA objAtpMarca)
        {
            new ClasseBaseDao<ATPMARCA>().Excluir(objAtpMarca);
        }

    }
}
