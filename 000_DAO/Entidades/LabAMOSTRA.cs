/*
 * Row class keyed by IDAMOSTRA and filterable through IDEMPRESA. Its other ints, such as ANO and
 * ORD, are nullable, PROFUNDIDADE, CARACTERISTICA, PRODUTO and LOTE are free strings, and DTCOLETA
 * is its only date. Atualizar writes all of them, so a partly filled object blanks the missing
 * columns.
 */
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
        public int? ORD { get; set; }
        public string COLETADO { get; set; }
        public string IDENTIF { get; set; }
        public int? IDCULTURA { get; set; }
        public int? IDCLICC { get; set; }
        public string PROFUNDIDADE { get; set; }
        public DateTime? DTCOLETA { get; set; }
        public string CARACTERISTICA { get; set; }
        public string PRODUTO { get; set; }
        public string LOTE { get; set; }
    }
}
