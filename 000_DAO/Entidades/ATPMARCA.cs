/*
 * Row class keyed by IDMARCA, filterable by IDEMPRESA, with a nullable CODMARCA and a DESCRICAO.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ATPMARCA
    {
        [Key]
        public int IDMARCA { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODMARCA { get; set; }
        public string DESCRICAO { get; set; }
    }
}
