/*
 * Row class keyed by IDLOCPERIODO and filterable by IDEMPRESA; DTINI, DTFIM, DTGERACAO and the
 * decimal VLRTOTAL are nullable, so an unsaved total reads as null, not 0.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class FrtLocPeriodo
    {
        [Key]
        public int IDLOCPERIODO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODLOCPERIODO { get; set; }
        public int? IDCLIENTE { get; set; }
        public DateTime? DTGERACAO { get; set; }
        public DateTime? DTINI { get; set; }
        public DateTime? DTFIM { get; set; }
        public decimal? VLRTOTAL { get; set; }
    }
}
