using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAO
{
    public class ViewProtocoloItem
    {
        [Key]
        public int IDPROTOCOLOITEM { get; set; }
        public int? IDPROTOCOLO { get; set; }
        public int? ORD { get; set; }
    }
}
