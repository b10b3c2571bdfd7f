/*
 * Row class keyed by IDPRODUTO, so GetByID takes "IDPRODUTO", with a nullable IDPROTOCOLO and
 * decimal QTDE.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ViewLabPROTOCOLOINSUMOCOMPRESUMO
    {
        [Key]
        public int IDPRODUTO { get; set; }
        public int? IDPROTOCOLO { get; set; }
        public decimal? QTDE { get; set; }
    }
}
