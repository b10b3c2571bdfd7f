using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ATPATIVO
    {
        [Key]
        public int IDATIVO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODATIVO { get; set; }
        public string NUMSERIAL { get; set; }
        public string DESCRICAO { get; set; }
    }
}
