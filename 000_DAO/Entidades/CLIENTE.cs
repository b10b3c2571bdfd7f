/*
 * Row class keyed by IDCLIENTE, target of the CLIENTE navigation on LabCERTIFICADO and
 * LabPROTOCOLO.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class CLIENTE
    {
        [Key]
        public int IDCLIENTE { get; set; }
        public string NOME { get; set; }
    }
}
