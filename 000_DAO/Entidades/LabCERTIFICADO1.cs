using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabCERTIFICADO1
    {
        [Key]
        public int IDCERTIFICADO1 { get; set; }
        public int? IDAMOSTRA1 { get; set; }
        public int? IDCERTIFICADO { get; set; }
        public string RESULTADO { get; set; }
    }
}
