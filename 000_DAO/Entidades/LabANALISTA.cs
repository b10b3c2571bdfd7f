/*
 * Row class keyed by IDANALISTA with a NOME, an IDEMPRESA for GetAllByEmpresa and a nullable
 * CODANALISTA.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabANALISTA
    {
        [Key]
        public int IDANALISTA { get; set; }
        public string NOME { get; set; }
        public int IDEMPRESA { get; set; }
        public int? CODANALISTA { get; set; }
    }
}
