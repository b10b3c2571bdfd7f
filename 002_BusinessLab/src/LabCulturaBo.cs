/*
 * Business operations for culture records: validation, lookup by id, company lists, insert with a
 * counter-issued code, update and delete. Most reads and writes go through the generic
 * ClasseBaseDao. The id lookup, the alphabetical list and the counter read each open their own
 * short-lived WeldaraEntities context.
 */
using System.Collections.Generic;
using System.Linq;
using BusinessFin;
using DAO;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity;
using System.Linq.Dynamic.Core;

namespace BusinessLab
{
    public class LabCulturaBo
    {
        public static List<string> Validar(LabCULTURA objCultura)
        {
            List<string> mValidar = new List<string>();

            // Any description of 3 characters or fewer is rejected, not only an empty one. A null
            // DESCRICAO counts as empty.
            if ((objCultura.DESCRICAO?.Length ?? 0) <= 3)
            {
                mValidar.Add("Descrição nao pode ser vazio");
            }
            return mValidar;
        }
        /// <summary>
        /// An unknown id returns null.
        /// </summary>
        public static LabCULTURA getCultura(int IDCULTURA)
        {
            LabCULTURA mRet;
            using (WeldaraEntities ctx = new WeldaraEntities())
            {
                mRet = ctx.LabCULTURA.Where(e => e.IDCULTURA == IDCULTURA).FirstOrDefault();
                // Detaching before the context is disposed leaves the returned entity untracked,
                // and the null check avoids calling Entry when no row matched.
                if (mRet != null) ctx.Entry(mRet).State = System.Data.Entity.EntityState.Detached;
            }
            return (mRet);
        }
        public static void Alterar(LabCULTURA objLabCULTURA)
        {
            ClasseBaseDao<LabCULTURA> db = new ClasseBaseDao<LabCULTURA>();
            db.Atualizar(objLabCULTURA);
        }
        /// <summary>
        /// The DAO call sets the order here, and this method adds none; GetAllByEmpresaAlfa is the
        /// sorted variant.
        /// </summary>
        public static List<LabCULTURA> GetAllByEmpresa(int wIdEmpresa)
        {
            ClasseBaseDao<LabCULTURA> db = new ClasseBaseDao<LabCULTURA>();
            return db.GetAllByEmpresa(wIdEmpresa);
        }
        /// <summary>
        /// Sorted by DESCRICAO. ToList executes the query before the context is disposed.
        /// </summary>
        public static List<LabCULTURA> GetAllByEmpresaAlfa(int wIdEmpresa)
        {
            using (var ctx = new WeldaraEntities())
            {
                var resultado = from e in ctx.LabCULTURA
                                where e.IDEMPRESA == wIdEmpresa
                                orderby e.DESCRICAO
                                select e;
                return resultado.ToList();
            }
        }
        /// <summary>
        /// Takes the next value of the company's "LabCULTURA" counter as CODCULTURA, then inserts.
        /// The counter context is closed before the insert, and a null counter value makes the cast
        /// to int throw.
        /// </summary>
        public static void Salvar(LabCULTURA objLabCULTURA)
        {
            WeldaraEntities ctx;
            int? Id = 0;
            using (ctx = new WeldaraEntities())
            {
                Id = ctx.GetId(objLabCULTURA.IDEMPRESA, "LabCULTURA", 1).Max();
            }
            objLabCULTURA.CODCULTURA = (int)Id;
            ClasseBaseDao<LabCULTURA> db = new ClasseBaseDao<LabCULTURA>();
            db.Inserir(objLabCULTURA);
        }
        public static void Excluir(LabCULTURA objLabCULTURA)
        {
            ClasseBaseDao<LabCULTURA> db = new ClasseBaseDao<LabCULTURA>();
            db.Excluir(objLabCULTURA);
        }
    }
}
