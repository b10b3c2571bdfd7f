/*
 * Row class keyed by IDATIVOCOMP; its int IDEMPRESA makes it usable with GetAllByEmpresa, and the
 * other ints may be null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ATPATIVOCOMP
    {
        [Key]
        public int IDATIVOCOMP { get; set; }
        public int? IDATIVO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? IDATIVOFILHO { get; set; }
    }
}
