/*
 * Reads, validates, inserts, updates and deletes the items of a lab protocol. Single-row lookup by
 * id and the generic insert and update go through ClasseBaseDao. List and ordinal lookups query
 * WeldaraEntities directly, on either the LabPROTOCOLOITEM table or the ViewProtocoloItem view.
 * Deletion and the group report go straight to SQL Server through the connection string from
 * Conexao. Every method is static and opens its own context or connection, so no state is shared
 * between calls.
 */
using System.Collections.Generic;
using System.Linq;
using DAO;
using System.Data.SqlClient;
using System.Data;

namespace BusinessLab
{
    public class LabProtocoloItemBo
    {
        /// <summary>
        /// Returns one message per failed check, in the order tested, and an empty list means the
        /// item passed; a zero quantity with a zero analysis id gives both messages, while a
        /// negative quantity passes.
        /// </summary>
        public static List<string> Validar(LabPROTOCOLOITEM objLabPROTOCOLOITEM)
        {
            List<string> _valida = new List<string>();
            if (objLabPROTOCOLOITEM.QTDAMOSTRA == 0)
            {
                _valida.Add("Informe a quantidade");
            }
            if (objLabPROTOCOLOITEM.IDANALISE == 0)
            {
                _valida.Add("Informe Análise");
            }
            return _valida;
        }

        public static  LabPROTOCOLOITEM GetByID(int IDPROTOCOLOItem)
        {
            return new ClasseBaseDao<LabPROTOCOLOITEM>().GetByID("IDPROTOCOLOITEM", IDPROTOCOLOItem);
        }


        /// <summary>
        /// ToList runs the query before the context is disposed, so the caller gets a materialized
        /// list ordered by item id; a protocol without items yields an empty list, not null.
        /// </summary>
        public static List<LabPROTOCOLOITEM> GetAllByProtocolo(int wIDPROTOCOLO)
        {
            using (WeldaraEntities Ctx = new WeldaraEntities())
            {
                var _Lista = (from e in Ctx.LabPROTOCOLOITEM
                              where e.IDPROTOCOLO == wIDPROTOCOLO 
                              orderby e.IDPROTOCOLOITEM
                              select (e)).ToList();

                return _Lista;
            }
        }
        /// <summary>
        /// Returns the protocol's item with the given ORD, taking the lowest item id when several
        /// share it, or null when there is none.
        /// </summary>
        public static LabPROTOCOLOITEM GetByProtocoloOrd(int wIDPROTOCOLO, int Ord)
        {
            using (WeldaraEntities Ctx = new WeldaraEntities())
            {
                LabPROTOCOLOITEM _ret = (from e in Ctx.LabPROTOCOLOITEM
                                         where e.IDPROTOCOLO == wIDPROTOCOLO && e.ORD == Ord
                                         orderby e.IDPROTOCOLOITEM
                                         select (e)).FirstOrDefault();

                // Detaching leaves the returned entity untracked by the context that is disposed
                // on return, so it can later be handed to Alterar as a standalone object.
                if (_ret != null) Ctx.Entry(_ret).State = System.Data.Entity.EntityState.Detached;
                return _ret;
            }
        }

        /// <summary>
        /// Same lookup as GetByProtocoloOrd, but on the ViewProtocoloItem view and with the same
        /// detach step.
        /// </summary>
        public static ViewProtocoloItem GetByViewProtocoloOrd(int wIDPROTOCOLO, int Ord)
        {
            using (WeldaraEntities Ctx = new WeldaraEntities())
            {
                ViewProtocoloItem _ret = (from e in Ctx.ViewProtocoloItem
                                         where e.IDPROTOCOLO == wIDPROTOCOLO && e.ORD == Ord
                                         orderby e.IDPROTOCOLOITEM
                                         select (e)).FirstOrDefault();

                if (_ret != null) Ctx.Entry(_ret).State = System.Data.Entity.EntityState.Detached;
                return _ret;
            }
        }
        /// <summary>
        /// Filters the view by protocol id and orders by item id, the view counterpart of
        /// GetAllByProtocolo.
        /// </summary>
        public static List<ViewProtocoloItem> GetAllViewByOS(int wIDPROTOCOLO)
        {
            using (WeldaraEntities Ctx = new WeldaraEntities())
            {
                var _Lista = (from e in Ctx.ViewProtocoloItem
                              where e.IDPROTOCOLO == wIDPROTOCOLO
                              orderby e.IDPROTOCOLOITEM
                              select (e)).ToList();

                return _Lista;
            }
        }

        public static void Alterar(LabPROTOCOLOITEM objLabPROTOCOLOITEM)
        {
            new ClasseBaseDao<LabPROTOCOLOITEM>().Atualizar(objLabPROTOCOLOITEM);
        }

        public static void Salvar(LabPROTOCOLOITEM objLabPROTOCOLOITEM)
        {
            new ClasseBaseDao<LabPROTOCOLOITEM>().Inserir(objLabPROTOCOLOITEM);
        }

        /// <summary>
        /// Deletion is delegated to the stored procedure sp_LabExcluirProtocoloItem, which receives
        /// the protocol id, the item id and the item's ORD; only those three properties of the
        /// passed object are read.
        /// </summary>
        public static void Excluir(LabPROTOCOLOITEM objLabPROTOCOLOITEM)
        {
            using (SqlConnection oConn = new SqlConnection(Conexao.GetStringConexao()))
            using (SqlCommand cmd = new SqlCommand("dbo.sp_LabExcluirProtocoloItem", oConn))
            {
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@IdProtocolo", SqlDbType.Int);
                cmd.Parameters.Add("@IdProtocoloItem", SqlDbType.Int);
                cmd.Parameters.Add("@Ord", SqlDbType.Int);

                cmd.Parameters["@IdProtocolo"].Value = objLabPROTOCOLOITEM.IDPROTOCOLO;
                cmd.Parameters["@IdProtocoloItem"].Value = objLabPROTOCOLOITEM.IDPROTOCOLOITEM;
                cmd.Parameters["@Ord"].Value = objLabPROTOCOLOITEM.ORD;

                oConn.Open();
                cmd.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// Returns one row per distinct combination of group id, group description, ORD and
        /// analysis description for the protocol; two items sharing all four values collapse into a
        /// single row, and the inner joins drop any item whose group or analysis has no matching
        /// row.
        /// </summary>
        public static DataTable GetGruposByProtocolo(int Idprotocolo)
            {
            using (SqlConnection cnn = new SqlConnection(Conexao.GetStringConexao()))
            using (SqlCommand cmd = new SqlCommand())
            {
                DataTable dsGrupos = new DataTable();

                string strSQL = "select distinct p1.IdGrupo, g.DESCRICAO as DescGrupo, p1.ORD, a.DESCRICAO as DescAnalise";
                strSQL += " from LABPROTOCOLOITEM p1";
                strSQL += " inner join LabGrupo g on g.IdGrupo = p1.IdGrupo";
                strSQL += " inner join LabANALISE a on a.IDANALISE = p1.IDANALISE";
                strSQL += " where p1.IdProtocolo = " + Idprotocolo.ToString();
 
                cmd.CommandText = strSQL;
                cmd.CommandType = CommandType.Text;
                cmd.Connection = cnn;

                cnn.Open();

                SqlDataAdapter _mAdapter = new SqlDataAdapter(cmd);
                _mAdapter.Fill(dsGrupos);
                cnn.Close();
                _mAdapter.Dispose();
                return dsGrupos;
            }




        }
    }



}
