/*
 * Reads and writes LabPROTOCOLORENASEM rows linked to a lab protocol. By-id lookup, insert, update
 * and delete are delegated to ClasseBaseDao, while per-protocol lookups query WeldaraEntities.
 */
using System.Collections.Generic;
using System.Linq;
using DAO;

namespace BusinessLab
{
    public class LabProtocoloRenasemBo
    {
        public static LabPROTOCOLORENASEM GetByID(int IDProtocoloRenasem)
        {
            return new ClasseBaseDao<LabPROTOCOLORENASEM>().GetByID("IDPROTOCOLORENASEM", IDProtocoloRenasem);
        }

        /// <summary>
        /// Takes the first row for the protocol without any ordering, so if several rows exist the
        /// one returned is not fixed by the query; the result is detached before the context
        /// closes, and null means none exists.
        /// </summary>
        public static LabPROTOCOLORENASEM GetByProtocolo(int IdProtocolo)
        {
            LabPROTOCOLORENASEM _LabPROTOCOLORENASEM;
            using (WeldaraEntities Ctx = new WeldaraEntities())
            {
              	_LabPROTOCOLORENASEM = (from e in Ctx.LabPROTOCOLORENASEM
                              where e.IDPROTOCOLO == IdProtocolo 
					          select (e)).FirstOrDefault();
                if (_LabPROTOCOLORENASEM != null) Ctx.Entry(_LabPROTOCOLORENASEM).State = System.Data.Entity.EntityState.Detached;      
            }
            
            return _LabPROTOCOLORENASEM;		
        }

        /// <summary>
        /// Returns every row of the protocol ordered by id, materialized before the context is
        /// disposed.
        /// </summary>
        public static List<LabPROTOCOLORENASEM> GetAllByProtocolo(int wIDPROTOCOLO)
        {
            using (WeldaraEntities Ctx = new WeldaraEntities())
            {
                var _Lista = (from e in Ctx.LabPROTOCOLORENASEM
                              where e.IDPROTOCOLO == wIDPROTOCOLO 
                              orderby e.IDPROTOCOLORENASEM
                              select (e)).ToList();

                return _Lista;
            }
        }


        public static void Alterar(LabPROTOCOLORENASEM objLabPROTOCOLORENASEM)
        {
            new ClasseBaseDao<LabPROTOCOLORENASEM>().Atualizar(objLabPROTOCOLORENASEM);
        }

        public static void Salvar(LabPROTOCOLORENASEM objLabPROTOCOLORENASEM)
        {
            new ClasseBaseDao<LabPROTOCOLORENASEM>().Inserir(objLabPROTOCOLORENASEM);
        }

        public static void Excluir(LabPROTOCOLORENASEM objLabPROTOCOLORENASEM)
        {
            new ClasseBaseDao<LabPROTOCOLORENASEM>().Excluir(objLabPROTOCOLORENASEM);
        }

    }
}
