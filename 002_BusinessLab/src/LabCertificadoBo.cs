/*
 * Business operations for laboratory certificates: validation, lookups by id, protocol or company,
 * counts of open certificates and of filled-in results, insert with a counter-issued code, update,
 * clone and delete. Simple reads and writes go through the generic ClasseBaseDao. Filtered lists
 * and counts open their own WeldaraEntities context and run the query with ToList or Count before
 * disposing it. MontaPesquisa builds a Dynamic LINQ filter string with its positional values in
 * the form GetAllByQuery and GetAllByQueryRel take. Deletion calls a stored procedure over a plain
 * SqlConnection.
 */
using System;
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
    public class LabCertificadoBo
    {
        /// <summary>
        /// Returns a list of error messages, and an empty list means the certificate passed; only
        /// the emission date is checked. The reference date string is parsed with the current
        /// culture, but because day and month are both 01 it reads the same under day-first and
        /// month-first formats.
        /// </summary>
        public static List<string> Validar(LabCERTIFICADO objLabCERTIFICADO)
        {
            List<string> mValidar = new List<string>();

            if (objLabCERTIFICADO.DTEMISSAO < Convert.ToDateTime("01/01/1990"))
            {
                mValidar.Add("Data de Emissão Menor que 01/01/1990");
            }
            return mValidar;
        }
        /// <summary>
        /// Validar is not called here, so the object is written through the DAO exactly as given.
        /// </summary>
        public static void Alterar(LabCERTIFICADO objLabCERTIFICADO)
        {
            ClasseBaseDao<LabCERTIFICADO> db = new ClasseBaseDao<LabCERTIFICADO>();
            db.Atualizar(objLabCERTIFICADO);
        }
        public static LabCERTIFICADO GetByID(int IdCertificado)
        {
            ClasseBaseDao<LabCERTIFICADO> db = new ClasseBaseDao<LabCERTIFICADO>();
            return db.GetByID("IDCERTIFICADO", IdCertificado);
        }
        /// <summary>
        /// Returns the first certificate with a matching IDPROTOCOLO, or null. If several share a
        /// protocol, the query sets no order, so which one comes back is not fixed. The entity is
        /// detached before the context is disposed, so it carries no tracking state.
        /// </summary>
        public static LabCERTIFICADO GetByProtocolo(int IdProtocolo)
        {
            LabCERTIFICADO mCert;
            using (WeldaraEntities ctx = new WeldaraEntities())
            {
                mCert = ctx.LabCERTIFICADO.Where(e => e.IDPROTOCOLO == IdProtocolo).FirstOrDefault();
                if (mCert != null)
                {
                    ctx.Entry(mCert).State = System.Data.Entity.EntityState.Detached;
                }
            }
            return mCert;
        }
        public static ViewLabCertificado GetViewByID(int IdCertificado)
        {
            ClasseBaseDao<ViewLabCertificado> db = new ClasseBaseDao<ViewLabCertificado>();
            return db.GetByID("IDCERTIFICADO", IdCertificado);
        }
        /// <summary>
        /// ToList runs inside the using block so the query executes while the context is open;
        /// returning the unexecuted query would fail once the context is disposed. Rows come sorted
        /// by IDCERTIFICADO.
        /// </summary>
        public static List<LabCERTIFICADO> GetAllByEmpresa(int wIdEmpresa)
        {
            using (var ctx = new WeldaraEntities())
            {
                var resultado = from e in ctx.LabCERTIFICADO
                                where e.IDEMPRESA == wIdEmpresa
                                orderby e.IDCERTIFICADO
                                select e;
                return resultado.ToList();
            }
        }
        public static List<ViewLabCertificado> GetAllViewByEmpresa(int wIdEmpresa)
        {
            using (var ctx = new WeldaraEntities())
            {
                var resultado = from e in ctx.ViewLabCertificado
                                where e.IDEMPRESA == wIdEmpresa
                                orderby e.IDCERTIFICADO
                                select e;
                return resultado.ToList();
            }
        }
        /// <summary>
        /// Sorted by CODCERTIFICADO, unlike the per-company lists, which sort by id.
        /// </summary>
        public static List<ViewLabCertificado> GetAllViewByProtocolo(int IdProtocolo)
        {
            using (var ctx = new WeldaraEntities())
            {
                var resultado = from e in ctx.ViewLabCertificado
                                where e.IDPROTOCOLO == IdProtocolo
                                orderby e.CODCERTIFICADO
                                select e;
                return resultado.ToList();
            }
        }
        /// <summary>
        /// Counts open certificates, meaning status "AT", FLAG 0 or null, and IMPLAUDO "S". A
        /// positive IdCliente filters by client and ignores IdVendedor; otherwise the vendor filter
        /// applies, so IdCliente 0 with IdVendedor 0 counts rows whose IDVENDEDOR is 0. The orderby
        /// does not affect the count.
        /// </summary>
        public static int GetQtdEmAberto(int wIdEmpresa, int IdCliente, int IdVendedor)
        {
            int retorno = 0;
            if (IdCliente > 0)
            {
                using (var ctx = new WeldaraEntities())
                {
                    var resultado = from e in ctx.ViewLabCertificado
                                    where e.IDEMPRESA == wIdEmpresa && e.IDCLIENTE == IdCliente && e.SITUACAO == "AT" && (e.FLAG == 0 || e.FLAG == null) && e.IMPLAUDO == "S"
                                    orderby e.IDCERTIFICADO
                                    select e;
                    retorno = resultado.Count();
                }
            }
            else
            {
                using (var ctx = new WeldaraEntities())
                {
                    var resultado = from e in ctx.ViewLabCertificado
                                    where e.IDEMPRESA == wIdEmpresa && e.IDVENDEDOR == IdVendedor && e.SITUACAO == "AT" && (e.FLAG == 0 || e.FLAG == null) && e.IMPLAUDO == "S"
                                    orderby e.IDCERTIFICADO
                                    select e;
                    retorno = resultado.Count();
                }
            }
            return retorno;
        }
        /// <summary>
        /// Counts the LabCERTIFICADO1 rows of one certificate whose RESULTADO is not null, not
        /// empty and not the exact string "0". For example, results "", "0" and "15" give 1. The
        /// join keeps only rows whose parent certificate exists.
        /// </summary>
        public static int GetQtdNematoides(int IdCertificado)
        {
            int retorno = 0;
            using (var ctx = new WeldaraEntities())
            {
                var resultado = from c1 in ctx.LabCERTIFICADO1
                                join c in ctx.LabCERTIFICADO on c1.IDCERTIFICADO equals c.IDCERTIFICADO
                                where c.IDCERTIFICADO == IdCertificado && !String.IsNullOrEmpty(c1.RESULTADO) && c1.RESULTADO != "0"
                                select c1.IDCERTIFICADO1;
                retorno = resultado.Count();
            }
            return retorno;
        }
        public static List<ViewLabCertificado> GetAllByQuery(string Filtros, List<object> Valores, string Ordem)
        {
            ClasseBaseDao<ViewLabCertificado> db = new ClasseBaseDao<ViewLabCertificado>();
            return (db.GetByQuery(Filtros, Valores, Ordem));
        }
        /// <summary>
        /// Same filter contract as GetAllByQuery, but against the table through Dynamic LINQ.
        /// Include eager-loads CLIENTE so it is filled on the returned entities after the context
        /// is gone.
        /// </summary>
        public static List<LabCERTIFICADO> GetAllByQueryRel(string Filtros, List<object> Valores, string Ordem)
        {
            using (var ctx = new WeldaraEntities())
            {
                var resultado = ctx.LabCERTIFICADO.Include("CLIENTE").Where(Filtros, Valores.ToArray()).OrderBy(Ordem);
                return resultado.ToList();
            }
        }
        /// <summary>
        /// Takes the next value of a per-company counter as CODCERTIFICADO, then inserts. The
        /// counter name appends Ano and, when IdGrupo is positive, "-" plus the group, so each
        /// combination numbers on its own; for example, IdGrupo 3 adds "-3" after Ano.
        /// </summary>
        public static void Salvar(LabCERTIFICADO objLabCERTIFICADO, string Ano = "", Int32 IdGrupo = 0)
        {
            WeldaraEntities ctx;
            int? Id = 0;
            using (ctx = new WeldaraEntities())
            {
                if (IdGrupo > 0)
                    Id = ctx.GetId(objLabCERTIFICADO.IDEMPRESA, "LabCERTIFICADO" + Ano + "-" + IdGrupo.ToString(), 1).Max();
                else
                    Id = ctx.GetId(objLabCERTIFICADO.IDEMPRESA, "LabCERTIFICADO" + Ano, 1).Max();
            }
            // Id is nullable, so a null value from the counter makes this cast throw.
            objLabCERTIFICADO.CODCERTIFICADO = (int)Id;
            ClasseBaseDao<LabCERTIFICADO> db = new ClasseBaseDao<LabCERTIFICADO>();
            db.Inserir(objLabCERTIFICADO);
        }
        /// <summary>
        /// Deletion is handed to the sp_LabExcluirCertificado stored procedure with the id as its
        /// only parameter; the using blocks close the connection afterwards.
        /// </summary>
        public static void Excluir(int IdCertificado)
        {
            using (SqlConnection objConn = new SqlConnection(Conexao.GetStringConexao()))
            {
                using (SqlCommand objCmd = new SqlCommand("dbo.sp_LabExcluirCertificado", objConn))
                {
                    objCmd.CommandType = CommandType.StoredProcedure;
                    objCmd.Parameters.Add("@IdCertificado", SqlDbType.Int);
                    objCmd.Parameters["@IdCertificado"].Value = IdCertificado;

                    objConn.Open();
                    objCmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// The source entity is detached before copying, so the copy is not tracked along with it.
        /// An unknown id returns null.
        /// </summary>
        public static LabCERTIFICADO GetClone(int IdCertificado)
        {
            using (var ctx = new WeldaraEntities())
            {
                var Item = ctx.LabCERTIFICADO.Where(e => e.IDCERTIFICADO == IdCertificado).FirstOrDefault();
                if (Item == null) return null;
                ctx.Entry(Item).State = System.Data.Entity.EntityState.Detached;
                var newObject = clonar.CopyEntity(ctx, Item, false);
                return (newObject);
            }
        }
        public static String MontaPesquisa(Int32 IdEmpresa, Int32 IdFilial, DateTime DataIni, DateTime DataFim, String DtRef, Int32 IdCliente, Int32 IdConvenio,
                                           String Situacao, Int32 CodProtocolo, Int32 CodCertificado, Int32 IdVendedor, ref List<object> Valores, String Publicado = "T",
                                           String Setor = "T", Int32 IdArea = 0, Boolean SoPagos = false)
        {
            String wFiltros = "";
            Int32 I = 0;
            // DtRef "0" filters on emission date and "1" on registration date; any other value
            // adds "true" in place of a date clause, but the two dates are still added as @0 and @1.
            switch (DtRef)
            {
                case "0":
                    wFiltros = wFiltros + String.Format("(DTEMISSAO >= @{0} && DTEMISSAO <= @{1})", 0, 1);
                    break;
                case "1":
                    wFiltros = wFiltros + String.Format("(DTCADASTRO >= @{0} && DTCADASTRO <= @{1})", 0, 1);
                    break;
                default:
                    wFiltros = wFiltros + "true";
                    break;
            }
            Valores.Add(DataIni);
            Valores.Add(DataFim);
            // Both dates always take slots @0 and @1, even when DtRef adds no date clause, so
            // later placeholders start at @2.
            I = I + 2;
            if (IdFilial > 0)
            {
                wFiltros = wFiltros + String.Format(" && IDFILIAL == @{0}", I);
                Valores.Add(IdFilial);
                I = I + 1;
            }
            if (IdCliente > 0)
            {
                wFiltros = wFiltros + String.Format(" && IDCLIENTE == @{0}", I);
                Valores.Add(IdCliente);
                I = I + 1;
            }
            if (IdConvenio > 0)
            {
                wFiltros = wFiltros + String.Format(" && IDCONVENIO == @{0}", I);
                Valores.Add(IdConvenio);
                I = I + 1;
            }
            if (IdVendedor > 0)
            {
                wFiltros = wFiltros + String.Format(" && IDVENDEDOR == @{0}", I);
                Valores.Add(IdVendedor);
                I = I + 1;
            }
            if (CodCertificado > 0)
            {
                wFiltros = wFiltros + String.Format(" && CODCERTIFICADO == @{0}", I);
                Valores.Add(CodCertificado);
                I = I + 1;
            }
            if (CodProtocolo > 0)
            {
                wFiltros = wFiltros + String.Format(" && CODPROTOCOLO == @{0}", I);
                Valores.Add(CodProtocolo);
                I = I + 1;
            }
            if (Situacao != "T")
            {
                wFiltros = wFiltros + String.Format(" && SITUACAO == @{0}", I);
                Valores.Add(Situacao);
                I = I + 1;
            }
            if (Publicado != "T")
            {
                wFiltros = wFiltros + String.Format(" && IMPLAUDO == @{0}", I);
                Valores.Add(Publicado);
                I = I + 1;
            }
            if (Setor != "T")
            {
                wFiltros = wFiltros + String.Format(" && SETOR == @{0}", I);
                Valores.Add(Setor);
                I = I + 1;
            }
            if (IdArea > 0)
            {
                wFiltros = wFiltros + String.Format(" && IDAREA == @{0}", I);
                Valores.Add(IdArea);
                I = I + 1;
            }
            if (SoPagos)
            {
                wFiltros = wFiltros + " && TotPago > 0";
            }

            // The company filter is always appended last, at the next free index.
            wFiltros = wFiltros + String.Format(" && IDEMPRESA == @{0}", I);
            Valores.Add(IdEmpresa);
            I = I + 1;
            return wFiltros;
        }
    }
}
