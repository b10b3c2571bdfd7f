/*
 * Row class keyed by IDCERTIFICADO and filterable by IDEMPRESA. DTEMISSAO is a non-nullable
 * DateTime, so an object saved without setting it carries DateTime.MinValue; every other scalar
 * besides the key and IDEMPRESA is nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabCERTIFICADO
    {
        [Key]
        public int IDCERTIFICADO { get; set; }
        public DateTime DTEMISSAO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODCERTIFICADO { get; set; }
        public int? IDPROTOCOLO { get; set; }
        public int? IDFILIAL { get; set; }
        public int? IDCLIENTE { get; set; }
        public int? IDFUNC { get; set; }
        public string SITUACAO { get; set; }
        public DateTime? DTCADASTRO { get; set; }
        public int? IDCONVENIO { get; set; }
        public int? IDVENDEDOR { get; set; }
        public int? CODPROTOCOLO { get; set; }
        public string IMPLAUDO { get; set; }
        public string SETOR { get; set; }
        public int? IDAREA { get; set; }
        public decimal? TotPago { get; set; }
        public int? FLAG { get; set; }
        /// <summary>
        /// Navigation to the CLIENTE whose key equals IDCLIENTE; ClasseBaseDao's queries don't
        /// Include it.
        /// </summary>
        [ForeignKey("IDCLIENTE")]
        public virtual CLIENTE CLIENTE { get; set; }
    }
}
