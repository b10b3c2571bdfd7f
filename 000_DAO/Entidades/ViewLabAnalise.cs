/*
 * Row class keyed by IDANALISE with part of LabANALISE's columns plus AGRUPADO, SETOR, DescGrupo
 * and DescSubGrupo, which LabANALISE lacks; filterable by IDEMPRESA.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ViewLabAnalise
    {
        [Key]
        public int IDANALISE { get; set; }
        public int? IDGRUPO { get; set; }
        public string TIPOINFO { get; set; }
        public string AGRUPADO { get; set; }
        public string DESCRICAO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODANALISE { get; set; }
        public int? IDSUBGRUPO { get; set; }
        public string SETOR { get; set; }
        public string SITUACAO { get; set; }
        public string DescGrupo { get; set; }
        public string DescSubGrupo { get; set; }
    }
}
