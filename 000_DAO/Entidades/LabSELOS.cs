/*
 * Row class keyed by IDSELO and filterable by IDEMPRESA; DTVALIDADE_INICIO and DTVALIDADE_FIM are
 * both nullable, so either date may be missing from a row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabSELOS
    {
        [Key]
        public int IDSELO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODSELO { get; set; }
        public string DESCRICAO { get; set; }
        public DateTime? DTVALIDADE_INICIO { get; set; }
        public DateTime? DTVALIDADE_FIM { get; set; }
        public int? IDGRUPO { get; set; }
    }
}
