/*
 * Row class keyed by IDTRANSFITEM whose two other columns, IDTRANSF and IDATIVO, are nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ATPTRANSFITEM
    {
        [Key]
        public int IDTRANSFITEM { get; set; }
        public int? IDTRANSF { get; set; }
        public int? IDATIVO { get; set; }
    }
}
