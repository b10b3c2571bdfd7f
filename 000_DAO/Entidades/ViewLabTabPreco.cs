using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    /// <summary>
    /// Price row view. VLRUNIT is nullable, so a missing price reads as null rather than zero.
    /// </summary>
    public class ViewLabTabPreco
    {
        [Key]
        public int IDTABPRECO { get; set; }
        public int? IDANALISE { get; set; }
        public int? IDTABELA { get; set; }
        public decimal? VLRUNIT { get; set; }
        public string DescAnalise { get; set; }
        public string DescTabela { get; set; }
    }
}
