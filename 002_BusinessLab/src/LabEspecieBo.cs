/*
 * Business operations for LabESPECIE records: validation, lookup by id, company lists, insert with
 * a counter-issued code, update and delete. The generic ClasseBaseDao handles most data access.
 * The id lookup, the alphabetical list and the counter read each open their own WeldaraEntities
 * context, which is disposed before the method returns.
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
    public class LabEspecieBo
    {
        public static List<string> Validar(LabESPECIE objEspecie)
        {
            List<string> mValidar = new List<string>();

            // Any description of 3 characters or fewer is rejected, not only an empty one. A null
            // DESCRICAO counts as empty.
            if ((objEspecie.DESCRICAO?.Length ?? 0) <= 3)
            {
                mValidar.Add("Descrição nao pode ser vazio");
            }
            return mValidar;
        }
        /// <summary>
        /// An unknown id returns null.
        /// </summary>
        public static LabESPECIE getEspecie(int IDESPECIE)
        {
            LabESPECIE mRet;
            using (WeldaraEntities ctx = new WeldaraEntities())
            {
                mRet = ctx.LabESPECIE.Where(e => e.IDESPECIE == IDESPECIE).FirstOrDefault();
                // The entity is detached only when a row was found; either way, the disposed
                // context keeps no tracked copy of the result.
                if (mRet != null) ctx.Entry(mRet).State = System.Data.Entity.EntityState.Detached;
            }
            return (mRet);
        }
        public static void Alterar(LabESPECIE objLabESPECIE)
        {
            ClasseBaseDao<LabESPECIE> db = new ClasseBaseDao<LabESPECIE>();
            db.Atualizar(objLabESPECIE);
        }
        /// <summary>
        /// No ordering is applied here beyond whatever the DAO call does; use GetAllByEmpresaAlfa
        /// for a list sorted by description.
        /// </summary>
        public static List<LabESPECIE> GetAllByEmpresa(int wIdEmpresa)
        {
            ClasseBaseDao<LabESPECIE> db = new ClasseBaseDao<LabESPECIE>();
            return db.GetAllByEmpresa(wIdEmpresa);
        }
        /// <summary>
        /// Results are sorted by DESCRICAO and materialized with ToList while the context is still
        /// open.
        /// </summary>
        public static List<LabESPECIE> GetAllByEmpresaAlfa(int wIdEmpresa)
        {
            using (var ctx = new WeldaraEntities())
            {
                var resultado = from e in ctx.LabESPECIE
                                where e.IDEMPRESA == wIdEmpresa
                                orderby e.DESCRICAO
                                select e;
                return resultado.ToList();
            }
        }
        /// <summary>
        /// CODESPECIE comes from the company's "LabESPECIE" counter, read in a separate context
        /// that is disposed before the DAO insert. If the counter yields null, the cast to int
        /// throws.
        /// </summary>
        public static void Salvar(LabESPECIE objLabESPECIE)
        {
            WeldaraEntities ctx;
            int? Id = 0;
            using (ctx = new WeldaraEntities())
            {
                Id = ctx.GetId(objLabESPECIE.IDEMPRESA, "LabESPECIE", 1).Max();
            }
            objLabESPECIE.CODESPECIE = (int)Id;
            ClasseBaseDao<LabESPECIE> db = new ClasseBaseDao<LabESPECIE>();
            db.Inserir(objLabESPECIE);
        }
        public static void Excluir(LabESPECIE objLabESPECIE)
        {
            ClasseBaseDao<LabESPECIE> db = new ClasseBaseDao<LabESPECIE>();
            db.Excluir(objLabESPECIE);
        }
    }
}
