/*
 * Reads and writes ATPESTADOCONSERVA rows through static methods, most of which call the generic
 * ClasseBaseDao. Salvar works differently. In a short-lived context it takes the largest value
 * that GetId returns for the row's empresa and the AtpEstadoConserva name, stores it in CODESTADO,
 * and only then inserts the row.
 */
using DAO;
using System.Collections.Generic;
using System.Linq;

namespace BusinessAtivo
{
    public class AtpEstadoConservaBo
    {
        public static void Alterar(ATPESTADOCONSERVA objAtpEstadoConserva)
        {
            new ClasseBaseDao<ATPESTADOCONSERVA>().Atualizar(objAtpEstadoConserva);
        }

        public static ATPESTADOCONSERVA getByID(int IdEstadoConserva)
        {
            using (var db = new WeldaraEntities())
            {
                // The lookup matches on IDESTADO. A row that is found is detached before the
                // context is disposed, and null is returned when none matches.
                var item =
                    db.ATPESTADOCONSERVA
                    .Where(e => e.IDESTADO == IdEstadoConserva).FirstOrDefault();
                if (item != null)
                    db.Entry(item).State = System.Data.Entity.EntityState.Detached;
                return item;
            }
        }
        public static List<ATPESTADOCONSERVA> GetAll()
        {
            return new ClasseBaseDao<ATPESTADOCONSERVA>().GetAll();
        }
        public static List<ATPESTADOCONSERVA> GetAllByEmpresa(int wIdEmpresa)
        {
            return new ClasseBaseDao<ATPESTADOCONSERVA>().GetAllByEmpresa(wIdEmpresa);
        }
        public static void Salvar(ATPESTADOCONSERVA objAtpEstadoConserva)
        {
            int contador = 0;

            using (WeldaraEntities linq = new WeldaraEntities())
            {
                // GetId returns a sequence; Max picks its largest value, which is then cast to
                // int. This context is disposed before Inserir runs, so CODESTADO is already set
                // when the insert happens.
                contador = (int)linq.GetId(objAtpEstadoConserva.IDEMPRESA, "AtpEstadoConserva", 1).Max();
            }
            objAtpEstadoConserva.CODESTADO = contador;
            new ClasseBaseDao<ATPESTADOCONSERVA>().Inserir(objAtpEstadoConserva);
        }
        public static void Excluir(ATPESTADOCONSERVA objAtpEstadoConserva)
        {
            new ClasseBaseDao<ATPESTADOCONSERVA>().Excluir(objAtpEstadoConserva);
        }

    }
}
