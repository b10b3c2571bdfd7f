/*
 * Row class keyed by IDROTINA and filterable by IDEMPRESA; DTABERTURA, IDGRUPO and CODROTINA are
 * nullable beside the DESCRICAO and SITUACAO strings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabROTINA
    {
        [Key]
        public int IDROTINA { get; set; }
        public string DESCRICAO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODROTINA { get; set; }
        public DateTime? DTABERTURA { get; set; }
        public int? IDGRUPO { get; set; }
        public string SITUACAO { get; set; }
    }
}
