/*
 * Row class with every LabANALISENIVEL column under the same IDANALISENIVEL key plus a DescAnalise
 * string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ViewLabAnaliseNivel
    {
        [Key]
        public int IDANALISENIVEL { get; set; }
        public int? IDANALISE { get; set; }
        public string DescAnalise { get; set; }
        public string DESCRICAO { get; set; }
        public decimal? VLRINICIAL { get; set; }
        public decimal? VLRFINAL { get; set; }
    }
}
