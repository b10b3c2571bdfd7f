/*
 * Row class with ATPATIVO's columns, except that Marca stands where ATPATIVO has IDMARCA, plus the
 * DescTipo and DescEquipe strings. It is keyed by IDATIVO and filterable by IDEMPRESA; GetByQuery
 * filters and orderings on it must say Marca, not IDMARCA.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ViewAtpAtivo
    {
        [Key]
        public int IDATIVO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? IDFILIAL { get; set; }
        public int? IDEQUIPE { get; set; }
        public string SITUACAO { get; set; }
        public int? IDVEICULO { get; set; }
        public string NUMSERIAL { get; set; }
        public string DESCRICAO { get; set; }
        public int? CODATIVO { get; set; }
        public string NUMPLACA { get; set; }
        public int? IDTIPOATIVO { get; set; }
        public int? Marca { get; set; }
        public int? IDESTADO { get; set; }
        public string DescTipo { get; set; }
        public string DescEquipe { get; set; }
    }
}
