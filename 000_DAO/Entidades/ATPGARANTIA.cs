/*
 * Row class keyed by IDGARANTIA, filterable by IDEMPRESA, with a nullable CODGARANTIA and a
 * DESCRICAO.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ATPGARANTIA
    {
        [Key]
        public int IDGARANTIA { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODGARANTIA { get; set; }
        public string DESCRICAO { get; set; }
    }
}
