/*
 * Row class keyed by IDANALISE and filterable by IDEMPRESA, with many optional settings: FORMULA,
 * FORMATO and TIPOINFO are strings, VLRMINIMO a nullable decimal, ORDEMIMP a nullable int. IDGRUPO
 * and CODGRUPO, like IDSUBGRUPO and CODSUBGRUPO, are separate columns, so Atualizar writes each
 * pair exactly as the caller set it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabANALISE
    {
        [Key]
        public int IDANALISE { get; set; }
        public string DESCRICAO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODANALISE { get; set; }
        public string FORMULA { get; set; }
        public int? IDGRUPO { get; set; }
        public int? ORDEMIMP { get; set; }
        public int? IDSUBGRUPO { get; set; }
        public string TIPOINFO { get; set; }
        public string SITUACAO { get; set; }
        public string ABREVIATURA { get; set; }
        public string METODOLOGIA { get; set; }
        public string MEDIDA { get; set; }
        public string REFERENCIA { get; set; }
        public string FORMATO { get; set; }
        public decimal? VLRMINIMO { get; set; }
        public string TITULOREL { get; set; }
        public int? CODGRUPO { get; set; }
        public int? CODSUBGRUPO { get; set; }
    }
}
