/*
 * Row class keyed by IDGRUPO and filterable by IDEMPRESA; SETOR, SITUACAO and PORTARIA are free
 * strings next to DESCRICAO and a nullable CODGRUPO.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabGRUPO
    {
        [Key]
        public int IDGRUPO { get; set; }
        public string DESCRICAO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODGRUPO { get; set; }
        public string SETOR { get; set; }
        public string SITUACAO { get; set; }
        public string PORTARIA { get; set; }
    }
}
