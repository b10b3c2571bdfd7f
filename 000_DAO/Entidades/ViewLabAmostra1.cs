/*
 * Row class with LabAMOSTRA1's four columns plus IDROTINA, CODAMOSTRA, ORDEM, ANO, IDPROTOCOLO and
 * DescAnalise, all nullable; with no IDEMPRESA, reads go through GetByQuery or GetAll.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ViewLabAmostra1
    {
        [Key]
        public int IDAMOSTRA1 { get; set; }
        public int? IDROTINA { get; set; }
        public int? IDANALISE { get; set; }
        public int? IDAMOSTRA { get; set; }
        public int? CODAMOSTRA { get; set; }
        public int? ORDEM { get; set; }
        public string RESULTADO { get; set; }
        public int? ANO { get; set; }
        public int? IDPROTOCOLO { get; set; }
        public string DescAnalise { get; set; }
    }
}
