/*
 * Row class with ATPTRANSFITEM's three columns plus SITUACAO, CODATIVO and DescAtivo; with no
 * IDEMPRESA, GetAllByEmpresa doesn't apply.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ViewAtpTransfItem
    {
        [Key]
        public int IDTRANSFITEM { get; set; }
        public int? IDTRANSF { get; set; }
        public string SITUACAO { get; set; }
        public int? IDATIVO { get; set; }
        public int? CODATIVO { get; set; }
        public string DescAtivo { get; set; }
    }
}
