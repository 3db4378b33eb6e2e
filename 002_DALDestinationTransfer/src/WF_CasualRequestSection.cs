namespace DAL.DestinationTransfer
{
    /// <summary>
    /// Only the DbSet names this table; no code reads or writes it.
    /// </summary>
    public partial class WF_CasualRequestSection
    {
    }
}
