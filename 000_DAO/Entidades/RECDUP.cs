namespace DAO
{
    /// <summary>
    /// Named only as the design-time data type of a report's binding source; no table is read
    /// through it.
    /// </summary>
    public class RECDUP
    {
    }
}
