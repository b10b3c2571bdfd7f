/*
 * Row class with LabANALISEGRUPO's columns under the same key plus a nullable CODANALISE and a
 * DescAnalise string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ViewLabAnaliseGrupo
    {
        [Key]
        public int IDANALISEGRUPO { get; set; }
        public int? IDANALISEPRINCIPAL { get; set; }
        public int? IDANALISE { get; set; }
        public int? CODANALISE { get; set; }
        public string DescAnalise { get; set; }
    }
}
