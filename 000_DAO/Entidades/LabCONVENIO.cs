/*
 * Row class keyed by IDCONVENIO and filterable by IDEMPRESA, with DESCRICAO, a nullable
 * CODCONVENIO and a SITUACAO string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabCONVENIO
    {
        [Key]
        public int IDCONVENIO { get; set; }
        public string DESCRICAO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODCONVENIO { get; set; }
        public string SITUACAO { get; set; }
    }
}
