/*
 * Row class with LabCERTIFICADO1's columns except GARANTIA, plus CODAMOSTRA and DescAnalise, under
 * the same IDCERTIFICADO1 key; it has no IDEMPRESA.
 */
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
        public int? IDAMOSTRA1 { get; set; }
        public int? IDANALISE { get; set; }
        public string RESULTADO { get; set; }
        public int? ORDEM { get; set; }
        public int? CODAMOSTRA { get; set; }
        public string DescAnalise { get; set; }
    }
}
