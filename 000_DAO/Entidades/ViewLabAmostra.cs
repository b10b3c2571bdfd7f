/*
 * Row class keyed by IDAMOSTRA with LabAMOSTRA's columns minus PROFUNDIDADE, DTCOLETA,
 * CARACTERISTICA, PRODUTO and LOTE, plus CODPROTOCOLO, IDCLIENTE and DescGrupo. Its int IDEMPRESA
 * lets GetAllByEmpresa work on it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ViewLabAmostra
    {
        [Key]
        public int IDAMOSTRA { get; set; }
        public int? CODAMOSTRA { get; set; }
        public int IDEMPRESA { get; set; }
        public int? ANO { get; set; }
        public int? IDPROTOCOLO { get; set; }
        public int? IDGRUPO { get; set; }
        public int? IDROTINA { get; set; }
        public int? ORD { get; set; }
        public int? IDCLICC { get; set; }
        public int? IDCULTURA { get; set; }
        public string IDENTIF { get; set; }
        public string COLETADO { get; set; }
        public int? CODPROTOCOLO { get; set; }
        public int? IDCLIENTE { get; set; }
        public string DescGrupo { get; set; }
    }
}
