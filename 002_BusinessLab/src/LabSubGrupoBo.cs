/*
 * Business rules and data access for subgroups (LabSUBGRUPO). Validar checks the description,
 * single-row reads are detached, and lists are built inside a short-lived context. Writes go
 * through ClasseBaseDao, and Salvar sets CODSUBGRUPO from GetId before inserting.
 */
using DAO;
using System.Collections.Generic;
using System.Linq;
namespace BusinessLab
{
    public class LabSubGrupoBo
    {
        /// <summary>
        /// A description must have at least four characters, so "abc" is rejected although the
        /// message speaks of an empty value. A null description is rejected the same way.
        /// </summary>
        public static List<string> Validar(LabSUBGRUPO objSubGrupo)
        {
            var varErros = new List<string>();
            if (!(objSubGrupo.DESCRICAO?.Length > 3))
            {
                varErros.Add("Descrição nao pode ser vazio");
            }

            return varErros;
        }

        /// <summary>
        /// Returns null for an unknown id. A found row is detached before the context is disposed.
        /// </summary>
        public static LabSUBGRUPO getSubGrupo(int IDSUBGRUPO)
        {
            LabSUBGRUPO rSubGrupo;
            using (WeldaraEntities db = new WeldaraEntities())
            {
                rSubGrupo = db.LabSUBGRUPO.Where(e => e.IDSUBGRUPO == IDSUBGRUPO).FirstOrDefault();
                if (rSubGrupo != null)
                    db.Entry(rSubGrupo).State = System.Data.Entity.EntityState.Detached;
            }
            return rSubGrupo;
        }



        public static void Alterar(LabSUBGRUPO objLabSUBGRUPO)
        {
            var Bd = new ClasseBaseDao<LabSUBGRUPO>();
            Bd.Atualizar(objLabSUBGRUPO, str: "");
        }

        public static List<LabSUBGRUPO> GetAllByEmpresa(int wIdEmpresa)
        {
            return new ClasseBaseDao<LabSUBGRUPO>().GetAllByEmpresa(wIdEmpresa, "");
        }

        /// <summary>
        /// Sorts by DESCRICAO, and the list is built while the context is open.
        /// </summary>
        public static List<LabSUBGRUPO> GetAllByEmpresaAlfa(int wIdEmpresa)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                var qr = db.LabSUBGRUPO
               .Where(e => e.IDEMPRESA == wIdEmpresa)
               .OrderBy(e => e.DESCRICAO);
                return qr.ToList();
            }
        }

        /// <summary>
        /// Any CODSUBGRUPO set by the caller is replaced by the maximum GetId returns for
        /// "LabSUBGRUPO" in the company. The cast throws if that maximum is null.
        /// </summary>
        public static void Salvar(LabSUBGRUPO objLabSUBGRUPO)
        {
            var Bd = new ClasseBaseDao<LabSUBGRUPO>();
            int? wMax = 0;
            using (WeldaraEntities db = new WeldaraEntities())
            {
                wMax = db.GetId(objLabSUBGRUPO.IDEMPRESA, "LabSUBGRUPO", 1).Max();
            }
            objLabSUBGRUPO.CODSUBGRUPO = (int)wMax;
            Bd.Inserir(objLabSUBGRUPO, str: "");
        }

        public static void Excluir(LabSUBGRUPO objLabSUBGRUPO)
        {
            var Bd = new ClasseBaseDao<LabSUBGRUPO>();
            Bd.Excluir(objLabSUBGRUPO, "");
        }
    }
}
