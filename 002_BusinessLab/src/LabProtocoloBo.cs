/*
 * Handles the laboratory protocol: it checks a protocol before saving, reads protocols and their
 * view rows by key, company, routine or period, counts and totals them, and saves, deletes, clones
 * or certifies them. Each static method works on its own, opening and disposing its own
 * WeldaraEntities context or SqlConnection, or handing off to ClasseBaseDao, so no context or
 * tracked entity carries over between calls. MontaPesquisa builds the filter text and fills the
 * ordered Valores list that GetAllByQuery and GetAllByQueryRel then pass on as a dynamic LINQ
 * predicate. Salvar draws the next CODPROTOCOLO from a per-company counter before inserting, and
 * GerarCertificado saves the certificate header before its lines so each line can take the new
 * IDCERTIFICADO.
 */
using BusinessFin;
using BusinessLab;
using DAO;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace BusinessLab
{
    public class LabProtocoloBo
    {
        /// <summary>
        /// Every check runs, so all failing rules are reported together; an empty list means the
        /// protocol passed. Because day and month in the parsed date are both 01, the result is the
        /// same whichever order the current culture reads them in.
        /// </summary>
        public static List<string> Validar(LabPROTOCOLO objLabPROTOCOLO)
        {
            List<string> Erros = new List<string>();
            if (objLabPROTOCOLO.DTEMISSAO < Convert.ToDateTime("01/01/1990"))
            {
                Erros.Add("Data de Emissão Menor que 01/01/1990");
            }
            // A zero id counts as not filled in, for both the branch and the client check below.
            if (objLabPROTOCOLO.IDFILIAL == 0)
            {
                Erros.Add("Informe Filial");
            }
            if (objLabPROTOCOLO.IDCLIENTE == 0)
            {
                Erros.Add("Informe Cliente");
            }
            return Erros;
        }

        public static void Alterar(LabPROTOCOLO objLabPROTOCOLO)
        {
            new ClasseBaseDao<LabPROTOCOLO>().Atualizar(objLabPROTOCOLO);
        }

        /// <summary>
        /// The key column is named as a string, so it must match the LabPROTOCOLO column exactly.
        /// </summary>
        public static LabPROTOCOLO GetByID(int IdProtocolo)
        {
            return new ClasseBaseDao<LabPROTOCOLO>().GetByID("IDPROTOCOLO", IdProtocolo);
        }

        /// <summary>
        /// The new instance is overwritten by FirstOrDefault, so null comes back when no view row
        /// has this id.
        /// </summary>
        public static ViewLabProtocolo GetViewByID(int IdProtocolo)
        {
            ViewLabProtocolo objLabPROTOCOLO = new ViewLabProtocolo();
            using (WeldaraEntities objDB = new WeldaraEntities())
            {
                objLabPROTOCOLO = (from e in objDB.ViewLabProtocolo
                                   where e.IDPROTOCOLO == IdProtocolo
                                   select e).FirstOrDefault();
                return objLabPROTOCOLO;
            }
        }

        /// <summary>
        /// The code is matched only within the given company; with no match the result is null, and
        /// if several rows match, the one returned is not ordered.
        /// </summary>
        public static ViewLabProtocolo GetViewByCodProtocolo(int IdEmpresa, int CodProtocolo)
        {
            ViewLabProtocolo objLabPROTOCOLO = new ViewLabProtocolo();
            using (WeldaraEntities objDB = new WeldaraEntities())
            {
                objLabPROTOCOLO = (from e in objDB.ViewLabProtocolo
                                   where e.CODPROTOCOLO == CodProtocolo && e.IDEMPRESA == IdEmpresa
                                   select e).FirstOrDefault();
                return objLabPROTOCOLO;
            }
        }

        /// <summary>
        /// ToList runs inside the using block because the query is deferred and could not run once
        /// the context is disposed.
        /// </summary>
        public static List<LabPROTOCOLO> GetAllByEmpresa(int wIdEmpresa)
        {
            using (WeldaraEntities objDB = new WeldaraEntities())
            {
                var qr = (from e in objDB.LabPROTOCOLO
                          where e.IDEMPRESA == wIdEmpresa
                          orderby e.IDPROTOCOLO
                          select e);
                return qr.ToList();
            }
        }

        /// <summary>
        /// Both period ends are inclusive; if DTEMISSAO carries a time and DataFim is midnight,
        /// protocols issued later that last day are not counted. The orderby has no effect on the
        /// count.
        /// </summary>
        public static int GetAllQtdByConvenio(int wIdEmpresa, int IdConvenio, DateTime DataIni, DateTime DataFim)
        {
            using (WeldaraEntities objDB = new WeldaraEntities())
            {
                var q = (from e in objDB.LabPROTOCOLO
                         where e.IDEMPRESA == wIdEmpresa && e.IDCONVENIO == IdConvenio && (e.DTEMISSAO >= DataIni && e.DTEMISSAO <= DataFim)
                         orderby e.IDPROTOCOLO
                         select e);
                return q.Count();
            }
        }

        public static List<ViewLabProtocolo> GetAllViewByEmpresa(int wIdEmpresa)
        {
            using (WeldaraEntities objDB = new WeldaraEntities())
            {
                var qr = (from e in objDB.ViewLabProtocolo
                          where e.IDEMPRESA == wIdEmpresa
                          orderby e.IDPROTOCOLO
                          select e);
                return qr.ToList();
            }
        }

        public static List<ViewLabProtocolo> GetAllViewByRotina(int wIdEmpresa, int wIdRotina)
        {
            using (WeldaraEntities objDB = new WeldaraEntities())
            {
                // The join yields one row per matching sample, so Distinct is needed to return
                // each protocol only once; the ordering follows it, since Distinct drops it.
                var qr = (from e in objDB.ViewLabProtocolo
                          join l in objDB.LabAMOSTRA on e.IDPROTOCOLO equals l.IDPROTOCOLO
                          where e.IDEMPRESA == wIdEmpresa && l.IDROTINA == wIdRotina
                          select e).Distinct().OrderBy(e => e.IDPROTOCOLO);
                return qr.ToList();
            }
        }
    
        /// <summary>
        /// AsNoTracking keeps the returned rows out of the context's change tracker.
        /// </summary>
        public static List<ViewLabPROTOCOLOINSUMOCOMPRESUMO> GetAllViewFichaTecnica(int IdProtocolo)
        {
            using (WeldaraEntities objDB = new WeldaraEntities())
            {
                return (from e in objDB.ViewLabPROTOCOLOINSUMOCOMPRESUMO.AsNoTracking()
                        where e.IDPROTOCOLO == IdProtocolo
                        orderby e.IDPRODUTO
                        select e).ToList();
            }
        }

        /// <summary>
        /// The filters are exclusive and checked in order: a client id above zero wins, then a
        /// seller id, otherwise the whole company is counted. For example, IdCliente 5 with
        /// IdVendedor 3 counts only the client's rows. In each case only rows with SITUACAO "AB"
        /// and no certificate are counted.
        /// </summary>
        public static int GetQtdEmAberto(int wIdEmpresa, int IdCliente, int IdVendedor)
        {

            int Qtd = 0;
            if (IdCliente > 0)
            {
                using (WeldaraEntities objDB = new WeldaraEntities())
                {
                    Qtd = (from e in objDB.ViewLabProtocolo
                           where e.IDEMPRESA == wIdEmpresa && e.IDCLIENTE == IdCliente && e.SITUACAO == "AB" && e.IDCERTIFICADO == null
                           select e).Count();
                }
            }
            else if (IdVendedor > 0)
            {
                using (WeldaraEntities objDB = new WeldaraEntities())
                {
                    Qtd = (from e in objDB.ViewLabProtocolo
                           where e.IDEMPRESA == wIdEmpresa && e.IDVENDEDOR == IdVendedor && e.SITUACAO == "AB" && e.IDCERTIFICADO == null
                           select e).Count();
                }
            }
            else
            {
                using (WeldaraEntities objDB = new WeldaraEntities())
                {
                    Qtd = (from e in objDB.ViewLabProtocolo
                           where e.IDEMPRESA == wIdEmpresa && e.SITUACAO == "AB" && e.IDCERTIFICADO == null
                           select e).Count();
                }
            }

            return Qtd;

        }


        public static List<LabPROTOCOLO> GetAllByLocPeriodo(int wIdLocPeriodo)
        {
            using (WeldaraEntities objDB = new WeldaraEntities())
            {
                var qr = (from e in objDB.LabPROTOCOLO
                          where e.IDLOCPERIODO == wIdLocPeriodo
                          orderby e.IDPROTOCOLO
                          select e);
                return qr.ToList();
            }
        }

        public static List<ViewLabProtocolo> GetAllViewByLocPeriodo(int wIdLocPeriodo)
        {
            using (WeldaraEntities objDB = new WeldaraEntities())
            {
                var qr = (from e in objDB.ViewLabProtocolo
                          where e.IDLOCPERIODO == wIdLocPeriodo
                          orderby e.IDPROTOCOLO
                          select e);
                return qr.ToList();
            }
        }

        public static List<ViewLabProtocolo> GetAllByQuery(String Filtros, List<Object> Valores, String Ordem)
        {
            return new ClasseBaseDao<ViewLabProtocolo>().GetByQuery(Filtros, Valores, Ordem);
        }

        /// <summary>
        /// Include loads the CLIENTE navigation now, so it can still be read after the context is
        /// disposed; here Filtros and Ordem must name LabPROTOCOLO properties, not view columns.
        /// </summary>
        public static List<LabPROTOCOLO> GetAllByQueryRel(String Filtros, List<Object> Valores, String Ordem)
        {
            using (WeldaraEntities objDB = new WeldaraEntities())
            {
                var qr = objDB.LabPROTOCOLO.Include("CLIENTE").Where(Filtros, Valores.ToArray()).OrderBy(Ordem);
                return qr.ToList();
            }
        }

        /// <summary>
        /// Each item adds QTDAMOSTRA times VLRUNIT, summed in the database; for example items of 3
        /// × 10.00 and 2 × 5.50 give 41.00.
        /// </summary>
        public static decimal? ValorTotal(int IdProtocolo)
        {
            using (WeldaraEntities objDB = new WeldaraEntities())
			{
				var qr = (from e in objDB.LabPROTOCOLOITEM
						  where e.IDPROTOCOLO == IdProtocolo
						  select e.QTDAMOSTRA * e.VLRUNIT).Sum();
				return qr;
			}
        }

        public static int QtdeItens(int IdProtocolo)
        {
            using (WeldaraEntities objDB = new WeldaraEntities())
            {
                var q = (from e in objDB.LabPROTOCOLOITEM
                         where e.IDPROTOCOLO == IdProtocolo
                         select e.IDPROTOCOLOITEM).Count();
                return q;
            }
        }

        /// <summary>
        /// The counter name is "LabPROTOCOLO" plus Ano, and when a flag is set also "-" plus a
        /// three-digit suffix; the sector flag is checked first, so it wins over the branch flag.
        /// For example, with an empty Ano, IncrementaPorFilial set and IDFILIAL 7, the name is
        /// "LabPROTOCOLO-007".
        /// </summary>
        public static void Salvar(LabPROTOCOLO objLabPROTOCOLO, string Ano = "", bool IncrementaPorFilial = false, bool IncrementarPorSetor = false)
        {
            WeldaraEntities objDB;
            int? CodProtocolo = 0;
            using (objDB = new WeldaraEntities())
            {
                if (IncrementarPorSetor)
                {
                    CodProtocolo = (objDB.GetId(objLabPROTOCOLO.IDEMPRESA, "LabPROTOCOLO" + Ano + "-" + string.Format("{0:D3}", objLabPROTOCOLO.SETOR), 1).Max());
                }
                else if(IncrementaPorFilial)
                {
                    CodProtocolo = (objDB.GetId(objLabPROTOCOLO.IDEMPRESA, "LabPROTOCOLO" + Ano + "-" + string.Format("{0:D3}", objLabPROTOCOLO.IDFILIAL), 1).Max());
                }
                else
                    CodProtocolo = (objDB.GetId(objLabPROTOCOLO.IDEMPRESA, "LabPROTOCOLO" + Ano, 1).Max());
            }
            // Max picks the largest value from the sequence GetId returns; if that is null, Value
            // throws InvalidOperationException and nothing is inserted.
            objLabPROTOCOLO.CODPROTOCOLO = CodProtocolo.Value;
            new ClasseBaseDao<LabPROTOCOLO>().Inserir(objLabPROTOCOLO);
        }

        /// <summary>
        /// Deleting the protocol and anything tied to it is left entirely to the stored procedure;
        /// this method only passes the id.
        /// </summary>
        public static void Excluir(int IdProtocolo)
        {
            using (SqlConnection conn = new SqlConnection(Conexao.GetStringConexao()))
            {
                using (SqlCommand cmd = new SqlCommand("dbo.sp_LabExcluirProtocolo", conn))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@IdProtocolo", System.Data.SqlDbType.Int);
                    cmd.Parameters["@IdProtocolo"].Value = IdProtocolo;
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Generates the protocol's certificate, coded for the year of wData, with one line for
        /// each result line of the protocol's samples; ORDEM is the sample's position in
        /// CODAMOSTRA order.
        /// </summary>
        public static bool GerarCertificado(int wIdProtocolo, int wIdFunc, DateTime wData)
        {
            // The protocol must exist: a null result makes the initializer below throw a
            // NullReferenceException.
            LabPROTOCOLO objLabPROTOCOLO = GetByID(wIdProtocolo);
            LabCERTIFICADO objLabCERTIFICADO = new LabCERTIFICADO
            {
                IDEMPRESA = objLabPROTOCOLO.IDEMPRESA,
                IDFILIAL = objLabPROTOCOLO.IDFILIAL,
                IDCLIENTE = objLabPROTOCOLO.IDCLIENTE,
                IDPROTOCOLO = wIdProtocolo,
                CODPROTOCOLO = objLabPROTOCOLO.CODPROTOCOLO,
                IDCONVENIO = objLabPROTOCOLO.IDCONVENIO,
                IDVENDEDOR = objLabPROTOCOLO.IDVENDEDOR,
                SETOR = objLabPROTOCOLO.SETOR,
                IDAREA = objLabPROTOCOLO.IDAREA,
                DTEMISSAO = wData,
                DTCADASTRO = DateTime.Now,
                IDFUNC = wIdFunc,
                SITUACAO = "AT"
            };
            // This save runs before any lines are written, because each line takes IDCERTIFICADO
            // from this object after the save; the year of wData is passed as the Ano used for the
            // certificate's code.
            LabCertificadoBo.Salvar(objLabCERTIFICADO, wData.Year.ToString());

            // Ordem rises once per sample, not per result line: if the first sample has three
            // results and the second has two, the first three lines get ORDEM 1 and the next two
            // get ORDEM 2.
            int Ordem = 0;
            foreach (LabAMOSTRA objLabAMOSTRA in LabAmostraBo.GetAllByProtocolo(wIdProtocolo).OrderBy(e => e.CODAMOSTRA))
            {
                Ordem = Ordem + 1;
                foreach (LabAMOSTRA1 objLabAMOSTRA1 in LabAmostra1Bo.GetAllByAmostra(objLabAMOSTRA.IDAMOSTRA))
                {
                    LabCertificado1Bo.Salvar(new LabCERTIFICADO1
                    {
                        IDCERTIFICADO = objLabCERTIFICADO.IDCERTIFICADO,
                        IDAMOSTRA = objLabAMOSTRA1.IDAMOSTRA,
                        IDAMOSTRA1 = objLabAMOSTRA1.IDAMOSTRA1,
                        IDANALISE = objLabAMOSTRA1.IDANALISE,
                        RESULTADO = objLabAMOSTRA1.RESULTADO,
                        ORDEM = Ordem
                    });
                }
            }
            // Whenever the method completes it returns true; any failure comes out as an exception
            // from the calls above.
            return true;
        }



        public static LabPROTOCOLO GetClone(int IdProtocolo)
        {
            using (WeldaraEntities objDB = new WeldaraEntities())
            {
                LabPROTOCOLO objLabProtocolo = (from e in objDB.LabPROTOCOLO
                                                where e.IDPROTOCOLO == IdProtocolo
                                                select e).FirstOrDefault();
                // A missing protocol yields null instead of a copy.
                if (objLabProtocolo == null) return null;
                // The loaded entity is detached before it is copied, so the clone is not tracked
                // with the same key.
                objDB.Entry(objLabProtocolo).State = System.Data.Entity.EntityState.Detached;
                var objLabProtocoloClone = objDB.CopyEntity(objLabProtocolo, false);
                return objLabProtocoloClone;
            }
        }

        public static string MontaPesquisa(int IdEmpresa, int IdFilial, DateTime DataIni, DateTime DataFim, string DtRef,
            int IdCliente, int IdConvenio, string Situacao, int CodProtocolo, int IdVendedor, ref List<Object> Valores, string Tipo = "T", string Setor = "T", bool NaoFaturado = false, int IdArea=0)
        {

            String Filtros = "";
            int i = 0;

            // Any DtRef other than "0" or "1" leaves the period unfiltered.
            switch (DtRef)
            {
                case "0":
                    Filtros += String.Format("(DTEMISSAO >= @{0} && DTEMISSAO <= @{1})", 0, 1);
                    break;
                case "1":
                    Filtros += String.Format("(DTCADASTRO >= @{0} && DTCADASTRO <= @{1})", 0, 1);
                    break;
                default:
                    Filtros += "true";
                    break;
            }
            // The two dates are always added and take @0 and @1 even when DtRef is neither "0" nor
            // "1"; in that case Filtros holds only "true" here, ahead of the next " && " clause.
            Valores.Add(DataIni);
            Valores.Add(DataFim);
            i = i + 2;

            // Each optional clause adds its value and advances i together, so placeholder numbers
            // stay in step with Valores.
            if (IdFilial > 0)
            {
                Filtros += String.Format(" && IDFILIAL == @{0}", i);
                Valores.Add(IdFilial);
                i++;
            }
            if (IdCliente > 0)
            {
                Filtros += String.Format(" && IDCLIENTE == @{0}", i);
                Valores.Add(IdCliente);
                i++;
            }
            if (IdConvenio > 0)
            {
                Filtros += String.Format(" && IDCONVENIO == @{0}", i);
                Valores.Add(IdConvenio);
                i++;
            }
            if (IdVendedor > 0)
            {
                Filtros += String.Format(" && IDVENDEDOR == @{0}", i);
                Valores.Add(IdVendedor);
                i++;
            }
            if (CodProtocolo > 0)
            {
                Filtros += String.Format(" && CODPROTOCOLO == @{0}", i);
                Valores.Add(CodProtocolo);
                i++;
            }
            if (Tipo != "T")
            {
                Filtros += String.Format(" && TIPO == @{0}", i);
                Valores.Add(Tipo);
                i++;
            }
            if (Setor != "T")
            {
                Filtros += String.Format(" && SETOR == @{0}", i);
                Valores.Add(Setor);
                i++;
            }
            if(NaoFaturado)
            {
                // This clause adds no value to Valores, so i is left unchanged.
                Filtros += "&& IDLOCPERIODO == null";
            }
            if (Situacao != "T")
            {
                Filtros += String.Format(" && SITUACAO == @{0}", i);
                Valores.Add(Situacao);
                i++;
            }
            if (IdArea > 0)
            {
                Filtros += String.Format(" && IDAREA == @{0}", i);
                Valores.Add(IdArea);
                i++;
            }
            // The company clause is always added last, so every query built here is limited to one
            // company.
            Filtros += String.Format(" && IDEMPRESA == @{0}", i);
            Valores.Add(IdEmpresa);
            i++;
            return Filtros;

        }

    }
}
