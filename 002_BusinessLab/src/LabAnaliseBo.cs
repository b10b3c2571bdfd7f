/*
 * Business rules and data access for laboratory tests (LabANALISE) and their ViewLabAnalise rows.
 * Single-row reads load by id with a short-lived WeldaraEntities context and detach the result.
 * List methods build their list before that context closes. Inserts, updates and deletes go
 * through ClasseBaseDao, and Salvar takes the next per-company code from GetId before inserting.
 * For free searches, MontaPesquisa builds a filter string and fills its value list, and both are
 * then passed together to GetAllByQuery.
 */
using DAO;
using System.Collections.Generic;
using System.Linq;
namespace BusinessLab
{
    public class LabAnaliseBo
    {
        /// <summary>
        /// A description must have at least four characters. The message says empty, but "abc"
        /// fails too, and so does a null DESCRICAO.
        /// </summary>
        public static List<string> Validar(LabANALISE objANALISE)
        {
            var varErros = new List<string>();
            if (!(objANALISE.DESCRICAO?.Length > 3))
            {
                varErros.Add("Descrição nao pode ser vazio");
            }

            return varErros;
        }

        /// <summary>
        /// Returns null when no row has this id. A found row is detached so it no longer belongs to
        /// the context that the using block disposes.
        /// </summary>
        public static LabANALISE getANALISE(int IDANALISE)
        {
            LabANALISE rANALISE;
            using (WeldaraEntities db = new WeldaraEntities())
            {
                rANALISE = db.LabANALISE.Where(e => e.IDANALISE == IDANALISE).FirstOrDefault();
                if (rANALISE != null) db.Entry(rANALISE).State = System.Data.Entity.EntityState.Detached;
            }
            return rANALISE;
        }

        /// <summary>
        /// Carregar a view da análise
        /// </summary>
        /// <param name="IDANALISE"></param>
        /// <returns></returns>
        public static ViewLabAnalise getViewANALISE(int IDANALISE)
        {
            ViewLabAnalise rANALISE;
            using (WeldaraEntities db = new WeldaraEntities())
            {
                // Works like getANALISE but reads the view row, which carries columns such as
                // IDGRUPO, TIPOINFO and AGRUPADO that the list methods below filter on.
                rANALISE = db.ViewLabAnalise.Where(e => e.IDANALISE == IDANALISE).FirstOrDefault();
                if (rANALISE != null) db.Entry(rANALISE).State = System.Data.Entity.EntityState.Detached;
            }
            return rANALISE;
        }


        /// <summary>
        /// Hands the whole object to ClasseBaseDao.Atualizar. Validar is not called here.
        /// </summary>
        public static void Alterar(LabANALISE objLabANALISE)
        {
            var Bd = new ClasseBaseDao<LabANALISE>();
            Bd.Atualizar(objLabANALISE, str: "");
        }

        public static List<LabANALISE> GetAllByEmpresa(int wIdEmpresa)
        {
            return new ClasseBaseDao<LabANALISE>().GetAllByEmpresa(wIdEmpresa, "");
        }

