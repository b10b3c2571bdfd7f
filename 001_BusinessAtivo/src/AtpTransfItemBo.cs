/*
 * Data access for the items of an asset transfer, keyed by IDTRANSFITEM and grouped by IDTRANSF.
 * Single-record lookups, inserts, updates and deletes go through ClasseBaseDao. List and existence
 * queries use a short-lived WeldaraEntities context and read their results with ToList or Count
 * before it is disposed. ExcluirAllByTRANSF combines GetAllByTRANSF with Excluir to remove a
 * transfer's items one record at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAO;

namespace BusinessAtivo
{
    public class AtpTransfItemBo
    {
        /// <summary>
        /// Returns an empty list for any input, so every item passes validation.
        /// </summary>
        public static List<string> Validar(ATPTRANSFITEM objATPTRANSFITEM)
        {
            List<string> MsgValidacao = new List<string>();
            return MsgValidacao;
        }


        public static ATPTRANSFITEM GetByID(int IdTransfItem)
        {
            ClasseBaseDao<ATPTRANSFITEM> mDAO = new ClasseBaseDao<ATPTRANSFITEM>();
            ATPTRANSFITEM retorno = mDAO.GetByID("IDTRANSFITEM", IdTransfItem);
            return retorno;
        }
        public static ViewAtpTransfItem GetByIDView(int IdTransfItem)
        {
            ClasseBaseDao<ViewAtpTransfItem> mDAO = new ClasseBaseDao<ViewAtpTransfItem>();
            ViewAtpTransfItem retorno = mDAO.GetByID("IDTRANSFITEM", IdTransfItem);
            return retorno;
        }
        /// <summary>
        /// Returns the table entities ordered by IDTRANSFITEM; an unknown transfer id gives an
        /// empty list, not null.
        /// </summary>
        public static List<ATPTRANSFITEM> GetAllByTRANSF(int IDTRANSF)
        {
            using (WeldaraEntities conn = new WeldaraEntities())
            {
                var entity = from e in conn.ATPTRANSFITEM
                             where e.IDTRANSF == IDTRANSF
                             orderby e.IDTRANSFITEM
                             select e;

                return entity.ToList();
            }
        }
        /// <summary>
        /// Same filter and order as GetAllByTRANSF, but the rows come from ViewAtpTransfItem
        /// instead of the ATPTRANSFITEM table.
        /// </summary>
        public static List<ViewAtpTransfItem> GetAllViewByTRANSF(int wIDTRANSF)
        {
            using (WeldaraEntities conn = new WeldaraEntities())
            {
                var entity = from e in conn.ViewAtpTransfItem
                             where e.IDTRANSF == wIDTRANSF
                             orderby e.IDTRANSFITEM
                             select e;

                return entity.ToList();
            }
        }

        /// <summary>
        /// Returns true when at least one view row of this transfer has SITUACAO "AB"; a transfer
        /// with no items gives false.
        /// </summary>
        public static bool ExisteEmAberto(int wIdAtpTransf)
        {
            using (WeldaraEntities conn = new WeldaraEntities())
            {
                return (from e in conn.ViewAtpTransfItem
                        where e.IDTRANSF == wIdAtpTransf && e.SITUACAO == "AB"
                        select e.IDTRANSFITEM).Count() > 0;
            }
        }

        public static void Alterar(ATPTRANSFITEM objATPTRANSFITEM)
        {

            ClasseBaseDao<ATPTRANSFITEM> mDAO = new ClasseBaseDao<ATPTRANSFITEM>();
            mDAO.Atualizar(objATPTRANSFITEM);

        }

        public static void Salvar(ATPTRANSFITEM objATPTRANSFITEM, ATPTRANSF objATPTRANSF)
        {
            ClasseBaseDao<ATPTRANSFITEM> mDAO = new ClasseBaseDao<ATPTRANSFITEM>();
            mDAO.Inserir(objATPTRANSFITEM);
        }
        public static void Excluir(ATPTRANSFITEM objATPTRANSFITEM)
        {
            ClasseBaseDao<ATPTRANSFITEM> mDAO = new ClasseBaseDao<ATPTRANSFITEM>();
            mDAO.Excluir(objATPTRANSFITEM);
        }

        /// <summary>
        /// Loads the items through GetAllByTRANSF and deletes each one with its own Excluir call; a
        /// transfer with no items deletes nothing.
        /// </summary>
        public static void ExcluirAllByTRANSF(int wIDTRANSF)
        {
            using (WeldaraEntities conn = new WeldaraEntities())
            {
                var listaItens = GetAllByTRANSF(wIDTRANSF);
                foreach (ATPTRANSFITEM itemAtual in listaItens)
                {
                    Excluir(itemAtual);
                }
            }
        }
    }
}
