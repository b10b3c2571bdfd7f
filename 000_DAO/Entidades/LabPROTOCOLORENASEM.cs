/*
 * Row class keyed by IDPROTOCOLORENASEM holding one RENASEM string for a nullable IDPROTOCOLO.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class LabPROTOCOLORENASEM
    {
        [Key]
        public int IDPROTOCOLORENASEM { get; set; }
        public int? IDPROTOCOLO { get; set; }
        public string RENASEM { get; set; }
    }
}
