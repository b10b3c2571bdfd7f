/*
 * Row class keyed by IDESTADO, with an IDEMPRESA for GetAllByEmpresa, a nullable CODESTADO and a
 * DESCRICAO text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ATPESTADOCONSERVA
    {
        [Key]
        public int IDESTADO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODESTADO { get; set; }
        public string DESCRICAO { get; set; }
    }
}
