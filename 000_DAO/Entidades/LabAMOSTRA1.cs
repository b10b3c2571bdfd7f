/*
 * Row class keyed by IDAMOSTRA1 holding a RESULTADO string beside nullable IDANALISE and IDAMOSTRA
 * values.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabAMOSTRA1
    {
        [Key]
        public int IDAMOSTRA1 { get; set; }
        public int? IDANALISE { get; set; }
        public int? IDAMOSTRA { get; set; }
        public string RESULTADO { get; set; }
    }
}
