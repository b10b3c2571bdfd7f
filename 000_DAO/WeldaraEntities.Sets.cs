using System.Data.Entity;

namespace DAO
{
    public partial class WeldaraEntities
    {
        /// <summary>
        /// Each set's property name matches its class name. With pluralizing removed in
        /// OnModelCreating, that name is also the dbo table or view name. The sets are virtual, so
        /// a derived context can override them.
        /// </summary>
        public virtual DbSet<ATPATIVO> ATPATIVO { get; set; }
        public virtual DbSet<ATPATIVOCOMP> ATPATIVOCOMP { get; set; }
        public virtual DbSet<ATPEQUIPE> ATPEQUIPE { get; set; }
        public virtual DbSet<ATPEQUIPEFUNC> ATPEQUIPEFUNC { get; set; }
        public virtual DbSet<ATPESTADOCONSERVA> ATPESTADOCONSERVA { get; set; }
        public virtual DbSet<ATPEVENTO> ATPEVENTO { get; set; }
        public virtual DbSet<ATPGARANTIA> ATPGARANTIA { get; set; }
        public virtual DbSet<ATPMARCA> ATPMARCA { get; set; }
        public virtual DbSet<ATPMOV> ATPMOV { get; set; }
        public virtual DbSet<ATPMOVITEM> ATPMOVITEM { get; set; }
        public virtual DbSet<ATPTIPO> ATPTIPO { get; set; }
        public virtual DbSet<ATPTRANSF> ATPTRANSF { get; set; }
        public virtual DbSet<ATPTRANSFITEM> ATPTRANSFITEM { get; set; }
        public virtual DbSet<CLIENTE> CLIENTE { get; set; }
        public virtual DbSet<FILIAL> FILIAL { get; set; }
        public virtual DbSet<FrtLocPeriodo> FrtLocPeriodo { get; set; }
        public virtual DbSet<LabAMOSTRA1> LabAMOSTRA1 { get; set; }
        /// <summary>
        /// Each LabAMOSTRA1 row carries the IDAMOSTRA of a LabAMOSTRA row. GerarCertificado writes
        /// one certificate line for each such row.
        /// </summary>
        public virtual DbSet<LabAMOSTRA> LabAMOSTRA { get; set; }
        public virtual DbSet<LabANALISE> LabANALISE { get; set; }
        public virtual DbSet<LabANALISECOMP> LabANALISECOMP { get; set; }
        public virtual DbSet<LabANALISEGRUPO> LabANALISEGRUPO { get; set; }
        public virtual DbSet<LabANALISENIVEL> LabANALISENIVEL { get; set; }
        public virtual DbSet<LabANALISTA> LabANALISTA { get; set; }
        public virtual DbSet<LabCERTIFICADO1> LabCERTIFICADO1 { get; set; }
        public virtual DbSet<LabCERTIFICADO> LabCERTIFICADO { get; set; }
        public virtual DbSet<LabCONVENIO> LabCONVENIO { get; set; }
        public virtual DbSet<LabCULTURA> LabCULTURA { get; set; }
        public virtual DbSet<LabCULTURAANALISE> LabCULTURAANALISE { get; set; }
        public virtual DbSet<LabESPECIE> LabESPECIE { get; set; }
        public virtual DbSet<LabESPECIEDENOMINA> LabESPECIEDENOMINA { get; set; }
        public virtual DbSet<LabGRUPO> LabGRUPO { get; set; }
        public virtual DbSet<LabPROTOCOLO> LabPROTOCOLO { get; set; }
        public virtual DbSet<LabPROTOCOLOITEM> LabPROTOCOLOITEM { get; set; }
        public virtual DbSet<LabPROTOCOLOITEMINSUMO> LabPROTOCOLOITEMINSUMO { get; set; }
        public virtual DbSet<LabPROTOCOLORENASEM> LabPROTOCOLORENASEM { get; set; }
        public virtual DbSet<LabROTINA> LabROTINA { get; set; }
        public virtual DbSet<LabSELOS> LabSELOS { get; set; }
        public virtual DbSet<LabSUBGRUPO> LabSUBGRUPO { get; set; }
        public virtual DbSet<LabTABELA> LabTABELA { get; set; }
        public virtual DbSet<LabTABPRECO> LabTABPRECO { get; set; }
        /// <summary>
        /// Entity Framework maps views like tables, so each view class marks one column as [Key].
        /// Rows are identified by that column alone.
        /// </summary>
        public virtual DbSet<ViewATPATIVOCOMP> ViewATPATIVOCOMP { get; set; }
        public virtual DbSet<ViewAtpAtivo> ViewAtpAtivo { get; set; }
        public virtual DbSet<ViewAtpMov> ViewAtpMov { get; set; }
        public virtual DbSet<ViewAtpMovItem> ViewAtpMovItem { get; set; }
        public virtual DbSet<ViewAtpTransf> ViewAtpTransf { get; set; }
        public virtual DbSet<ViewAtpTransfItem> ViewAtpTransfItem { get; set; }
        public virtual DbSet<ViewFrtLocPeriodo> ViewFrtLocPeriodo { get; set; }
        public virtual DbSet<ViewLabAmostra1> ViewLabAmostra1 { get; set; }
        public virtual DbSet<ViewLabAmostra> ViewLabAmostra { get; set; }
        public virtual DbSet<ViewLabAnalise> ViewLabAnalise { get; set; }
        public virtual DbSet<ViewLabAnaliseComp> ViewLabAnaliseComp { get; set; }
        public virtual DbSet<ViewLabAnaliseGrupo> ViewLabAnaliseGrupo { get; set; }
        public virtual DbSet<ViewLabAnaliseNivel> ViewLabAnaliseNivel { get; set; }
        public virtual DbSet<ViewLabCertificado1> ViewLabCertificado1 { get; set; }
        public virtual DbSet<ViewLabCertificado> ViewLabCertificado { get; set; }
        public virtual DbSet<ViewLabConvenio> ViewLabConvenio { get; set; }
        public virtual DbSet<ViewLabCulturaAnalise> ViewLabCulturaAnalise { get; set; }
        /// <summary>
        /// GetAllViewFichaTecnica reads this set with AsNoTracking, filtered by IDPROTOCOLO.
        /// </summary>
        public virtual DbSet<ViewLabPROTOCOLOINSUMOCOMPRESUMO> ViewLabPROTOCOLOINSUMOCOMPRESUMO { get; set; }
        public virtual DbSet<ViewLabPROTOCOLOITEMINSUMO> ViewLabPROTOCOLOITEMINSUMO { get; set; }
        public virtual DbSet<ViewLabProtocolo> ViewLabProtocolo { get; set; }
        public virtual DbSet<ViewLabRotina> ViewLabRotina { get; set; }
        public virtual DbSet<ViewLabTabPreco> ViewLabTabPreco { get; set; }
        public virtual DbSet<ViewProtocoloItem> ViewProtocoloItem { get; set; }
        public virtual DbSet<viewAtpEquipeFunc> viewAtpEquipeFunc { get; set; }
    }
}
