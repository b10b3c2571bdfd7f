using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabANALISE
    {
        [Key]
        public int IDANALISE { get; set; }
        public string DESCRICAO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODANALISE { get; set; }
        public string FORMULA { get; set; }
        public int? IDGRUPO { get; set; }
        public int? ORDEMIMP { get; set; }
    }
}
