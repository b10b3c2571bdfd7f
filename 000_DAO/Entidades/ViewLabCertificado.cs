using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ViewLabCertificado
    {
        [Key]
        public int IDCERTIFICADO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? IDPROTOCOLO { get; set; }
        public int? IDCLIENTE { get; set; }
        public string SITUACAO { get; set; }
        public int? FLAG { get; set; }
        public string IMPLAUDO { get; set; }
        public int? IDVENDEDOR { get; set; }
        public int? CODCERTIFICADO { get; set; }
    }
}
