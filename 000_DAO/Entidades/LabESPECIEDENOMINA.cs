/*
 * Row class keyed by IDESPECIEDENOMINA pairing a nullable IDESPECIE with a DESCRICAO; it has no
 * IDEMPRESA.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabESPECIEDENOMINA
    {
        [Key]
        public int IDESPECIEDENOMINA { get; set; }
        public int? IDESPECIE { get; set; }
        public string DESCRICAO { get; set; }
    }
}
