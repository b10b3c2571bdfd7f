/*
 * Row class keyed by IDSUBGRUPO with a DESCRICAO, an IDEMPRESA for GetAllByEmpresa and a nullable
 * CODSUBGRUPO.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabSUBGRUPO
    {
        [Key]
        public int IDSUBGRUPO { get; set; }
        public string DESCRICAO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODSUBGRUPO { get; set; }
    }
}
