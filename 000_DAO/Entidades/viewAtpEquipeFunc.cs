using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    /// <summary>
    /// Team member row view. LIDER is a nullable bool, so a null value is neither true nor false in
    /// a filter.
    /// </summary>
    public class viewAtpEquipeFunc
    {
        [Key]
        public int IDEQUIPEFUNC { get; set; }
        public int? IDEQUIPE { get; set; }
        public int? IDFUNC { get; set; }
        public bool? LIDER { get; set; }
        public string DescEquipe { get; set; }
    }
}
