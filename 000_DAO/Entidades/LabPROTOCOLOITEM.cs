/*
 * Row class keyed by IDPROTOCOLOITEM; QTDAMOSTRA and IDANALISE are non-nullable and default to 0
 * when unset, while VLRUNIT, VLRDESCONTO, ORD and the other IDs are nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabPROTOCOLOITEM
    {
        [Key]
        public int IDPROTOCOLOITEM { get; set; }
        public decimal QTDAMOSTRA { get; set; }
        public int IDANALISE { get; set; }
        public int? IDPROTOCOLO { get; set; }
        public int? ORD { get; set; }
        public decimal? VLRUNIT { get; set; }
        public decimal? VLRDESCONTO { get; set; }
        public int? IDGRUPO { get; set; }
    }
}
