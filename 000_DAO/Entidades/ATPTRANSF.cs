/*
 * Row class keyed by IDTRANSF and filterable by IDEMPRESA; every other property, the DTEMISSAO
 * date included, is nullable on the class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ATPTRANSF
    {
        [Key]
        public int IDTRANSF { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODTRANSF { get; set; }
        public int? IDLOCALDEST { get; set; }
        public string SITUACAO { get; set; }
        public DateTime? DTEMISSAO { get; set; }
        public int? IDFILIAL { get; set; }
        public int? IDFUNC { get; set; }
    }
}
