/*
 * Gives any entity class insert, update, delete and reads through Entity Framework, with string
 * filters parsed by System.Linq.Dynamic.Core. Each call opens and disposes its own
 * WeldaraEntities, and reads use AsNoTracking, so results come back detached and can go straight
 * back into Atualizar or Excluir.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace DAO
{
    /// <summary>
    /// Generic data access for one entity class, on Conexao's connection string. The str
    /// parameters stay for the callers, which pass "" or nothing.
    /// </summary>
    public class ClasseBaseDao<T> where T : class
    {
        /// <summary>
        /// Attaches obj in the given state so SaveChanges issues the insert, update or delete;
        /// Modified writes every column, nulls included, so obj must be fully filled. Exceptions
        /// reach the caller.
        /// </summary>
        private static void Gravar(T obj, EntityState estado)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                db.Entry(obj).State = estado;
                db.SaveChanges();
                db.Entry(obj).State = EntityState.Detached;
            }
        }

        public void Inserir(T obj, string str = "")
        {
            Gravar(obj, EntityState.Added);
        }

        public void Atualizar(T obj, string str = "")
        {
            Gravar(obj, EntityState.Modified);
        }

        public void Excluir(T obj, string str = "")
        {
            Gravar(obj, EntityState.Deleted);
        }

        public T GetByID(string keyName, int id)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                // keyName enters the expression text and must name a property of T; id binds to
                // @0. ("IDATIVO", 5) yields that row, or null when none matches.
                return db.Set<T>().AsNoTracking().Where(keyName + " == @0", id).FirstOrDefault();
            }
        }

        public List<T> GetAll()
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                return db.Set<T>().AsNoTracking().ToList();
            }
        }

        public List<T> GetAllByEmpresa(int IdEmpresa, string str = "")
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                // Throws on parse if T lacks IDEMPRESA, as CLIENTE and FILIAL do.
                return db.Set<T>().AsNoTracking().Where("IDEMPRESA == @0", IdEmpresa).ToList();
            }
        }

        public List<T> GetByQuery(string filtros, List<object> valores, string ordem, string str = "")
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                // Each @n in filtros takes valores[n]; ordem is a dynamic ordering such as
                // "CODATIVO desc".
                return db.Set<T>().AsNoTracking().Where(filtros, valores.ToArray()).OrderBy(ordem).ToList();
            }
        }
    }
}
