/*
 * Business rules and data access for analysts (LabANALISTA), following the same pattern as the
 * other Bo classes here. Single-row reads are detached, lists are built inside a short-lived
 * context, and writes go through ClasseBaseDao. Salvar sets a per-company CODANALISTA from GetId
 * before each insert.
 */
using DAO;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLab
{
    public class LabAnalistaBo
    {
        /// <summary>
        /// A name must have at least four characters; a null NOME reports the same error.
        /// </summary>
        public static List<string> Validar(LabANALISTA objAnalista)
        {
            var varErros = new List<string>();
            if (!(objAnalista.NOME?.Length > 3))
            {
                varErros.Add("Nome nao pode ser vazio");
            }

            return varErros;
        }

        /// <summary>
        /// Returns null for an unknown id. A found row is detached before the context is disposed.
        /// </summary>
        public static LabANALISTA getAnalista(int IDANALISTA)
        {
            LabANALISTA rAnalista;
            using (WeldaraEntities db = new WeldaraEntities())
            {
                rAnalista = db.LabANALISTA.Where(e => e.IDANALISTA == IDANALISTA).FirstOrDefault();
                if (rAnalista != null)
                    db.Entry(rAnalista).State = System.Data.Entity.EntityState.Detached;
            }
            return rAnalista;
        }



        public static void Alterar(LabANALISTA objLabANALISTA)
        {
            var Bd = new ClasseBaseDao<LabANALISTA>();
            Bd.Atualizar(objLabANALISTA, str: "");
        }

        public static List<LabANALISTA> GetAllByEmpresa(int wIdEmpresa)
        {
            return new ClasseBaseDao<LabANALISTA>().GetAllByEmpresa(wIdEmpresa, "");
        }

        /// <summary>
        /// Sorts by NOME, and ToList runs while the context is still open.
        /// </summary>
        public static List<LabANALISTA> GetAllByEmpresaAlfa(int wIdEmpresa)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                var qr = db.LabANALISTA
               .Where(e => e.IDEMPRESA == wIdEmpresa)
               .OrderBy(e => e.NOME);
                return qr.ToList();
            }
        }

        /// <summary>
        /// CODANALISTA is always replaced by GetId's maximum for "LabANALISTA" in the company, and
        /// the cast throws if that maximum is null.
        /// </summary>
        public static void Salvar(LabANALISTA objLabANALISTA)
        {
            var Bd = new ClasseBaseDao<LabANALISTA>();
            int? wMax = 0;
            using (WeldaraEntities db = new WeldaraEntities())
            {
                wMax = db.GetId(objLabANALISTA.IDEMPRESA, "LabANALISTA", 1).Max();
            }
            objLabANALISTA.CODANALISTA = (int)wMax;
            Bd.Inserir(objLabANALISTA, str: "");
        }

        public static void Excluir(LabANALISTA objLabANALISTA)
        {
            var Bd = new ClasseBaseDao<LabANALISTA>();
            Bd.Excluir(objLabANALISTA, "");
        }
        
    }
}
