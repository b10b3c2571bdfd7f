/*
 * Row class keyed by IDMOVITEM with ATPMOVITEM's IDMOV, IDATIVO and SITUACAO, the two ints
 * nullable here, plus CODATIVO and DescAtivo; no IDEMPRESA.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ViewAtpMovItem
    {
        [Key]
        public int IDMOVITEM { get; set; }
        public int? IDMOV { get; set; }
        public string SITUACAO { get; set; }
        public int? IDATIVO { get; set; }
        public int? CODATIVO { get; set; }
        public string DescAtivo { get; set; }
    }
}
