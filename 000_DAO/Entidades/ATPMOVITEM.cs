/*
 * Row class keyed by IDMOVITEM; IDMOV and IDATIVO are plain ints, so an unset one is written as 0.
 * With no IDEMPRESA, GetAllByEmpresa doesn't apply.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ATPMOVITEM
    {
        [Key]
        public int IDMOVITEM { get; set; }
        public int IDMOV { get; set; }
        public int IDATIVO { get; set; }
        public string SITUACAO { get; set; }
        public DateTime? DTRECEBEDEV { get; set; }
        public int? IDFUNCRECEBDEV { get; set; }
    }
}
