/*
 * Provides create, read, update and delete for asset types (ATPTIPO), delegating to
 * ClasseBaseDao<ATPTIPO>. The exception is getByID, which queries WeldaraEntities by IDTIPOATIVO
 * and returns the row detached from the context, or null.
 */
using System.Collections.Generic;
using System.Linq;
using DAO;
using System.Data.Entity;

namespace BusinessAtivo
{
    public class AtpTipoBo
    {

        public static void Alterar(ATPTIPO objAtpTipo)
        {
            new ClasseBaseDao<ATPTIPO>().Atualizar(objAtpTipo);
        }

        public static ATPTIPO getByID(int IdTipo)
        {
            ATPTIPO Registros;

            using (WeldaraEntities bd = new WeldaraEntities())
            {
                Registros =
                            (from e in bd.ATPTIPO
                             where e.IDTIPOATIVO == IdTipo
                             select e).FirstOrDefault<ATPTIPO>();
                // Detaching lets the returned entity outlive the disposed context without being
                // tracked by it.
                if (Registros != null) bd.Entry(Registros).State = System.Data.Entity.EntityState.Detached;
            }

            return Registros;
        }

        /// <summary>
        /// GetAll takes no company filter, while GetAllByEmpresa below limits rows to one company.
        /// </summary>
        public static List<ATPTIPO> GetAll()
        {
            return new ClasseBaseDao<ATPTIPO>().GetAll();
        }

        public static List<ATPTIPO> GetAllByEmpresa(int wIdEmpresa)
        {
            return new ClasseBaseDao<ATPTIPO>().GetAllByEmpresa(wIdEmpresa);
        }

        public static void Salvar(ATPTIPO objAtpTipo)
        {
            new ClasseBaseDao<ATPTIPO>().Inserir(objAtpTipo);
        }

        public static void Excluir(ATPTIPO objAtpTipo)
        {


            new ClasseBaseDao<ATPTIPO>().Excluir(objAtpTipo);
        }


    }
}
