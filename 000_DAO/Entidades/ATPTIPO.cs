/*
 * Row class keyed by IDTIPOATIVO, with IDEMPRESA for GetAllByEmpresa and a DESCRICAO text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ATPTIPO
    {
        [Key]
        public int IDTIPOATIVO { get; set; }
        public int IDEMPRESA { get; set; }
        public string DESCRICAO { get; set; }
    }
}
