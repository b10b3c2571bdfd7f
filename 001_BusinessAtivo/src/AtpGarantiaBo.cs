/*
 * Reads and writes ATPGARANTIA rows through static methods that call the generic ClasseBaseDao.
 * The exception is getByID, which queries its own context and returns a detached row or null.
 * Salvar fills CODGARANTIA with the largest value that GetId returns for the row's empresa and the
 * AtpGarantia name, and only then inserts.
 */
using DAO;
using System.Collections.Generic;
using System.Linq;

namespace BusinessAtivo
{
    public class AtpGarantiaBo
    {
        public static void Alterar(ATPGARANTIA objAtpGarantia)
        {
            new ClasseBaseDao<ATPGARANTIA>().Atualizar(objAtpGarantia);
        }
        public static ATPGARANTIA getByID(int IdGarantia)
        {
            using (var db = new WeldaraEntities())
            {
                var item =
                    db.ATPGARANTIA
                    .Where(e => e.IDGARANTIA == IdGarantia).FirstOrDefault();
                if (item != null)
                    db.Entry(item).State = System.Data.Entity.EntityState.Detached;
                return item;
            }
        }
        public static List<ATPGARANTIA> GetAll()
        {
            return new ClasseBaseDao<ATPGARANTIA>().GetAll();
        }
        public static List<ATPGARANTIA> GetAllByEmpresa(int wIdEmpresa)
        {
            return new ClasseBaseDao<ATPGARANTIA>().GetAllByEmpresa(wIdEmpresa);
        }
        public static void Salvar(ATPGARANTIA objAtpGarantia)
        {
            int contador = 0;

            using (WeldaraEntities linq = new WeldaraEntities())
            {
                // The code comes from GetId in a context of its own, which is disposed before
                // Inserir runs, so CODGARANTIA is already filled in when the row is inserted.
                contador = (int)linq.GetId(objAtpGarantia.IDEMPRESA, "AtpGarantia", 1).Max();
            }
            objAtpGarantia.CODGARANTIA = contador;
            new ClasseBaseDao<ATPGARANTIA>().Inserir(objAtpGarantia);
        }
        public static void Excluir(ATPGARANTIA objAtpGarantia)
        {
            new ClasseBaseDao<ATPGARANTIA>().Excluir(objAtpGarantia);
        }

    }
}
