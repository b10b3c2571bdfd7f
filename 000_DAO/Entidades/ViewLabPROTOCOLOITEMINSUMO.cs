using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    /// <summary>
    /// Row of the protocol item input view. IDPROTOCOLOINSUMO is the only key, and every other
    /// column may come back null.
    /// </summary>
    public class ViewLabPROTOCOLOITEMINSUMO
    {
        [Key]
        public int IDPROTOCOLOINSUMO { get; set; }
        public int? IDPROTOCOLOITEM { get; set; }
        public int? IDPRODUTO { get; set; }
        public decimal? QTDE { get; set; }
        public int? IDPROTOCOLO { get; set; }
        public int? ORD { get; set; }
    }
}
