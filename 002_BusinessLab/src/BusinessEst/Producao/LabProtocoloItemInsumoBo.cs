/*
 * Static business operations for protocol item input rows (LabPROTOCOLOITEMINSUMO): validation,
 * lookup by key as entity or view, listing by protocol item, and insert, update and delete passed
 * on to the generic ClasseBaseDao. Validar reports problems as a list of messages instead of
 * throwing, so a caller can check that the list is empty before calling Salvar or Alterar.
 * ExcluirAllByProducaoItem first loads every row of an item through GetAllByProducaoItem and then
 * removes them one by one through Excluir.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAO;

namespace BusinessEst.Producao
{
    public class LabProtocoloItemInsumoBo
    {
        /// <summary>
        /// Each check adds its own message, so a row with QTDE 0 and IDPRODUTO 0 yields two
        /// messages; an empty list means the row passed.
        /// </summary>
        public static List<string> Validar(LabPROTOCOLOITEMINSUMO objLabProtocoloItemInsumo)
        {
            List<string> listaErros = new List<string>();

            if (objLabProtocoloItemInsumo.QTDE == 0)
            {
                listaErros.Add("Informe a quantidade");
            }

            if (objLabProtocoloItemInsumo.IDPRODUTO == 0)
            {
                listaErros.Add("Informe Produto/Serviço");
            }


            return listaErros;
        }

        public static LabPROTOCOLOITEMINSUMO GetByID(int IdProtocoloInsumo)
        {
            return new ClasseBaseDao<LabPROTOCOLOITEMINSUMO>().GetByID("IDPROTOCOLOINSUMO", IdProtocoloInsumo);
        }

        public static ViewLabPROTOCOLOITEMINSUMO GetViewByID(int IdProtocoloInsumo)
        {
            return new ClasseBaseDao<ViewLabPROTOCOLOITEMINSUMO>().GetByID("IDPROTOCOLOINSUMO", IdProtocoloInsumo);
        }

        public static List<LabPROTOCOLOITEMINSUMO> GetAllByProducaoItem(int wIdProtocoloItem)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                // Ordering by IDPROTOCOLOINSUMO gives callers a repeatable order; the view query
                // below uses the same order, so the entity list and the view list line up.
                var query = context.LabPROTOCOLOITEMINSUMO.Where(e => e.IDPROTOCOLOITEM == wIdProtocoloItem).OrderBy(e => e.IDPROTOCOLOINSUMO);

                // ToList runs the query while the context is still open, because a deferred query
                // could not run once the using block disposes the context.
                return query.ToList();
            }
        }

        public static List<ViewLabPROTOCOLOITEMINSUMO> GetAllViewByProducaoItem(int wIdProtocoloItem)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                var query = context.ViewLabPROTOCOLOITEMINSUMO.Where(e => e.IDPROTOCOLOITEM == wIdProtocoloItem).OrderBy(e => e.IDPROTOCOLOINSUMO);

                return query.ToList();
            }
        }


        public static void Alterar(LabPROTOCOLOITEMINSUMO objLabProtocoloItemInsumo)
        {
            new ClasseBaseDao<LabPROTOCOLOITEMINSUMO>().Atualizar(objLabProtocoloItemInsumo, "");
        }

        public static void Salvar(LabPROTOCOLOITEMINSUMO objLabProtocoloItemInsumo)
        {
            new ClasseBaseDao<LabPROTOCOLOITEMINSUMO>().Inserir(objLabProtocoloItemInsumo, "");
        }

        public static void Excluir(LabPROTOCOLOITEMINSUMO objLabProtocoloItemInsumo)
        {
            new ClasseBaseDao<LabPROTOCOLOITEMINSUMO>().Excluir(objLabProtocoloItemInsumo, "");
        }

        public static void ExcluirAllByProducaoItem(int wIdProtocoloItem)
        {
            using (WeldaraEntities context = new WeldaraEntities())
            {
                var query = GetAllByProducaoItem(wIdProtocoloItem);

                // Rows are deleted in IDPROTOCOLOINSUMO order, one Excluir call per row, so each
                // deletion is a separate DAO call.
                foreach (LabPROTOCOLOITEMINSUMO objLabProtocoloItemInsumo in query)
                {
                    Excluir(objLabProtocoloItemInsumo);
                }
            }
        }
    }
}
