using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    /// <summary>
    /// Row of the protocol view. The key and IDEMPRESA are the only non-nullable ints, so a company
    /// comparison never meets a null. SITUACAO "AB" together with a null IDCERTIFICADO is what
    /// GetQtdEmAberto counts as open.
    /// </summary>
    public class ViewLabProtocolo
    {
        [Key]
        public int IDPROTOCOLO { get; set; }
        public int? CODPROTOCOLO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? IDCLIENTE { get; set; }
        public string SITUACAO { get; set; }
        public int? IDCERTIFICADO { get; set; }
        public int? IDVENDEDOR { get; set; }
        public int? IDLOCPERIODO { get; set; }
        public DateTime? DTEMISSAO { get; set; }
        public DateTime? DTCADASTRO { get; set; }
        public int? IDFILIAL { get; set; }
        public int? IDCONVENIO { get; set; }
        public string TIPO { get; set; }
        public string SETOR { get; set; }
        public int? IDAREA { get; set; }
        public decimal? TotPendente { get; set; }
        public string NomeCliente { get; set; }
    }
}
