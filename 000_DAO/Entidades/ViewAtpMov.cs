/*
 * Row class keyed by IDMOV with ATPMOV's columns minus IDAUTORIZA, DTAUTORIZA, DTATENDIDA,
 * IDRECEBEDEV and OBS, plus DescEquipe and DescEvento strings; IDEMPRESA is int? here too.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ViewAtpMov
    {
        [Key]
        public int IDMOV { get; set; }
        public int? IDEMPRESA { get; set; }
        public int? IDFILIAL { get; set; }
        public DateTime? DTEMISSAO { get; set; }
        public string TIPOMOV { get; set; }
        public int? CODMOV { get; set; }
        public int? IDSOLICITANTE { get; set; }
        public int? IDEQUIPE { get; set; }
        public int? IDEVENTO { get; set; }
        public string SITUACAO { get; set; }
        public string DescEquipe { get; set; }
        public string DescEvento { get; set; }
    }
}
