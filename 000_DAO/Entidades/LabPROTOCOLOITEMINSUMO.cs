/*
 * Row class whose key is IDPROTOCOLOINSUMO, the name GetByID needs; QTDE and IDPRODUTO are
 * non-nullable, 0 when unset, and IDPROTOCOLOITEM may be null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabPROTOCOLOITEMINSUMO
    {
        [Key]
        public int IDPROTOCOLOINSUMO { get; set; }
        public decimal QTDE { get; set; }
        public int IDPRODUTO { get; set; }
        public int? IDPROTOCOLOITEM { get; set; }
    }
}
