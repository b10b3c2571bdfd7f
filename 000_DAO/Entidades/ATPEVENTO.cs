/*
 * Row class keyed by IDEVENTO; IDEMPRESA serves GetAllByEmpresa, CODEVENTO may be null, DESCRICAO
 * holds text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ATPEVENTO
    {
        [Key]
        public int IDEVENTO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODEVENTO { get; set; }
        public string DESCRICAO { get; set; }
    }
}
