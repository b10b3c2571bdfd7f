/*
 * Row class keyed by IDTABELA, filterable by IDEMPRESA, holding a DESCRICAO and a nullable
 * CODTABELA.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabTABELA
    {
        [Key]
        public int IDTABELA { get; set; }
        public string DESCRICAO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODTABELA { get; set; }
    }
}
