/*
 * Row class with exactly LabCONVENIO's five columns and key, filterable by IDEMPRESA, with nothing
 * added.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ViewLabConvenio
    {
        [Key]
        public int IDCONVENIO { get; set; }
        public int IDEMPRESA { get; set; }
        public string SITUACAO { get; set; }
        public string DESCRICAO { get; set; }
        public int? CODCONVENIO { get; set; }
    }
}
