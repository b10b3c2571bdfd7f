/*
 * Data access for a company's seals (LabSELOS), including lookups of the seal in force on a given
 * date. Single-row reads detach their result from the short-lived context, and lists are built
 * before it closes. Writes go through ClasseBaseDao, and Salvar sets CODSELO from GetId first.
 */
using DAO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLab
{
    public class LabSelosBo
    {
       
        /// <summary>
        /// No rule is checked, so the list is always empty.
        /// </summary>
        public static List<string> Validar(LabSELOS objSelos)
        {
            var varErros = new List<string>();
            return varErros;
        }

        public static LabSELOS getSelos(int IDSELO)
        {
            LabSELOS rSelos;
            using (WeldaraEntities db = new WeldaraEntities())
            {
                rSelos = db.LabSELOS.Where(e => e.IDSELO == IDSELO).FirstOrDefault();
                if (rSelos != null)
                    db.Entry(rSelos).State = System.Data.Entity.EntityState.Detached;
            }
            return rSelos;
        }



        public static void Alterar(LabSELOS objLabSELOS)
        {
            var Bd = new ClasseBaseDao<LabSELOS>();
            Bd.Atualizar(objLabSELOS, str: "");
        }

        public static List<LabSELOS> GetAllByEmpresa(int wIdEmpresa)
        {
            return new ClasseBaseDao<LabSELOS>().GetAllByEmpresa(wIdEmpresa, "");
        }

        public static List<LabSELOS> GetAllByEmpresaAlfa(int wIdEmpresa)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                var qr = db.LabSELOS
               .Where(e => e.IDEMPRESA == wIdEmpresa)
               .OrderBy(e => e.DESCRICAO);
                return qr.ToList();
            }
        }

        /// <summary>
        /// Reads the LabSELOS table with the same filter and order as GetAllByEmpresaAlfa.
        /// </summary>
        public static List<LabSELOS> GetAllByViewEmpresaAlfa(int wIdEmpresa)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                var qr = db.LabSELOS
               .Where(e => e.IDEMPRESA == wIdEmpresa)
               .OrderBy(e => e.DESCRICAO);
                return qr.ToList();
            }
        }

        /// <summary>
        /// The company's seal valid on DataAtual (DTVALIDADE_INICIO <= DataAtual <= DTVALIDADE_FIM);
        /// null when none matches.
        /// </summary>
        public static LabSELOS GetAllByValidade(int IdEmpresa, DateTime DataAtual)
        {
            LabSELOS rSelos;
            using (WeldaraEntities db = new WeldaraEntities())
            {
                // No order is given, so if several of the company's seals cover DataAtual, which
                // one comes back is not fixed.
                rSelos = db.LabSELOS
                    .Where(e => e.IDEMPRESA == IdEmpresa && (e.DTVALIDADE_INICIO <= DataAtual && e.DTVALIDADE_FIM >= DataAtual))
                    .FirstOrDefault();
                if (rSelos != null)
                    db.Entry(rSelos).State = System.Data.Entity.EntityState.Detached;
            }
            return rSelos;
        }

        /// <summary>
        /// Unlike the two-argument overload, this one ignores DTVALIDADE_FIM and also filters by
        /// IdGrupo. It returns the group's seal with the latest start on or before DataAtual.
        /// Example: seals starting on days 1 and 5, with DataAtual on day 7, return the one from
        /// day 5 even if it has already ended.
        /// </summary>
        public static LabSELOS GetAllByValidade(int IdEmpresa, DateTime DataAtual, int IdGrupo)
        {
            LabSELOS rSelos;
            using (WeldaraEntities db = new WeldaraEntities())
            {
                rSelos = db.LabSELOS
                    .Where(e => e.IDEMPRESA == IdEmpresa && e.DTVALIDADE_INICIO <= DataAtual && e.IDGRUPO == IdGrupo).OrderByDescending(e => e.DTVALIDADE_INICIO)
                    .FirstOrDefault();
                if (rSelos != null)
                        db.Entry(rSelos).State = System.Data.Entity.EntityState.Detached;
            }
            return rSelos;
        }

        /// <summary>
        /// CODSELO is overwritten with the maximum GetId returns for "LabSELOS" in the seal's
        /// company. A null maximum makes the cast throw.
        /// </summary>
        public static void Salvar(LabSELOS objLabSELOS)
        {
            var Bd = new ClasseBaseDao<LabSELOS>();
            int? wMax = 0;
            using (WeldaraEntities db = new WeldaraEntities())
            {
                wMax = db.GetId(objLabSELOS.IDEMPRESA, "LabSELOS", 1).Max();
            }
            objLabSELOS.CODSELO = (int)wMax;
            Bd.Inserir(objLabSELOS, str: "");
        }

        public static void Excluir(LabSELOS objLabSELOS)
        {
            var Bd = new ClasseBaseDao<LabSELOS>();
            Bd.Excluir(objLabSELOS, "");
        }
    }
}
