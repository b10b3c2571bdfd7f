/*
 * Declares TipoBalanca, whose two options are Serial and Ethernet.
 */
namespace PDV;

public enum TipoBalanca
{
    /// <summary>
    /// Being first, Serial has value zero and is the default.
    /// </summary>
    Serial,
    Ethernet
}
