/*
 * Handles event records (ATPEVENTO): writes and list reads go through ClasseBaseDao<ATPEVENTO>,
 * while getByID queries WeldaraEntities and returns the row detached from the context. Salvar
 * takes CODEVENTO from GetId before inserting.
 */
using System.Collections.Generic;
using System.Linq;
using DAO;
using System.Data.Entity;

namespace BusinessAtivo
{
    public class AtpEventosBo
    {

        public static void Alterar(ATPEVENTO objAtpEvento)
        {
            new ClasseBaseDao<ATPEVENTO>().Atualizar(objAtpEvento);
        }

        public static ATPEVENTO getByID(int IdEvento)
        {
            ATPEVENTO Registros;

            using (WeldaraEntities bd = new WeldaraEntities())
            {
                Registros =
                            (from e in bd.ATPEVENTO
                             where e.IDEVENTO == IdEvento
                             select e).FirstOrDefault<ATPEVENTO>();
                // Detached so the returned entity outlives the disposed context untracked. An
                // unknown id gives null.
                if (Registros != null) bd.Entry(Registros).State = System.Data.Entity.EntityState.Detached;
            }

            return Registros;
        }

        /// <summary>
        /// Unlike GetAllByEmpresa, this takes no company argument.
        /// </summary>
        public static List<ATPEVENTO> GetAll()
        {
            return new ClasseBaseDao<ATPEVENTO>().GetAll();
        }

        public static List<ATPEVENTO> GetAllByEmpresa(int wIdEmpresa)
        {
            return new ClasseBaseDao<ATPEVENTO>().GetAllByEmpresa(wIdEmpresa);
        }

        public static void Salvar(ATPEVENTO objAtpEvento)
        {
            int? codEvento;
            using (WeldaraEntities bd = new WeldaraEntities())
            {
                // The name passed to GetId is "AtpEvento", in this casing, along with the company
                // and 1. The largest value returned becomes CODEVENTO.
                codEvento =
                    (from e in bd.GetId(objAtpEvento.IDEMPRESA, "AtpEvento", 1)
                     select e).Max();
            }

            // Atualiza o código 
            objAtpEvento.CODEVENTO = codEvento.Value;

            new ClasseBaseDao<ATPEVENTO>().Inserir(objAtpEvento);
        }

        public static void Excluir(ATPEVENTO objAtpEvento)
        {
            new ClasseBaseDao<ATPEVENTO>().Excluir(objAtpEvento);
        }


    }
}
