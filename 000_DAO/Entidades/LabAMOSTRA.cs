using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabAMOSTRA
    {
        [Key]
        public int IDAMOSTRA { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODAMOSTRA { get; set; }
        public int? IDPROTOCOLO { get; set; }
        public int? IDGRUPO { get; set; }
        public int? ANO { get; set; }
        public int? IDROTINA { get; set; }
    }
}