        /// <summary>
        /// ToList runs inside the using block because the query is deferred and the context is
        /// disposed when the block ends.
        /// </summary>
        public static List<LabANALISE> GetAllByEmpresaAlfa(int wIdEmpresa)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                var qr = db.LabANALISE
               .Where(e => e.IDEMPRESA == wIdEmpresa)
               .OrderBy(e => e.DESCRICAO);
                return qr.ToList();
            }
        }

        /// <summary>
        /// Sorts by AGRUPADO descending first, so for example rows marked "S" come before rows
        /// marked "N", and then by DESCRICAO within each value.
        /// </summary>
        public static List<ViewLabAnalise> GetAllByGrupo(int wIdGrupo)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                var qr = db.ViewLabAnalise
               .Where(e => e.IDGRUPO == wIdGrupo)
               .OrderByDescending(e=>e.AGRUPADO)
               .ThenBy(e=>e.DESCRICAO);
                return qr.ToList();
            }
        }

        /// <summary>
        /// Keeps only the group's rows whose TIPOINFO is "E" or "L" and whose AGRUPADO is not "S",
        /// sorted by description.
        /// </summary>
        public static List<ViewLabAnalise> GetAllViewByGrupo(int wIdGrupo)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                var qr = db.ViewLabAnalise
               .Where(e => e.IDGRUPO == wIdGrupo && (e.TIPOINFO == "E" || e.TIPOINFO == "L") && e.AGRUPADO != "S")
               .OrderBy(e => e.DESCRICAO);
                return qr.ToList();
            }
        }

        /// <summary>
        /// Fills CODANALISE before inserting, so any value the caller set there is overwritten.
        /// </summary>
        public static void Salvar(LabANALISE objLabANALISE)
        {
            var Bd = new ClasseBaseDao<LabANALISE>();
            int? wMax = 0;
            using (WeldaraEntities db = new WeldaraEntities())
            {
                // GetId is asked for the company's number for "LabANALISE" and its results are
                // reduced with Max. The cast below throws if that maximum is null.
                wMax = db.GetId(objLabANALISE.IDEMPRESA, "LabANALISE", 1).Max();
            }
            objLabANALISE.CODANALISE = (int)wMax;
            Bd.Inserir(objLabANALISE, str: "");
        }

        public static void Excluir(LabANALISE objLabANALISE)
        {
            var Bd = new ClasseBaseDao<LabANALISE>();
            Bd.Excluir(objLabANALISE, "");
        }

        public static List<ViewLabAnalise> GetAllByQuery(string Filtros, List<object> Valores, string Ordem)
        {
            return new ClasseBaseDao<ViewLabAnalise>().GetByQuery(Filtros, Valores, Ordem, "");
        }

        public static string MontaPesquisa(int IdEmpresa, int IdGrupo, int IdSubGrupo, string TipoInfo, string Situacao, ref List<object> Valores, string Setor = "T")
        {
            string Filtros = "";
            int Contador = 0;
            // Starts with an always-true condition so every later clause can begin with &&.
            Filtros += "IDANALISE > 0";

            if (IdGrupo > 0)
            {
                Filtros += string.Format("&& IDGRUPO == @{0}", Contador);
                Valores.Add(IdGrupo);
                Contador++;
            }

            if (IdSubGrupo > 0)
            {
                Filtros += string.Format(" && IDSUBGRUPO == @{0}", Contador);
                Valores.Add(IdSubGrupo);
                Contador++;
            }

            if (TipoInfo != "T")
            {
                Filtros += string.Format(" && TIPOINFO == @{0}", Contador);
                Valores.Add(TipoInfo);
                Contador++;
            }

            if (Setor != "T")
            {
                Filtros += string.Format(" && SETOR == @{0}", Contador);
                Valores.Add(Setor);
                Contador++;
            }

            if (Situacao != "T")
            {
                Filtros += string.Format(" && SITUACAO == @{0}", Contador);
                Valores.Add(Situacao);
                Contador++;
            }

            // The company condition is always added, last, so a search never spans companies.
            Filtros += string.Format(" && IDEMPRESA == @{0}", Contador);
            Valores.Add(IdEmpresa);

            Contador++;

            return Filtros;
        }

        /// <summary>
        /// Returns a copy built by clonar.CopyEntity from the detached test. The row is not
        /// tracked, and an unknown id returns null.
        /// </summary>
        public static LabANALISE GetClone(int IdAnalise)
        {
            using (WeldaraEntities db = new WeldaraEntities())
            {
                var ANALISE = db.LabANALISE.Where(e => e.IDANALISE == IdAnalise).FirstOrDefault();
                if (ANALISE == null) return null;
                db.Entry(ANALISE).State = System.Data.Entity.EntityState.Detached;

                var entNew = clonar.CopyEntity(db, ANALISE, false);
                return entNew;
            }
        }
    }
}
