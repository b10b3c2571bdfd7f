using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ViewLabProtocolo
    {
        [Key]
        public int IDPROTOCOLO { get; set; }
        public int? CODPROTOCOLO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? IDCLIENTE { get; set; }
        public string SITUACAO { get; set; }
        public int? IDCERTIFICADO { get; set; }
        public int? IDVENDEDOR { get; set; }
        public int? IDLOCPERIODO { get; set; }
    }
}
