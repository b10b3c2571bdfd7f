/*
 * Row class keyed by IDCULTURA with a DESCRICAO, an IDEMPRESA for GetAllByEmpresa and a nullable
 * CODCULTURA.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabCULTURA
    {
        [Key]
        public int IDCULTURA { get; set; }
        public string DESCRICAO { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODCULTURA { get; set; }
    }
}
