using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ViewLabCertificado1
    {
        [Key]
        public int IDCERTIFICADO1 { get; set; }
        public int? IDCERTIFICADO { get; set; }
        public int? IDAMOSTRA { get; set; }
    }
}
