/*
 * Data access for price rows (LabTABPRECO), each tying a test (IDANALISE) to a price table
 * (IDTABELA). Lists come from the table or from ViewLabTabPreco, ordered by IDTABPRECO. Single
 * writes go through ClasseBaseDao. ExcluirAllByProducaoItem removes all prices of a test by
 * loading them with GetAllByAnalise and deleting them one at a time.
 */
using DAO;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLab
{
    public class LabTabPrecoBo
    {
        /// <summary>
        /// Looks the row up by the IDTABPRECO column through ClasseBaseDao.
        /// </summary>
        public static LabTABPRECO GetByID(int IdTabPreco)
        {
            return new ClasseBaseDao<LabTABPRECO>().GetByID("IDTABPRECO", IdTabPreco);
        }

        public static List<LabTABPRECO> GetAllByAnalise(int IdAnalise)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                var wQuery = db.LabTABPRECO
                .Where(e => e.IDANALISE == IdAnalise)
                .OrderBy(e => e.IDTABPRECO);

                return wQuery.ToList();
            }
        }

        public static List<ViewLabTabPreco> GetAllViewByAnalise(int IdAnalise)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                var wQuery = db.ViewLabTabPreco
                .Where(e => e.IDANALISE == IdAnalise)
                .OrderBy(e => e.IDTABPRECO);

                return wQuery.ToList();
            }
        }

        /// <summary>
        /// The prices of one price table (IDTABELA), in IDTABPRECO order.
        /// </summary>
        public static List<ViewLabTabPreco> GetAllViewByTabela(int IdTabela)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                var wQuery = db.ViewLabTabPreco
                .Where(e => e.IDTABELA == IdTabela)
                .OrderBy(e => e.IDTABPRECO);

                return wQuery.ToList();
            }
        }

        /// <summary>
        /// Returns the first view row for this pair of test and table, detached, or null when the
        /// test has no price in that table. No order is given if the pair occurs more than once.
        /// </summary>
        public static ViewLabTabPreco getByTabPreco(int IdAnalise, int IdTabela)
        {
            ViewLabTabPreco rTabPreco;
            using (WeldaraEntities db = new WeldaraEntities())
            {
                rTabPreco = db.ViewLabTabPreco.Where(e => e.IDANALISE == IdAnalise && e.IDTABELA == IdTabela).FirstOrDefault();
                if (rTabPreco != null) db.Entry(rTabPreco).State = System.Data.Entity.EntityState.Detached;
            }
            return rTabPreco;
        }

        public static void Alterar(LabTABPRECO objLabTABPRECO)
        {
            var Bd = new ClasseBaseDao<LabTABPRECO>();
            Bd.Atualizar(objLabTABPRECO, str: "");
        }

        /// <summary>
        /// Unlike the Salvar methods of the other classes here, no code is taken from GetId, so the
        /// object is inserted as given.
        /// </summary>
        public static void Salvar(LabTABPRECO objLabTABPRECO)
        {
            var Bd = new ClasseBaseDao<LabTABPRECO>();
            Bd.Inserir(objLabTABPRECO, str: "");
        }

        public static void Excluir(LabTABPRECO objLabTABPRECO)
        {
            var Bd = new ClasseBaseDao<LabTABPRECO>();
            Bd.Excluir(objLabTABPRECO, "");
        }

        /// <summary>
        /// The argument is an IDANALISE. Each price row of that test is passed to Excluir
        /// separately, and a test with no rows deletes nothing.
        /// </summary>
        public static void ExcluirAllByProducaoItem(int IdAnalise)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                var lista = GetAllByAnalise(IdAnalise);

                foreach (var item in lista)
                {
                    Excluir(item);
                }
            }
        }
    }
}
