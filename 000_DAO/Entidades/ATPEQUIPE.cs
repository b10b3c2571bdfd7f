/*
 * Row class keyed by IDEQUIPE and filterable by GetAllByEmpresa through IDEMPRESA; IDFILIAL and
 * IDPAI are nullable ints.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ATPEQUIPE
    {
        [Key]
        public int IDEQUIPE { get; set; }
        public int IDEMPRESA { get; set; }
        public int? IDFILIAL { get; set; }
        public string DESCRICAO { get; set; }
        public int? IDPAI { get; set; }
    }
}
