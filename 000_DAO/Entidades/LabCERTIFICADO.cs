using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabCERTIFICADO
    {
        [Key]
        public int IDCERTIFICADO { get; set; }
        public DateTime? DTEMISSAO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODCERTIFICADO { get; set; }
        public int? IDPROTOCOLO { get; set; }
    }
}
