/*
 * Row class keyed by IDANALISECOMP; QTDE is a nullable decimal stored beside nullable IDANALISE
 * and IDINSUMO.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabANALISECOMP
    {
        [Key]
        public int IDANALISECOMP { get; set; }
        public int? IDANALISE { get; set; }
        public int? IDINSUMO { get; set; }
        public decimal? QTDE { get; set; }
    }
}
