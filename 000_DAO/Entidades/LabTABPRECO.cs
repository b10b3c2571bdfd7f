using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabTABPRECO
    {
        [Key]
        public int IDTABPRECO { get; set; }
        public int? IDANALISE { get; set; }
    }
}
