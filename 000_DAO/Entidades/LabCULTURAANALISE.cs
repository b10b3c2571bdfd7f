/*
 * Row class keyed by IDCULTURAGRUPO; MINIMO and MAXIMO are strings, so ordering them sorts as
 * text, where "10" comes before "9".
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabCULTURAANALISE
    {
        [Key]
        public int IDCULTURAGRUPO { get; set; }
        public int? IDANALISE { get; set; }
        public int? IDCULTURA { get; set; }
        public string MINIMO { get; set; }
        public string MAXIMO { get; set; }
    }
}
