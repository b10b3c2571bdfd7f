/*
 * Manages the items of a movement (ATPMOVITEM rows keyed by IDMOV) and their ViewAtpMovItem view.
 * Validar reports problems as a list of strings that is empty when the item passes its checks.
 * Lookups by id go through ClasseBaseDao with the column name IDMOVITEM, and per-movement lists
 * are read through WeldaraEntities ordered by IDMOVITEM. ExisteEmAberto reports whether a movement
 * still has pending or open items, and ExcluirAllByMOV deletes a movement's items one by one
 * through Excluir.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAO;
using System.Data.Entity;

namespace BusinessAtivo
{
    public class AtpMovItemBo
    {
        /// <summary>
        /// A null object yields the single message "Objeto nulo.". Otherwise each entry names a
        /// field that is zero or negative: for example, IDMOV 3 with IDATIVO 0 gives ["IDATIVO"].
        /// </summary>
        public static List<string> Validar(ATPMOVITEM obj)
        {
            List<string> Retorno = new List<string>();
            if (obj == null)
            {
                Retorno.Add("Objeto nulo.");
                return Retorno;
            }
            else
            {
                if (obj.IDMOV <= 0) Retorno.Add("IDMOV");
                if (obj.IDATIVO <= 0) Retorno.Add("IDATIVO");
                return Retorno;
            }
        }

        /// <summary>
        /// Looks up the row through the generic DAO, passing the key column name "IDMOVITEM" as a
        /// string. GetByIDView does the same against the view.
        /// </summary>
        public static ATPMOVITEM GetByID(int idMovItem)
        {
            return new ClasseBaseDao<ATPMOVITEM>().GetByID("IDMOVITEM", idMovItem);
        }

        public static ViewAtpMovItem GetByIDView(int idMovItem)
        {
            return new ClasseBaseDao<ViewAtpMovItem>().GetByID("IDMOVITEM", idMovItem);
        }

        public static List<ATPMOVITEM> GetAllByMOV(int idMov)
        {
            using (WeldaraEntities bd = new WeldaraEntities())
            {
                var Registros =
                                    from e in bd.ATPMOVITEM
                                    where e.IDMOV == idMov
                                    orderby e.IDMOVITEM
                                    select e;
                return Registros.ToList<ATPMOVITEM>();
            }
        }
        /// <summary>
        /// Same filter and order as GetAllByMOV, but reads the view's rows.
        /// </summary>
        public static List<ViewAtpMovItem> GetAllViewByMOV(int idMov)
        {
            using (WeldaraEntities bd = new WeldaraEntities())
            {
                var Registros =
                                    from e in bd.ViewAtpMovItem
                                    where e.IDMOV == idMov
                                    orderby e.IDMOVITEM
                                    select e;
                return Registros.ToList<ViewAtpMovItem>();
            }
        }
        public static bool ExisteEmAberto(int idMov)
        {
            using (WeldaraEntities bd = new WeldaraEntities())
            {
                // Counts items whose SITUACAO is "PE" or "AB". Any other status, or a movement
                // with no items at all, gives false.
                int Registros =
                                    (from e in bd.ViewAtpMovItem
                                     where e.IDMOV == idMov
                                     && (e.SITUACAO == "PE" || e.SITUACAO == "AB")
                                     select e.IDMOVITEM).Count();
                return Registros>0;
            }
        }
        

        public static void Alterar(ATPMOVITEM obj)
        {
            new ClasseBaseDao<ATPMOVITEM>().Atualizar(obj);
        }

        public static void Salvar(ATPMOVITEM obj,ATPMOV cabecalho = null)
        {
            new ClasseBaseDao<ATPMOVITEM>().Inserir(obj);
        }

        public static void Excluir(ATPMOVITEM obj)
        {
            new ClasseBaseDao<ATPMOVITEM>().Excluir(obj);
        }

        public static void ExcluirAllByMOV(int idMov)
        {
            // Loads the items first and then deletes each one in its own Excluir call. An IDMOV
            // with no items deletes nothing.
            var obj = GetAllByMOV(idMov);

            foreach(var item in obj)
                Excluir(item);
        }
    }
}
