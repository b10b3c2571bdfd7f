/*
 * Row class keyed by IDESPECIE, filterable by IDEMPRESA, with a DESCRICAO and a nullable
 * CODESPECIE.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabESPECIE
    {
        [Key]
        public int IDESPECIE { get; set; }
        public string DESCRICAO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODESPECIE { get; set; }
    }
}
