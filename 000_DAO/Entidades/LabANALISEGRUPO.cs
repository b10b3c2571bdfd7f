/*
 * Row class keyed by IDANALISEGRUPO with two nullable ints, IDANALISEPRINCIPAL and IDANALISE.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabANALISEGRUPO
    {
        [Key]
        public int IDANALISEGRUPO { get; set; }
        public int? IDANALISEPRINCIPAL { get; set; }
        public int? IDANALISE { get; set; }
    }
}
